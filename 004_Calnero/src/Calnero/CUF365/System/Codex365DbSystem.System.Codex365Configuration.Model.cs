/*
 * Maps a row of sys_codex365_configurations: a Configuration string and a Behaviour string with a
 * version number and version date, then the shared row columns and an update block whose shape
 * differs from the other system tables.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calnero.CUF365.System
{
    [Table("sys_codex365_configurations")]
    public class CUF_Codex365Configuration
    {
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Int32 Id { get; set; }
        /// <summary>
        /// Neither Configuration nor Behaviour has a StringLength, so no length limit is declared
        /// for either text column.
        /// </summary>
        public String Configuration { get; set; }
        public String Behaviour { get; set; }
        public Int32 Version { get; set; }
        public DateTime VersionDate { get; set; }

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
        /// <summary>
        /// Unlike the other entities, this update block adds Correction, UpdatePortion and
        /// UpdateTag, and names its status field StatusInUpdate instead of UpdateStatus. Code
        /// shared across these tables can't assume one shape.
        /// </summary>
        public Nullable<Int32> Correction { get; set; }
        public Nullable<Int32> UpdatePortion { get; set; }
        public String TODODetail { get; set; }
        public Nullable<Int32> StatusInUpdate { get; set; }
        public Nullable<DateTime> UpdateStatusDate { get; set; }
        public Nullable<DateTime> UpdateLastAccess { get; set; }
        public Nullable<Int32> UpdateAccess { get; set; }
        public Nullable<DateTime> UpdateModificationDate { get; set; }
        public Nullable<DateTime> UpdateCreationDate { get; set; }
        public String UpdateTag { get; set; }
    }
}
