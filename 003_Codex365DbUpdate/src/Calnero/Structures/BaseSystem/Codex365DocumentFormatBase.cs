/*
 * Holds one document format record for Entity Framework mapping: identity, naming, MIME, version,
 * icon and ordering fields, followed by shared row bookkeeping columns. Derived classes name the
 * table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calnero.Structures.BaseSystem
{
    public class Codex365DocumentFormatBase : ICloneable
    {
        /// <summary>
        /// The database does not generate this key, so DocumentFormatId must be set by the caller
        /// before insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int DocumentFormatId { get; set; }

        [StringLength(128)]
        public string FormatName { get; set; }

        [StringLength(32)]
        public string FormatSuffix { get; set; }

        [StringLength(128)]
        public string FormatExtension { get; set; }

        [StringLength(256)]
        public string MIME { get; set; }

        public int FormatVersion { get; set; }

        [StringLength(128)]
        public string FormatVersionDescription { get; set; }

        [StringLength(1024)]
        public string Tag { get; set; }

        public byte[] DisplayICON { get; set; }

        public float DisplayOrder { get; set; }

        public int ContentType { get; set; }

        #region Default

        /// <summary>
        /// Order values from 1000 upward place these shared columns after the entity's own columns.
        /// </summary>
        [Column("data_id", Order = 1000)]
        public Guid Data_Id { get; set; }

        [Column(Order = 1001)]
        public DateTime RowCreationDate { get; set; }

        [Column(Order = 1002)]
        public DateTime RowModificationDate { get; set; }

        /// <summary>
        /// Entity Framework uses this as a concurrency token and fails an update when the stored
        /// row version has changed.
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
            Codex365DocumentFormatBase result = new();

            result = (Codex365DocumentFormatBase)this.MemberwiseClone();
            // The copy gets its own icon array, and a null icon stays null; RowTimeStamp is still
            // shared with the source.
            result.DisplayICON = (byte[])this.DisplayICON?.Clone();

            return result;
        }
    }
}
