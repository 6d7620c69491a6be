/*
 * Wraps a response id, message and status code around a list of update entries. The constructor
 * creates the list empty, so a new instance has no null Updates.
 */
namespace VELROVIK.Codex.Codex365.CodexServer.Models
{
    public class CodexR4UpdateListInfo
    {
        public Guid id { get; set; }
        public string? Message { get; set; }
        public int CodexResponseStatus { get; set; }
        public List<CodexR4PublicUpdateInfo> Updates { get; set; }

        public CodexR4UpdateListInfo()
        {
            Updates = new List<CodexR4PublicUpdateInfo>();
        }
    }
}
