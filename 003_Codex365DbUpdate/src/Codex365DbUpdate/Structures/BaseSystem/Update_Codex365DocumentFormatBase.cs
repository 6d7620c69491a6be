namespace Codex365DbUpdate.Structures.BaseSystem
{
    using Calnero.Structures.BaseSystem;
    using global::System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Staging copy of a document format row. It holds two byte arrays, DisplayICON and
    /// RowTimeStamp, and Assign copies both into fresh arrays.
    /// </summary>
    public class Update_Codex365DocumentFormatBase : Codex365DocumentFormatBase, ICloneable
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
        /// Fill structure by coping data from input data
        /// </summary>
        /// <param name="data">Input data source</param>
        public void Assign(Codex365DocumentFormatBase data)
        {
            // Only the base columns are copied, so the processing status survives a reassignment.
            this.DocumentFormatId = data.DocumentFormatId;
            this.FormatName = data.FormatName;
            this.FormatSuffix = data.FormatSuffix;
            this.FormatExtension = data.FormatExtension;
            this.MIME = data.MIME;
            this.FormatVersion = data.FormatVersion;
            this.FormatVersionDescription = data.FormatVersionDescription;
            this.Tag = data.Tag;
            // The icon is copied rather than shared. A null source icon makes ToArray throw before
            // the remaining columns are set.
            this.DisplayICON = data.DisplayICON.ToArray();
            this.DisplayOrder = data.DisplayOrder;
            this.Data_Id = data.Data_Id;
            this.RowCreationDate = data.RowCreationDate;
            this.RowModificationDate = data.RowModificationDate;
            this.RowTimeStamp = data.RowTimeStamp.ToArray();
            this.RowAccess = data.RowAccess;
            this.RowStatus = data.RowStatus;
            this.RowVisible = data.RowVisible;
        }

        /// <summary>
        /// Creates new instance of record as copy of current state
        /// </summary>
        public new object Clone()
        {
            // MemberwiseClone shares reference fields, so DisplayICON is cloned separately on the
            // next line. RowTimeStamp is still shared with the original.
            Update_Codex365DocumentFormatBase result = (Update_Codex365DocumentFormatBase)MemberwiseClone();
            // Throws if DisplayICON is null.
            result.DisplayICON = (byte[])this.DisplayICON.Clone();
            return result;
        }
    }
}
