/*
 * Carries one converted document by DocumentID, with an ISO payload, a PDF payload and a links
 * payload held as byte arrays. Each payload sits beside its own size and hash fields. Nothing in
 * the class computes or checks those values against the bytes, so whoever fills the model keeps
 * them consistent. Only CodexCDSStatus is nullable, so it alone can be unset.
 */
namespace Codex365DataAccessClient.Codex365DataAccessInternal.Models
    {
        public class CodexConvertedDocumentModels
    {
        public int DocumentID { get; set; }
        public int? CodexCDSStatus { get; set; }
        public int PrimarySource { get; set; }
        public int ISODocumentByApplicationId { get; set; }
        public int ISODocumentValidationStatus { get; set; }
        public int ISODocumentFormatId { get; set; }
        public byte[] ISODocument { get; set; }
        public int ISODocument_Size { get; set; }
        public byte[] ISODocument_Hash { get; set; }
        public int PDFDocumentByApplicationId { get; set; }
        public int PDFDocumentFormatId { get; set; }
        public byte[] PDFDocument { get; set; }
        public int PDFDocument_Size { get; set; }
        public byte[] PDFDocument_Hash { get; set; }
        public byte[] Codex365Links { get; set; }
        public int Codex365Links_Size { get; set; }
        public byte[] Codex365Links_Hash { get; set; }
    }
}
