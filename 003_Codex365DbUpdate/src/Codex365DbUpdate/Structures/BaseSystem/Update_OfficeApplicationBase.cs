namespace Codex365DbUpdate.Structures.BaseSystem
{
    using Calnero.Structures.BaseSystem;
    using global::System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Staging copy of an office application row. Clone is a new method that hides the base Clone
    /// and also copies the icon bytes.
    /// </summary>
    public class Update_OfficeApplicationBase : OfficeApplicationsBase, ICloneable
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
        public new object Clone()
        {
            // The shallow copy shares arrays, so the icon is duplicated explicitly on the next
            // line. RowTimeStamp stays shared.
            Update_OfficeApplicationBase result = (Update_OfficeApplicationBase)MemberwiseClone();
            // Throws if DisplayICON is null.
            result.DisplayICON = (byte[])this.DisplayICON.Clone();
            return result;
        }

        /// <summary>
        /// Fill structure by coping data from input data
        /// </summary>
        /// <param name="data">Input data source</param>
        public void Assign(OfficeApplicationsBase data)
        {
            // Only the base columns are copied, and the processing fields keep their values.
            this.OfficeId = data.OfficeId;
            this.ApplicationName = data.ApplicationName;
            this.Tag = data.Tag;
            this.ApplicationVersion = data.ApplicationVersion;
            this.ApplicationPlatform = data.ApplicationPlatform;
            this.DisplayOrder = data.DisplayOrder;
            // Both byte arrays get copies of their own. A null source icon or timestamp throws.
            this.DisplayICON = data.DisplayICON.ToArray();
            this.Data_Id = data.Data_Id;
            this.RowCreationDate = data.RowCreationDate;
            this.RowModificationDate = data.RowModificationDate;
            this.RowTimeStamp = data.RowTimeStamp.ToArray();
            this.RowAccess = data.RowAccess;
            this.RowStatus = data.RowStatus;
            this.RowVisible = data.RowVisible;
        }
    }
}
