namespace Codex365DbUpdate.Structures.BaseSystem
{
    using Calnero.Structures.BaseSystem;
    using Codex365Db.System;
    using global::System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Staging copy of a cryptography algorithm row, with processing-state columns. Clone is
    /// shallow, so the copy shares the RowTimeStamp array with the original.
    /// </summary>
    public class Update_Codex365CryptographyBase : Codex365CryptographyBase, ICloneable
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
        public void Assign(Codex365Cryptography data)
        {
            // AlgorithmId is the key of the base table. Assign keeps Update_Data_Id and the other
            // processing fields unchanged.
            this.AlgorithmId = data.AlgorithmId;
            this.AlgorithmName = data.AlgorithmName;
            this.Description = data.Description;
            this.Tag = data.Tag;
            this.AlgorithmType = data.AlgorithmType;
            this.Data_Id = data.Data_Id;
            this.RowCreationDate = data.RowCreationDate;
            this.RowModificationDate = data.RowModificationDate;
            // ToArray gives this row its own timestamp buffer. It throws if the source timestamp
            // is null.
            this.RowTimeStamp = data.RowTimeStamp.ToArray();
            this.RowAccess = data.RowAccess;
            this.RowStatus = data.RowStatus;
            this.RowVisible = data.RowVisible;
        }
    }
}
