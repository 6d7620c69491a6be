using System.Text.Json.Serialization;

namespace CodexUpdateFilesShared.SelFile.Model
{
    /// <summary>
    /// This is the .sel file content row structure
    /// </summary>
    public class SelFileDataRow
    {
        /// <summary>
        /// the hashedkey
        /// </summary>
        [JsonPropertyName("h1")]
        public string Key { get; set; }

        /// <summary>
        /// the hashed status of the key
        /// </summary>
        [JsonPropertyName("h2")]
        public string? Status { get; set; }
    }

    /// <summary>
    /// This is the content of .sel
    /// </summary>
    public class SelFileContent
    {
        [JsonPropertyName("sels")]
        public List<SelFileDataRow>? Data { get; set; }

        /// <summary>
        /// content id header
        /// </summary>
        [JsonPropertyName("bitl")]
        public string? DefId3 { get; set; }

        /// <summary>
        /// content id header
        /// </summary>
        [JsonPropertyName("bitz")]
        public string? DefId4 { get; set; }
    }
}
