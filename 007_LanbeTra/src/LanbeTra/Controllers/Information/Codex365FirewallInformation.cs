/*
 * Renders the firewall information page with a one-property model whose licence type is the
 * runtime configuration mode.
 */
using Codex.Codex365.ApplicationState;
using VELROVIK.Codex.Codex365.CommondSourceCode;
using Microsoft.AspNetCore.Mvc;

namespace LanbeTra.Controllers.Information;

[Route("information/firewall")]
public class Codex365FirewallInformation : Controller
{
  public Codex365FirewallInformation()
  {
  }
  public IActionResult Index()
  {

    Codex365FirewallInformationModel model = new Codex365FirewallInformationModel();
    // The mode is read on each request, so the page reflects the current runtime policy.
    model.LicenceType = VELROVIK.Codex.Codex365.CodexRuntimePolicy.ConfigurationMode;
   
    return View("Index", model);
  }
}

public class Codex365FirewallInformationModel
{
  public int LicenceType { get; set; }
}
