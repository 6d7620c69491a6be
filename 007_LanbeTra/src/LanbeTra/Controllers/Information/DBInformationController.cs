/*
 * HTTP API under information/db that reports database details. Port, version, data directory and
 * size come as strings from IDBInformationService. The main database state comes from the data
 * access API through a memory cache, and Index renders the DBInformation view.
 */
using VELROVIK.Codex.Codex365;
using Microsoft.AspNetCore.Mvc;
using LanbeTra.Models;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using System.Web;
using Microsoft.Extensions.Caching.Memory;
using LanbeTra.Information.DB;
using Codex.Codex365.CodexR365DataInterface;
using Codex.Codex365.Models;
namespace LanbeTra.Controllers.Information
{
    [Route("information/db")]
    [ApiController]
    public class DBInformationController : Controller
    {

        // This is a bridge for DB Module

        private readonly IDBInformationService _dBInformationService;
        private readonly ICodex365V1ClientDataAccessAPI _dataAccess;
        private readonly IMemoryCache _cache;

        public DBInformationController(IDBInformationService dBInformationService, ICodex365V1ClientDataAccessAPI dataAccess, IMemoryCache memoryCache) 
        { 

            _dBInformationService = dBInformationService;
            _dataAccess = dataAccess;
            _cache = memoryCache;

        }

        [HttpGet("pg/port")]
        public async Task<ActionResult<string>> InformationAboutPort()
        {
            string result = await _dBInformationService.GetPort();
            return Ok(result);
        }



        [HttpGet("pg/version")]
        public async Task<ActionResult<string>> InformationAboutVersion()
        {
            string result = await _dBInformationService.GetVersion();
            return Ok(result);
        }

        /// <summary>
        /// Three paths reach this same action.
        /// </summary>
        [HttpGet]
        [Route("pg/datadir")]
        [Route("pg/databasedir")]
        [Route("pg/databasedirirectory")]
        public async Task<ActionResult<string>> InformationAboutDataDir()
        {
            string result = await _dBInformationService.GetDataDirectory();
            return Ok(result);
        }

        [HttpGet("size")]
        public async Task<ActionResult<string>> DbSize()
        {
            string result = await _dBInformationService.GetDataBaszeSize();
            return Ok(result);
        }
        /// <summary>
        /// Both routes return the same cached state object.
        /// </summary>
        [Route("querymaindbstate")]
        [Route("gethistoryandarchivedbstate")]
        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(500)]
        
        public async Task<ActionResult<Codex365MainDatabaseState>> GetMainDBState()
        {
            // The key is constant, so all callers share one cached entry.
            string cacheKey = $"Codex365MainDatabaseState";

            // On a miss the state is fetched. A null result returns 404 and is not cached, so the
            // next request fetches again.
            if (!_cache.TryGetValue(cacheKey, out Codex365MainDatabaseState? entry))
            {
                entry = await _dataAccess.GetMainDB365StateAsync();
                if (entry == null) 
                { 
                    return NotFound();
                }
                // The 3600-second sliding window restarts on each hit, so a state read at least
                // hourly is never refetched.
                var cacheEntryOptions = new MemoryCacheEntryOptions()
                    .SetSlidingExpiration(TimeSpan.FromSeconds(60 * 60));
                // Save data in cache.
                _cache.Set(cacheKey, entry, cacheEntryOptions);
                return Ok(entry);
            }

            return Ok(entry);

        }



        public IActionResult Index()
        {
   
            return  View("DBInformation");
            
        }
    }
}
