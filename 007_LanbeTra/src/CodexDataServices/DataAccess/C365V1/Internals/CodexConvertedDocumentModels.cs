/*
 * Holds one converted-document row: the id, status and source codes, and three payloads (ISO, PDF
 * and links). Each payload is stored as bytes with its own size and hash fields, and nothing here
 * keeps those in line with the arrays, so whoever fills the object must.
 */
using System;

namespace CodexDataServices.DataAccess.C365V1.Internals
{
    public class CodexConvertedDocumentModels
    {
        public int DocumentID { get; set; }
        public Int32?  CodexCDSStatus { get; set; }
        public Int32 PrimarySource { get; set; }
        public Int32 ISODocumentByApplicationId { get; set; }
        public Int32 ISODocumentValidationStatus { get; set; }
        public Int32 ISODocumentFormatId { get; set; }
        public byte[] ISODocument { get; set; }
        public Int32 ISODocument_Size { get; set; }
        public byte[] ISODocument_Hash { get; set; }
        public Int32 PDFDocumentByApplicationId { get; set; }
        public Int32 PDFDocumentFormatId { get; set; }
        public byte[] PDFDocument { get; set; }
        public Int32 PDFDocument_Size { get; set; }
        public byte[] PDFDocument_Hash { get; set; }
        public byte[] Codex365Links { get; set; }
        public Int32 Codex365Links_Size { get; set; }
        public byte[] Codex365Links_Hash { get; set; }
    }
}
