using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365Domain.Codex365Internal
{
    /// <summary>
    /// Event-log record in the internal schema. EventCode and EventType are numbers from an
    /// internal code list.
    /// </summary>
    [Table("events", Schema = "internal")]
    public class CodexInternal
    {
        #region Atributes

        /*
        * Internal Database Atributes
        * */
        [Key] public int Id { get; set; }

        /// <summary>
        /// Nazev udalosti
        /// </summary>
        [StringLength(128)] public string EventName { get; set; }

        /// <summary>
        /// Kod udalosti dle interniho ciselniku
        /// </summary>
        public int EventCode { get; set; }

        /// <summary>
        /// Typ udalosti dle interniho ciselniku
        /// </summary>
        public int EventType { get; set; }

        /// <summary>
        /// Tag udalosti
        /// </summary>
        [StringLength(1024)] public string Tag { get; set; }

        /// <summary>
        /// Datum a cas udalosti 
        /// </summary>
        public DateTime EventDate { get; set; }

       /// <summary>
       /// Typ Blob obsahu
       /// </summary>
        public int ContentType { get; set; }
        /// <summary>
        /// Blob
        /// </summary>
        public byte[] Content { get; set; }

        /// <summary>
        /// Poradi zobrazeni
        /// </summary>
        public float DisplayOrder { get; set; }

        /// <summary>
        /// NoSQL prvky serializovane pro zapis do Databaze
        /// </summary>
        public string NoSQLString { get; set; }

        /// <summary>
        /// NoSQL interni prvky serializovane pro zapis do Databaze
        /// </summary>
        public string NoSQLStringInternal { get; set; }


        /// <summary>
        /// Global Unique KEY identification of Data.
        /// </summary>
        [Column("data_id", Order = 1000)] public Guid Data_Id { get; set; }

        /// <summary>
        /// Order values from 1000 up keep the shared row-bookkeeping columns after the entity's own
        /// columns wherever column order follows the Order setting.
        /// </summary>
        [Column(Order = 1001)] public DateTime RowCreationDate { get; set; }
        [Column(Order = 1002)] public DateTime RowModificationDate { get; set; }
        /// <summary>
        /// The Timestamp attribute marks this byte array as the row-version concurrency token.
        /// Callers should not set it by hand when saving.
        /// </summary>
        [Column(Order = 1003), Timestamp] public byte[] RowTimeStamp { get; set; }
        [Column(Order = 1010)] public int RowAccess { get; set; }
        [Column(Order = 1011)] public int RowStatus { get; set; }
        [Column(Order = 1012)] public int RowVisible { get; set; }

        #endregion
    }


    /// <summary>
    /// Dedikovany Internal shema
    /// </summary>
    [Table("configuration", Schema = "internal")]
    public class CodexInternalConfiguration
    {

        #region Atributes
        /*
        * Internal Database Atributes
        * */
        [Key] public int Id { get; set; }

        /// <summary>
        /// Kod Konfigurace dle interniho ciselniku
        /// </summary>
        public int ConfigurationCode { get; set; }

        /// <summary>
        /// Typ Konfigurace dle interniho ciselniku  (System, User )
        /// </summary>
        public int ConfigurationType { get; set; }

        /// <summary>
        /// Serializovana konfigurace objektu
        /// </summary>
        public string Configuration { get; set; }

        /// <summary>
        /// Serializovane pravidlo chovani
        /// </summary>
        public string Behaviour { get; set; }

        /// <summary>
        /// Typ Blob obsahu
        /// </summary>
        public int ContentType { get; set; }
        /// <summary>
        /// Blob obsah
        /// </summary>
        public byte[] Content { get; set; }

        /// <summary>
        /// Cislo verze pro identifikaci zmen. Cislo se zvysi pri kazde zmene(uložení )
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Datum posledni zmeny. Nastavuje se pri kazde zmene (uložení ).
        /// </summary>
        public DateTime VersionDate { get; set; }


        /// <summary>
        /// Global Unique KEY identification of Data.
        /// </summary>
        [Column("data_id", Order = 1000)] public Guid Data_Id { get; set; }

        /// <summary>
        /// The same row-bookkeeping block as the events table: Data_Id first, then creation and
        /// modification dates, row version, and access, status and visibility flags.
        /// </summary>
        [Column(Order = 1001)] public DateTime RowCreationDate { get; set; }
        [Column(Order = 1002)] public DateTime RowModificationDate { get; set; }
        /// <summary>
        /// The Timestamp attribute makes this the row-version concurrency token for configuration
        /// rows, alongside the Version counter above.
        /// </summary>
        [Column(Order = 1003), Timestamp] public byte[] RowTimeStamp { get; set; }
        [Column(Order = 1010)] public int RowAccess { get; set; }
        [Column(Order = 1011)] public int RowStatus { get; set; }
        [Column(Order = 1012)] public int RowVisible { get; set; }
        #endregion
    }
}
