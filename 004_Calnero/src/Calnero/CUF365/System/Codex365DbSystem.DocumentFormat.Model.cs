/*
 * Maps a row of sys_codex365_document_formats. It describes a format by name, suffix, file
 * extension, MIME string, version number and description, tag, icon bytes, sort value and content
 * type, followed by the shared row and update-tracking columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calnero.CUF365.System
{
    #region Table : DocumentFormat .Model

    [Table("sys_codex365_document_formats")]
    public class CUF_Codex365DocumentFormat
    {
        /// <summary>
        /// The application, not the database, supplies the key value, so inserting two formats with
        /// the same DocumentFormatId fails on the primary key.
        /// </summary>
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Int32 DocumentFormatId { get; set; }
        [StringLength(128)]
        public String FormatName { get; set; }
        [StringLength(32)]
        public String FormatSuffix { get; set; }
        [StringLength(128)]
        public String FormatExtension { get; set; }
        [StringLength(256)]
        public String MIME { get; set; }
        public Int32 FormatVersion { get; set; }
        [StringLength(128)]
        public String FormatVersionDescription { get; set; }
        [StringLength(1024)]
        public String Tag { get; set; }
        /// <summary>
        /// DisplayICON has no length attribute, so the icon bytes go into a binary column with no
        /// declared limit. They are loaded whenever the whole entity is queried.
        /// </summary>
        public Byte[] DisplayICON { get; set; }
        public Single DisplayOrder { get; set; }
        public Int32 ContentType { get; set; }

        /// <summary>
        /// The explicit name maps Data_Id to the lowercase data_id column. Order values from 1000
        /// upward keep the shared row columns after the format-specific ones when the schema is
        /// generated.
        /// </summary>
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
