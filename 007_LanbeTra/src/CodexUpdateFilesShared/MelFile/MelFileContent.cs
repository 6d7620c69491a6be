using System.Text.Json.Serialization;

namespace CodexUpdateFilesShared.MelFile
{
    /// <summary>
    /// This is the .mel file content row structure
    /// </summary>
    public class MelFileDataRow
    {
        /// <summary>
        /// the hashedkey 
        /// </summary>
        [JsonPropertyName("h1")]
        public string Key { get; set; }

        /// <summary>
        /// the target message
        /// </summary>
        [JsonPropertyName("h2")]
        public string? Message { get; set; }
    }

    /// <summary>
    /// This is the content of .mel
    /// </summary>
    public class MelFileContent
    {
        /// <summary>
        /// These JSON names are the file format. Renaming one breaks existing files. Note that
        /// "bitz" maps to DefId2 here, while in .rel files it maps to DefId4.
        /// </summary>
        [JsonPropertyName("mels")]
        public List<MelFileDataRow>? Data { get; set; }

        /// <summary>
        /// content id header
        /// </summary>
        [JsonPropertyName("bitf")]
        public string? DefId1 { get; set; } 

        /// <summary>
        /// content id header
        /// </summary>
        [JsonPropertyName("bitz")]
        public string ?DefId2 { get; set; }

        /// <summary>
        /// content id header
        /// </summary>
        [JsonPropertyName("bity")]
        public string? DefId3 { get; set; }
    }
}
