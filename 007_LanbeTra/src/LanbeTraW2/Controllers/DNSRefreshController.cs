/*
 * Shows the DNS refresh settings page at dns/configs/Index. The action first has the policy
 * configuration read, then copies the pooled connection lifetime from the shared application state
 * into the model for the view.
 */
using Codex365Conifguration.DNSRefresh.model;
using CodexLocalUpdateServices.DNSPolicy;
using Microsoft.AspNetCore.Mvc;

namespace LanbeTraW2.Controllers;

[Route("dns/configs")]
public class DNSRefreshController : Controller
{
    public DNSRefreshController()
    {
    }

    [Route("Index")]
    public IActionResult Index()
    {
        var md = new DNSRefreshInformation();

        Codex365DNSUpdatePolicyConfiguration.Instance.ReadConfiguraiton();

        md.defaultRefreshPeriod = Codex.Codex365.ApplicationState.CodexLUSApplicationState.state
            .DNS_PooledConnectionLifetime;

        return View("Index", md);
    }
}
