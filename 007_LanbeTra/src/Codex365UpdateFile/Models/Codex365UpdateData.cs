using System.Text.Json.Serialization;

namespace Codex365UpdateFile.Models
{
    /// <summary>
    /// The "codex.update" entry of an update package: the update files it carries and the hashes
    /// that tie them to the .sel, .mel and .rel entries.
    /// </summary>
    public class Codex365UpdateData
    {
        [JsonPropertyName("updates")]
        public List<Codex365UpdateChangeItem> updates { get; set; } = new List<Codex365UpdateChangeItem>();

        [JsonPropertyName("defId1")]
        public string DefId1 { get; set; }

        [JsonPropertyName("defId2")]
        public string DefId2 { get; set; }

        [JsonPropertyName("defId3")]
        public string DefId3 { get; set; }
    }
}
