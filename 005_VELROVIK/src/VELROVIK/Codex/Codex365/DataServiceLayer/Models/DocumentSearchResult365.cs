namespace VELROVIK.Codex.Codex365.DataServiceLayer.Models
{
   public class Codex365DocumentListViewItem
    {
        public int Id { get; set; }
        public string Caption { get; set; }
        public int AuthorId { get; set; }
        public int TypeId { get; set; }
        public string Words { get; set; }
        public int Number { get; set; }
        public DateTime? CDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int Status { get; set; }
        public int DocEncoding { get; set; }
        public string PlainText { get; set; }
        public byte[] Links { get; set; }
        public int History { get; set; }
        /// <summary>
        /// TotalRow is stored on every row and is separate from the Totals field of the result.
        /// </summary>
        public int TotalRow { get; set; }
        public int? InCaptionOccurance { get; set; }
        public int? HasPDF { get; set; }
        public int? HasISO { get; set; }
        public int? HasAttachement { get; set; }
        public int? CDSStatus { get; set; }
        
        public int? CDSBasedOn { get; set; }
        public int? Todo { get; set; }
    }
    /// <summary>
    /// Totals, Top, Page and PageCount are nullable, so a value that is not set stays distinct from
    /// a real 0.
    /// </summary>
    public class DocumentSearchResult365
    {
        public int? Totals { get; set; }
        public int? Top { get; set; }
        public int? Page { get; set; }
        public int? PageCount { get; set; }
        public List<Codex365DocumentListViewItem> Items { get; set; }

        /// <summary>
        /// Items is created here so that callers can add rows or enumerate without a null check;
        /// the explicit null assignments match the defaults the fields already have.
        /// </summary>
        public DocumentSearchResult365()
        {
            Items = new();
            Totals = null;
            Top = null;
            Page = null;
            PageCount = null;

        }
    }
    public class Codex365V1DocumentListViewItem
    {
        public int Id { get; set; }
        public string Caption { get; set; }
        public int AuthorId { get; set; }
        public int TypeId { get; set; }
        public string Words { get; set; }
        public int Number { get; set; }
        public DateTime? CDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int Status { get; set; }
        public int? DocEncoding { get; set; }
        public string PlainText { get; set; }
        public byte[] Links { get; set; }
        public int History { get; set; }
        public int TotalRow { get; set; }
        public int? InCaptionOccurance { get; set; }
        public int? HasPDF { get; set; }
        public int? HasISO { get; set; }
        public int? HasAttachement { get; set; }
        public int? CDSStatus { get; set; }
    }
    /// <summary>
    /// Same as DocumentSearchResult365, but with no PageCount and with rows of the V1 shape.
    /// </summary>
    public class DocumentSearchResult365V1Model
    {
        public int? Totals { get; set; }
        public int? Top { get; set; }
        public int? Page { get; set; }
        public List<Codex365V1DocumentListViewItem> Items { get; set; }

        /// <summary>
        /// Starts with an empty Items list and null paging values, as in the other result type.
        /// </summary>
        public DocumentSearchResult365V1Model()
        {
            Items = new();
            Totals = null;
            Top = null;
            Page = null;

        }
    }

}
