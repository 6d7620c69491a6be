/*
 * Binds document search criteria from JSON, with wire names fixed by JsonPropertyName, and turns
 * them into a URL query string. ToQueryString walks the fields in a fixed order that differs from
 * the declaration order. It appends a key=value& pair only for nullable values that hold a value
 * or for strings that are not blank. The four picker fields supply their own fragments through
 * their ToQueryString, given a key name. No state is kept beyond the properties, and each call
 * builds a new string from their current values.
 */
using CodexR4DataServices.DataAccess.Models;
using System.Text;
using System.Text.Json.Serialization;
using System.Web;

namespace VELROVIK.Codex.Codex365.DataServiceLayer.Models
{

    public class Codex365DocumentSearchModel
    {
        /// <summary>
        /// Null leaves Page out of the query; any value, including 0, is emitted.
        /// </summary>
        [JsonPropertyName("page")]
        public int? Page { get; set; }

        [JsonPropertyName("pageSize")]
        public int? PageSize { get; set; }

        /// <summary>
        /// Empty by default; ToQueryString skips it when it is null or whitespace.
        /// </summary>
        [JsonPropertyName("search")]
        public string Search { get; set; } = string.Empty;

        [JsonPropertyName("inText")]
        public bool? InText { get; set; }

        [JsonPropertyName("beginDate")]
        public DateTime? BeginDate { get; set; } = null;

        [JsonPropertyName("endDate")]
        public DateTime? EndDate { get; set; } = null;

        /// <summary>
        /// Nullable and empty by default; only a trimmed, non-blank value reaches the query, and it
        /// is written without URL encoding, unlike Search.
        /// </summary>
        [JsonPropertyName("number")]
        public string? Number { get; set; } = string.Empty;
        [JsonPropertyName("authors")]
        public SelectionSimplePickerModel? Authors { get; set; }
        
        [JsonPropertyName("types")]
        public SelectionSimplePickerModel? Types { get; set; }
        
        [JsonPropertyName("subjects")]
        public SelectionSimplePickerModel? Subjects { get; set; }

        /// <summary>
        /// The JSON name is keyWords, but ToQueryString emits this picker under the key Words.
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
        public DateTime? NewsDate { get; set; } = null;

        [JsonPropertyName("id")]
        public int? Id { get; set; }

        [JsonPropertyName("orderBy")]
        public int? OrderBy { get; set; }

        [JsonPropertyName("orderByMode")]
        public int? OrderByMode { get; set; }
        
        [JsonPropertyName("thenOrderBy")]
        public int? ThenOrderBy { get; set; }
        /// <summary>
        /// This exact spelling is used both as the JSON name and as the query key ThneOrderByMode.
        /// </summary>
        [JsonPropertyName("thneOrderByMode")]
        public int? ThneOrderByMode { get; set; }

        [JsonPropertyName("withUnknowDates")]
        public bool? WithUnknowDates { get; set; }

        [JsonPropertyName("withDateRange")]
        public bool? WithDateRange { get; set; }

        [JsonPropertyName("language")]
        public int? Language { get; set; }
        [JsonPropertyName("encoding")]
        public int? Encoding { get; set; }
        
        [JsonPropertyName("todo")]
        public int? Todo { get; set; }

        [JsonPropertyName("todowithSearchParams")]
        public bool? todowithSearchParams { get; set; }
        
        /// <summary>
        /// Example: Page=2, Search=" tax law " and InText=true, with everything else unset, gives
        /// "?Page=2&amp;Search=tax+law&amp;InText=True&amp;".
        /// </summary>
        public string ToQueryString()
        {
            // Seeding with '?' means the result always starts with it, and with nothing set the
            // method returns just "?".
            var sb = new StringBuilder("?");

            if (Page.HasValue) 
                sb.Append($"Page={Page.Value}&");

            if (PageSize.HasValue) 
                sb.Append($"PageSize={PageSize.Value}&");

            // Trimmed before both the blank check and encoding; UrlEncode turns spaces into '+'
            // and escapes characters such as '&' and '=' so they stay inside the value.
            if (Search != null && Search.Trim() != string.Empty)
                sb.Append($"Search={HttpUtility.UrlEncode(Search.Trim())}&");

            // Booleans are written through ToString, so they appear as True or False.
            if (InText.HasValue)
                sb.Append($"InText={InText.Value}&");

            // Written as a fixed date-time pattern with no offset or zone, so the DateTime Kind is
            // not carried in the query.
            if (BeginDate.HasValue)
                sb.Append($"BeginDate={BeginDate.Value.ToString("yyyy-MM-ddTHH:mm:ss")}&");

            if (EndDate.HasValue)
                sb.Append($"EndDate={EndDate.Value.ToString("yyyy-MM-ddTHH:mm:ss")}&");

            if (Number != null && Number.Trim() != string.Empty)
                sb.Append($"Number={Number.Trim()}&");

            // A picker is asked for its fragment only when it and its SelectedItems are both
            // non-null; the fragment is appended as returned, with no separator added here.
            if (Authors != null && Authors.SelectedItems != null)
                sb.Append(Authors.ToQueryString("Authors"));
            
            if (Types != null && Types.SelectedItems != null)
                sb.Append(Types.ToQueryString("Types"));
            
            if (Subjects != null && Subjects.SelectedItems != null)
                sb.Append(Subjects.ToQueryString("Subjects"));
          
            if (Words != null && Words.SelectedItems != null)
                sb.Append(Words.ToQueryString("Words"));
            
            if (Language.HasValue)
                sb.Append($"Language={Language.Value}&");
            
            if (WithUnknowDates.HasValue)
                sb.Append($"withUnknowDates={WithUnknowDates.Value}&");

            if (WithDateRange.HasValue)
                sb.Append($"withDateRange={WithDateRange.Value}&");
            
            if (Status.HasValue)
                sb.Append($"Status={Status.Value}&");
    
            if (InNews.HasValue)
                sb.Append($"InNews={InNews.Value}&");

            if (WithNews.HasValue)
                sb.Append($"WithNews={WithNews.Value}&");
        
            if (NewsMeasure.HasValue)
                sb.Append($"NewsMeasure={NewsMeasure.Value}&");

            if (NewsLast.HasValue)
                sb.Append($"NewsLast={NewsLast.Value}&");

            if (NewsDate.HasValue)
                sb.Append($"NewsDate={NewsDate.Value.ToString("yyyy-MM-ddTHH:mm:ss")}&");

            if (Id.HasValue)
                sb.Append($"Id={Id.Value}&");
        
            if (OrderBy.HasValue)
                sb.Append($"OrderBy={OrderBy.Value}&");

            if (OrderByMode.HasValue)
                sb.Append($"OrderByMode={OrderByMode.Value}&");
            
            if (ThenOrderBy.HasValue)
                sb.Append($"ThenOrderBy={ThenOrderBy.Value}&");
            
            if (ThneOrderByMode.HasValue)
                sb.Append($"ThneOrderByMode={ThneOrderByMode.Value}&");

            if (Todo.HasValue)
                sb.Append($"todo={Todo.Value}&");
            
            if (todowithSearchParams.HasValue)
                sb.Append($"todowithSearchParams={todowithSearchParams.Value}&");
       
            // Every appended pair ends with '&', so any non-empty result keeps a trailing '&'.
            return sb.ToString();
        }
    }
}
