using System;

namespace Calnero.Models
{
    /// <summary>
    /// Row shape for a history entry as carried in an update; every field is non-nullable, so a
    /// missing value arrives as zero, false or the minimum date.
    /// </summary>
    public class Codex365HistoryItemInUpdateModel
    {
        public Int32 HistoryId { get; set; }
        public Int32 MotherDocumentIdentificator { get; set; }
        public Int32 Access { get; set; }
        public DateTime HistoryItemDataBaseState { get; set; }
        public Int32 HistoryType { get; set; }
        public Int32 HistoryTodo { get; set; }
        public Boolean HasAttachement { get; set; }
    }
}
