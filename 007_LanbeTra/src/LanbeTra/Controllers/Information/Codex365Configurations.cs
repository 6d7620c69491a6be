/*
 * Serves the configuration information page at information/configurations by rendering the Index
 * view without a model.
 */
using Microsoft.AspNetCore.Mvc;

namespace LanbeTra.Controllers.Information
{

  [Route("information/configurations")]
  public class Codex365Configurations: Controller
  {
    public Codex365Configurations()
    {

    }
    public IActionResult Index()
    {
      return View("Index");
    }

 
 
  }
}
