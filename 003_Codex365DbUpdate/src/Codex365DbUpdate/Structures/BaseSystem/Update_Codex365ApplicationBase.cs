namespace Codex365DbUpdate.Structures.BaseSystem
{
    using Calnero.Structures.BaseSystem;
    using Codex365Db.System;
    using global::System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Staging copy of an application row for the update process. It adds processing-state columns
    /// to the base record. Assign copies the base columns from a Codex365Application, and Clone
    /// makes a shallow copy.
    /// </summary>
    public class Update_Codex365ApplicationBase : Codex365ApplicationBase, ICloneable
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
        public void Assign(Codex365Application data)
        {
            // Assign writes over every copied column in place. It throws if data is null, and it
            // does not touch any Update_* field.
            this.CodexApplicationId = data.CodexApplicationId;
            this.ApplicationName = data.ApplicationName;
            this.ApplicationFullName = data.ApplicationFullName;
            this.ApplicationDescription = data.ApplicationDescription;
            this.ApplicationNameSuffix = data.ApplicationNameSuffix;
            this.ApplicationNameSuffixExtended = data.ApplicationNameSuffixExtended;
            this.ApplicationSchemaName = data.ApplicationSchemaName;
            this.Tag = data.Tag;
            this.DisplayOrder = data.DisplayOrder;
            this.Data_Id = data.Data_Id;
            this.RowCreationDate = data.RowCreationDate;
            this.RowModificationDate = data.RowModificationDate;
            // ToArray gives the staging row its own timestamp array, so later changes to the
            // source array are not seen here. A null source timestamp makes ToArray throw.
            this.RowTimeStamp = data.RowTimeStamp.ToArray();
            this.RowAccess = data.RowAccess;
            this.RowStatus = data.RowStatus;
            this.RowVisible = data.RowVisible;
        }
    }
}
