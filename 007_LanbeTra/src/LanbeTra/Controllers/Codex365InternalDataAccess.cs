/*
 * An ASP.NET Core API controller under api/Codex365/V1/Internal that passes HTTP calls through to
 * the injected internal data-access interface for three application databases: codex, cgl and
 * dradevo. Most actions turn a fixed route or an app name from the path into an app number (codex
 * 2, cgl 1, dradevo 0), await one data-access call and wrap its result. Most outcomes are numeric
 * codes in the body of a 200 response, and most actions log exceptions and turn them into a plain
 * 500. The cleanup-by-app endpoint is gated by a token that is read from configuration once, when
 * the controller is built. Beyond that token and the injected services, the actions share no state
 * and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Codex.Codex365.Models;
using Calnero.Models;
using LanbeTra.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;
using CodexDataServices.DataAccess.C365V1.Internals;

namespace LanbeTra.Controllers
{
  /// <summary>
  /// Every action template below is appended to this prefix. Actions that also carry an
  /// [HttpGet("[controller]/...")] template answer on a second path that adds a segment for the
  /// controller name.
  /// </summary>
  [Route("api/Codex365/V1/Internal/")]
  [ApiController]
  public class Codex365InternalDataAccess : ControllerBase
  {
    private readonly ILogger<Codex365InternalDataAccess> _logger;
    private Codex.Codex365.CodexR4DataInterface.ICodex365InternalV1DataAccessAPI _dataAccess;
    /// <summary>
    /// Holds the token that InternalTokenValidation compares against. When it is null or empty,
    /// every token check fails and the token-gated cleanup cannot run.
    /// </summary>
    private readonly string _cleanupToken;


    public Codex365InternalDataAccess(ILogger<Codex365InternalDataAccess> logger,Codex.Codex365.CodexR4DataInterface.ICodex365InternalV1DataAccessAPI dataaccess, IConfiguration configuration)
    {
      _logger = logger;
      _dataAccess = dataaccess;
      // A missing ServerBehaviour:CleanupToken key leaves the field null, which disables the
      // token-gated cleanup as described on the field.
      _cleanupToken = configuration["ServerBehaviour:CleanupToken"];
    }

    [Route("ServiceVersion")]
    [HttpGet]
    public ActionResult<string> GetServiceVersion()
    {
      // This is a fixed literal. It is not read from the assembly or from configuration, so it
      // changes only when this line is edited.
      return "2020.2019.10.01";
    }
   
    
    [Route("db/info/size/codex")]
    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365AppDBSizeDetails>> CodexMainDBSizeInfo()
    {
      try
      {
        Codex365AppDBSizeDetails? item = null;
        // App number 2 is the same number GetAttributeEnumratorFromappname gives for "codex". A
        // null result becomes 404, and an exception becomes 500 after logging.
        item = await _dataAccess.GetDBSizeDetails(2);

        if (item == null)
          return NotFound();

        return Ok(item);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "db/info/size/codex", "api/Codex365/V1/Internal");
        return StatusCode(500);
      }
    }

    [Route("db/info/size/cgl")]
    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365AppDBSizeDetails>> CGLMainDBSizeInfo()
    {
      try
      {
        Codex365AppDBSizeDetails? item = null;
        // App number 1 matches the "cgl" mapping in GetAttributeEnumratorFromappname.
        item = await _dataAccess.GetDBSizeDetails(1);

        if (item == null)
          return NotFound();

        return Ok(item);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "db/info/size/cgl", "api/Codex365/V1/Internal");
        return StatusCode(500);
      }
    }

    [Route("db/info/size/dradevo")]
    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365AppDBSizeDetails>> DRADEVOMainDBSizeInfo()
    {
      try
      {
        Codex365AppDBSizeDetails? item = null;
        // App number 0 is the number GetAttributeEnumratorFromappname returns for "dradevo" and
        // for any unrecognized name.
        item = await _dataAccess.GetDBSizeDetails(0);

        if (item == null)
          return NotFound();

        return Ok(item);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "db/info/size/dradevo", "api/Codex365/V1/Internal");
        return StatusCode(500);
      }
    }

    /// <summary>
    /// Both templates reach the same action. No HTTP verb attribute is given, so the attribute
    /// routes do not restrict the request method.
    /// </summary>
    [Route("codex/update/attributes")]
    [Route("codex/update/getattributes")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365UpdateAttributesModel>> GetAttributeSelectorsforCodexAsync()
    {
      try
      {
        Codex365UpdateAttributesModel? item = null;
        // App number 2 is codex, consistent with the size endpoints above. A null result becomes
        // 404.
        item = await _dataAccess.GetUpdateDBAttributesForAppAsync(2);

        if (item == null)
          return NotFound();

        return Ok(item);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "codex/update/attributes", "api/Codex365/V1/Internal");
        return StatusCode(500);
      }
    }

    [Route("cgl/update/attributes")]
    [Route("cgl/update/getattributes")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365UpdateAttributesModel>> GetAttributeSelectorsforCGLAsync()
    {
      try
      {
        Codex365UpdateAttributesModel? item = null;
        // App number 1 is cgl.
        item = await _dataAccess.GetUpdateDBAttributesForAppAsync(1);

        if (item == null)
          return NotFound();

        return Ok(item);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "cgl/update/attributes", "api/Codex365/V1/Internal");
        return StatusCode(500);
      }
    }

    [Route("dradevo/update/attributes")]
    [Route("dradevo/update/getattributes")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365UpdateAttributesModel>> GetAttributeSelectorsforDRADEVOAsync()
    {
      try
      {
        Codex365UpdateAttributesModel? item = null;
        // App number 0 is dradevo.
        item = await _dataAccess.GetUpdateDBAttributesForAppAsync(0);

        if (item == null)
          return NotFound();

        return Ok(item);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "dradevo/update/attributes", "api/Codex365/V1/Internal");
        return StatusCode(500);
      }
    }

    /// <summary>
    /// Returns true only when a token is configured and the given token equals it exactly. The
    /// string comparison is ordinal and case-sensitive, so "ABC" does not match a configured "abc".
    /// </summary>
    private bool InternalTokenValidation(string Token)
    {
      if (!string.IsNullOrEmpty(_cleanupToken) && Token == _cleanupToken)
        return true;

      return false;
    }

    /// <summary>
    /// Returns the status object directly instead of an ActionResult, so the caller always gets it
    /// in a 200 response.
    /// </summary>
    [Route("cleanup/update/package/{token}")]
    [HttpGet("[controller]/cleanup/package/{token}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<CodexDBOperationStatus> CleanUpUpdateDatabasePackage(string token)
    {
      CodexDBOperationStatus status = new CodexDBOperationStatus();
      // Code 888 and its message are what the caller receives whenever the validation branch below
      // is not taken.
      status.ResultCode = 888; //Depricitated call 
      status.ResultMessage = "Depricitated API";
      // After the token is cleared, the check compares an empty string with a token that must be
      // non-empty to pass, so it never passes. The caller always gets the 888 status, and
      // CleanUpdatePackage is not reached from here.
      token = "";
      if (InternalTokenValidation(token))
      {
        CodexDBOperationStatus result = await _dataAccess.CleanUpdatePackage();
        status = result;
        return status;
      }

      return status;


    }


      /// <summary>
      /// The token is checked first and the app name only after it. The app name is lowercased but
      /// not trimmed, so " cgl" matches none of the branches, unlike the document endpoints further
      /// down, which also trim.
      /// </summary>
      [Route("cleanup/update/app/{app}/{token}")]
      [HttpGet("[controller]/cleanup/update/app/{app}/{token}")]
      [ProducesResponseType(200)]
      [ProducesResponseType(500)]
      public async Task<ActionResult<CodexDBOperationStatus>> CleanUpUpdateAppllication(string app,string token)
      {
        CodexDBOperationStatus status = new CodexDBOperationStatus();
        // Code 100 is the result a caller gets when the token check fails. This object is returned
        // unchanged at the end.
        status.ResultCode = 100;
        
      try
      {
        
        if (InternalTokenValidation(token))
        {
          // The app numbers match the other endpoints: cgl 1, codex 2, dradevo 0. The data-access
          // status is returned as is.
          if (app.ToLower() == "cgl")
          {
            return await _dataAccess.CleanUpdateApplication(1);
          }

          if (app.ToLower() == "codex")
          {
            return await _dataAccess.CleanUpdateApplication(2);
          }

          if (app.ToLower() == "dradevo")
          {
            return await _dataAccess.CleanUpdateApplication(0);
          }
          // A valid token with an unrecognized app name, such as "abc", gets code 107 and performs
          // no cleanup.
          status.ResultCode = 107;
          return Ok(status);
        }
        // A failed token check still produces a 200 response, with code 100 in the body.
        return status;

      }
      catch (Exception e)
      {
        _logger.LogError(e, "cleanup/update/app/{app}/{token}", "api/Codex365/V1/Internal",app);
        return StatusCode(500);
      }
    }

    [Route("updatedbstate")]
    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365UpdateDatabaseState>> GetUpdateDBState()
    {
      try
      {
        Codex365UpdateDatabaseState? item = null;
        // Unlike the other reads, this call takes no app number. A null result becomes 404.
        item = await _dataAccess.GetUpdateDB365StateAsync();

        if (item == null)
          return NotFound();

        return Ok(item);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "updatedbstate", "api/Codex365/V1/Internal");
        return StatusCode(500);
      }
    }

    /// <summary>
    /// Maps an attribute name to the number the data-access layer expects, after lowercasing and
    /// trimming. For example, " Word " becomes "word" and gives 3. The full mapping is author 0,
    /// type 1, subject 2, word 3, status 4, category 5, and any other name gives 6.
    /// </summary>
    private int GetAttributeEnumratorFromString(string name)
    {
      name = name.ToLower().Trim();
      if (name == "author")
        return 0;

      if (name == "type")
        return 1;

      if (name == "word")
        return 3;
      if (name == "subject")
        return 2;

      if (name == "category")
        return 5;

      if (name == "status")
        return 4;
      
      return 6;
    }

    /// <summary>
    /// Lowercases and trims the name, then gives codex 2 and cgl 1. Every other name gives 0, so
    /// "dradevo" and a misspelled name such as "cgx" both reach app 0 rather than being rejected.
    /// </summary>
    private int GetAttributeEnumratorFromappname(string name)
    {
      name = name.ToLower().Trim();
      if (name == "codex")
        return 2;

      if (name == "cgl")
        return 1;
     
     
      return 0;
    }


    /// <summary>
    /// The app and attribute names come from the path and are mapped through the two helpers. The
    /// model comes from the request body. The data-access integer result is returned in a 200
    /// response.
    /// </summary>
    [HttpPost]
    [Route("attributes/update/add/{app}/{attribute}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> AddNewAttribute(string app, string attribute, Codex365UpdateAttribureItemModel model)
    {
      try
      {
        if (ModelState.IsValid)
        {
          int result = await _dataAccess.AddNewAttribute(GetAttributeEnumratorFromappname(app), GetAttributeEnumratorFromString(attribute), model);
          return Ok(result);
        }
        // A model that fails validation is reported as 505 in the body of a 200 response, not as a
        // 400.
        return Ok(505);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "attributes/update/add/{app}/{attribute}", "api/Codex365/V1/Internal",app,attribute,model);
        return StatusCode(500);
      }
    }

    [HttpPost]
    [Route("attributes/update/change/{app}/{attribute}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> CahngeExitingAttribute(string app, string attribute, Codex365UpdateAttribureItemModel model)
    {
      try
      {
        if (ModelState.IsValid)
        {
          // This follows the same flow as AddNewAttribute: map both names, pass the model through,
          // and return the integer result.
          int result = await _dataAccess.CahngeExitingAttribute(GetAttributeEnumratorFromappname(app), GetAttributeEnumratorFromString(attribute), model);
          return Ok(result);
        }
        return Ok(505);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "attributes/update/change/{app}/{attribute}", "api/Codex365/V1/Internal",app,attribute,model);
        return StatusCode(500);
      }
    }

    [HttpPost]
    [Route("attributes/update/delete/{app}/{attribute}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> DeleteOrMarkAttribute(string app, string attribute, Codex365UpdateAttribureItemModel model)
    {
      try
      {
        if (ModelState.IsValid)
        {
          // This follows the same mapping and pass-through as the add and change endpoints.
          int result = await _dataAccess.DeleteOrMarkAttribute(GetAttributeEnumratorFromappname(app), GetAttributeEnumratorFromString(attribute), model);
          return Ok(result);
        }
        return Ok(505);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "attributes/update/delete/{app}/{attribute}", "api/Codex365/V1/Internal",app,attribute,model);
        return StatusCode(500);
      }
    }


    /// <summary>
    /// This endpoint has no model-state check. The integer from the data layer is implicitly
    /// converted to an ActionResult and sent as a 200 response.
    /// </summary>
    [Route("attributes/update/rescuesingeattribute/{app}/{attribute}/{id}")]
    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<int>> RescueSingleAttribute(string app, string attribute,int id)
    {
      try
      {

        // The id goes through unchanged. Only the app and attribute names are translated.
        return await _dataAccess.RescueSingleAttribute(GetAttributeEnumratorFromappname(app), GetAttributeEnumratorFromString(attribute),id);

      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "attributes/update/rescuesingeattribute/{app}/{attribute}", "api/Codex365/V1/Internal",app,attribute,id);
        return StatusCode(500);
      }
    }

    [Route("attributes/update/rescueattributetable/{app}/{attribute}")]
    [HttpGet]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<int>> RescueAttributeTable(string app, string attribute)
    {
      try
      {

        // This acts on a whole attribute table for the mapped app rather than on one id.
        return await _dataAccess.RescueAttributeTable(GetAttributeEnumratorFromappname(app), GetAttributeEnumratorFromString(attribute));

      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "attributes/update/rescueattributetable/{app}/{attribute}", "api/Codex365/V1/Internal",app,attribute);
        return StatusCode(500);
      }
    }

    /// <summary>
    /// The body may be up to 737,280,000 bytes, set by RequestSizeLimit for this action only. The
    /// id in the route must equal the DocumentID in the body before anything is written.
    /// </summary>
    [HttpPost]
    [Route("convert/main/{app}/{id}")]
    [RequestSizeLimit(737280000)]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> UpdateConvertDocument(string app,int id, CodexConvertedDocumentModels model)
    {
      try
      {
        if (ModelState.IsValid)
        {
          // For example, POST convert/main/cgl/15 with DocumentID 16 returns 505 and leaves the
          // data untouched.
          if (id != model.DocumentID)
            return Ok(505);

          await _dataAccess.Update365ConvertedDocuments(GetAttributeEnumratorFromappname(app), model);
          // Zero means the update call finished without throwing. Any value the update call might
          // produce is not inspected here.
          return Ok(0);
        }
        return Ok(505);
      }
      catch (Exception e)
      {
        // The log records the document id from the model rather than the route id.
        _logger.LogError(e, e.Message, "convert/main/{app}/id", "api/Codex365/V1/Internal",app,model.DocumentID);
        return StatusCode(500);
      }
    }

    /// <summary>
    /// This is the history counterpart of UpdateConvertDocument, with the same id-match rule and
    /// the same 505, 0 and 500 outcomes.
    /// </summary>
    [HttpPost]
    [Route("convert/history/{app}/{id}")]
    [RequestSizeLimit(737280000)]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> UpdateConvertHistoryDocument(string app, int id, CodexConvertedDocumentModels model)
    {
      try
      {
        if (ModelState.IsValid)
        {
          if (id != model.DocumentID)
            return Ok(505);

          await _dataAccess.Update365ConvertedHistoryDocuments(GetAttributeEnumratorFromappname(app), model);
          return Ok(0);
        }
        return Ok(505);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "convert/history/{app}/id", "api/Codex365/V1/Internal",app,model.DocumentID);
        return StatusCode(500);
      }
    }

    [HttpGet]
    [Route("operation/maintoupdate/{app}/{id}/{todo}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> CopyToUpdateDocument(string app, int id,int todo)
    {
      try
      {
        int result = await _dataAccess.CopyDocumentFromMaintoUpdate(GetAttributeEnumratorFromappname(app), id, todo);
        return Ok(result);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "operation/maintoupdate/{app}/{id}/{todo}", "api/Codex365/V1/Internal",app,id,todo);
        return StatusCode(500);
      }
    }

    [HttpGet]
    [Route("operation/historytoupdate/{app}/{id}/{todo}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> CopyHistoryToUpdateHistoryDocument(string app, int id, int todo)
    {
      try
      {
        // This follows the same flow as CopyToUpdateDocument but for history documents.
        int result = await _dataAccess.CopyHistoryDocumentFromMaintoUpdate(GetAttributeEnumratorFromappname(app), id, todo);
        return Ok(result);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "operation/historytoupdate/{app}/{id}/{todo}", "api/Codex365/V1/Internal",app,id,todo);
        return StatusCode(500);
      }
    }

    private bool CheckSearchModel(Codex365DocumentSearchModel model)
    {
      if (model.Search.Trim() != string.Empty)
        return false;

      if (model.BeginDate.HasValue)
        return false;

      if (model.EndDate.HasValue)
        return false;

      if (model.Number.Trim() != string.Empty)
        return false;

      // A list filter counts as a criterion once it is non-null, even if it is empty.
      if (model.Authors != null ||
          model.Types != null ||
          model.Subjects != null ||
          model.Words != null)

        return false;

      if (model.Status.HasValue)
        return false;

      if (model.InNews.HasValue)
        return false;

      if (model.WithNews.HasValue)
        return false;
      
      if (model.Id.HasValue)
        return false;

      if (model.Encoding.HasValue)
        return false;

      if (model.Todo.HasValue)
        return false;

      return true;
    }

 
    /// <summary>
    /// The model is bound from the query string because of [FromQuery]. The optional path segment
    /// in the template does not feed it.
    /// </summary>
    [Route("codexupdate/documentsearch/{documentSearchModel?}")]
    [HttpGet("[controller]/codexupdate/documentsearch/{documentSearchModel?}")]
    public async Task<ActionResult<VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365>> CodexDocumentSearch([FromQuery] Codex365DocumentSearchModel documentSearchModel)
    {
      if (!ModelState.IsValid)
        return BadRequest();

      // An empty search is rejected with 400 before the database is queried.
      if (CheckSearchModel(documentSearchModel))
        return BadRequest();

      try
      {
        VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365? items = null;
        // The search runs against the codex update database. A null result becomes 404.
        items = await _dataAccess.CodexUpdateDBSearchResult(documentSearchModel);


        if (items == null)
          return NotFound();

        return Ok(items);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "codexupdate/documentsearch", "api/Codex365/V1/Internal", documentSearchModel);
        return StatusCode(500);
      }
    }

    [Route("cglupdate/documentsearch/{documentSearchModel?}")]
    [HttpGet("[controller]/cglupdate/documentsearch/{documentSearchModel?}")]
    public async Task<ActionResult<VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365>> CGLDocumentSearch([FromQuery] Codex365DocumentSearchModel documentSearchModel)
    {
      if (!ModelState.IsValid)
        return BadRequest();

      if (CheckSearchModel(documentSearchModel))
        return BadRequest();

      try
      {
        VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365? items = null;
        // The search runs against the cgl update database, with the same empty-search and null
        // rules.
        items = await _dataAccess.CGLUpdateDBSearchResult(documentSearchModel);


        if (items == null)
          return NotFound();

        return Ok(items);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "cglupdate/documentsearch", "api/Codex365/V1/Internal", documentSearchModel);
        return StatusCode(500);
      }
    }

    /// <summary>
    /// The icgupdate path is served by the DRADEVO search call.
    /// </summary>
    [Route("icgupdate/documentsearch/{documentSearchModel?}")]
    [HttpGet("[controller]/icgupdate/documentsearch/{documentSearchModel?}")]
    public async Task<ActionResult<VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365>> DRADEVODocumentSearch([FromQuery] Codex365DocumentSearchModel documentSearchModel)
    {
      if (!ModelState.IsValid)
        return BadRequest();

      if (CheckSearchModel(documentSearchModel))
        return BadRequest();

      try
      {
        VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365? items = null;
        items = await _dataAccess.DRADEVOUpdateDBSearchResult(documentSearchModel);


        if (items == null)
          return NotFound();

        return Ok(items);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "icgupdate/documentsearch"
          , "api/Codex365/V1/Internal", documentSearchModel);
        return StatusCode(500);
      }
    }

    /// <summary>
    /// These four templates reach one action. The id is optional in the [Route] templates, and when
    /// it is omitted Id binds to 0, which goes to the data layer as is. This action has no
    /// try/catch, so exceptions are not logged by this controller.
    /// </summary>
    [Route("codex/update/getdocument/{id?}")]
    [Route("codex/update/document/{id?}")]
    [HttpGet("[controller]/codex/update/getdocument/{id}")]
    [HttpGet("[controller]/codex/update/document/{id}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365Domain.Codex365UpdateMainDocumentModel>> GetCodexUpdateDocumentAsync(int Id)
    {

      Codex365Domain.Codex365UpdateMainDocumentModel? item = null;
      // A null result becomes 404. Otherwise the document is returned in a 200 response.
      item = await _dataAccess.CodexUpdateOpenDocumentAsync(Id);

      if (item == null)
        return NotFound();

      return Ok(item);

    }

    [Route("cgl/update/getdocument/{id?}")]
    [Route("cgl/update/document/{id?}")]
    [HttpGet("[controller]/cgl/update/getdocument/{id}")]
    [HttpGet("[controller]/cgl/update/document/{id}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365Domain.Codex365UpdateMainDocumentModel>> GetCGLUpdateDocumentAsync(int Id)
    {

      Codex365Domain.Codex365UpdateMainDocumentModel? item = null;
      // This is the same lookup as the codex version, against cgl.
      item = await _dataAccess.CGLUpdateOpenDocumentAsync(Id);

      if (item == null)
        return NotFound();

      return Ok(item);

    }

    [Route("dradevo/update/getdocument/{id?}")]
    [Route("dradevo/update/document/{id?}")]
    [HttpGet("[controller]/dradevo/update/getdocument/{id}")]
    [HttpGet("[controller]/dradevo/update/document/{id}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365Domain.Codex365UpdateMainDocumentModel>> GetDRADEVOUpdateDocumentAsync(int Id)
    {

      Codex365Domain.Codex365UpdateMainDocumentModel? item = null;
      // This is the same lookup as the codex version, against dradevo.
      item = await _dataAccess.DRADEVOUpdateOpenDocumentAsync(Id);

      if (item == null)
        return NotFound();

      return Ok(item);

    }


    /// <summary>
    /// This reads the history (archive) form of a document. The history and archive templates reach
    /// the same action.
    /// </summary>
    [Route("codex/update/document/history/{id?}")]
    [Route("codex/update/document/archive/{id?}")]
    [HttpGet("[controller]/codex/update/document/archive/{id}")]
    [HttpGet("[controller]/codex/update/document/history/{id}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365Domain.Codex365UpdateHistoryDocumentModel>> GetCodexUpdateHistoryDocumentAsync(int Id)
    {

      Codex365Domain.Codex365UpdateHistoryDocumentModel? item = null;
      // A null result becomes 404. There is no exception handling here.
      item = await _dataAccess.Codex365OpenUpdateHistoryDocumentAsync(Id);

      if (item == null)
        return NotFound();

      return Ok(item);

    }

    [Route("cgl/update/document/history/{id?}")]
    [Route("cgl/update/document/archive/{id?}")]
    [HttpGet("[controller]/cgl/update/document/archive/{id}")]
    [HttpGet("[controller]/cgl/update/document/history/{id}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365Domain.Codex365UpdateHistoryDocumentModel>> GetCGLUpdateHistoryDocumentAsync(int Id)
    {

      Codex365Domain.Codex365UpdateHistoryDocumentModel? item = null;
      // This is the cgl history lookup, with the same null and missing-id behavior.
      item = await _dataAccess.CGL365OpenUpdateHistoryDocumentAsync(Id);

      if (item == null)
        return NotFound();

      return Ok(item);

    }

    [Route("dradevo/update/document/history/{id?}")]
    [Route("dradevo/update/document/archive/{id?}")]
    [HttpGet("[controller]/dradevo/update/document/archive/{id}")]
    [HttpGet("[controller]/dradevo/update/document/history/{id}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365Domain.Codex365UpdateHistoryDocumentModel>> GetDRADEVOUpdateHistoryDocumentAsync(int Id)
    {

      Codex365Domain.Codex365UpdateHistoryDocumentModel? item = null;
      // This is the dradevo history lookup, with the same null and missing-id behavior.
      item = await _dataAccess.DRADEVO365OpenUpdateHistoryDocumentAsync(Id);

      if (item == null)
        return NotFound();

      return Ok(item);

    }

    /// <summary>
    /// The query comes from the query string. A null result from the data layer becomes an empty
    /// list, so a successful call always answers 200, never 404.
    /// </summary>
    [Route("update/linksearch/{Codex365LinkQueryModel?}")]
    [HttpGet("[controller]/update/linksearch/{Codex365LinkQueryModel?}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<List<Codex365LinkSearchResult>>> GetLinkSearchResultAsync([FromQuery] Codex365LinkQueryModel model)
    {
      if (!ModelState.IsValid)
        return BadRequest();

      List<Codex365LinkSearchResult>? item = null;
      item = await _dataAccess.FindLinkResult(model);

      if (item == null)
      {
        // An empty list is sent instead of null, so clients always receive a JSON array.
        item = new List<Codex365LinkSearchResult>();
        return Ok(item);
      }
      return Ok(item);

    }

    /// <summary>
    /// This is the extended-result counterpart of GetLinkSearchResultAsync, with the same rule of
    /// turning null into an empty list.
    /// </summary>
    [Route("update/linksearchextended/{Codex365LinkQueryModel?}")]
    [HttpGet("[controller]/update/linksearchextended/{Codex365LinkQueryModel?}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<List<Codex365LinkExtendedSearchResult>>> GetLinkExtendedSearchResultAsync([FromQuery] Codex365LinkQueryModel model)
    {
      if (!ModelState.IsValid)
        return BadRequest();

      List<Codex365LinkExtendedSearchResult>? item = null;
      item = await _dataAccess.FindLinkExtendedResult(model);

      if (item == null)
      {
        item = new List<Codex365LinkExtendedSearchResult>();
        return Ok(item);
      }
      return Ok(item);

    }


    /// <summary>
    /// The app name is trimmed and uppercased before the comparison, so " cgl " matches the CGL
    /// branch. An unrecognized app gives 1004, and an invalid model gives 505, both in 200
    /// responses.
    /// </summary>
    [HttpPost]
    [Route("newdocument/update/{app}")]
    [RequestSizeLimit(737280000)]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> SaveNewDocumentInUpdate(string app, Codex365Domain.Codex365UpdateMainDocumentModel document)
    {
      try
      {
        if (ModelState.IsValid)
        {
          if (app.Trim().ToUpper() == "CODEX")
          {
            // The data layer's integer result is returned unchanged in each app branch.
            int result = await _dataAccess.CodexUpdateSaveNewDocumentAsync(document);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "CGL")
          {
            int result = await _dataAccess.CGLUpdateSaveNewDocumentAsync(document);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "DRADEVO")
          {
            int result = await _dataAccess.DRADEVOUpdateSaveNewDocumentAsync(document);
            return Ok(result);
          }
          return Ok(1004);
          

        }
        return Ok(505);
      }
      catch (Exception e)
      {
        // The log includes the app and the Id from the posted document.
        _logger.LogError(e, e.Message, "newdocument/update/{app}/{document}", "api/Codex365/V1/Internal",app, document.Id);
        return StatusCode(500);
      }
    }

    /// <summary>
    /// This follows the same app matching and codes as SaveNewDocumentInUpdate but saves a
    /// modification.
    /// </summary>
    [HttpPost]
    [Route("modifydocument/update/{app}")]
    [RequestSizeLimit(737280000)]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> ModifyDocumentInUpdate(string app, Codex365Domain.Codex365UpdateMainDocumentModel document)
    {
      try
      {
        if (ModelState.IsValid)
        {
          if (app.Trim().ToUpper() == "CODEX")
          {
            // The data layer's result is passed back unchanged.
            int result = await _dataAccess.CodexUpdateSaveModificationDocumentAsync(document);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "CGL")
          {
            int result = await _dataAccess.CGLUpdateSaveModificationDocumentAsync(document);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "DRADEVO")
          {
            int result = await _dataAccess.DRADEVOUpdateSaveModificationDocumentAsync(document);
            return Ok(result);
          }
          return Ok(1004);


        }
        return Ok(505);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "modifydocument/update/{app}/{document}", "api/Codex365/V1/Internal", app, document.Id);
        return StatusCode(500);
      }
    }

    /// <summary>
    /// An id of 0 is rejected with 1001 before the model-state check and the app matching.
    /// </summary>
    [HttpPost]
    [Route("deletedocument/update/{app}/{id}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> DeleteDocumentInUpdate(string app, int id)
    {
      try
      {
        if (id == 0)
          return Ok(1001);

        if (ModelState.IsValid)
        {
          // App matching is the same as in the save endpoints. An unrecognized app gives 1004.
          if (app.Trim().ToUpper() == "CODEX")
          {
            int result = await _dataAccess.CodexUpdateDeleteDocumentAsync(id);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "CGL")
          {
            int result = await _dataAccess.CGLUpdateDeleteDocumentAsync(id);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "DRADEVO")
          {
            int result = await _dataAccess.DRADEVOUpdateDeleteDocumentAsync(id);
            return Ok(result);
          }
          return Ok(1004);


        }
        return Ok(505);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "deletedocument/update/{app}", "api/Codex365/V1/Internal", app, id);
        return StatusCode(500);
      }
    }


    /// <summary>
    /// This saves a new history document. App matching and the 1004, 505 and 500 outcomes are the
    /// same as for main documents.
    /// </summary>
    [HttpPost]
    [Route("history/newdocument/update/{app}")]
    [RequestSizeLimit(737280000)]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> SaveNewHistoryDocumentInUpdate(string app, Codex365Domain.Codex365UpdateHistoryDocumentModel document)
    {
      try
      {
        if (ModelState.IsValid)
        {
          if (app.Trim().ToUpper() == "CODEX")
          {
            int result = await _dataAccess.CodexUpdateSaveNewHistoryDocumentAsync(document);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "CGL")
          {
            int result = await _dataAccess.CGLUpdateSaveNewHistoryDocumentAsync(document);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "DRADEVO")
          {
            int result = await _dataAccess.DRADEVOUpdateSaveNewHistoryDocumentAsync(document);
            return Ok(result);
          }
          return Ok(1004);


        }
        return Ok(505);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "history/newdocument/update/{app}/{document}", "api/Codex365/V1/Internal", app, document.Id);
        return StatusCode(500);
      }
    }

    /// <summary>
    /// This saves a modified history document, with the same app matching and codes as the other
    /// save endpoints.
    /// </summary>
    [HttpPost]
    [Route("history/modifydocument/update/{app}")]
    [RequestSizeLimit(737280000)]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> ModifyHistoryDocumentInTheUpdate(string app, Codex365Domain.Codex365UpdateHistoryDocumentModel document)
    {
      try
      {
        if (ModelState.IsValid)
        {
          if (app.Trim().ToUpper() == "CODEX")
          {
            int result = await _dataAccess.CodexUpdateSaveModificationHistoryDocumentAsync(document);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "CGL")
          {
            int result = await _dataAccess.CGLUpdateSaveModificationHistoryDocumentAsync(document);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "DRADEVO")
          {
            int result = await _dataAccess.DRADEVOUpdateSaveModificationHistoryDocumentAsync(document);
            return Ok(result);
          }
          return Ok(1004);


        }
        return Ok(505);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "history/modifydocument/update/{app}/{document}", "api/Codex365/V1/Internal", app, document.Id);
        return StatusCode(500);
      }
    }

    /// <summary>
    /// This is the history-document delete, with the same early 1001 result for an id of 0 as
    /// DeleteDocumentInUpdate.
    /// </summary>
    [HttpPost]
    [Route("history/deletedocument/update/{app}/{id}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    [ProducesResponseType(400)]
    public async Task<ActionResult<int>> DeleteHistoryDocumentInUpdate(string app, int id)
    {
      try
      {
        if (id == 0)
          return Ok(1001);

        if (ModelState.IsValid)
        {
          if (app.Trim().ToUpper() == "CODEX")
          {
            int result = await _dataAccess.CodexUpdateDeleteHistoryDocumentAsync(id);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "CGL")
          {
            int result = await _dataAccess.CGLUpdateDeleteHistoryDocumentAsync(id);
            return Ok(result);
          }

          if (app.Trim().ToUpper() == "DRADEVO")
          {
            int result = await _dataAccess.DRADEVOUpdateDeleteHistoryDocumentAsync(id);
            return Ok(result);
          }
          return Ok(1004);


        }
        return Ok(505);
      }
      catch (Exception e)
      {
        _logger.LogError(e, e.Message, "history/deletedocument/update/{app}", "api/Codex365/V1/Internal", app, id);
        return StatusCode(500);
      }
    }

    /// <summary>
    /// The id is optional in both templates here. A missing id binds Id to 0, and a null list from
    /// the data layer becomes 404.
    /// </summary>
    [Route("update/codex/document/{id?}/history/list")]
    [HttpGet("[controller]/update/codex/document/{id?}/history/list")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<List<Codex365HistoryItemInUpdateModel>>> GetCodexUpdateDocumentHistoryListForAsync(int Id)
    {

      List<Codex365HistoryItemInUpdateModel>? item = null;
      item = await _dataAccess.Codex365UpdateDocumentHistoryListAsync(Id);

      if (item == null)
        return NotFound();

      return Ok(item);

    }


    /// <summary>
    /// The [Route] template has an optional id, while the [HttpGet] template requires one.
    /// </summary>
    [Route("update/cgl/document/{id?}/history/list")]
    [HttpGet("[controller]/update/cgl/document/{id}/history/list")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<List<Codex365HistoryItemInUpdateModel>>> GetCGLUpdateDocumentHistoryListForAsync(int Id)
    {

      List<Codex365HistoryItemInUpdateModel>? item = null;
      item = await _dataAccess.CGL365UpdateDocumentHistoryListAsync(Id);

      if (item == null)
        return NotFound();

      return Ok(item);

    }

    /// <summary>
    /// This follows the same optional and required id templates as the cgl list, against dradevo.
    /// </summary>
    [Route("update/dradevo/document/{id?}/history/list")]
    [HttpGet("[controller]/update/dradevo/document/{id}/history/list")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<List<Codex365HistoryItemInUpdateModel>>> GetDRADEVOUpdateDocumentHistoryListForAsync(int Id)
    {

      List<Codex365HistoryItemInUpdateModel>? item = null;
      // A null list becomes 404, unlike the link searches, which return an empty list.
      item = await _dataAccess.DRADEVO365UpdateDocumentHistoryListAsync(Id);

      if (item == null)
        return NotFound();

      return Ok(item);

    }

  }
}
