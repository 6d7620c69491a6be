/*
 * Has the same members as CodexUpdateEncryptionKey but lives in the lowercase models namespace.
 */
namespace VELROVIK.Codex.Codex365.CodexServer.models
{
    public class CodexUpdateEncryptionKeyModel
    {
        public Guid id { get; set; }
        public string? Message { get; set; }
        public int CodexResponseStatus { get; set; }
        public string? UpdateEncryptionKey { get; set; }
    }
}
