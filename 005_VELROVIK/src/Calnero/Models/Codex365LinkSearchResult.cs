/*
 * Holds one search row: application and document ids, the number as both int and string, date,
 * language, author, type, status and title. DocumentStatus is a plain int while DocumentStatusId
 * is nullable.
 */
namespace Calnero.Models
{
    public class Codex365LinkSearchResult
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
        public string? Title { get; set; }
        public int? DocumentStatusId { get; set; }
    }
}
