/*
 * Describes one entry in an update list: a file name and description, integer Begin, End and Size,
 * SHA-256 and MD5 hash strings, a signature, a local-file flag and up to four URL strings.
 */
namespace VELROVIK.Codex.Codex365.CodexServer.Models
{
    public class CodexR4PublicUpdateInfo
    {
        public int id { get; set; }
        public string? UpdateFileName { get; set; }
        public string? UpdateDescription { get; set; }
        public int Begin { get; set; }
        public int End { get; set; }
        public int Size { get; set; }
        public string? Hash_SHA256 { get; set; }
        public string? Hash_MD5 { get; set; }
        public string? Signature { get; set; }
        public bool LocalFile { get; set; }
        public string? URL1 { get; set; }
        public string? URL2 { get; set; }
        public string? URL3 { get; set; }
        public string? URL4 { get; set; }
    }
}
