namespace Calnero.Structures.BaseSystem
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Base database version record. Major and Minor track data model compatibility, while Build
    /// and Revision are generally not affected by the model.
    /// </summary>
    public class Codex365DBVersionInformationBase : ICloneable
    {
        /// <summary>
        /// Tabel in which written calculated numbers.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        /// <summary>
        /// Version Major. Identification version compatible with data model
        /// </summary>
        [Required]
        public int Major {  get; set; }

        /// <summary>
        /// Version Minor. Identification version compatible with data model. All update must be 
        /// delivared in environment without compromissing a comaptibility
        /// </summary>
        [Required]
        public int Minor { get; set; }

        /// <summary>
        /// Version Build. Generally a data model has no influence on build version
        /// </summary>
        public int Build {  get; set; }

        /// <summary>
        /// Version revision. Generally a data model has no influence on revision
        /// </summary>
        public int Revision { get; set; }

        /// <summary>
        /// Tag for any needs
        /// </summary>
        [StringLength(1024)]
        public string? Tag { get; set; }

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
