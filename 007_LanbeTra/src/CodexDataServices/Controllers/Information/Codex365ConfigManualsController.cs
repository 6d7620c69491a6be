/*
 * Serves two information pages. Index builds a model holding the private settings directory, the
 * license file name from a new license file manager, and the current binary directory, then
 * renders the Index view. dns renders its view with no model.
 */
using Codex.Codex365.CodexR4DataInterface;
using VELROVIK.Codex.Codex365;
using Microsoft.AspNetCore.Mvc;
using Serilog;
using System;


namespace CodexDataServices.Controllers.Information
{
    /// <summary>
    /// The class route is joined with each action route, so Index is reached at
    /// information/configs/Index.
    /// </summary>
    [Route("information/configs")]
    public class Codex365ConfigManualsController : Controller
    {
        public Codex365ConfigManualsController()
        {
            
        }

        [Route("Index")]
        public IActionResult Index()
        {
            ConfigurationsInformationControllerModel model = new ConfigurationsInformationControllerModel();
            model.configurationPath = DirectoryConfiguration.Instance.Codex365PrivateSettingsDir;
            VELROVIK.Codex.Codex365.Configurations.Codex365LicenseFileManager _licenseFilemanager = new VELROVIK.Codex.Codex365.Configurations.Codex365LicenseFileManager();
            model.LicenseFileName = _licenseFilemanager.Get_LicenseFilename();
            model.CurrentBinDirectory = DirectoryConfiguration.Instance.CodexCurrentDirectory;
            return View("Index",model);
        }

        [Route("dns")]
        public IActionResult dns()
        {
            return View("dns");
        }

    }

    /// <summary>
    /// Carries the three paths shown on the Index view, each read when the request is handled.
    /// </summary>
    public class ConfigurationsInformationControllerModel { 
        public string configurationPath { get; set; }
        public string LicenseFileName { get; set; }
        public string CurrentBinDirectory { get; set; }
    }
}
