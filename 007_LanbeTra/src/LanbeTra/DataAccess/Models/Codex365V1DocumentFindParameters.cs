/*
 * Holds document-find criteria as a flat set of strings: the fields to return, a header and
 * footer, paging, the In* filters and two ordering keys. Every property starts as an empty string
 * rather than null, so a consumer can read any of them after construction without a null check.
 */
namespace LanbeTra.DataAccess.Models;

public class Codex365V1DocumentFindParameters
{
    public string HigherFileds { get; set; } = string.Empty;

    public string Fields { get; set; } = string.Empty;

    public string Header { get; set; } = string.Empty;

    public string Footer { get; set; } = string.Empty;

    /// <summary>
    /// Offset and Limit are text like every other field here, so nothing in this class checks that
    /// they hold numbers or fall in any range.
    /// </summary>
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
}
