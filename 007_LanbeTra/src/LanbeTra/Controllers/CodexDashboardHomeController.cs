/*
 * Builds the dashboard home page model from license state, update-service state and database
 * counts, and serves the updater log for download. Index and Reload fill a fresh HomeModel in the
 * same order. LicenseInformation reads the shared activation-license singleton. UpdateInformation
 * reads the shared update-service state, the global update server and the local main database. The
 * executing assembly version is then stamped as the build number. Reload first re-reads license
 * information so changes made while the application runs are shown, then renders the same index
 * view. Download looks for the full updater log in the configured logs directory.
 */
using Codex.Codex365.ApplicationState;
using Codex.Codex365.CodexR365DataInterface;
using Codex.Codex365.Models;
using CodexDataServices.Services.Statuses;
using DataBaseStatus = CodexDataServices.Services.Statuses.DataBaseStatus;
using CodexLocalUpdateServices.Models.Home;
using VELROVIK.Codex.Codex365;
using VELROVIK.Codex.Codex365.AppStateManagement;
using VELROVIK.Codex.Codex365.CodexServer.WebClient;
using VELROVIK.Codex.Codex365.CommondSourceCode;
using VELROVIK.Codex.Codex365.Configurations;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace LanbeTra.Controllers;

public class CodexDashboardHomeController : Controller
{
  private readonly ILogger<CodexDashboardHomeController> _logger;
  private readonly ICodex365V1ClientDataAccessAPI _dataAccess;

  private Codex365Status _status;
  public CodexDashboardHomeController(ILogger<CodexDashboardHomeController> logger, ICodex365V1ClientDataAccessAPI dataaccess)
  {
    _logger = logger;
    _status = new Codex365Status();
    _dataAccess = dataaccess;
  }

  private void GetStatus()
  {
    _status.ConnectionStatus = new DataBaseStatus.CodexServerConnectionStatusViewModel();
  }

  public async Task<IActionResult> Index()
  {
    HomeModel model = new HomeModel();
    LicenseInformation(ref model);
    model = await UpdateInformation(model);
    model.BuildNumber = Assembly.GetExecutingAssembly().GetName().Version!.ToString();
    return View(model);
  }


  /// <summary>
  /// Reload application information needed for Home information.
  /// use in the case where configuration or other information has been changed during
  /// aplication usage
  /// </summary>
  public async Task<IActionResult> Reload()
  {
    HomeModel model = new HomeModel();
    Codex365ActivationLicenseState.state.ReadLicenseInformaiton();
    LicenseInformation(ref model); // including License Information
    model = await UpdateInformation(model);
    model.BuildNumber = Assembly.GetExecutingAssembly().GetName().Version!.ToString();
    // The view name is given explicitly so Reload renders the index page rather than a view named
    // after this action.
    return View("index", model);
  }


  /// <summary>
  /// Fills the license fields of the model in place. Any exception resets the type, validity and
  /// file fields to fallback values (validity -3) and logs the message, so the page still renders.
  /// </summary>
  private void LicenseInformation(ref HomeModel model)

  {

    try
    {
      model.GlobalUpdateServers = new List<string>();
      // The license type shown is the runtime configuration mode, not a value read from the
      // license.
      model.LicenseType = CodexRuntimePolicy.ConfigurationMode;


      if (Codex365ActivationLicenseState.state != null)
      {
        Codex365ActivationLicenseState.state.ReadLicenseInformaiton();
      }

      // ==================================================================================================
      if (Codex365ActivationLicenseState.state.Status_License_Integrity == false)
      {
        model.LicenseValidity = -1;
      }



      if (Codex365ActivationLicenseState.state.Is_Key_Enetered == false)
      {
        model.LicenseValidity = -2;
      }

      if (Codex365ActivationLicenseState.state.OfflineRight == true)
      {
        model.LicenseOfflineRight = 1;
      }


      // ==================================================================================================
      // Lisence Validation Window 
      model.LicenseValidity = -3; // # Go To Conf
      // Validity is -3 at this point. Only a key status of 2 can move it to 0, and a later key
      // status of -500 or -600 turns it into -4.
      if (Codex365ActivationLicenseState.state.KeyStatus == 2)
      {

        model.ValidationString1 = "ბოლო ვალიდაცია: " + CodexDateTime.DateToString(Codex365ActivationLicenseState.state.LastValidationDate ?? Codex365ActivationLicenseState.state.FristActivatedDate) + " ";

        // The deadline is the last validation date, else the first activation date, else
        // 1900-01-01, plus the validation period in days (1 if unset).
        DateTime lastvalidationdate = Codex365ActivationLicenseState.state.LastValidationDate ?? Codex365ActivationLicenseState.state.FristActivatedDate ?? new DateTime(1900, 1, 1);
        DateTime nextvaldiation = lastvalidationdate.AddDays(Codex365ActivationLicenseState.state.Validation_Period ?? 1);

        // TimeSpan.Days truncates toward zero. 3.9 days left gives 3, and a deadline passed 10
        // hours ago gives 0 rather than -1, so that case still counts as due today.
        TimeSpan remainindtime = nextvaldiation - DateTime.Now;

        model.LicenseValidity = 0;
        if (remainindtime.Days > 0)
        {
          model.ValidationString2 = $"Note: შემდეგი ვალიდაცია - [{remainindtime.Days}] დღეში, არაუგვიანეს {CodexDateTime.DateToString(nextvaldiation)} ";

        }
        // Days 1 to 6 raise warning level 1. For example, 3 days left shows [3] with level 1,
        // while 10 days left shows the date with no warning.
        if (remainindtime.Days > 0 && remainindtime.Days < 7)
        {
          model.ValidationWarning2 = 1; // # Warning in next X days
        }
        if (remainindtime.Days == 0)
        {
          model.ValidationWarning2 = 2; // # Warning in till today: most dangerious zone, application may stops any time
          model.ValidationString2 = "შემდეგი ვალიდაცია დღეს !! ";

        }
        // Only a deadline at least a full day in the past lands here. If both dates are unset, the
        // 1900 fallback always lands here.
        if (remainindtime.Days < 0)
        {
          model.ValidationString2 = "$Warning: მუშაობის გასაგრძელებლად, განახორციელეთ კოდექსი 365 ის ლიცენზიის ვალიდაცია!";
          model.LicenseValidity = -3; // #Go To validation;
        }

        // A key that was never validated and is due within the day counts as expired, so the
        // first-activation window sends the user to validation.
        if (Codex365ActivationLicenseState.state.LastValidationDate == null &&
          remainindtime.Days == 0)
        {
          model.LicenseValidity = -3;
        }
      }

      // Null or whitespace-only messages are not shown.
      if ((Codex365ActivationLicenseState.state.Message_For_Key ?? "").Trim() != "")
      {
        model.MessageForCustomer = Codex365ActivationLicenseState.state.Message_For_Key;
      }

      // ==================================================================================================
      //## License Server Informaiton
      if (Codex365ActivationLicenseState.state.KeyStatus == -500 ||
        Codex365ActivationLicenseState.state.KeyStatus == -600)
      {
        // Key statuses -500 and -600 override every earlier validity value with -4.
        model.LicenseValidity = -4;
      }



      Codex365LicenseFileManager licensefilemanager = new Codex365LicenseFileManager();
      model.LicenseFileName = licensefilemanager.Get_LicenseFilename();
      model.LicenseFileLocation = licensefilemanager.Get_LicenseDirectory();

    }

    catch (Exception ex)
    {
      model.LicenseType = 0;
      model.LicenseValidity = -3;
      model.LicenseFileName = "";
      model.LicenseFileLocation = "";
      _logger.LogError("HomeController LicenseInformation" + ex.Message);
    }
  }

  /// <summary>
  /// The processing flag is true while either the update or the CUF IO process runs. Global figures
  /// come from the update server; a failing call is swallowed, so the page still renders with a
  /// global count of 0.
  /// </summary>
  private async Task<HomeModel> UpdateInformation(HomeModel model)
  {
    // CODEX LOCAL DB -- GetCurrentLocalAndGlobalDatabaseInformation

    model.Update_IsProcessing = CodexLUSApplicationState.state.isUpdateProcessRunning ||
      CodexLUSApplicationState.state.isCUFIOProcessRunning;
    model.Update_Status = CodexLUSApplicationState.state.UpdateResult;
    model.Update_Message = CodexLUSApplicationState.state.GetUpdateServiceMessage() ?? "";
    model.Update_CodexLocalDB = CodexLUSApplicationState.state.DBState; // local..
    model.Update_CodexGlobalDB = 0;


    Codex365DatabaseStageViewModel? stgGlobal = null;
    try
    {
      stgGlobal = await Codex365UpdateServerCallers.instance.GetCodex365CurrentDatabaseStageInfoAsync();

    }
    catch { stgGlobal = null; }
    if (stgGlobal != null)
    {
      model.Update_CodexGlobalDB = stgGlobal.CodexDocumentQuantity;
      model.Update_LastUpdate = stgGlobal.LastUpdateDate;

    }





    // Main-database values are assigned last, so they replace the local count taken from DBState
    // and the last-update date taken from the global stage. A null state gives 0 and 1900-01-01.
    Codex365MainDatabaseState maindstate = await _dataAccess.GetMainDB365StateAsync();
    if (maindstate != null)
    {
      model.Update_CodexLocalDB = maindstate.Codex_Main_DocumentCount ?? 0;
      model.Update_LastUpdate = maindstate.XDataBaseState ?? new DateTime(1900, 1, 1);

    }
    else
    {
      model.Update_CodexLocalDB = 0;
      model.Update_LastUpdate = new DateTime(1900, 1, 1);

    }







    return model;


  }


  /// <summary>
  /// Only a non-null, valid bound model proceeds. Directory entries are compared to the log name
  /// after lowercasing and trimming, and the first match is streamed as text/plain. Every other
  /// case redirects to Index, with the model's values used as route values.
  /// </summary>
  [HttpPost]
  public IActionResult Download(HomeModel model)
  {
    if (model != null && ModelState.IsValid)
    {
      //პარამეტრი
      string fullfilename = Path.Combine(DirectoryConfiguration.Instance.Codex365LogsDir, "codex365updaterfull.log");

      Stream? stream = null;
      string dir = DirectoryConfiguration.Instance.Codex365LogsDir;

      PhysicalFileProvider ph = new PhysicalFileProvider(Path.GetFullPath(dir));

      IDirectoryContents contents = ph.GetDirectoryContents("");
      foreach (IFileInfo fi in contents)
      {
        if (fi.IsDirectory == false && fi.Name.ToLower().Trim() == "codex365updaterfull.log")
        {
          stream = fi.CreateReadStream();
          break;
        }
      }

      if (stream != null)
      {
        // Define the MIME type for the file
        string mimeType = "text/plain";
        return File(stream, mimeType, "codex365updaterfull.log");
      }
      else { return RedirectToAction("Index", model); }
    }
    else
    {
      return RedirectToAction("Index", model);
    }
  }


}
