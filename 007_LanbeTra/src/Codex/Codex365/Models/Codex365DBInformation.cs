/*
 * Plain data shapes for database statistics: per-application sizes and document counts, one such
 * set each for Codex, CGL and DRADEVO, attribute rows grouped into named lists, and nullable
 * counts and timestamps for the main database. Only two types carry behaviour.
 * Codex365MainDBAttributesModel creates every list up front, and Codex365MainDatabaseState can
 * reset its counts to -1.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Codex.Codex365.Models
{
    /// <summary>
    /// Sizes are long and document quantities are int, and main, attachment and history figures sit
    /// side by side in one flat object.
    /// </summary>
    public class Codex365AppDBSizeDetails
    {
        public Codex365AppDBSizeDetails()
        {
        }

        public int MainDBDocumentQuantity { get; set; }
        public long DocumentCDFSize { get; set; }

        public long DocumentLinksSize { get; set; }
        public long Document365LinksSize { get; set; }

        public long DocumentPDFSize { get; set; }

        public long DocumentISOSize { get; set; }

        public long DocumentXMLSize { get; set; }

        public long DocumentAtachmentsSize { get; set; }
        public int AtachmentsDBDocumentQuantity { get; set; }


        public long DocumentPlainTextSize { get; set; }

        public int HistoryDBDocumentQuantity { get; set; }

        public long HistoryDocumentCDFSize { get; set; }

        public long HistoryLinksSize { get; set; }
        public long HistoryLinks365Size { get; set; }

        public long HistoryDocumentPDFSize { get; set; }

        public long HistoryDocumentISOSize { get; set; }
        public long DocumentAtachmentsHistorySize { get; set; }
        public int AtachmentsHistoryDBDocumentQuantity { get; set; }

        public long HistoryDocumentXMLSize { get; set; }

    }
    /// <summary>
    /// These properties are not initialised, so each stays null until assigned or deserialised.
    /// </summary>
    public class Codex365DBSizeDetails
    {
        public Codex365DBSizeDetails() { }

        public Codex365AppDBSizeDetails Codex { get; set; }

        public Codex365AppDBSizeDetails CGL { get; set; }

        public Codex365AppDBSizeDetails DRADEVO { get; set; }
    }



    /// <summary>
    /// One attribute row. DisplayOrder is nullable, and Image and RowTimeStamp hold raw bytes.
    /// </summary>
    public class Codex365AttribureItemModel
    {
        public Codex365AttribureItemModel()
        {
        }

         public int Id { get; set; }
        public float? DisplayOrder { get; set; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public int Type { get; set; }
        public int Level { get; set; }
        public int Parent { get; set; }
        public int Linked { get; set; }
        public string Tag { get; set; }
        public byte[] Image { get; set; }
        public string Links { get; set; }
        public Guid Data_Id { get; set; }
        public DateTime RowCreationDate { get; set; }
        public DateTime RowModificationDate { get; set; }
        public byte[] RowTimeStamp { get; set; }
        public int RowAccess { get; set; }

        public int RowStatus { get; set; }
        public int RowVisible { get; set; }

    }


    public class Codex365MainDBAttributesModel
    {
       public List<Codex365AttribureItemModel> Authors { get; set; }
       public List<Codex365AttribureItemModel> Types { get; set; }
       public List<Codex365AttribureItemModel> Status { get; set; }
       public List<Codex365AttribureItemModel> Subjects { get; set; }
       public List<Codex365AttribureItemModel> Words { get; set; }
       public List<Codex365AttribureItemModel> Category { get; set; }
       public List<Codex365AttribureItemModel> Reserved { get; set; }

        /// <summary>
        /// Creating every list here means a new model never has a null list, and callers can Add
        /// straight away.
        /// </summary>
        public Codex365MainDBAttributesModel()
        {
            Authors = new List<Codex365AttribureItemModel>();
            Types = new List<Codex365AttribureItemModel>();
            Status = new List<Codex365AttribureItemModel>();
            Subjects = new List<Codex365AttribureItemModel>();
            Words = new List<Codex365AttribureItemModel>();
            Category = new List<Codex365AttribureItemModel>();
            Reserved = new List<Codex365AttribureItemModel>();
        }
    }




    /// <summary>
    /// Every value is nullable, so a field missing from the data stays null rather than 0 or a
    /// default date.
    /// </summary>
    public class Codex365MainDatabaseState
    {
        public Codex365MainDatabaseState() { }

        public int? Codex_Main_DocumentCount { get; set; }
        public int? CGL_Main_DocumentCount { get; set; }
        /// <summary>
        /// System.Text.Json uses the name dradeVo_Main_DocumentCount for this count instead of the
        /// property name, and the history count below does the same.
        /// </summary>
        [JsonPropertyName("dradeVo_Main_DocumentCount")]
        public int? DRADEVO_Main_DocumentCount { get; set; }

        public int? Codex_History_DocumentCount { get; set; }
        public int? CGL_History_DocumentCount { get; set; }
        [JsonPropertyName("dradeVo_History_DocumentCount")]
        public int? DRADEVO_History_DocumentCount { get; set; }

        public DateTime? CDataBaseState { get; set; }
        public DateTime? Codex_DataBaseState { get; set; }
        public DateTime? CGL_DataBaseState { get; set; }

        public DateTime? DRADEVO_DataBaseState { get; set; }

        public DateTime? XDataBaseState { get; set; }

        /// <summary>
        /// Sets all six document counts to -1, which differs both from null and from a real count
        /// of 0. The DataBaseState timestamps are left unchanged.
        /// </summary>
        public void UnDefine() 
        {
            Codex_Main_DocumentCount = -1;
            CGL_Main_DocumentCount = -1;
            DRADEVO_Main_DocumentCount = -1;
            Codex_History_DocumentCount = -1;
            CGL_History_DocumentCount = -1;
            DRADEVO_History_DocumentCount = -1;
        }
    }
}
