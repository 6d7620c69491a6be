/*
 * Exposes anonymous GET endpoints that relay license activation, validation, server footprint,
 * configuration reload and global database stage requests to the shared global license service
 * caller. Results are returned unchanged, except that the footprint is cleaned. The same actions
 * are reachable under three route prefixes.
 */
using LanbeTra.Services;
using LanbeTra.Services.DBConnectionChecker;
using VELROVIK.Codex.Codex365.CodexLicense.Protocol;
using VELROVIK.Codex.Codex365.CodexServer.WebClient;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace LanbeTra.Controllers;

[Route("api/codex365/v1/proxy/")]
[Route("api/codex365/v1/codexlicenseproxy/")]
[Route("volume/codex365licensemanager/api/v1/activation/")]

[ApiController]
public class CodexLicenseProxyController : ControllerBase
{
  private IConnectionChekerFactory _connectionChekerFactory;
  private IDBConfiguration _dBConfiguration;

  public CodexLicenseProxyController(IConnectionChekerFactory connectionChekerFactory, IDBConfiguration dBConfiguration)
  {
    _connectionChekerFactory = connectionChekerFactory;
    _dBConfiguration = dBConfiguration;
  }
  [HttpGet("[controller]/tryactivate/{activation?}")]
  [Route("tryactivate")]
  [Route("tryactivate/{activation?}")]
  [AllowAnonymous]
  [ProducesResponseType(StatusCodes.Status200OK)]
  [ProducesResponseType(StatusCodes.Status500InternalServerError)]
  public async Task<ActionResult<Codex365ActivationValidationResponceEnvelope>> TryActivate([FromQuery]Codex365ActivationValidationRequestEnvelope activation)
  {
    // The request envelope is bound from query-string values, and the caller's response becomes
    // the 200 body as is.
    Codex365ActivationValidationResponceEnvelope response = await Codex365GlobalLicenseServiceCaller.instance.TryActivate(activation);
    return response;
  }

  [HttpGet("[controller]/tryvalidate/{validation?}")]
  [Route("tryvalidate")]
  [Route("tryvalidate/{validation?}")]
  [AllowAnonymous]
  [ProducesResponseType(StatusCodes.Status200OK)]
  [ProducesResponseType(StatusCodes.Status500InternalServerError)]
  public async Task<ActionResult<Codex365ActivationValidationResponceEnvelope>> TryValidation([FromQuery] Codex365ActivationValidationRequestEnvelope validation)
  {
    Codex365ActivationValidationResponceEnvelope response = await Codex365GlobalLicenseServiceCaller.instance.TryValidate(validation);

    return response;
  }


  [Route("footprint")]
  [HttpGet]
  [AllowAnonymous]
  public async Task<string?> FootPrint()
  {
    // Every double quote and backslash is removed, so a JSON-quoted, escaped value comes back as
    // bare text. A null response passes through as null.
    string? response = await Codex365GlobalLicenseServiceCaller.instance.CheckServerFootprint();
    if (response != null)
    {
      response = response.Replace("\"", "");
      response = response.Replace("\\", "");
    }
    return response;
  }

  [Route("refresh")]
  [Route("configrefresh")]
  [HttpGet]
  [AllowAnonymous]
  public ActionResult Refresh()
  {
    // Any exception during reload yields a bare 500 with no body. Success returns an empty 200.
    try
    {
      Codex365GlobalLicenseServiceCaller.instance.ReloadConfiguation();
      return Ok();
    }
    catch
    {
      return StatusCode(500);
    }
  }


  [Route("Codex365GlobalDatabaseStage")]
  [HttpGet]
  [AllowAnonymous]
  public async Task<Codex365DatabaseStageViewModel> Codex365DatabaseStageViewModelAsync()
  {
    // The stage model from the license service caller is returned without change.
    Codex365DatabaseStageViewModel response  = await Codex365GlobalLicenseServiceCaller.instance.Codex365DatabaseStageViewModelAsync();
    return response;

  }
}
