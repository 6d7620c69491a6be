/*
 * Describes one link row. Every member is nullable, so a row can be built with any column missing;
 * DisplayOrder is a float and the flags are nullable ints.
 */
namespace VELROVIK.Codex.Codex365.ViewModels
{
    public class LinksItemViewModel
    {
        public int? SourceId { get; set; }
        public int? LinkedTo { get; set; }
        public string? Caption { get; set; }
        public int? LinkType { get; set; }
        public int? Status { get; set; }
        public float? DisplayOrder { get; set; }
        public int? Has_Attachement { get; set; }
        public int? Has_History { get; set; }
        public int? CDS_Status { get; set; }
    }
}
