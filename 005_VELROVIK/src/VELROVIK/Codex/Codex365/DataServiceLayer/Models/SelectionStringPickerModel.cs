/*
 * Holds a list of selected strings and an inverse flag. It binds from JSON and writes them back as
 * repeated query parameters under a given prefix.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

namespace VELROVIK.Codex.Codex365.DataServiceLayer.Models
{
    public class SelectionStringPickerModel
    {
        [JsonPropertyName("selectedItems")]
        public List<string> SelectedItems { get; set; }

        [JsonPropertyName("inverseMode")]
        public bool IsInverseMode { get; set; }

        public SelectionStringPickerModel()
        {
            SelectedItems = [];
            IsInverseMode = false;
        }

        /// <summary>
        /// Works like the integer picker: no leading "?", a trailing "&amp;", and an empty string
        /// when there are no items. The inverse flag is added only when items exist and the flag is
        /// true.
        /// </summary>
        public string ToQueryString(string ParameterName)
        {
            StringBuilder QueryString = new("");
            if (SelectedItems.Count > 0)
            {
                foreach (string SelectedItem in SelectedItems)
                {
                    // Uri.EscapeDataString percent-encodes each value, so "a b" becomes "a%20b"; a
                    // null item makes it throw ArgumentNullException.
                    QueryString.Append($"{ParameterName}.SelectedItems={System.Uri.EscapeDataString(SelectedItem)}&");
                }
                if (IsInverseMode == true)
                {
                    QueryString.Append($"{ParameterName}.IsInverseMode={IsInverseMode.ToString()}&");
                }
            }
            return QueryString.ToString();
        }
    }
}
