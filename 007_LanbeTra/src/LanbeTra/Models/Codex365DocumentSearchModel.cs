/*
 * Binds a document search request from JSON, with each property mapped to the key named in its
 * JsonPropertyName attribute. Value fields are nullable, so a key the client omits stays null
 * instead of defaulting to zero or false, while Search and Number default to empty strings.
 * Selection filters use the picker models, and keys that match no property are collected in
 * ExtensionData.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;
using LanbeTra.DataAccess.Models;

namespace LanbeTra.Models
{
    public class Codex365DocumentSearchModel
    {
        /// <summary>
        /// ConvertEmptyStringToNull = false keeps an empty submitted value as an empty string
        /// during model binding instead of turning it into null.
        /// </summary>
        [JsonPropertyName("search")]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Search { get; set; } = string.Empty;

        [JsonPropertyName("page")]
        public int? Page { get; set; }

        [JsonPropertyName("pageSize")]
        public int? PageSize { get; set; }

        [JsonPropertyName("inText")]
        public bool? InText { get; set; }

        [JsonPropertyName("number")]
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Number { get; set; } = string.Empty;

        [JsonPropertyName("beginDate")]
        public DateTime? BeginDate { get; set; }

        [JsonPropertyName("endDate")]
        public DateTime? EndDate { get; set; }

        [JsonPropertyName("authors")]
        public SelectionSimplePickerModel? Authors { get; set; }

        [JsonPropertyName("types")]
        public SelectionSimplePickerModel? Types { get; set; }

        [JsonPropertyName("subjects")]
        public SelectionSimplePickerModel? Subjects { get; set; }

        /// <summary>
        /// The property is named Words, but the JSON key is keyWords.
        /// </summary>
        [JsonPropertyName("keyWords")]
        public SelectionStringPickerModel? Words { get; set; }

        [JsonPropertyName("status")]
        public int? Status { get; set; }

        [JsonPropertyName("inNews")]
        public bool? InNews { get; set; }

        [JsonPropertyName("withNews")]
        public bool? WithNews { get; set; }

        [JsonPropertyName("newsMeasure")]
        public int? NewsMeasure { get; set; }

        [JsonPropertyName("newsLast")]
        public int? NewsLast { get; set; }

        [JsonPropertyName("newsDate")]
        public DateTime? NewsDate { get; set; }

        [JsonPropertyName("id")]
        public int? Id { get; set; }

        [JsonPropertyName("orderBy")]
        public int? OrderBy { get; set; }

        [JsonPropertyName("orderByMode")]
        public int? OrderByMode { get; set; }

        [JsonPropertyName("thenOrderBy")]
        public int? ThenOrderBy { get; set; }

        /// <summary>
        /// The key is spelled thneOrderByMode, so a client must send that exact spelling. A value
        /// sent as thenOrderByMode does not bind here and lands in ExtensionData.
        /// </summary>
        [JsonPropertyName("thneOrderByMode")]
        public int? ThneOrderByMode { get; set; }

        [JsonPropertyName("languages")]
        public SelectionSimplePickerModel? Languages { get; set; }

        [JsonPropertyName("withUnknowDates")]
        public bool? WithUnknowDates { get; set; }

        [JsonPropertyName("withDateRange")]
        public bool? WithDateRange { get; set; }

        [JsonPropertyName("language")]
        public int? Language { get; set; }

        /// <summary>
        /// The key is Test with a capital T, unlike the other camel-case keys.
        /// </summary>
        [JsonPropertyName("Test")]
        public int[]? Test { get; set; }


        [JsonPropertyName("encoding")]
        public int? Encoding { get; set; }

        [JsonPropertyName("todo")]
        public int? Todo { get; set; }

        [JsonPropertyName("todowithSearchParams")]
        public bool? todowithSearchParams { get; set; }

        /// <summary>
        /// JsonExtensionData gathers every JSON property that matches no key above, and it stays
        /// null when there are none.
        /// </summary>
        [JsonExtensionData]
        public Dictionary<string, object>? ExtensionData { get; set; }





    }
}
