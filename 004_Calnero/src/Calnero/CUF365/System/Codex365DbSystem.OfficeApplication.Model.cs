/*
 * Maps a row of sys_office_application, which describes an office application by name, tag,
 * version and platform numbers, sort order and icon bytes, with the same shared row and
 * update-tracking columns as the codex tables.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calnero.CUF365.System
{
    #region Table : Office Application .Model

    [Table("sys_office_application")]
    public class CUF_OfficeApplication
    {
        /// <summary>
        /// OfficeId is supplied by the caller. Without DatabaseGeneratedOption.None, EF would treat
        /// an Int32 key as database-generated and ignore the assigned value on insert.
        /// </summary>
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Int32 OfficeId { get; set; }
        [StringLength(128)]
        public String ApplicationName { get; set; }
        [StringLength(1024)]
        public String Tag { get; set; }
        /// <summary>
        /// Version and platform are plain integers with no enum or range declared, so any Int32
        /// value is accepted.
        /// </summary>
        public Int32 ApplicationVersion { get; set; }
        public Int32 ApplicationPlatform { get; set; }
        public Single DisplayOrder { get; set; }
        public Byte[] DisplayICON { get; set; }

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

        /// <summary>
        /// Update_Data_Id is a non-nullable Guid that the database never fills in, so it must be
        /// set in code before saving.
        /// </summary>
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
    }

    #endregion
}
