/*
 * Serves the database size information page. The data access service and memory cache are
 * injected, and Index renders the DBSizeInformation view without a model.
 */
using Microsoft.AspNetCore.Mvc;

using Codex.Codex365.CodexR4DataInterface;
using VELROVIK.Codex.Codex365;
using Microsoft.Extensions.Caching.Memory;

namespace CodexDataServices.Controllers.Information
{

    /// <summary>
    /// Index has no route of its own, so it answers at sizeinformation/db for any HTTP verb.
    /// </summary>
    [Route("sizeinformation/db")]
    [ApiController]
    public class DBSizeInformationController : Controller
    {
        ICodex365InternalV1DataAccessAPI _dataAccess;
        private IMemoryCache _cache;

        public DBSizeInformationController(ICodex365InternalV1DataAccessAPI dataAccess, IMemoryCache memoryCache)
        {
            _dataAccess = dataAccess;
            _cache = memoryCache;

        }

        public IActionResult Index()
        {
            return View("DBSizeInformation");
        }

    }
}
