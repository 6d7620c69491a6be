/*
 * Shows the proxy settings page at proxy/configs/Index. After the proxy manager reads its
 * configuration, the proxy flag is taken from the shared application state. The manager's content
 * is attached only when that flag is set, so data stays null otherwise.
 */
using Codex.Codex365.ApplicationState;
using Calnero.Configuration.Proxy;
using Codex365Conifguration.DNSRefresh.model;
using Microsoft.AspNetCore.Mvc;

namespace LanbeTraW2.Controllers;

[Route("proxy/configs")]
public class ProxyController : Controller
{
    public ProxyController()
    {
    }

    [Route("Index")]
    public IActionResult Index()
    {
        var md = new ProxyInformationModel();

        Codex365ProxyManager.Instance.ReadConfiguraiton();

        md.IsProxy = CodexLUSApplicationState.state.Is_Proxy;

        if (CodexLUSApplicationState.state.Is_Proxy) md.data = Codex365ProxyManager.Instance.content;

        return View("Index", md);
    }
}
