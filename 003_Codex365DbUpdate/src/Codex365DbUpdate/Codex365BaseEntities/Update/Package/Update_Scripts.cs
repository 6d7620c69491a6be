namespace Codex365DbUpdate.Codex365BaseEntities.Update.Package
{
    using global::System.ComponentModel.DataAnnotations;
    using global::System.ComponentModel.DataAnnotations.Schema;

    public class Update_Scripts
    {
        /// <summary>
        /// Primary Key
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        /// <summary>
        /// Unique identification for update
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Guid OnCodexUpdateId { get; set; }

        /// <summary>
        /// Minimal enabled update identification.
        /// if MinimalConditionforRun = 0 or = 1 = Don't care condition 
        /// </summary>
        public int MinimalConfitionforRun { get; set; }

        /// <summary>
        /// Min DB version to be upadeted by CodexUpdate
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Guid? RequreUpdateId { get; set; }

        ///<summary>
        ///Value IsChecksBeforeExecution = true if ChecksBeforeExecution is different from empty
        ///If TRUE so execute script
        ///</summary>
        public bool? IsChecksBeforeExecution { get; set; }

        ///<summary>
        /// Script for examine what will ve changed
        ///</summary>
        public string? ChecksBeforeExecution { get; set; }

        ///<summary>
        ///Value IsChecksAfterExecution = true if ChecksAfterExecution is different from empty 
        ///If TRUE so execute script
        ///</summary>
        public bool? IsChecksAfterExecution { get; set; }

        ///<summary>
        /// Script for examine what will has been changed
        ///</summary>
        public string? ChecksAfterExecution { get; set; }

        ///<summary>
        ///Value IsBeforeExecution = true if BeforeExecution is different from empty
        ///If TRUE so execute script
        ///</summary>
        public bool? IsBeforeExecution { get; set; }

        ///<summary>
        /// Script to be executed    
        ///</summary>
        public string? BeforeExecution { get; set; }

        /// <summary>
        /// Value IsAfterExecution = true if AfterExecution is different from empty
        ///If TRUE so execute script
        ///</summary>
        public bool? IsAfterExecution { get; set; }

        ///<summary>
        /// After Execution script
        ///</summary>
        public string? AfterExecution { get; set; }

        /// <summary>
        /// Value IsSpecialConditionExecution = true if SpecialConditionExecution is different from empty.
        ///If TRUE so execute script for special DB state 
        /// </summary>
        public bool? IsSpecialConditionExecution { get; set; }

        /// <summary>
        /// Special condition execution script
        /// </summary>
        public string? SpecialConditionExecution { get; set; }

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
    }
}
