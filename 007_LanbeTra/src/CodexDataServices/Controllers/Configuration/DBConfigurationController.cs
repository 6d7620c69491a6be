/*
 * Serves an HTTP API under configuration/db/postgres to view, test, refresh and save the database
 * connection settings. Every action first passes the local-access-only firewall filter. Connection
 * tests go through a PostgresConfigurationModel built per controller instance, while the stored
 * settings are read, refreshed and saved through the injected IDBConfiguration. Test and save
 * actions report failures inside a BoolWithExceptionStatusModel sent with status 200 rather than
 * as HTTP errors, so callers must inspect connected and errorMessage.
 */
using LanbeTra.CodexFirewall;
using LanbeTra.Services;
using Microsoft.AspNetCore.Mvc;
using Serilog;
using System;
using System.Threading.Tasks;

namespace CodexDataServices.Controllers.Configuration
{
    [Route("configuration/db/postgres")]
    [ApiController]
    public class DBConfigurationController : Controller
    {

        /// <summary>
        /// Built in the constructor. GenerateConnectionString sets its Host and Port, and the test
        /// and save actions call its CheckConnectionString.
        /// </summary>
        private CodexDataServices.Models.PostgresConfigurationModel pg;
        private readonly IDBConfiguration  _configuration;
      

        public DBConfigurationController(IDBConfiguration configuration)
        {
            pg = new CodexDataServices.Models.PostgresConfigurationModel(true);
            _configuration = configuration;
        }
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public IActionResult Index()
        {

            // Renders the view named PostgreConfig rather than one matching the action name.
            return View("PostgreConfig");
        }


        [Route("isconnected")]
        [HttpGet]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public async Task<ActionResult<BoolWithExceptionStatusModel>> IsConnected()
        {
            BoolWithExceptionStatusModel result = new BoolWithExceptionStatusModel();
            try
            {
                // Tests the read-only connection string held by the stored configuration, not one
                // from the caller. On failure only the exception message is returned, without the
                // inner exception.
                result.connected = await pg.CheckConnectionString(_configuration.GetCodex365_ConnectionString_ReadOnly());
            }
            catch (Exception ex)
            {
                result.connected = false;
                result.errorMessage = ex.Message;
                return Ok(result);
            }
            return Ok(result);
        }

        [Route("generateconnectionstring")]
        [HttpGet]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public string GenerateConnectionString(string host, string port)
        {
            // Host and port come straight from the query and are set on the model before
            // generating; either may be null if the query omits it.
            pg.Host = host;
            pg.Port = port;
            var cnString = pg.GenerateConnectionString();
            return cnString;
        }

        [Route("checkconnectionstring")]
        [HttpGet]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public async Task<ActionResult<BoolWithExceptionStatusModel>> CheckConnectionString(string connectionstring)
        {
            BoolWithExceptionStatusModel result = new BoolWithExceptionStatusModel();
            // A null or empty string returns connected false without any connection attempt.
            if (string.IsNullOrEmpty(connectionstring))
            {
                return new BoolWithExceptionStatusModel()
                { connected = false, errorMessage = "Empty Connection String", extendedErrorMessage = "" };
            }
            try
            {
                result.connected = await pg.CheckConnectionString(connectionstring);
            }
            catch (Exception ex)
            {
                result.connected = false;
                result.errorMessage = ex.Message ?? "";
                // Adds the inner exception's message when there is one and an empty string
                // otherwise, so neither text field in the reply is null.
                result.extendedErrorMessage = (ex.InnerException == null) ? "" : ex.InnerException.Message;
                return Ok(result);
            }
            return Ok(result);
        }
        [Route("refreshconfiguration")]
        [HttpGet]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public ActionResult<bool> RefreshConfiguration()
        {
            try
            {
                // Only a thrown exception produces a 400, carrying the full exception text;
                // otherwise an empty 200 is returned.
                _configuration.Refresh();
            }
            catch (Exception ex)
            {
                return BadRequest(ex.ToString());
            }
            return Ok();
        }


        [Route("currentconfiguration")]
        [HttpGet]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public  ActionResult<PostgresConfigViewModel> CurrentConfiguration()
        {
            var result = _configuration.GetViewPostgresConfigViewModel();
            return Ok(result);
        }

        [Route("saveconfiguration")]
        [HttpPost]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public async Task<ActionResult<BoolWithExceptionStatusModel>> SaveConfiguration([FromBody] PostgresConfigViewModel model)
        {
            // A null body or failed model validation skips all checks and returns connected false
            // with a validation message.
            if ((model != null) && (ModelState.IsValid))
            {
                BoolWithExceptionStatusModel result = new BoolWithExceptionStatusModel();
                if (string.IsNullOrEmpty(model.connectionString))
                {
                    return new BoolWithExceptionStatusModel()
                    {  connected = false, errorMessage = "Empty Connection String", extendedErrorMessage = "" };
                }
                try
                {
                    // The settings are saved only after a live connection test succeeds. If the
                    // test returns false, nothing is saved and the final Ok returns connected
                    // false with empty messages.
                    result.connected = await pg.CheckConnectionString(model.connectionString);
                    if (result.connected)
                    {
                        // Copies only the three known fields into a fresh view model, which is
                        // then handed to Save.
                        var temp_model = new PostgresConfigViewModel()
                        {
                            connectionString = model.connectionString,
                            host = model.host,
                            port = model.port,
                        };

                        // If Save returns false, the reply says connected false with a fixed
                        // message, even though the connection test passed.
                        var saveresult = _configuration.Save(temp_model);
                        if (saveresult)
                        {
                            result.connected = true;
                        }
                        else
                        {
                            result.connected = false;
                            result.errorMessage = "არ ხერხდება კონფიგურაციის ფაილში ჩაწერა ";
                        }
                        return Ok(result);
                    }
                }
                catch (Exception ex)
                {
                    result.connected = false;
                    result.errorMessage = ex.Message ?? "";
                    result.extendedErrorMessage = (ex.InnerException == null) ? "" : ex.InnerException.Message;
                    return Ok(result);
                }
                return Ok(result);
            }
            return new BoolWithExceptionStatusModel() { connected = false, errorMessage = "model validation error ", extendedErrorMessage = "" };
        }

        /// <summary>
        /// Rereads the license through Program.ReadCodexLicense. An exception is logged and
        /// answered with an empty 400, and success returns 200 with the value 0.
        /// </summary>
        [Route("rereadlicnese")]
        [HttpPost]
        [ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
        public ActionResult<int> RereadLicense(string i)
        {
            try
            {
                LanbeTra.Program.ReadCodexLicense();
            }
            catch (Exception ex)
            {
                Log.Error("License Reading Error " + ex.Message);
                return BadRequest();

            }

            return Ok(0);
        }


    }

}
