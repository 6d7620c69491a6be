/*
 * Carries a version string next to separate major, minor, build and revision numbers, plus
 * platform, status, product code and zone integers. Its namespace ends in lowercase models, which
 * C# treats as distinct from Models.
 */
namespace VELROVIK.Codex.Codex365.CodexServer.models
{
    public class CodexR4UpdateServerInfo
    {
        public string? Version { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int BuildNumber { get; set; }
        public int Revision { get; set; }
        public int PlatformId { get; set; }
        public int Status { get; set; }
        public int ProductCode { get; set; }
        public string? Signature { get; set; }
        public string? Description { get; set; }
        public string? Message { get; set; }
        public int Zone { get; set; }
        public string? URL { get; set; }
    }
}
