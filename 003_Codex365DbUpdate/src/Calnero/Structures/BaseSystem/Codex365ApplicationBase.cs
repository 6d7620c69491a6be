namespace Calnero.Structures.BaseSystem
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class Codex365ApplicationBase : ICloneable
    {
        /// <summary>
        /// Codex application Id.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int CodexApplicationId { get; set; }

        /// <summary>
        /// Application name in default language
        /// </summary>
        [StringLength(128)]
        public string? ApplicationName { get; set; }

        /// <summary>
        /// Application full name. Initializa or not full entended
        /// </summary>
        [StringLength(64)]
        public string? ApplicationFullName { get; set; }

        /// <summary>
        /// Application description in default language
        /// </summary>
        [StringLength(128)]
        public string? ApplicationDescription { get; set; }

        /// <summary>
        /// Application name suffix like "FortyNine"
        /// </summary>
        [StringLength(32)]
        public string? ApplicationNameSuffix { get; set; }

        /// <summary>
        /// Application name suffix like "FortyNine"
        /// </summary>
        [StringLength(64)]
        public string? ApplicationNameSuffixExtended { get; set; }

        /// <summary>
        /// Application schema name for name space in database
        /// </summary>
        public string? ApplicationSchemaName { get; set; }

        /// <summary>
        /// Tag for any needs
        /// </summary>
        [StringLength(1024)]
        public string? Tag { get; set; }

        /// <summary>
        /// Application type defines Sub Class of Application
        /// 0 (DataAccess)
        /// 1 (DataDefinition)
        /// 2 (DataControl)
        /// 3 (DataAnalyseAndMonitoring)
        /// 4 (VisualManagementAndControl)
        /// </summary>
        public int ApplicationType { get; set; }

        /// <summary>
        /// Diplay Order of the record
        /// </summary>
        public float DisplayOrder { get; set; }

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
