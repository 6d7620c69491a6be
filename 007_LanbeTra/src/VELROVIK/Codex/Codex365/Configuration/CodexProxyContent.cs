/*
 * Proxy settings stored by CodexProxyConfiguration: host and port as strings, plus optional
 * credentials.
 */
namespace VELROVIK.Codex.Codex365.Configuration
{
    public class CodexProxyContent
    {
        public string ProxyHost { get; set; }
        public string ProxyPort { get; set; }
        public bool auth { get; set; }
        public string username { get; set; }
        public string password { get; set; }
    }
}
