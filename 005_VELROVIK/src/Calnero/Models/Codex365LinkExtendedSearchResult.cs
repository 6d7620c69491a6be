/*
 * Holds one linked-document search row with the resultsFromDB integer. It has the same members as
 * Codex365LinkSearchResult plus a DocumentCaption string kept beside Title.
 */
namespace Calnero.Models
{
    public class Codex365LinkExtendedSearchResult
    {
        public int resultsFromDB { get; set; }
        public int ApplicationId { get; set; }
        public int Id { get; set; }
        public int? DocumentNumber { get; set; }
        public string? DocumentNumberStr { get; set; }
        public DateTime? DocumentDate { get; set; }
        public int LanguageId { get; set; }
        public int? DocumentAuthorId { get; set; }
        public int? DocumentTypeId { get; set; }
        public int DocumentStatus { get; set; }
        public string? DocumentCaption { get; set; }
        public string? Title { get; set; }
        public int? DocumentStatusId { get; set; }
    }
}
