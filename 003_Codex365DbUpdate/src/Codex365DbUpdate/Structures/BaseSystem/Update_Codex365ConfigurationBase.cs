namespace Codex365DbUpdate.Structures.BaseSystem
{
    using Calnero.Structures.BaseSystem;
    using Codex365Db.System;
    using global::System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Staging copy of a configuration row. Besides the processing status, it carries Correction,
    /// UpdatePortion and UpdateTag. Its status property is named StatusInUpdate rather than
    /// UpdateStatus.
    /// </summary>
    public class Update_Codex365ConfigurationBase : Codex365ConfigurationBase, ICloneable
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
        /// Correction record
        /// </summary>
        public int? Correction { get; set; }


        /// <summary>
        /// Processing sequence of record
        /// </summary>
        public int? UpdatePortion { get; set; }


        /// <summary>
        /// Detail info of processing
        /// </summary>
        public string TODODetail { get; set; }


        /// <summary>
        /// Processing status
        /// </summary>
        public int? StatusInUpdate { get; set; }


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
        /// Tag
        /// </summary>
        public string? UpdateTag { get; set; }

        /// <summary>
        /// Creates new instance of record as copy of current state
        /// </summary>
        public object Clone()
            => MemberwiseClone();

        /// <summary>
        /// Fill structure by coping data from input data
        /// </summary>
        /// <param name="data">Input data source</param>
        public void Assign(Codex365Configuration data)
        {
            // Id is the key of the base table, so two staging rows assigned from the same source
            // share it. Update_Data_Id is left as it was.
            this.Id = data.Id;
            this.Configuration = data.Configuration;
            this.Behaviour = data.Behaviour;
            this.Version = data.Version;
            this.VersionDate = data.VersionDate;
            this.Data_Id = data.Data_Id;
            this.RowCreationDate = data.RowCreationDate;
            this.RowModificationDate = data.RowModificationDate;
            // The timestamp is copied into a new array, which keeps this row apart from the source
            // entity. A null source timestamp makes ToArray throw.
            this.RowTimeStamp = data.RowTimeStamp.ToArray();
            this.RowAccess = data.RowAccess;
            this.RowStatus = data.RowStatus;
            this.RowVisible = data.RowVisible;
        }
    }
}
