/*
 * Maps a row of sys_codex365_document_encodings: a required encoding name, a suffix, a
 * description, a tag and a sort value, followed by the shared row and update-tracking columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calnero.CUF365.System
{
    #region Table : DocumentEncoding .Model

    [Table("sys_codex365_document_encodings")]
    public class CUF_Codex365DocumentEncoding
    {
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Int32 DocumentEncodingId { get; set; }
        /// <summary>
        /// [Required] makes data-annotation validation reject a null or empty name and makes the
        /// column non-nullable. It is the only property here besides the key that carries this
        /// attribute.
        /// </summary>
        [Required]
        [StringLength(128)]
        public String EncodingName { get; set; }
        [StringLength(32)]
        public String EcodingSuffix { get; set; }
        [StringLength(128)]
        public String Description { get; set; }
        [StringLength(64)]
        public String Tag { get; set; }
        /// <summary>
        /// DisplayOrder is a Single rather than an integer, so an entry can sit between two others;
        /// for example, 1.5 sorts between 1 and 2 in ascending order.
        /// </summary>
        public Single DisplayOrder { get; set; }

        [Column("data_id", Order = 1000)]
        public Guid Data_Id { get; set; }
        [Column(Order = 1001)]
        public DateTime RowCreationDate { get; set; }
        [Column(Order = 1002)]
        public DateTime RowModificationDate { get; set; }
        [Column(Order = 1003)]
        [Timestamp]
        public byte[] RowTimeStamp { get; set; }
        [Column(Order = 1010)]
        public Int32 RowAccess { get; set; }
        [Column(Order = 1011)]
        public Int32 RowStatus { get; set; }
        [Column(Order = 1012)]
        public Int32 RowVisible { get; set; }

        /// <summary>
        /// Like the key, Update_Data_Id is never generated by the database and maps to the
        /// lowercase update_data_id column, so code must set it explicitly.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("update_data_id")]
        public Guid Update_Data_Id { get; set; }
        public Int32 TODO { get; set; }
        public String TODODetail { get; set; }
        public Nullable<Int32> UpdateStatus { get; set; }
        public Nullable<DateTime> UpdateStatusDate { get; set; }
        public Nullable<DateTime> UpdateLastAccess { get; set; }
        public Nullable<Int32> UpdateAccess { get; set; }
        public Nullable<DateTime> UpdateModificationDate { get; set; }
        public Nullable<DateTime> UpdateCreationDate { get; set; }
    }

    #endregion
}
