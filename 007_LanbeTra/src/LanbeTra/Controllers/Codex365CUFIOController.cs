/*
 * Exposes HTTP endpoints that pass read, write, update-id and verification requests for an app
 * number to the injected ICodex365V1CUF365IOService, and that read or change the shared flag
 * CodexLUSApplicationState.state.isCUFIOProcessRunning. The status endpoint reports the flag.
 * ResetStatus, WriteCUF and ReadCUF clear it. Process and RereadConfigurations set it, block for
 * 15 seconds and then clear it. Service exceptions are logged and turned into a 500 response. An
 * invalid request body gives a 200 response whose body is 505.
 */
using Codex.Codex365.ApplicationState;

namespace LanbeTra.Controllers
{
    using Codex.Codex365.Service.Interface;
    using Codex365DataAccessClient.Codex365LocalUpdate.Model;
    using LanbeTra.CodexFirewall;
    using LanbeTra.Services;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Logging;
    using System;
    using System.Threading.Tasks;


    /// <summary>
    /// Each action route below is appended to this prefix, e.g. status becomes
    /// api/codex365/v1/update/status.
    /// </summary>
    [Route("api/codex365/v1/update")]
    [ApiController]
    public class Codex365CUFIOController : ControllerBase
    {

        private readonly ILogger<Codex365CUFIOController> _logger;
        private readonly IDBConfiguration _dataAccess;
        /// <summary>
        /// The data endpoints delegate all CUF reading, writing, update-id and validation work to
        /// this service.
        /// </summary>
        private readonly ICodex365V1CUF365IOService _cufoperations;


        /// <summary>
        /// All three dependencies come from dependency injection; the running flag is not instance
        /// state but lives on the static CodexLUSApplicationState.state, so it is shared across
        /// requests and controller instances.
        /// </summary>
        public Codex365CUFIOController(ILogger<Codex365CUFIOController> logger,
                                        IDBConfiguration dataaccess,
                                        ICodex365V1CUF365IOService cufoperations)
        {
            _logger = logger;
            _dataAccess = dataaccess;
            _cufoperations = cufoperations;
        }
        [Route("ServiceVersion")]
        [HttpGet]
        public ActionResult<string> GetServiceVersion()
        {
            // A fixed literal, not read from the assembly, so the reported value changes only when
            // this line is edited.
            return "2022.2022.10.02";
        }

        [Route("fileexists")]
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public ActionResult<bool> FileExists([FromQuery] string filename)
        {
            try
            {

                // File.Exists returns false instead of throwing for null, empty, invalid or
                // inaccessible paths; the query value is used as given, and a relative path is
                // resolved against the process working directory.
                return Ok(System.IO.File.Exists(filename));

            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, ex.Message, "fileexists", "api/Codex365/V1/internaloperations/CUFIO");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        [Route("status")]
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public ActionResult<int> GetCurrentProcessStatus()
        {
            // Maps the shared flag to 1 while it is set and to 0 otherwise.
            return Ok(CodexLUSApplicationState.state.isCUFIOProcessRunning == true ? 1 : 0);
        }
        /// <summary>
        /// Clears the shared flag unconditionally and always answers 0.
        /// </summary>
        [Route("system/resetstatus/{accesstoken}/{accesscode}")]
        [HttpPost]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public ActionResult<int> ResetStatus([FromRoute] string accesstoken,
                                            [FromRoute] string accesscode)
        {
            CodexLUSApplicationState.state.isCUFIOProcessRunning = false;
            return Ok(0);
        }

        [Route("cuf365/write/{app}/{accesstoken}")]
        [HttpPost]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public async Task<ActionResult<int>> WriteCUF([FromRoute] int app, [FromRoute] string accesstoken,
                                                            [FromBody] CUF365ExportRequest model)
        {
            try
            {
                // With [ApiController] an invalid model is by default rejected with 400 before the
                // action runs, so the 505 branch is reached only if that automatic response is
                // turned off.
                if (ModelState.IsValid)
                {
                    // The controller's logger is handed to the service, so messages it writes
                    // appear under this controller's log category.
                    int val = await _cufoperations.WriteToCUF(app, model, this._logger);
                    return Ok(val);
                }
                // 505 here is the body of a 200 response, not an HTTP status code.
                return Ok(505);
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, ex.Message, "write", "api/Codex365/V1/internaloperations/CUF365");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
            finally
            {
                // The finally block runs on success, invalid model and exception alike, so a
                // status call made afterwards reports 0.
                CodexLUSApplicationState.state.isCUFIOProcessRunning = false;
            }

        }

        [Route("cuf365/read/{app}/{accesstoken}")]
        [HttpPost]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public ActionResult<int> ReadCUF([FromRoute] int app, [FromRoute] string accesstoken,
                                               [FromBody] CUF365ImportRequest model)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // Runs synchronously and passes null where WriteCUF passes the logger; the
                    // service's return value is sent unchanged as the body.
                    var val = this._cufoperations.ReadFromCUF(app, model, null);
                    return Ok(val);
                }
                return Ok(505);
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, ex.Message, "read", "api/Codex365/V1/internaloperations/CUF365");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
            finally
            {
                CodexLUSApplicationState.state.isCUFIOProcessRunning = false;
            }
        }

        /// <summary>
        /// The same action answers under two templates, with and without the cuf365 segment.
        /// </summary>
        [Route("cuf365/updateid/{app}/{accesstoken}")]
        [Route("updateid/{app}/{accesstoken}")]
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public async Task<ActionResult<string>> GetUpdateId([FromRoute] int app, [FromRoute] string accesstoken)
        {
            try
            {
                var val = await this._cufoperations.GetUpdateId(app);
                return Ok(val);
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, ex.Message, "updateid", "api/Codex365/V1/internaloperations/CUF365");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }
        [Route("runonupdateid/{app}/{accesstoken}")]
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public async Task<ActionResult<string>> GetRunOnUpdateId([FromRoute] int app, [FromRoute] string accesstoken)
        {
            try
            {
                var val = await this._cufoperations.GetRunOnUpdateId(app);
                return Ok(val);
            }
            catch (Exception ex)
            {
                // Logged with the same updateid label as GetUpdateId, so the log label alone does
                // not tell the two endpoints apart.
                this._logger.LogError(ex, ex.Message, "updateid", "api/Codex365/V1/internaloperations/CUF365");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        [Route("cuf365/verification/{app}/{accesstoken}")]
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<ActionResult<string>> Verification([FromRoute] int app, [FromRoute] string accesstoken)
        {
            try
            {
                var val = await this._cufoperations.ValidateUpdate(app);
                return Ok(val);
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, ex.Message, "verification", "api/Codex365/V1/internaloperations/CUF365");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }
        /// <summary>
        /// The two templates differ only in the verification and verificationv spellings, and both
        /// map to this action.
        /// </summary>
        [Route("cuf365/verification_nl/{app}/{accesstoken}")]
        [Route("cuf365/verificationv_nl/{app}/{accesstoken}")]
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        public async Task<ActionResult<string>> Verification_NL([FromRoute] int app, [FromRoute] string accesstoken)
        {
            try
            {
                bool myval = await this._cufoperations.ValidateUpdate_NL(app);
                // The bool goes through Ok(object), so the body is a JSON true or false even
                // though the declared result type is string.
                return Ok(myval);
            }
            catch (Exception ex)
            {
                this._logger.LogError(ex, ex.Message, "verification_nl", "api/Codex365/V1/internaloperations/CUF365");
                return StatusCode(StatusCodes.Status500InternalServerError);
            }
        }

        [Route("process")]
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public ActionResult<int> Process([FromRoute] int app)
        {
            // When the flag is already set, the action answers 1 at once without waiting.
            if(CodexLUSApplicationState.state.isCUFIOProcessRunning == true)
            {
                return Ok(1);
            }
            // Sets the flag, blocks the request thread for 15000 ms, then clears it; a status call
            // during those 15 seconds returns 1, and 255 signals that the wait finished.
            CodexLUSApplicationState.state.isCUFIOProcessRunning = true;
            System.Threading.Thread.Sleep(15000);
            CodexLUSApplicationState.state.isCUFIOProcessRunning = false;
            return Ok(255);
        }
        [Route("rereadconfigurations")]
        [HttpGet]
        [ProducesResponseType(StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status500InternalServerError)]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public ActionResult<int> RereadConfigurations([FromRoute] int app)
        {
            // Follows the same steps as Process: returns 1 if the flag is set, otherwise holds the
            // flag for 15 seconds and returns 255.
            if (CodexLUSApplicationState.state.isCUFIOProcessRunning == true)
            {
                return Ok(1);
            }
            CodexLUSApplicationState.state.isCUFIOProcessRunning = true;
            System.Threading.Thread.Sleep(15000);
            CodexLUSApplicationState.state.isCUFIOProcessRunning = false;
            return Ok(255);
        }
    }
}
