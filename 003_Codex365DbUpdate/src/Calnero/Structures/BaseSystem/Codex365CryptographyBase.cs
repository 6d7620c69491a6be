namespace Calnero.Structures.BaseSystem
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Base record for a cryptography algorithm. AlgorithmType 0 means internal and 1 means outside
    /// Codex365Db; the class does not enforce these values.
    /// </summary>
    public class Codex365CryptographyBase : ICloneable
    {
        /// <summary>
        /// Cryptography algorithm identification
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int AlgorithmId { get; set; }

        /// <summary>
        /// Name of cryptograohy algorithm
        /// </summary>
        [StringLength(128)]
        public string? AlgorithmName { get; set; }

        /// <summary>
        /// Short description of the algorithm
        /// </summary>
        [StringLength(1024)]
        public string? Description { get; set; }

        /// <summary>
        /// Tag for any needs
        /// </summary>
        [StringLength(128)]
        public string? Tag { get; set; }

        /// <summary>
        /// Type of Codex365Db application 0 - internal for Codex365, 1 - out of Codex365Db
        /// </summary>
        public int AlgorithmType { get; set; }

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
