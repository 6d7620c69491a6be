/*
 * Maps a row of sys_database_version_information, which stores a version as four integer parts,
 * Major, Minor, Build and Revision, plus a tag, with the shared row and update-tracking columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calnero.CUF365.System
{
    #region Table : DatabaseVersion .Model
    [Table("sys_database_version_information")]
    public class CUF_Codex365DBVersionInformation
    {
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Int32 Id { get; set; }
        /// <summary>
        /// On a non-nullable Int32, [Required] can never fail validation, since the value can't be
        /// null, so a Major or Minor of 0 is accepted.
        /// </summary>
        [Required]
        public Int32 Major { get; set; }
        [Required]
        public Int32 Minor { get; set; }
        /// <summary>
        /// Build and Revision carry no [Required], but as Int32 values they still map to
        /// non-nullable columns and default to 0 when unset.
        /// </summary>
        public Int32 Build { get; set; }
        public Int32 Revision { get; set; }
        [StringLength(1024)]
        public String Tag { get; set; }

        [Column("data_id", Order = 1000)]
        public Guid Data_Id { get; set; }
        [Column(Order = 1001)]
        public DateTime RowCreationDate { get; set; }
        [Column(Order = 1002)]
        public DateTime RowModificationDate { get; set; }
        /// <summary>
        /// [Timestamp] makes RowTimeStamp a concurrency token, so saving a version row that another
        /// writer changed first raises a concurrency error instead of overwriting it.
        /// </summary>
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
    }
    #endregion
}
