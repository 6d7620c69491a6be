/*
 * Carries a last-update timestamp and three integer document quantities, none of them nullable.
 */
namespace VELROVIK.Codex.Codex365.CodexServer.Models
{
    public class CodexR4CurrentDatabaseStageInfo
    {
        public DateTime LastUpdateDate { get; set; }
        public int CodexDocumentQuantity { get; set; }
        public int CGLDocumentQuantity { get; set; }
        public int DRADEVODocumentQuantity { get; set; }
    }
}
