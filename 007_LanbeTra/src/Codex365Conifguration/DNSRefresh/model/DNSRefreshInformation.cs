/*
 * Carries the default refresh period that DNSRefreshController passes to its view.
 */
namespace Codex365Conifguration.DNSRefresh.model;

public class DNSRefreshInformation
{
    public int defaultRefreshPeriod { get; set; }
}
