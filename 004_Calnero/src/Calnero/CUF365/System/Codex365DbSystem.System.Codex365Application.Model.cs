/*
 * Maps a row of sys_codex365_applications: an application's id, names, suffixes, schema name, tag,
 * type and sort order, with the shared row and update-tracking columns. It also adds a Clone
 * method that returns a shallow copy of the entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calnero.CUF365.System
{
    [Table("sys_codex365_applications")]
    public class CUF_Codex365Application
    {
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Int32 CodexApplicationId { get; set; }
        [StringLength(128)]
        public String ApplicationName { get; set; }
        /// <summary>
        /// ApplicationFullName is limited to 64 characters, half the 128 allowed for
        /// ApplicationName.
        /// </summary>
        [StringLength(64)]
        public String ApplicationFullName { get; set; }
        [StringLength(128)]
        public String ApplicationDescription { get; set; }
        [StringLength(32)]
        public String ApplicationNameSuffix { get; set; }
        [StringLength(64)]
        public String ApplicationNameSuffixExtended { get; set; }
        /// <summary>
        /// ApplicationSchemaName has no StringLength, so no length limit is declared for it.
        /// </summary>
        public String ApplicationSchemaName { get; set; }
        [StringLength(1024)]
        public String Tag { get; set; }
        public Int32 ApplicationType { get; set; }
        public Single DisplayOrder { get; set; }

        [Column("data_id", Order = 1000)]
        public Guid Data_Id { get; set; }
        [Column(Order = 1001)]
        public DateTime RowCreationDate { get; set; }
        [Column(Order = 1002)]
        public DateTime RowModificationDate { get; set; }
        [Column(Order = 1003)]
        [Timestamp]
        public byte[] RowTimeStamp { get; set; }
        [Column(Order = 1010)]
        public Int32 RowAccess { get; set; }
        [Column(Order = 1011)]
        public Int32 RowStatus { get; set; }
        [Column(Order = 1012)]
        public Int32 RowVisible { get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("update_data_id")]
        public Guid Update_Data_Id { get; set; }
        public Int32 TODO { get; set; }
        public String TODODetail { get; set; }
        public Nullable<Int32> UpdateStatus { get; set; }
        public Nullable<DateTime> UpdateStatusDate { get; set; }
        public Nullable<DateTime> UpdateLastAccess { get; set; }
        public Nullable<Int32> UpdateAccess { get; set; }
        public Nullable<DateTime> UpdateModificationDate { get; set; }
        public Nullable<DateTime> UpdateCreationDate { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field directly. Strings and scalars are independent
        /// afterwards, but RowTimeStamp points at the same byte array in both objects, and the
        /// result is typed object, so it must be cast back to CUF_Codex365Application.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
