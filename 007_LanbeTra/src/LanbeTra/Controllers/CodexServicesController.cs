/*
 * Answers service discovery GETs under api/service with fixed values. Identify and fingerprint
 * both return the same identity constant. The other endpoints return the supported client API
 * names, version 2, health 0 and the host's time-zone offset.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;

namespace LanbeTra.Controllers;



[Route("api/service")]
[ApiController]
public class CodexServicesController : ControllerBase

{

  private const string identitystring = "SERVICE_IDENTITY_PLACEHOLDER";

  private string IdentityData()
  {
    return identitystring;
  }

  private readonly IConfiguration _config;
  public CodexServicesController(IConfiguration config)
  {
    _config = config;
  }

  [Route("identify")]
  [HttpGet]
  public ActionResult<string> ServiceIdenity() => Ok(IdentityData());


  [Route("fingerprint")]
  [HttpGet]
  public ActionResult<string> FingerPrint() => Ok(IdentityData());


  [Route("clientapisversions")]
  [HttpGet]
  public ActionResult<List<string>> SupportedApis() => Ok(new List<string>() { "Codex365V1", "Codex365V11" });




  [Route("version")]
  [HttpGet]
  public ActionResult<int> Version() => Ok(2);

  [Route("timezone")]
  [HttpGet]
  public ActionResult<System.TimeSpan> timezone() => Ok(System.TimeZoneInfo.Local.BaseUtcOffset);




  [Route("healthstatus")]
  [HttpGet]
  public ActionResult<int> HealthStatusSimple() => Ok(0);
}
