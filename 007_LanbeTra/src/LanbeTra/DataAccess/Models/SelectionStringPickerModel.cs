/*
 * Describes a picker selection exchanged as JSON: a list of string items under selectedItems and a
 * flag under inverseMode. The constructor starts with an empty list and the flag set to false.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LanbeTra.DataAccess.Models
{
    public class SelectionStringPickerModel
    {
        [JsonPropertyName("selectedItems")]
        public List<string> SelectedItems { get; set; }

        [JsonPropertyName("inverseMode")]
        public bool IsInverseMode { get; set; }

        public SelectionStringPickerModel()
        {
            // A JSON null for selectedItems can still overwrite this empty list during
            // deserialization.
            SelectedItems = new List<string>();
            IsInverseMode = false;
        }
    }
}
