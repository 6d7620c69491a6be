/*
 * Holds a list of selected integer ids and an inverse flag. It binds from JSON names that differ
 * from the query-string names it writes.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

namespace VELROVIK.Codex.Codex365.DataServiceLayer.Models
{
    public class SelectionSimplePickerModel
    {

        [JsonPropertyName("selectedItems")]
        public List<int> SelectedItems { get; set; }
        [JsonPropertyName("inverseMode")]
        public bool IsInverseMode { get; set; }

        public SelectionSimplePickerModel()
        {
            SelectedItems = [];
            IsInverseMode = false;
        }

        /// <summary>
        /// Writes "{ParameterName}.SelectedItems=id&amp;" for each id, then the inverse flag only
        /// when it is true. For example, "a" with ids 4 and 7 and the flag set gives
        /// "a.SelectedItems=4&amp;a.SelectedItems=7&amp;a.IsInverseMode=True&amp;". An empty list
        /// gives "", even when the flag is set.
        /// </summary>
        public string ToQueryString(string ParameterName)
        {
            StringBuilder QueryString = new("");
            if (SelectedItems.Count > 0)
            {
                foreach (int SelectedItem in SelectedItems)
                {
                    QueryString.Append($"{ParameterName}.SelectedItems={SelectedItem.ToString()}&");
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
