/*
 * Two plain data classes for document history, neither with any logic. HistoryItemViewModel
 * describes one history entry with a nullable HistoryId and a numeric DocEncodingId.
 * HistoryDocumentViewModel has a non-nullable int HistoryId, holds the encoding as a string, and
 * adds two byte arrays for the zipped RTF and links content.
 */
using CodexDataServices.Configuration;
using Codex365Domain;
using System.Text.Json.Serialization;


namespace LanbeTra.Models
{
    public class HistoryItemViewModel
    {
        public int? HistoryId { get; set; }

        public DateTime? PacketDate { get; set; }

        public int Access { get; set; }

        public DateTime DateTimeCaption { get; set; }

        public int SourceId { get; set; }

        public DateTime? LASTEDIT { get; set; }

        public DateTime? ENTERDATE { get; set; }

        public int DocFormat { get; set; }

        public int DocEncodingId { get; set; }

        public int HistoryType { get; set; }
    }
    public class HistoryDocumentViewModel
    {
        public int HistoryId { get; set; }

        public DateTime? PacketDate { get; set; }

        public int Access { get; set; }

        public DateTime DateTimeCaption { get; set; }

        public int SourceId { get; set; }

        public DateTime? LASTEDIT { get; set; }

        public DateTime? ENTERDATE { get; set; }

        public int DocFormat { get; set; }

        public string? DocEncoding { get; set; }

        public int HistoryType { get; set; }

        /// <summary>
        /// Both arrays are nullable and stay null until set.
        /// </summary>
        public byte[]? ZippedRTF { get; set; }

        public byte[]? ZippedLinks { get; set; }
    }

}
