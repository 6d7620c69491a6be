/*
 * Exposes the local update service's HTTP commands: busy-status checks, the current log, listing
 * update packages, running or queueing a package, reading the last update result and requesting an
 * immediate live update. Each endpoint reads the shared busy flags on CodexLUSApplicationState.
 * The endpoints that list or start work refuse with 423 Locked while an update, download or CUFIO
 * process runs. ProcessManual applies a package within the request. ProcessSingleUpdate only
 * empties the shared update queue, marks a special request and enqueues the package.
 */
using CodexLocalUpdateServices.DataAccess.Updater;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace CodexLocalUpdateServices.Controllers
{

	[Route("api/codex365/v1/update/commands")]
	[ApiController]
	public class Codex365UpdateCommands : ControllerBase
	{
		private readonly LanbeTra.Services.IDBConfiguration _dBConfiguration;
		private readonly ILogger<Codex365UpdateCommands> _logger;

		public Codex365UpdateCommands(LanbeTra.Services.IDBConfiguration dBConfiguration,
									  ILogger<Codex365UpdateCommands> logger)
		{
			this._dBConfiguration = dBConfiguration;
			this._logger = logger;
		}


		/// <summary>
		/// Returns 1 when any of the three busy flags is set and 0 otherwise; both route names
		/// reach this method.
		/// </summary>
		[Route("status")]
		[Route("isProcessRuning")]
		[HttpGet]
		public int IsProcessRuning()
		{
			if (
				  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateProcessRunning ) ||
				  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning ) ||
				  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning ) )
			{
				return 1;
			}
			return 0;
		}




		/// <summary>
		/// Request body shared by the manual and single-update endpoints. updateFile is a package
		/// path on this machine. A usekey of 1 selects the stored key or offline mode, and any
		/// other value leaves them off.
		/// </summary>
		public class manualpar
		{
			public string updateFile { get; set; }
			public int usekey { get; set; }
			public string password { get; set; }
		}

		[Route("currentlog")]
		[Route("getCurrentLogs")]
		[HttpGet]
		public string GetCurrentLog()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder("");
			// Each log line gets a line break after it, including the last; an empty log gives an
			// empty string.
			foreach (string s in Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.CurrentLog)
			{
				sb.AppendLine(s);

			}
			return sb.ToString();

		}


		[Route("UpdateList")]
		[HttpGet]
		public ActionResult<List<string>> UpdateList()
		{
			if (
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateProcessRunning ) ||
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning ) ||
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning )
			)
			{
				return StatusCode(423);
			}

			string[] files = null;
			try
			{
				// GetFiles returns the full paths of files directly in the update directory, not
				// in subfolders. A missing or unreadable directory is logged and answered with
				// 500.
				files = Directory.GetFiles(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365UpdateDirectory);
			}
			catch (System.Exception ExecutionCULCommand)
			{
				this._logger.LogError("Codex365UpdateCommands UpdateList " + ExecutionCULCommand.Message);

				return StatusCode(500);
			}
			return Ok(files.ToList());
		}

		[Route("processManual")]
		[HttpPost]
		public async Task<ActionResult<int>> ProcessManual(manualpar pars)
		{




			if (
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateProcessRunning ) ||
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning ) ||
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning )
			)
			{
				return StatusCode(423);
			}


			if (System.IO.File.Exists(pars.updateFile) == false)
			{
				// A missing file is reported as the integer 404 carried as the action result's
				// value, like the other numeric results of this method.
				return 404;
			}
			string Codexkey = "";
			// Only usekey 1 passes the stored key to processing; any other value uses an empty
			// key.
			if (pars.usekey == 1)
			{
				Codexkey = Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.Codexkey;
			}

			Codex365UpdatePackageProcessing PackageProcessing = new(_dBConfiguration,
				 pars.updateFile,
				 pars.password,
				 Codexkey
				 );

			// The package is processed and disposed before the response is sent, so the caller
			// waits for the whole run and receives the value that Process returns.
			int value = await PackageProcessing.Process();
			PackageProcessing.Dispose();

			return value;
		}


		[Route("processSingleUpdate")]
		[HttpPost]
		public ActionResult<int> ProcessSingleUpdate(manualpar pars)
		{







			if (
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateProcessRunning ) ||
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning ) ||
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning )
			)
			{
				return StatusCode(423);
			}

			if (System.IO.File.Exists(pars.updateFile) == false)
			{
				return 404;
			}

			CodexLocalUpdateServices.ApplicationState.UpdateQueItem updateQueItem = new CodexLocalUpdateServices.ApplicationState.UpdateQueItem();
			updateQueItem.updatePackageFileName = pars.updateFile;
			updateQueItem.updatePackagePassword = pars.password;

			if (pars.usekey == 1)
			{
				updateQueItem.offlinemode = true;

			}
			// Clearing first leaves the new item as the only queued package, and the
			// special-request flag is raised before the item is enqueued.
			CodexLocalUpdateServices.ApplicationState.Codex365UpdatesQue.state.ClearUpdateQue();
			Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isSpecialRequest = true;

			CodexLocalUpdateServices.ApplicationState.Codex365UpdatesQue.state.AddUpdateTo(updateQueItem);


			// Returns 0 as soon as the item is queued; the package is not processed within this
			// request.
			return 0;
		}




		[Route("updatestatus")]
		[Route("getCurrentUpdateStatus")]
		[HttpGet]
		public int GetCurrentUpdateStatus()
		{
			// Unlike the other checks, a running download alone does not count as busy here. 111
			// means busy; otherwise the stored UpdateResult is returned.
			if (
				  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateProcessRunning ) ||
				  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning ) )
			{
				return 111;
			}
			else
			{
				return Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.UpdateResult;
			}
		}

		[Route("updateServiceRestart")]
		[HttpGet]
		public int updateServiceRestart()
		{
			// Same busy test as the status endpoint: 111 when an update or CUFIO process runs,
			// else 0.
			if (
				  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateProcessRunning ) ||
				  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning ) )
			{
				return 111;
			}
			else
			{
				return 0;
			}
		}



		[Route("ProcessLiveUpdateImmediately")]
		[HttpGet]
		public ActionResult<int> ProcessLiveUpdateImmediately()
		{

			// While busy this answers 1 with a success status instead of 423. When idle it makes
			// the state's delay-token call and returns 0.
			if (
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateProcessRunning ) ||
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning ) ||
							  ( Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning )
			)
			{
				return Ok(1);
			}


			Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.Set_DELAY_NextTry_Cancelation_Token();

			return 0;
		}
	}
}
