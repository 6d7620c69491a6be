/*
 * Web endpoints that list, test and save the update-server addresses. Each action sits behind a
 * local-access-only filter. The constructor reloads the injected server configuration, so every
 * request starts from the stored list. Connection tests fetch a server-info document over HTTP,
 * deserialize it and accept the server only when CheckFingerPrint365 matches its signature and two
 * codes. The save endpoints share SaveConfiguration, which persists only the update list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using CodexDataAccessService;
using CodexDataServices.Services;
using Microsoft.Extensions.Logging;
using CodexDataServices.Configuration;
using CodexDataServices.Configuration.CodexGlobalServers;
using Microsoft.Extensions.Caching.Memory;
using System.Net.Http;

namespace CodexDataServices.Controllers.Configuration
{
    [Route("configuration/codexservers")]
    [ApiController]
    public class CodexServersConfigurationController : Controller
    {
        /// <summary>
        /// This is the source of the live server list; the constructor's Refresh reloads it before
        /// any action reads it.
        /// </summary>
        ICodexGlobalServersUriConfiguration _codexServices = null;
        ILogger<CodexServersConfigurationController> _logger;
        LanbeTra.CodexFirewall.Codex365FireWall codex365Firewall;


        public CodexServersConfigurationController(ICodexGlobalServersUriConfiguration codexServices,
                                                   ILogger<CodexServersConfigurationController> logger
                                                   )
        {
            _codexServices = codexServices;
            // Refresh runs on every construction, so GetLiveServers and the save calls work on the
            // configuration as currently stored.
            _codexServices.Refresh();
            _logger = logger;

            codex365Firewall = new LanbeTra.CodexFirewall.Codex365FireWall();
        }

        /// <summary>
        /// ServiceFilter resolves the filter from dependency injection, so the filter type must be
        /// registered as a service or the request fails.
        /// </summary>
        [ServiceFilter(typeof(LanbeTra.CodexFirewall.Codex365FirewallLocalAccessOnlyActionFilter))]
        public IActionResult Index()
        {
            return View("CodexServersConfiguration"); 
        }

        /// <summary>
        /// Tries each live server in list order and returns at the first whose fingerprint matches.
        /// Messages from servers tried earlier stay in errorMessage. Example: with servers A and B,
        /// if A times out and B matches, the result is connected true and errorMessage holds A's
        /// exception text.
        /// </summary>
        [Route("dashboardcheckConnection")]
        [HttpGet]
        [ServiceFilter(typeof(LanbeTra.CodexFirewall.Codex365FirewallLocalAccessOnlyActionFilter))]
        public async Task<ActionResult<BoolWithExceptionStatusModel>> TryToConnectToUpdateR4()
        {

            BoolWithExceptionStatusModel result = new BoolWithExceptionStatusModel();
            
            
            // An empty list skips the loop, giving connected false with no error message.
            var list = _codexServices.GetLiveServers();

           System.Net.Http.HttpClient _httpClient = null;

                

            foreach (var item in list) {
                
                try{
                    
                    if(_httpClient!=null)
                            {
                                try { _httpClient.Dispose(); } catch { }
                            }
                        
                        

                    // Each server gets a new client because BaseAddress cannot be changed once a
                    // client has sent a request.
                    _httpClient = new System.Net.Http.HttpClient(LanbeTra.Network.Codex365SocketsHttpHandler.GetHadler());
                    // A malformed entry makes new Uri throw. The catch below records this as that
                    // server's error and the loop moves on.
                    _httpClient.BaseAddress = new Uri(item);
                    _httpClient.DefaultRequestHeaders.Accept.Clear();
                    _httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));


                    HttpResponseMessage response3 = await _httpClient.GetAsync("api/codex365update/v1/server/info").ConfigureAwait(false);
                     
                    // A non-success status throws here, so that server ends up in the catch block.
                    response3.EnsureSuccessStatusCode();

                    string responseBody3 = await response3.Content.ReadAsStringAsync();

                    // Property names match case-insensitively. A body of literal null yields a
                    // null object, which the fingerprint check rejects.
                    ServerViewModels.CodexR4UpdateServerFingetPrint obj = System.Text.Json.JsonSerializer.Deserialize<ServerViewModels.CodexR4UpdateServerFingetPrint>(responseBody3, new System.Text.Json.JsonSerializerOptions
                    {
                        PropertyNameCaseInsensitive = true
                    });

                    bool checkfingerprint = CheckFingerPrint365(obj);

                    // Mismatch notes are appended one after another, each ending in a space.
                    if (checkfingerprint == false)
                        result.errorMessage += item + " Codex Server Fingerpring Does not match "; 
                    
                    result.connected = checkfingerprint;

                        // Returning from inside try still runs finally, so the matched server's
                        // client is disposed.
                        if (checkfingerprint == true)
                        return Ok(result);
                     

                } catch(Exception ex) {

                     _logger.LogError("Can't Connect to Codex 365 Update Server " + item + ex.Message);

                      
                    result.connected = false;
                    result.errorMessage += ex.Message;

                }

                finally
                {
                    // The same client can be disposed twice, here and at the start of the next
                    // pass, and HttpClient tolerates repeated Dispose.
                    if(_httpClient!=null) _httpClient.Dispose();
                    
                }

            }

            
            
            // This line is reached only after every server failed or did not match.
            result.connected = false;
            return Ok(result);

             
            

        }

        /// <summary>
        /// Returns true only when data is non-null, its trimmed Signature exactly equals the fixed
        /// string (ordinal, case-sensitive comparison), and ProductCode and PlatformId both equal
        /// the given constants. A null Signature throws here, and both callers turn that into a
        /// failed result.
        /// </summary>
        private bool CheckFingerPrint365(ServerViewModels.CodexR4UpdateServerFingetPrint data) {

            if (data == null) return false;
            if (data.Signature.Trim() == "dFU1NDZDM2c5V1VLSVVlSEhpNWg3QXV3Z0xUZ1J2T1RPTDNTV1hmZVh6blptM29mTDRRWFlESUtHZXR6Q0dMbElWL1Z5OUltWklESzZkalBlWitoalZPNnhHNGhCU0RxVUFOS3JTc01YMURlVlFqaElKQnZYS1BGTlVVNXdDYjc1S1NoSUI1YU9VK3NJZVo0OGJZNnRhcVM5TGQ3NnNPMTRjT0pSTU5XL3lSdk0xWURPVWVLR09SSGlnWjZ2eU1zRDN4VHZiMXA3T2pNTXk5T3d6YnZpekRhR0hlcWZ5c3QyS090SGxRY2VEN3dCeDJtelZ5RDhtcnJheHR4eWlZYnVLSVBTRVdKQmhDcUp0RjV0ZWRFalFkNVpEYWxVemExSkVpSzd5ZnY5VVk0NzQrSDlXcXFjTXpnUVhTRVR0VnVQTGhOTW9raVNqZ0t5WnYrNkt2b2RnPT10VTU0NkMzZzlXVUtJVWVISGk1aDdBdXdnTFRnUnZPVE9MM1NXWGZlWHpuWm0zb2ZMNFFYWURJS0dldHpDR0xsSVYvVnk5SW1aSURLNmRqUGVaK2hqVk82eEc0aEJTRHFVQU5LclNzTVgxRGVWUWpoSUpCdlhLUEZOVVU1d0NiNzVLU2hJQjVhT1Urc0llWjQ4Ylk2dGFxUzlMZDc2c08xNGNPSlJNTlcveVJ2TTFZRE9VZUtHT1JIaWdaNnZ5TXNEM3hUdmIxcDdPak1NeTlPd3pidml6RGFHSGVxZg==")
            {

                if (data.ProductCode == 9207 && data.PlatformId == 9095) 
                    return true;
                

            }

            return false;
        }

        /// <summary>
        /// Tests one caller-supplied URL against a different info path (codexr4update). It always
        /// answers 200 with connected and errorMessage describing the outcome.
        /// </summary>
        [Route("tryconnecttoupdate")]
        [HttpGet]
        [ServiceFilter(typeof(LanbeTra.CodexFirewall.Codex365FirewallLocalAccessOnlyActionFilter))]
        public async Task<ActionResult<BoolWithExceptionStatusModel>> TryToConnectToUpdateR4(String URL)
        {

            BoolWithExceptionStatusModel result = new BoolWithExceptionStatusModel();
            System.Net.Http.HttpClient _httpClient = null;

            try{

               
                if(_httpClient!=null)
                {
                    try { _httpClient.Dispose(); } catch { }
                }
                    
                if (_httpClient == null)
                {
                    _httpClient = new System.Net.Http.HttpClient(LanbeTra.Network.Codex365SocketsHttpHandler.GetHadler());
                }

                // A null or malformed URL throws here and is reported as connected false with the
                // exception message.
                _httpClient.BaseAddress = new Uri(URL);
                _httpClient.DefaultRequestHeaders.Accept.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));


                HttpResponseMessage response3 = await _httpClient.GetAsync("api/codexr4update/v1/server/info").ConfigureAwait(false);

                response3.EnsureSuccessStatusCode();

                string responseBody3 = await response3.Content.ReadAsStringAsync();

                ServerViewModels.CodexR4UpdateServerFingetPrint obj = System.Text.Json.JsonSerializer.Deserialize<ServerViewModels.CodexR4UpdateServerFingetPrint>(responseBody3, new System.Text.Json.JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

                bool checkfingerprint = CheckFingerPrint365(obj);

                // Unlike the list test, the message is assigned rather than appended, because only
                // one server is checked.
                if (checkfingerprint == false) 
                    result.errorMessage = "Codex Server Fingerpring Does not match";

   
                result.connected = checkfingerprint;

              // The finally block disposes the client after this return value is computed.
              return Ok(result);

            }
            catch (Exception ex)
            {
                _logger.LogError("CodexServersConfigurationController tryconnecttoupdate " + ex.Message);

                result.connected = false;
                result.errorMessage = ex.Message;

                return Ok(result);
            }

            finally
            {
                if(_httpClient!=null) _httpClient.Dispose();
            }

        }



        /// <summary>
        /// Only the exact, case-sensitive group "update" returns the live servers. Any other group,
        /// or none, gives an empty list: codexserverslist/license returns [].
        /// </summary>
        [Route("codexserverslist/{group?}")]
        [HttpGet]
        [ServiceFilter(typeof(LanbeTra.CodexFirewall.Codex365FirewallLocalAccessOnlyActionFilter))]
        public List<String> GetCodexServers(string group)
        {

            List<String> ReturnData = new List<string>();



            if (group == "update")
            {
                ReturnData = _codexServices.GetLiveServers();
            }
              
            

            return ReturnData;
        }


        /// <summary>
        /// Selects which server list a save request targets; only update is acted on.
        /// </summary>
        private enum servertype
        {
            update = 0,
            license = 1,
            data = 2
        }
        /// <summary>
        /// Returns false for a null or empty list before anything changes. For the update type it
        /// replaces the live list and then calls SaveData, and an exception from either call is
        /// logged and returned as false. If SaveData fails, this code does not restore the earlier
        /// list.
        /// </summary>
        private bool SaveConfiguration(servertype stype, List<String> data)
        {
            if (data==null) return false;
            if (data.Count == 0) return false;


            if (stype == servertype.update)
            {
                try
                {
                   _codexServices.UpdateLiveServers(data);

                    _codexServices.SaveData();

                    return true; 
                }
                catch (Exception ex)
                {
                    _logger.LogError("Server Configration Save Excepton " + ex.Message);
                    return false;
                }

            }
            else
            {
                // License and data lists are not written; the request just returns false.
                return false;
            }
        }

        [Route("update/save")]
        [HttpPost]
        [ServiceFilter(typeof(LanbeTra.CodexFirewall.Codex365FirewallLocalAccessOnlyActionFilter))]
        public Boolean SaveUpdateConfiguration([FromBody] List<String> data)
        {
            // A missing or empty JSON body gives a null or empty list, so the result is false.
            return SaveConfiguration(servertype.update, data);

        }
        

        [Route("license/save")]
        [HttpPost]
        [ServiceFilter(typeof(LanbeTra.CodexFirewall.Codex365FirewallLocalAccessOnlyActionFilter))]
        public Boolean SaveLicenseConfiguration([FromBody] List<String> data)
        {
            // Returns false for any input, because SaveConfiguration writes only the update type.
            return SaveConfiguration(servertype.license, data);

        }
 
        [Route("data/save")]
        [HttpPost]
        [ServiceFilter(typeof(LanbeTra.CodexFirewall.Codex365FirewallLocalAccessOnlyActionFilter))]
        public Boolean SaveDataConfiguration([FromBody] List<String> data)
        {
            // Returns false for any input, for the same reason as the license endpoint.
            return SaveConfiguration(servertype.data, data);

        }

    }
}
