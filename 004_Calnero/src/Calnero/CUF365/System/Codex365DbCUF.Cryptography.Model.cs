/*
 * Maps one row of the sys_codex365_cryptography table to an Entity Framework entity through data
 * annotations: the algorithm's id, name, description, tag and type come first. After them come a
 * block of shared row columns and a block of nullable update-tracking columns, which the other
 * system tables here repeat.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calnero.CUF365.System
{
    #region Table : Cryptography .Model

    [Table("sys_codex365_cryptography")]
    public class CUF_Codex365Cryptography
    {
        /// <summary>
        /// AlgorithmId fits neither the Id nor the class-name-plus-Id naming convention, so [Key]
        /// is what marks it as the key. With DatabaseGeneratedOption.None, the caller must assign
        /// its value before inserting.
        /// </summary>
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Int32 AlgorithmId { get; set; }
        [StringLength(128)]
        public String AlgorithmName { get; set; }
        [StringLength(1024)]
        public String Description { get; set; }
        [StringLength(128)]
        public String Tag { get; set; }
        public Int32 AlgorithmType { get; set; }

        [Column("data_id", Order = 1000)]
        public Guid Data_Id { get; set; }
        [Column(Order = 1001)]
        public DateTime RowCreationDate { get; set; }
        [Column(Order = 1002)]
        public DateTime RowModificationDate { get; set; }
        /// <summary>
        /// [Timestamp] makes this the row-version concurrency token: the database sets it, and an
        /// update fails instead of overwriting when the stored value no longer matches the one
        /// read.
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
