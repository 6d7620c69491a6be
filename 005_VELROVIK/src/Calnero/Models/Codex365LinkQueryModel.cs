/*
 * Binds a link query from JSON and turns it back into a URL query string. Each optional filter has
 * a matching JSON name, and JSON keys with no matching property are kept in ExtensionData rather
 * than dropped.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

namespace Calnero.Models
{
    public class Codex365LinkQueryModel
    {
        [JsonPropertyName("appId")]
        public int? appId { get; set; }
        [JsonPropertyName("indb")]
        public int? indb { get; set; }
        [JsonPropertyName("docId")]
        public int? docId { get; set; }
        [JsonPropertyName("author")]
        public int? author { get; set; }
        [JsonPropertyName("type")]
        public int? type { get; set; }
        [JsonPropertyName("number")]
        public int? number { get; set; }
        [JsonPropertyName("date")]
        public DateTime? date { get; set; }

        /// <summary>
        /// System.Text.Json fills this with unmatched keys on deserialisation; ToQueryString
        /// ignores it.
        /// </summary>
        [JsonExtensionData]
        public Dictionary<string, object>? ExtensionData { get; set; }

        /// <summary>
        /// Starts with "?" and appends "name=value&amp;" for each filter that has a value, leaving
        /// a trailing "&amp;". For example, appId 3 and docId 10 give "?appId=3&amp;docId=10&amp;";
        /// with no filters set, the result is just "?". The date is written as year-month-day, a
        /// literal T, then hours, minutes and seconds.
        /// </summary>
        public string ToQueryString()
        {
            var queryString = new StringBuilder("?");

            if (appId.HasValue) queryString.Append($"appId={appId.Value}&");
            if (indb.HasValue) queryString.Append($"indb={indb.Value}&");
            if (docId.HasValue) queryString.Append($"docId={docId.Value}&");
            if (author.HasValue) queryString.Append($"author={author.Value}&");
            if (type.HasValue) queryString.Append($"type={type.Value}&");
            if (number.HasValue) queryString.Append($"number={number.Value}&");
            if (date.HasValue) queryString.Append($"date={date.Value.ToString("yyyy-MM-ddTHH:mm:ss")}&");

            return queryString.ToString();
        }
    }
}
