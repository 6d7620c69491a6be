namespace Codex365DbUpdate.Structures.BaseSystem
{
    using Calnero.Structures.BaseSystem;
    using global::System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Staging copy of a database version row. Assign takes another base version record, so any
    /// derived instance, including a staging one, can act as the source.
    /// </summary>
    public class Update_Codex365DBVersionInformationBase : Codex365DBVersionInformationBase, ICloneable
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
        public void Assign(Codex365DBVersionInformationBase data)
        {
            // Only the base columns are copied. If the source is itself a staging row, its
            // Update_* fields are not carried over.
            this.Id = data.Id;
            this.Major = data.Major;
            this.Minor = data.Minor;
            this.Build = data.Build;
            this.Revision = data.Revision;
            this.Tag = data.Tag;
            this.Data_Id = data.Data_Id;
            this.RowCreationDate = data.RowCreationDate;
            this.RowModificationDate = data.RowModificationDate;
            // This gives the row a separate timestamp array. A null source timestamp throws.
            this.RowTimeStamp = data.RowTimeStamp.ToArray();
            this.RowAccess = data.RowAccess;
            this.RowStatus = data.RowStatus;
            this.RowVisible = data.RowVisible;
        }
    }
}
