namespace LanbeTra.DataAccess.Models;

/// <summary>
/// Has the same members as the internal V1 parameters but does not derive from them, so any change
/// must be repeated in both.
/// </summary>
public class CodexDocumentFindParameters
{
    public string HigherFileds { get; set; } = string.Empty;

    public string Fields { get; set; } = string.Empty;

    public string Header { get; set; } = string.Empty;

    public string Footer { get; set; } = string.Empty;

    public string Offset { get; set; } = string.Empty;

    public string Limit { get; set; } = string.Empty;

    public string From { get; set; } = string.Empty;

    public string InSearch { get; set; } = string.Empty;

    public string InNumber { get; set; } = string.Empty;

    public string InDateRange { get; set; } = string.Empty;

    public string InNewsDateRange { get; set; } = string.Empty;

    public string InAuthor { get; set; } = string.Empty;

    public string InType { get; set; } = string.Empty;

    public string InSubject { get; set; } = string.Empty;

    public string InWords { get; set; } = string.Empty;

    public string InStatus { get; set; } = string.Empty;

    public string InID { get; set; } = string.Empty;

    public string InLanguage { get; set; } = string.Empty;

    public string InCountry { get; set; } = string.Empty;

    public string OrderBy { get; set; } = string.Empty;

    public string ThenOrderBy { get; set; } = string.Empty;

    public string Todo { get; set; } = string.Empty;

    public string Encoding { get; set; } = string.Empty;
}
