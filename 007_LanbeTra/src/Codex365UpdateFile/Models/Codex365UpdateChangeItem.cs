using System.Text.Json.Serialization;

namespace Codex365UpdateFile.Models
{
    /// <summary>
    /// One update file of a package (an entry under "db\" in the package).
    /// </summary>
    public class Codex365UpdateChangeItem
    {
        /// <summary>
        /// Each JSON key is fixed by its JsonPropertyName attribute, so renaming a property leaves
        /// the file format unchanged; a key absent from the JSON leaves the property at its
        /// default.
        /// </summary>
        [JsonPropertyName("applicationId")]
        public int applicationId { get; set; }

        [JsonPropertyName("displayText")]
        public string DisplayText { get; set; }

        [JsonPropertyName("fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// FileSize is a long so sizes beyond the int range still fit.
        /// </summary>
        [JsonPropertyName("fileSize")]
        public long FileSize { get; set; }

        [JsonPropertyName("updateDate")]
        public DateTime UpdateDate { get; set; }

        [JsonPropertyName("updateId")]
        public string UpdateId { get; set; }

        [JsonPropertyName("updateOnQuantity")]
        public int UpdateOnQuantity { get; set; }

        [JsonPropertyName("endDocumentQuantity")]
        public int EndDocumentQuantity { get; set; }

        [JsonPropertyName("runOnDbId")]
        public string RunOnDbId { get; set; }

        [JsonPropertyName("order")]
        public int Order { get; set; }

        [JsonPropertyName("defId1")]
        public string DefId1 { get; set; }

        [JsonPropertyName("defId2")]
        public string DefId2 { get; set; }

        [JsonPropertyName("defId3")]
        public string DefId3 { get; set; }
    }
}
