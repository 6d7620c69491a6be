/*
 * Holds one language record for Entity Framework mapping: a numeric ISO field, name, suffix
 * variants, tag and display order. These are followed by the same row bookkeeping columns as the
 * document format entity, and derived classes name the table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calnero.Structures.BaseSystem
{
    public class Codex365LanguageBase : ICloneable
    {
        /// <summary>
        /// The database does not generate this key, so LanguageId must be assigned before insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int LanguageId { get; set; }

        public int LanguageISO { get; set; }

        [StringLength(128)]
        public string LanguageName { get; set; }

        [StringLength(32)]
        public string LanguageSuffix { get; set; }

        [StringLength(8)]
        public string LanguageWebSuffix { get; set; }

        [StringLength(64)]
        public string LanguageSuffixExtended { get; set; }

        [StringLength(128)]
        public string Tag { get; set; }

        public float DisplayOrder { get; set; }

        #region Default

        [Column("data_id", Order = 1000)]
        public Guid Data_Id { get; set; }

        [Column(Order = 1001)]
        public DateTime RowCreationDate { get; set; }

        [Column(Order = 1002)]
        public DateTime RowModificationDate { get; set; }

        /// <summary>
        /// Entity Framework checks this concurrency token on update.
        /// </summary>
        [Column(Order = 1003)]
        [Timestamp]
        public byte[] RowTimeStamp { get; set; }

        [Column(Order = 1010)]
        public int RowAccess { get; set; }

        [Column(Order = 1011)]
        public int RowStatus { get; set; }

        [Column(Order = 1012)]
        public int RowVisible { get; set; }

        #endregion Default

        public object Clone()
        {
            // This is a shallow copy with no array duplicated, so the copy shares RowTimeStamp
            // with the source.
            return this.MemberwiseClone();
        }
    }
}
