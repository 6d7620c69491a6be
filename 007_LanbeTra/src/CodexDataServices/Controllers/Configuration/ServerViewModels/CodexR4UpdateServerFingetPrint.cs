/*
 * Plain data holder with a version string and four integer version parts, plus platform, status,
 * product code, signature, description, message, zone and URL fields. It has no behavior of its
 * own.
 */
namespace CodexDataServices.Controllers.Configuration.ServerViewModels
{
    public class CodexR4UpdateServerFingetPrint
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
}
