using System.Text.Json.Serialization;

namespace CodexUpdateFilesShared.RelFile.Model
{
    /// <summary>
    /// This is the .rel file content row structure
    /// </summary>
    public class RelFileDataRow
    {
        /// <summary>
        /// the hashedkey 
        /// </summary>
        [JsonPropertyName("h1")]
        public string Key { get; set; }

        /// <summary>
        /// the target password
        /// </summary>
        [JsonPropertyName("h2")]
        public string? UpdateKey { get; set; }
    }

    /// <summary>
    /// This is the content of .rel
    /// </summary>
    public class RelFileContent
    {
        /// <summary>
        /// These JSON names are the file format. Renaming one breaks lookups in existing files.
        /// DefId1 and DefId2 feed both the key hash and the decryption arguments, while DefId3 to
        /// DefId5 feed only the hash.
        /// </summary>
        [JsonPropertyName("rels")]
        public List<RelFileDataRow>? Data { get; set; }

        /// <summary>
        /// content id header
        /// </summary>
        [JsonPropertyName("bitf")]
        public string? DefId1 { get; set; } 

        /// <summary>
        /// content id header
        /// </summary>
        [JsonPropertyName("bitm")]
        public string ?DefId2 { get; set; }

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

        /// <summary>
        /// content id header
        /// </summary>
        [JsonPropertyName("bitk")]
        public string? DefId5 { get; set; }

        /// <summary>
        /// content id header
        /// </summary>
        [JsonPropertyName("bitp")]
        public string? DefId6 { get; set; }
    }
}
