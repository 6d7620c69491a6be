/*
 * Pairs an optional update-server result with a ConnectedToServer string; both may be null.
 */
namespace VELROVIK.Codex.Codex365.CodexServer.models
{
    public class CodexR4UpdateServerInfoV2
    {
        public CodexR4UpdateServerInfo? Result { get; set; }
        public string? ConnectedToServer { get; set; }
    }
}
