using System.Text.Json.Serialization;

namespace Codex365UpdateFile.Models
{
    /// <summary>
    /// The "codex.header" entry of an update package: format id, application name and version.
    /// </summary>
    public class Codex365UpdatePackageFormatHeader
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }

        [JsonPropertyName("application")]
        public string Application { get; set; }

        [JsonPropertyName("version")]
        public Codex365UpdateVersion Version { get; set; }
    }

    public class Codex365UpdateVersion
    {
        [JsonPropertyName("major")]
        public int Major { get; set; }

        [JsonPropertyName("minor")]
        public int Minor { get; set; }
    }
}
