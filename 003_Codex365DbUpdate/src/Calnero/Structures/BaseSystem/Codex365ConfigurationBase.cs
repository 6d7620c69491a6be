namespace Calnero.Structures.BaseSystem
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Base configuration record. Configuration and Behaviour hold free text, and Version with
    /// VersionDate tracks the revision of that data.
    /// </summary>
    public class Codex365ConfigurationBase : ICloneable
    {
        /// <summary>
        /// Tabel in which written calculated numbers.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        /// <summary>
        /// Configuration data for maintenance applicatio
        /// </summary>
        public string? Configuration { get; set; }

        /// <summary>
        /// Behavioral data for maintenance applicatio
        /// </summary>
        public string? Behaviour { get; set; }

        /// <summary>
        /// Version of data in record
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Version of data in record
        /// </summary>
        public DateTime VersionDate { get; set; }

        /// <summary>
        /// Guid for data row
        /// </summary>        
        [Column("data_id", Order = 1000)]
        public Guid Data_Id { get; set; }

        /// <summary>
        /// Creation date of data row
        /// </summary>
        [Column(Order = 1001)]
        public DateTime RowCreationDate { get; set; }

        /// <summary>
        /// Last modification in data row
        /// </summary>
        [Column(Order = 1002)]
        public DateTime RowModificationDate { get; set; }

        /// <summary>
        /// Blocking timestamp
        /// </summary>
        [Column(Order = 1003)]
        [Timestamp]
        public byte[] RowTimeStamp { get; set; }

        /// <summary>
        /// Record Access
        /// </summary>
        [Column(Order = 1010)]
        public int RowAccess { get; set; }

        /// <summary>
        /// Record Status
        /// </summary>
        [Column(Order = 1011)]
        public int RowStatus { get; set; }

        /// <summary>
        /// Record visivility for showing
        /// </summary>
        [Column(Order = 1012)]
        public int RowVisible { get; set; }

        /// <summary>
        /// Creates new instance of record as copy of current state
        /// </summary>
        public object Clone()
            => MemberwiseClone();
    }
}
