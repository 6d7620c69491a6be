namespace Codex365DbUpdate.Structures.BaseSystem
{
    using Calnero.Structures.BaseSystem;
    using global::System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Staging copy of a language row, with processing-state columns. Clone is shallow, so
    /// RowTimeStamp is shared between the copy and the original.
    /// </summary>
    public class Update_Codex365LanguageBase : Codex365LanguageBase, ICloneable
    {

        /// <summary>
        /// Guid for data row
        /// </summary>        
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("update_data_id")]
        public Guid Update_Data_Id { get; set; }


        /// <summary>
        /// Record Status
        /// </summary>
        public int TODO { get; set; }


        /// <summary>
        /// Detail info of processing
        /// </summary>
        public string TODODetail { get; set; }


        /// <summary>
        /// Processing status
        /// </summary>
        public int? UpdateStatus { get; set; }


        /// <summary>
        /// Date of last processing change
        /// </summary>
        public DateTime? UpdateStatusDate { get; set; }


        /// <summary>
        /// Date of last access
        /// </summary>
        public DateTime? UpdateLastAccess { get; set; }


        /// <summary>
        /// Access by process
        /// </summary>
        public int? UpdateAccess { get; set; }


        /// <summary>
        /// Modification date
        /// </summary>
        public DateTime? UpdateModificationDate { get; set; }


        /// <summary>
        /// Creation date
        /// </summary>
        public DateTime? UpdateCreationDate { get; set; }


        /// <summary>
        /// Creates new instance of record as copy of current state
        /// </summary>
        public object Clone()
            => MemberwiseClone();

        /// <summary>
        /// Fill structure by coping data from input data
        /// </summary>
        /// <param name="data">Input data source</param>
        public new void Assign(Codex365LanguageBase data)
        {
            // Declared with new, this Assign hides a base member of the same name. Which one runs
            // depends on the static type used at the call.
            this.LanguageId = data.LanguageId;
            this.LanguageISO = data.LanguageISO;
            this.LanguageName = data.LanguageName;
            this.LanguageSuffix = data.LanguageSuffix;
            this.LanguageWebSuffix = data.LanguageWebSuffix;
            this.LanguageSuffixExtended = data.LanguageSuffixExtended;
            this.Tag = data.Tag;
            this.DisplayOrder = data.DisplayOrder;
            this.Data_Id = data.Data_Id;
            this.RowCreationDate = data.RowCreationDate;
            this.RowModificationDate = data.RowModificationDate;
            // The timestamp is copied into a new array. A null source timestamp throws.
            this.RowTimeStamp = data.RowTimeStamp.ToArray();
            this.RowAccess = data.RowAccess;
            this.RowStatus = data.RowStatus;
            this.RowVisible = data.RowVisible;
        }
    }
}
