/*
 * Maps a row of sys_codex365_document_languages to CUF_Codex365Language: a numeric LanguageISO
 * field, a name, three suffix variants, a tag and a sort value, before the shared row and
 * update-tracking columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calnero.CUF365.System
{
    #region Table : DocumentLanguage .Model

    [Table("sys_codex365_document_languages")]
    public class CUF_Codex365Language
    {
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Int32 LanguageId { get; set; }
        /// <summary>
        /// LanguageISO is an Int32 and holds no text. The string columns below carry the suffix
        /// forms, limited to 32, 8 and 64 characters.
        /// </summary>
        public Int32 LanguageISO { get; set; }
        [StringLength(128)]
        public String LanguageName { get; set; }
        [StringLength(32)]
        public String LanguageSuffix { get; set; }
        /// <summary>
        /// At 8 characters this is the tightest string limit in the entity, and data-annotation
        /// validation rejects a longer value.
        /// </summary>
        [StringLength(8)]
        public String LanguageWebSuffix { get; set; }
        [StringLength(64)]
        public String LanguageSuffixExtended { get; set; }
        [StringLength(128)]
        public String Tag { get; set; }
        public Single DisplayOrder { get; set; }

        [Column("data_id", Order = 1000)]
        public Guid Data_Id { get; set; }
        [Column(Order = 1001)]
        public DateTime RowCreationDate { get; set; }
        [Column(Order = 1002)]
        public DateTime RowModificationDate { get; set; }
        /// <summary>
        /// The database maintains RowTimeStamp. Because [Timestamp] makes it a concurrency token,
        /// saving a row that changed after it was read raises a concurrency error.
        /// </summary>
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
