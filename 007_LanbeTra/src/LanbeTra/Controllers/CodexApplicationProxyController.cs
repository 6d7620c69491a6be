/*
 * Exposes anonymous GET endpoints that forward to the singleton instances of
 * Codex365GlobalAppServiceCaller and Codex365GlobalLicenseServiceCaller and return their results,
 * trimming only the footprint string. Apart from the injected connection-checker factory, the
 * controller keeps no state of its own.
 */
using Codex.Codex365.ApplicationState;
namespace LanbeTra.Controllers
{
    using Calnero.LicenseManager.Models;
    using LanbeTra.Services.DBConnectionChecker;
    using VELROVIK.Codex.Codex365.CodexServer.WebClient;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using System.Threading.Tasks;
    [Route("api/codex365applications/v1/")]
    [ApiController]
    public class CodexApplicationProxyController : ControllerBase
    {
        private IConnectionChekerFactory _connectionChekerFactory;

        public CodexApplicationProxyController(IConnectionChekerFactory connectionChekerFactory)
        {
            _connectionChekerFactory = connectionChekerFactory;
        }

        [Route("applications")]
        [HttpGet("[controller]/applications")]
        [HttpGet("[controller]/all")]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        [AllowAnonymous]
        public async Task<ActionResult<System.Collections.Generic.List<codex365_application_model>>> GetApplications()
        {
             // Nothing is caught here, so an exception from the caller reaches the framework's
             // default error handling.
             return await Codex365GlobalAppServiceCaller.instance.Codex365ApplicatinModelsAsync();
        }

        [Route("footprint")]
        [HttpGet]
        [AllowAnonymous]
        public async Task<string> FootPrint()
        {
            string v = await Codex365GlobalLicenseServiceCaller.instance.CheckServerFootprint();
            if (v != null)
            {
                // Removes every double quote and backslash, so a value sent as the quoted text
                // "abc" comes back as abc; a null result is returned unchanged.
                v = v.Replace("\"", "");
                v = v.Replace("\\", "");
            }
            return v;
        }

        [Route("configrefresh")]
        [Route("refresh")]
        [HttpGet]
        [AllowAnonymous]
        public ActionResult Refresh()
        {
            try
            {
                // Any exception becomes a bare 500 with nothing logged.
                Codex365GlobalLicenseServiceCaller.instance.ReloadConfiguation();
                return Ok();
            }
            catch (System.Exception)
            {
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }
        
        [Route("Codex365GlobalDatabaseStage")]
        [HttpGet]
        [AllowAnonymous]
        public async Task<VELROVIK.Codex.Codex365.CodexServer.WebClient.Codex365DatabaseStageViewModel> Codex365DatabaseStageViewModelAsync() 
        {
            // Plain pass-through with no error handling, so failures surface as the framework's
            // default error response.
            return await Codex365GlobalLicenseServiceCaller.instance.Codex365DatabaseStageViewModelAsync();
        }
    }
}
