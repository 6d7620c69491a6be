/*
 * Exposes a read-only HTTP API under api/Codex365/V1/Client that forwards each request to an
 * injected ICodex365V1ClientDataAccessAPI and turns its answer into an HTTP response. Most
 * endpoints come in threes, one per document collection (codex, cgl, dradevo), and differ only in
 * the data-access method or argument they use. Each one calls the data layer once, returns 404
 * when it gets null and 200 with the value otherwise. The state, attribute and search endpoints
 * also catch any exception, log it with the route and return a bare 500. The search endpoints
 * first reject a failed binding or an all-empty query through CheckSearchModel.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using LanbeTra.Models;
using Microsoft.Extensions.Configuration;
using Codex.Codex365.CodexR365DataInterface;
using DocumentSearchResult365 = VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365;
using Codex.Codex365.Models;
using Codex365Domain;
using Codex365Models;

using Microsoft.Extensions.Logging;

namespace LanbeTra.Controllers
{
    /// <summary>
    /// Base path for every action; the per-action [Route] templates are appended to it, and the
    /// [HttpGet] templates add a second path through the [controller] token, which expands to the
    /// controller's name.
    /// </summary>
    [Route("api/Codex365/V1/Client")]
    [ApiController]
    public class Codex365ClientDataAccess : ControllerBase
    {

        /// <summary>
        /// Receives the exception, its message and the route strings from every catch block below.
        /// </summary>
        private readonly ILogger<Codex365ClientDataAccess> _logger;
        /// <summary>
        /// Single gateway to the data layer; no endpoint reads data any other way, and the
        /// controller keeps no other state between calls.
        /// </summary>
        private ICodex365V1ClientDataAccessAPI _dataAccess;

        /// <summary>
        /// Both dependencies come from the ASP.NET Core service container; the constructor only
        /// stores them.
        /// </summary>
        public Codex365ClientDataAccess(
            ILogger<Codex365ClientDataAccess> logger,
            ICodex365V1ClientDataAccessAPI dataaccess)
        {
            _logger = logger;
            _dataAccess = dataaccess;
        }

        [Route("ServiceVersion")]
        [HttpGet]
        public ActionResult<string> GetServiceVersion()
        {
            // A fixed literal returned with status 200; nothing is read from configuration or the
            // data layer.
            return (ActionResult<string>)"2020.2019.10.01";
        }

        [Route("maindbstate")]
        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365MainDatabaseState>> GetMainDBState()
        {
            // Declared outside the try so the null check and return use the value from the awaited
            // call.
            Codex365MainDatabaseState? item = null;

            try
            {
                item = await _dataAccess.GetMainDB365StateAsync();
                // A null from the data layer means no state row was found, so the client gets 404
                // rather than an empty 200.
                if (item == null)
                {
                    return (ActionResult<Codex365MainDatabaseState>)NotFound();
                }

                return Ok(item);
            }
            catch (Exception ex)
            {
                // The exception object goes first so the stack trace is kept; the message and
                // route strings follow as arguments.
                _logger.LogError(ex
                        , ex.Message, "maindbstate"
                        , "api/Codex365/V1/Client"
                        );

                // Only the status code goes back; the exception detail stays in the log.
                return (ActionResult<Codex365MainDatabaseState>)StatusCode(500);

            }


        }

        /// <summary>
        /// Same flow as GetMainDBState but reads the state through GetMainDBStateFromHeaderAsync.
        /// </summary>
        [Route("headermaindbstate")]
        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365MainDatabaseState>> GetFromHeaderMainDBState()
        {
            Codex365MainDatabaseState? item = null;

            try
            {
                item = await _dataAccess.GetMainDBStateFromHeaderAsync();
                if (item == null)
                {
                    return (ActionResult<Codex365MainDatabaseState>)NotFound();
                }

                // Returning the value directly uses the implicit conversion to ActionResult, which
                // yields the same 200 response as Ok(item).
                return item;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex
                        , ex.Message, "headermaindbstate"
                        , "api/Codex365/V1/Client"
                        );

                return (ActionResult<Codex365MainDatabaseState>)StatusCode(500);

            }


        }

        /// <summary>
        /// With no HTTP verb attribute, both routes of this action are not limited to GET.
        /// </summary>
        [Route("codex/attributes")]
        [Route("codex/getattributes")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365MainDBAttributesModel>> GetAttributeSelectorsforCodexAsync()
        {
            try
            {
                Codex365MainDBAttributesModel item = null!;
                // The argument picks the collection: 2 here for codex, 1 for cgl and 0 for dradevo
                // in the two actions below.
                item = await _dataAccess.GetMainDBAttributesForAppAsync(2);
                if (item == null)
                {
                    return (ActionResult<Codex365MainDBAttributesModel>)NotFound();
                }

                return Ok(item);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex
                        , ex.Message, "codex/attributes"
                        , "api/Codex365/V1/Client"
                        );

                return (ActionResult<Codex365MainDBAttributesModel>)StatusCode(500);

            }
        }


        [Route("cgl/attributes")]
        [Route("cgl/getattributes")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365MainDBAttributesModel>> GetAttributeSelectorsforCGLAsync()
        {
            try
            {
                Codex365MainDBAttributesModel item = null!;
                // Same body as the codex action except for the argument 1.
                item = await _dataAccess.GetMainDBAttributesForAppAsync(1);
                if (item == null)
                {
                    return (ActionResult<Codex365MainDBAttributesModel>)NotFound();
                }

                return Ok(item);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex
                        , ex.Message, "cgl/attributes"
                        , "api/Codex365/V1/Client"
                        );

                return (ActionResult<Codex365MainDBAttributesModel>)StatusCode(500);

            }
        }
        [Route("dradevo/attributes")]
        [Route("dradevo/getattributes")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365MainDBAttributesModel>> GetAttributeSelectorsforDRADEVOAsync()
        {
            try
            {
                Codex365MainDBAttributesModel item = null!;
                // Same body as the codex action except for the argument 0.
                item = await _dataAccess.GetMainDBAttributesForAppAsync(0);
                if (item == null)
                {
                    return (ActionResult<Codex365MainDBAttributesModel>)NotFound();
                }

                return Ok(item);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex
                        , ex.Message, "dradevo/attributes"
                        , "api/Codex365/V1/Client"
                        );

                return (ActionResult<Codex365MainDBAttributesModel>)StatusCode(500);

            }
        }

        [Route("settings/pagesize")]
        [HttpGet]
        public ActionResult<int> GetPageSize()
        {
            // Fixed page size of 100, returned with status 200 and not read from configuration.
            return (ActionResult<int>)Ok(100);
        }


        /// <summary>
        /// The id segment is optional; when it is missing, the int parameter binds to 0 and a
        /// search for Id 0 is run.
        /// </summary>
        [Route("codex/documentsearch/byid/{id?}")]
        [HttpGet("[controller]/codex/documentsearch/byid/{id?}")]
        public async Task<ActionResult<DocumentSearchResult365>> CodexDocumentSearchById(int Id)
        {
            try
            {
                // Builds a search model holding only Id, so the lookup goes through the same
                // search method as the free-form query.
                var model = new Codex365DocumentSearchModel();
                model.Id = Id;


                // These by-id actions skip ModelState and CheckSearchModel, since setting Id alone
                // already gives the model a criterion.
                DocumentSearchResult365? result = await _dataAccess.CodexSearchResult(model);
                if (result == null)
                {
                    return (ActionResult<DocumentSearchResult365>)NotFound();
                }

                return (ActionResult<DocumentSearchResult365>)Ok(result);
            }
            catch (Exception ex)
            {
                // The id is appended as a formatted string so the failing request can be matched
                // in the log.
                _logger.LogError(
                        ex
                        , ex.Message, "codex/documentsearch/byid/", "api/Codex365/V1/Client", $"id:{Id}"
                        );
                return (ActionResult<DocumentSearchResult365>)StatusCode(500);

            }
        }



        [Route("cgl/documentsearch/byid/{id?}")]
        [HttpGet("[controller]/cgl/documentsearch/byid/{id?}")]
        public async Task<ActionResult<DocumentSearchResult365>> CGLDocumentSearchById(int Id)
        {
            try
            {
                var model = new Codex365DocumentSearchModel();
                model.Id = Id; ;
                // Same as the codex by-id search but routed to CGLSearchResult.
                DocumentSearchResult365? result = await _dataAccess.CGLSearchResult(model);
                if (result == null)
                {
                    return (ActionResult<DocumentSearchResult365>)NotFound();
                }

                return (ActionResult<DocumentSearchResult365>)Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(
                        ex
                        , ex.Message, "cgl/documentsearch/byid/", "api/Codex365/V1/Client", $"id:{Id}"
                        );
                return (ActionResult<DocumentSearchResult365>)StatusCode(500);

            }
        }


        [Route("dradevo/documentsearch/byid/{id?}")]
        [HttpGet("[controller]/dradevo/documentsearch/byid/{id?}")]
        public async Task<ActionResult<DocumentSearchResult365>> DRADEVODocumentSearchById(int Id)
        {
            try
            {
                var model = new Codex365DocumentSearchModel();
                model.Id = Id; ;
                // Same as the codex by-id search but routed to DRADEVOSearchResult.
                DocumentSearchResult365? result = await _dataAccess.DRADEVOSearchResult(model);
                if (result == null)
                {
                    return (ActionResult<DocumentSearchResult365>)NotFound();
                }

                return (ActionResult<DocumentSearchResult365>)Ok(result);
            }
            catch (Exception ex)
            {

                _logger.LogError(
                                ex
                                , ex.Message, "dradevo/documentsearch/byid/", "api/Codex365/V1/Client", $"id:{Id}"
                                );

                return (ActionResult<DocumentSearchResult365>)StatusCode(500);

            }
        }

            /// <summary>
            /// Returns true only when the query holds no criterion at all; the search actions turn
            /// a true result into 400. Example: a query with only Search set to three spaces trims
            /// to empty and, with every other field null, returns true; adding Id=5 makes it false
            /// and the search runs.
            /// </summary>
            private bool CheckSearchModel(Codex365DocumentSearchModel model)
            {
                // Search and Number are trimmed before comparison, so a value made only of
                // whitespace counts as empty. The model binding leaves an empty value as an empty
                // string ([DisplayFormat] on the model), so neither is null here.
                if (model.Search.Trim() == string.Empty)
                {
                    if (!model.BeginDate.HasValue)
                    {
                        if (!model.EndDate.HasValue)
                        {
                            if (model.Number.Trim() == string.Empty)
                            {
                                if (model.Authors == null)
                                {
                                    if (model.Types == null)
                                    {
                                        if (model.Subjects == null)
                                        {
                                            if (model.Words == null)
                                            {
                                                if (!model.Status.HasValue)
                                                {
                                                    if (!model.InNews.HasValue)
                                                    {
                                                        if (!model.WithNews.HasValue)
                                                        {
                                                            // Id is also a criterion, so a query carrying only
                                                            // an id passes the check.
                                                            if (!model.Id.HasValue)
                                                            {
                                                                return true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }

                                    }

                                }

                            }
                        }
                    }
                }

                // Reached as soon as any one field is set, because each nested test stops at the
                // first non-empty value.
                return false;

            }


        /// <summary>
        /// The model is bound from the query string by [FromQuery]; the optional route segment does
        /// not supply its fields.
        /// </summary>
        [Route("codex/documentsearch/{documentSearchModel?}")]
        [HttpGet("[controller]/codex/documentsearch/{documentSearchModel?}")]
        public async Task<ActionResult<DocumentSearchResult365>> CodexDocumentSearch([FromQuery] Codex365DocumentSearchModel documentSearchModel)
        {
            // Validation runs before the try, so a bad or empty query returns 400 without calling
            // the data layer or logging.
            if (!ModelState.IsValid || CheckSearchModel(documentSearchModel))
                return (ActionResult<DocumentSearchResult365>)BadRequest();

            try
            {
                // The whole bound model goes to the data layer unchanged; paging and filtering are
                // applied there.
                DocumentSearchResult365? result = await _dataAccess.CodexSearchResult(documentSearchModel); 
                if (result == null)
                {
                    return (ActionResult<DocumentSearchResult365>)NotFound();
                }

                return (ActionResult<DocumentSearchResult365>)Ok(result);
            }
            catch (Exception ex)
            {
                // The full search model is passed to the logger so the failing criteria appear
                // with the error.
                _logger.LogError(
                        ex
                        , ex.Message, "codex/documentsearch", "api/Codex365/V1/Client", documentSearchModel
                        );

                return (ActionResult<DocumentSearchResult365>)StatusCode(500);

            }

        }


        /// <summary>
        /// Same checks and flow as CodexDocumentSearch, routed to CGLSearchResult.
        /// </summary>
        [Route("cgl/documentsearch/{documentSearchModel?}")]
        [HttpGet("[controller]/cgl/documentsearch/{documentSearchModel?}")]
        public async Task<ActionResult<DocumentSearchResult365>> CGLDocumentSearch([FromQuery] Codex365DocumentSearchModel documentSearchModel)
        {

            if (!ModelState.IsValid || CheckSearchModel(documentSearchModel))
                return (ActionResult<DocumentSearchResult365>)BadRequest();

            try
            {
                DocumentSearchResult365? result = await _dataAccess.CGLSearchResult(documentSearchModel);
                if (result == null)
                {
                    return (ActionResult<DocumentSearchResult365>)NotFound();
                }

                return (ActionResult<DocumentSearchResult365>)Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(
                        ex
                        , ex.Message, "cgl/documentsearch", "api/Codex365/V1/Client", documentSearchModel
                        );

                return (ActionResult<DocumentSearchResult365>)StatusCode(500);

            }

        }

        /// <summary>
        /// Same checks and flow as CodexDocumentSearch, routed to DRADEVOSearchResult.
        /// </summary>
        [Route("dradevo/documentsearch/{documentSearchModel?}")]
        [HttpGet("[controller]/dradevo/documentsearch/{documentSearchModel?}")]
        public async Task<ActionResult<DocumentSearchResult365>> DRADEVODocumentSearch([FromQuery] Codex365DocumentSearchModel documentSearchModel)
        {
            if (!ModelState.IsValid || CheckSearchModel(documentSearchModel))
                return (ActionResult<DocumentSearchResult365>)BadRequest();
            try
            {
                DocumentSearchResult365? result = await _dataAccess.DRADEVOSearchResult(documentSearchModel);
                if (result == null)
                {
                    return (ActionResult<DocumentSearchResult365>)NotFound();
                }

                return (ActionResult<DocumentSearchResult365>)Ok(result);
            }
            catch (Exception ex)
            {
                _logger.LogError(
                        ex
                        , ex.Message, "dradevo/documentsearch", "api/Codex365/V1/Client",  documentSearchModel
                        );

                return (ActionResult<DocumentSearchResult365>)StatusCode(500);

            }
        }

    /// <summary>
    /// Returns a document's history entries; a missing id binds to 0 and is passed on as is.
    /// </summary>
    [Route("codex/document/{id?}/history/list")]
    [HttpGet("[controller]/codex/document/{id?}/history/list")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<List<HistoryItemViewModel>>> GetCodexDocumentHistoryListForAsync(int Id)
    {
        List<HistoryItemViewModel>? item = null;

        // This action has no try/catch, so an exception from the call leaves the method and is
        // handled by the ASP.NET Core pipeline, not by a 500 built here.
        item = await _dataAccess.Codex365DocumentHistoryListAsync(Id);
        if (item == null)
        {
            // Null means no history was found; an empty list is not null and is returned as a 200
            // with an empty array.
            return (ActionResult<List<HistoryItemViewModel>>)NotFound();
        }

        return Ok(item);
    }
    /// <summary>
    /// Same as the codex history list, read through CGL365DocumentHistoryListAsync.
    /// </summary>
    [Route("cgl/document/{id?}/history/list")]
    [HttpGet("[controller]/cgl/document/{id?}/history/list")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<List<HistoryItemViewModel>>> GetCGLDocumentHistoryListForAsync(int Id)
    {
        List<HistoryItemViewModel>? item = null;

        item = await _dataAccess.CGL365DocumentHistoryListAsync(Id);
        if (item == null)
        {
            return (ActionResult<List<HistoryItemViewModel>>)NotFound();
        }

        return Ok(item);
    }

    /// <summary>
    /// Same as the codex history list, read through DRADEVO365DocumentHistoryListAsync.
    /// </summary>
    [Route("dradevo/document/{id?}/history/list")]
    [HttpGet("[controller]/dradevo/document/{id?}/history/list")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<List<HistoryItemViewModel>>> GetDRADEVODocumentHistoryListForAsync(int Id)
    {
        List<HistoryItemViewModel>? item = null;

        item = await _dataAccess.DRADEVO365DocumentHistoryListAsync(Id);
        if (item == null)
        {
            return (ActionResult<List<HistoryItemViewModel>>)NotFound();
        }

        return Ok(item);
    }


    /// <summary>
    /// Four paths lead here: two optional-id [Route] forms and two [HttpGet] forms under the
    /// [controller] token, whose id segment is required.
    /// </summary>
    [Route("codex/getdocument/{id?}")]
    [Route("codex/document/{id?}")]
    [HttpGet("[controller]/codex/document/{id}")]
    [HttpGet("[controller]/codex/getdocument/{id}")]
    [ProducesResponseType(200)]
    [ProducesResponseType(500)]
    public async Task<ActionResult<Codex365MainDocumentModel>> GetCodexDocumentAsync(int Id)
        {
            Codex365MainDocumentModel? item = null;

            // Loads the full document by id; like the history actions it has no catch, so errors
            // are left to the pipeline.
            item = await _dataAccess.CodexOpenDocumentAsync(Id);
            if (item == null)
            {
                return (ActionResult<Codex365MainDocumentModel>)NotFound();
            }

            return Ok(item);


        }

        /// <summary>
        /// Same as GetCodexDocumentAsync, loading through CGLOpenDocumentAsync.
        /// </summary>
        [Route("cgl/getdocument/{id?}")]
        [Route("cgl/document/{id?}")]
        [HttpGet("[controller]/cgl/document/{id}")]
        [HttpGet("[controller]/cgl/getdocument/{id}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365MainDocumentModel>> GetCGLDocumentAsync(int Id)
        {
            Codex365MainDocumentModel? item = null;

            item = await _dataAccess.CGLOpenDocumentAsync(Id);
            if (item == null)
            {
                return (ActionResult<Codex365MainDocumentModel>)NotFound();
            }

            return Ok(item);


        }

        /// <summary>
        /// Same as GetCodexDocumentAsync, loading through DRADEVOOpenDocumentAsync.
        /// </summary>
        [Route("dradevo/getdocument/{id?}")]
        [Route("dradevo/document/{id?}")]
        [HttpGet("[controller]/dradevo/document/{id}")]
        [HttpGet("[controller]/dradevo/getdocument/{id}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365MainDocumentModel>> GetDRADEVODocumentAsync(int Id)
        {
            Codex365MainDocumentModel? item = null;

            item = await _dataAccess.DRADEVOOpenDocumentAsync(Id);
            if (item == null)
            {
                return (ActionResult<Codex365MainDocumentModel>)NotFound();
            }

            return Ok(item);


        }

        /// <summary>
        /// The history and archive paths are aliases for the same action and return the same
        /// archived document model.
        /// </summary>
        [Route("codex/document/history/{id?}")]
        [Route("codex/document/archive/{id?}")]
        [HttpGet("[controller]/codex/document/history/{id?}")]
        [HttpGet("[controller]/codex/document/archive/{id?}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365HistoryDocumenModel>> GetCodexHistoryDocumentAsync(int Id)
        {
            Codex365HistoryDocumenModel? item = null;

            // The id here is passed to the history-document loader, not to the current-document
            // loader used by the actions above.
            item = await _dataAccess.Codex365OpenHistoryDocumentAsync(Id);
            if (item == null)
            {
                return (ActionResult<Codex365HistoryDocumenModel>)NotFound();
            }

            return Ok(item);


        }

        /// <summary>
        /// Same as the codex history document, loaded through CGL365OpenHistoryDocumentAsync.
        /// </summary>
        [Route("cgl/document/history/{id?}")]
        [Route("cgl/document/archive/{id?}")]
        [HttpGet("[controller]/cgl/document/history/{id?}")]
        [HttpGet("[controller]/cgl/document/archive/{id?}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365HistoryDocumenModel>> GetCGLHistoryDocumentAsync(int Id)
        {
            Codex365HistoryDocumenModel? item = null;

            item = await _dataAccess.CGL365OpenHistoryDocumentAsync(Id);
            if (item == null)
            {
                return (ActionResult<Codex365HistoryDocumenModel>)NotFound();
            }

            return Ok(item);


        }

        /// <summary>
        /// Same as the codex history document, loaded through DRADEVO365OpenHistoryDocumentAsync.
        /// </summary>
        [Route("dradevo/document/history/{id?}")]
        [Route("dradevo/document/archive/{id?}")]
        [HttpGet("[controller]/dradevo/document/history/{id?}")]
        [HttpGet("[controller]/dradevo/document/archive/{id?}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365HistoryDocumenModel>> GetDRADEVOHistoryDocumentAsync(int Id)
        {
            Codex365HistoryDocumenModel? item = null;

            item = await _dataAccess.DRADEVO365OpenHistoryDocumentAsync(Id);
            if (item == null)
            {
                return (ActionResult<Codex365HistoryDocumenModel>)NotFound();
            }

            return Ok(item);


        }

        /// <summary>
        /// The generic argument picks which collection's main document type the links are read for.
        /// Codex, CGL and DRADEVO differ only in this type.
        /// </summary>
        [Route("codex/document/links/{id?}")]
        [HttpGet("[controller]/codex/document/links/{id?}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365DocumentLinksModel>> GetCodexLinksDocumentAsync(int Id)
        {
            Codex365DocumentLinksModel? item = null;

            // One generic data-access method serves all three link actions; only the type argument
            // changes.
            item = await _dataAccess.OpenDocumentLinksAsync<Codex365Db.Codex.Main.CodexMainDocument>(Id);
            if (item == null)
            {
                return (ActionResult<Codex365DocumentLinksModel>)NotFound();
            }

            return Ok(item);


        }


        [Route("cgl/document/links/{id?}")]
        [HttpGet("[controller]/cgl/document/links/{id?}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365DocumentLinksModel>> GetCGLLinksDocumentAsync(int Id)
        {
            Codex365DocumentLinksModel? item = null;

            // The CGL main document type selects the CGL collection for the same generic call.
            item = await _dataAccess.OpenDocumentLinksAsync<Codex365Db.CGL.Main.CGLMainDocument>(Id);
            if (item == null)
            {
                return (ActionResult<Codex365DocumentLinksModel>)NotFound();
            }
            return Ok(item);

        }

        [Route("dradevo/document/links/{id?}")]
        [HttpGet("[controller]/dradevo/document/links/{id?}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        public async Task<ActionResult<Codex365DocumentLinksModel>> GetDRADEVOLinksDocumentAsync(int Id)
        {
            Codex365DocumentLinksModel? item = null;

            // The DRADEVO main document type selects the DRADEVO collection; null from the call
            // still becomes 404.
            item = await _dataAccess.OpenDocumentLinksAsync<Codex365Db.DRADEVO.Main.DRADEVOMainDocument>(Id);
            if (item == null)
            {
                return (ActionResult<Codex365DocumentLinksModel>)NotFound();
            }
            return Ok(item);

        }


    }
}
