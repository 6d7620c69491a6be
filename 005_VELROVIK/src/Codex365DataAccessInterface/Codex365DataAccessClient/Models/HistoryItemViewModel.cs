/*
 * Describes one history entry. Only HistoryId, PacketDate, LASTEDIT and ENTERDATE are nullable;
 * the other members, including DateTimeCaption, default to zero or DateTime.MinValue when not set.
 */
namespace Codex365DataAccessInterface.Codex365DataAccessClient.Models;

public class HistoryItemViewModel
{
    public int? HistoryId { get; set; }
    public DateTime? PacketDate { get; set; }
    public int Access { get; set; }
    public DateTime DateTimeCaption { get; set; }
    public int SourceId { get; set; }
    public DateTime? LASTEDIT { get; set; }
    public DateTime? ENTERDATE { get; set; }
    public int DocFormat { get; set; }
    public int DocEncoding { get; set; }
    public int HistoryType { get; set; }
}
