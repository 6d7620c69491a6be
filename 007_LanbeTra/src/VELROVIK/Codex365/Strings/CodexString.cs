using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace VELROVIK.Codex365.Strings
{
    /// <summary>
    /// Search-text helpers of the document query builders: they turn the filtered search text and
    /// number text into SQL conditions.
    /// </summary>
    public static class CodexString
    {
        private static readonly char[] _separators = new char[] { ' ', '\t', '\r', '\n' };

        /// <summary>
        /// Every word of the text must stand in the field: "tax law" gives
        /// "( caption LIKE '%tax%' ) AND ( caption LIKE '%law%' )".
        /// </summary>
        public static string CaptionAnaliserSqlite(string text, string fieldName, string quote)
        {
            var words = (text ?? "").Split(_separators, StringSplitOptions.RemoveEmptyEntries);
            var parts = words.Select(w => $"( {fieldName} LIKE {quote}%{w.Replace(quote, quote + quote)}%{quote} )");
            return string.Join(" AND ", parts);
        }

        /// <summary>
        /// True when the text is a list of numbers and number ranges, e.g. "12", "3-7", "1, 4 9-10".
        /// </summary>
        public static bool CheckNumStr(string text)
        {
            var items = NumItems(text);
            return items.Count > 0 && items.All(i => Regex.IsMatch(i, @"^\d+(-\d+)?$"));
        }

        /// <summary>
        /// One condition for the list: "1, 3-7" gives "( document_number = '1' ) OR ( document_number
        /// BETWEEN '3' AND '7' )".
        /// </summary>
        public static string NumAnaliser(string text, string fieldName, string quote)
        {
            var parts = new List<string>();
            foreach (var item in NumItems(text))
            {
                var range = item.Split('-');
                if (range.Length == 2)
                    parts.Add($"( {fieldName} BETWEEN {quote}{range[0]}{quote} AND {quote}{range[1]}{quote} )");
                else
                    parts.Add($"( {fieldName} = {quote}{item}{quote} )");
            }
            return string.Join(" OR ", parts);
        }

        /// <summary>
        /// Georgian letters (Unicode) in the 8-bit font form, which writes them with the Latin
        /// keys of the Georgian keyboard; other characters stay.
        /// </summary>
        public static string GeoUnitoGeo8(string text)
        {
            const string geo = "აბგდევზთიკლმნოპჟრსტუფქღყშჩცძწჭხჯჰ";
            const string lat = "abgdevzTiklmnopJrstufqRySCcZwWxjh";
            var sb = new StringBuilder(text ?? "");
            for (int i = 0; i < sb.Length; i++)
            {
                int k = geo.IndexOf(sb[i]);
                if (k >= 0) sb[i] = lat[k];
            }
            return sb.ToString();
        }

        private static List<string> NumItems(string text)
        {
            string t = Regex.Replace(text ?? "", @"\s*-\s*", "-");
            return t.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
