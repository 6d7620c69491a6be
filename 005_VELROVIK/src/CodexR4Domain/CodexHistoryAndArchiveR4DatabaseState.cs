/*
 * Carries six document counts, one for each of three sets in both history and archive, under fixed
 * JSON names. The JSON names, with their mixed casing, must match the incoming keys exactly.
 */
using System.Text.Json.Serialization;

namespace CodexR4Domain
{
    public class CodexHistoryAndArchiveR4DatabaseState
    {
        [JsonPropertyName("codex_History_DocumentCount")]
        public int Codex_History_DocumentCount { get; set; }

        [JsonPropertyName("cgL_History_DocumentCount")]
        public int CGL_History_DocumentCount { get; set; }

        [JsonPropertyName("dradeVo_History_DocumentCount")]
        public int DRADEVO_History_DocumentCount { get; set; }

        [JsonPropertyName("codex_Archive_DocumentCount")]
        public int Codex_Archive_DocumentCount { get; set; }

        [JsonPropertyName("cgL_Archive_DocumentCount")]
        public int CGL_Archive_DocumentCount { get; set; }

        [JsonPropertyName("dradeVo_Archive_DocumentCount")]
        public int DRADEVO_Archive_DocumentCount { get; set; }

        /// <summary>
        /// Sets every count to -1, which marks it as undefined and keeps it apart from a real count
        /// of 0, the value each count has after construction.
        /// </summary>
        public void UnDefine()
        {
            Codex_History_DocumentCount = -1;
            CGL_History_DocumentCount = -1;
            DRADEVO_History_DocumentCount = -1;
            Codex_Archive_DocumentCount = -1;
            CGL_Archive_DocumentCount = -1;
            DRADEVO_Archive_DocumentCount = -1;
        }
    }
}
