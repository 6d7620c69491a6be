/*
 * Shows the update scheduler page with its retry interval in minutes. The force action can also
 * cut the current wait short.
 */
using Codex.Codex365.ApplicationState;
using CodexDataServices.Configuration;
using Microsoft.AspNetCore.Mvc;

namespace LanbeTra.Controllers;

public class UpdateProcessController : Controller
{
  public IActionResult Index()
  {
    UpdateScedulerModel model = new UpdateScedulerModel();
    CodexUpdateSchedulerConfigurationFile cufile = new CodexUpdateSchedulerConfigurationFile();
    // DELAY_NextTry is turned into whole minutes by integer division by 60000. For example, 300000
    // gives 5 and 90000 gives 1.
    model.Every = CodexLUSApplicationState.state.DELAY_NextTry / 60000;

    return View(model);
  }
  [HttpGet("force")]
  public IActionResult force()
  {
    UpdateScedulerModel model = new UpdateScedulerModel();
    CodexUpdateSchedulerConfigurationFile cufile = new CodexUpdateSchedulerConfigurationFile();
    model.Every = CodexLUSApplicationState.state.DELAY_NextTry / 60000;
    // Cancellation is signalled only while neither the update nor the CUF IO process is running,
    // that is, during the wait between tries. Otherwise the page simply renders again.
    if (CodexLUSApplicationState.state.isUpdateProcessRunning == false &&
      CodexLUSApplicationState.state.isCUFIOProcessRunning == false)
    {
      // Whe Waitng - stop all operaitons;
      CodexLUSApplicationState.state.Set_DELAY_NextTry_Cancelation_Token();
    }

    return View("index", model);
  }
}

public class UpdateScedulerModel
{
  public int Every { get; set; }
}
