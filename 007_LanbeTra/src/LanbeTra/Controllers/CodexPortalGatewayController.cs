/*
 * Answers portal and gateway information requests. It returns a fixed version 1.0, the list of
 * offered APIs, a live check of the Codex connection through the injected checker factory, and the
 * configured read-only and read-write connection strings with their passwords removed. Each action
 * is reachable under both the CodexPortal and CodexGateway prefixes.
 */
using Codex.Codex365.Service.Interface;
using LanbeTra.Services;
using LanbeTra.Services.DBConnectionChecker;
using CodexDataServices.Services.DBConnectionChecker;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanbeTra.Controllers;

[Route("CodexPortal/Information")]
[Route("CodexGateway/Information")]
[ApiController]
public class CodexPortalGatewayController : ControllerBase
{
  private IConnectionChekerFactory _connectionChekerFactory;
  private IDBConfiguration _dBConfiguration;
  private ICodex365V1CUF365IOService _cufoperations;

  public CodexPortalGatewayController(IConnectionChekerFactory connectionChekerFactory,
    IDBConfiguration dBConfiguration, ICodex365V1CUF365IOService cufoperations)
  {
    _connectionChekerFactory = connectionChekerFactory;
    _dBConfiguration = dBConfiguration;
    _cufoperations = cufoperations;
  }

  [Route("Version")]
  [HttpGet]
  [ProducesResponseType(StatusCodes.Status200OK)]
  [ProducesResponseType(StatusCodes.Status500InternalServerError)]
  public ActionResult<System.Version> CurrentVersion()
  {
    return new System.Version(1, 0);
  }


  [Route("apis")]
  [HttpGet]
  [ProducesResponseType(StatusCodes.Status200OK)]
  [ProducesResponseType(StatusCodes.Status500InternalServerError)]
  public ActionResult<List<string>> APIS()
  {
    List<string> values = new List<string>();
    values.Add("Codex 365");
    return values;
  }



  [Route("test")]
  [HttpGet]
  [ProducesResponseType(StatusCodes.Status200OK)]
  [ProducesResponseType(StatusCodes.Status500InternalServerError)]
  public async Task<ActionResult<bool>> test()
  {
    // A checker is obtained from the factory on every request, and its boolean connection result
    // is returned.
    ISQLConnectionCheker checker = _connectionChekerFactory.GetConnecntionChecker();
    return await checker.CodexConnectionString();
  }

  [Route("db")]
  [HttpGet]
  [ProducesResponseType(StatusCodes.Status200OK)]
  [ProducesResponseType(StatusCodes.Status500InternalServerError)]
  public ActionResult<List<string>> test2()
  {
    List<string> result = new List<string>();
    _dBConfiguration.Refresh();
    result.Add("Connection String RO: " + WithoutPassword(_dBConfiguration.GetCodex365_ConnectionString_ReadOnly()));
    result.Add("Connection String RW: " + WithoutPassword(_dBConfiguration.GetCodex365_ConnectionString_ReadWrite()));
    // The server line is fixed text and is not read from either connection.
    result.Add("Connection Server: Postgres 12 ");
    return result;
  }

  /// <summary>
  /// Parses the string with Npgsql's builder and drops the Password key while keeping the other
  /// keys. Null or empty input returns an empty string. A string the builder cannot parse also
  /// returns an empty string, so it is never echoed raw.
  /// </summary>
  private static string WithoutPassword(string? connectionString)
  {
    if (string.IsNullOrEmpty(connectionString))
    {
      return connectionString ?? "";
    }
    try
    {
      NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(connectionString);
      builder.Remove("Password");
      return builder.ConnectionString;
    }
    catch (Exception)
    {
      return "";
    }
  }
}
