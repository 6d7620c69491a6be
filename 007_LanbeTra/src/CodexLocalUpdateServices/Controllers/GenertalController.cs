/*
 * Provides one endpoint, limited to local access, that reloads configuration in three independent
 * steps: the database configuration, the live update server endpoints read from the global servers
 * file, and the activation license. Each step has its own catch, so one failure does not stop the
 * later steps. The returned code names the last step that failed: 0 for none, 1 for configuration,
 * 2 for endpoints and 3 for license. For example, failures in the first and third steps return 3.
 */
using CodexDataServices.Configuration;
using Calnero.Database;
using LanbeTra.CodexFirewall;
using LanbeTra.Services;
using VELROVIK.Codex.Codex365.AppStateManagement;
using VELROVIK.Codex.Codex365.CodexServer.WebClient;
using Microsoft.AspNetCore.Mvc;


namespace CodexLocalUpdateServices.Controllers
{
	[Route("api/codex365/v1/update/config")]
	[ApiController]
	public class GenertalController : Controller
	{
		private readonly IDBConfiguration _config;
		private Codex365MainDBSettings _dbConfiguration;

		public GenertalController(IDBConfiguration config)
		{
			_config = config;
			this._dbConfiguration = new Codex365MainDBSettings(this._config.GetCodex365_ConnectionString_ReadWrite(), CodexDBServers.PostgreSQL, 1200);
		}



		[Route("reReadConfigurations")]
		[HttpGet]
		[ServiceFilter(typeof(Codex365FirewallLocalAccessOnlyActionFilter))]
		public async Task<int> RereadConfiguration()
		{
			int status = 0;

			try
			{
				_config.Refresh();
			}
			catch
			{
				status = 1;
			}


			try
			{
				CodexGlobalServersConfigurationFile useConfiguration = new CodexGlobalServersConfigurationFile();
				useConfiguration.ReadInfo();

				await Codex365UpdateServerCallers.instance.ConfigureEndPionts(useConfiguration.content.LiveUpdateServiceUri);
			}
			catch 
			{
				status = 2;
			}

			try
			{
				Codex365ActivationLicenseState.state.ReadLicenseInformaiton();
			}
			catch
			{
				status = 3;
			}
			return status;
		}




	}
}
