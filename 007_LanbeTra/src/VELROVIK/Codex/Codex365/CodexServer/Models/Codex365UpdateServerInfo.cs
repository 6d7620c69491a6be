/*
 * Property holders for an update-server answer: a version given both as a string and as four
 * numeric parts, plus status, product code, signature, text fields, zone and URL.
 * Codex365UpdateServerInfoV2 nests one under Result beside a ConnectedToServer string, and nothing
 * here keeps Version consistent with the numeric parts.
 */
using System;
using System.Text.Json;

namespace VELROVIK.Codex.Codex365.CodexServer.Models
{
    public class Codex365UpdateServerInfo
    {
        public string Version { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int BuildNumber { get; set; }
        public int Revision { get; set; }
        public int PlatformId { get; set; }

        public int Status { get; set; }
        public int ProductCode { get; set; }
        public string Signature { get; set; }
        public string Description { get; set; }
        public string Message { get; set; }

        public int Zone { get; set; }
        public string URL { get; set; }
    }

    public class Codex365UpdateServerInfoV2
    {
        public Codex365UpdateServerInfo Result { get; set; }

        public string ConnectedToServer { get; set; }
    }
}
