/*
 * Finds and talks to a license activation server over HTTP. Candidate URIs come from
 * CodexGlobalServersConfigurationFile, and each is probed by fetching its footprint. The first URI
 * whose footprint equals ActivationManager's expected value becomes the base address of the shared
 * HttpClient. TryActivate and TryValidate then send a request envelope as a GET query string and
 * deserialize the JSON reply. One instance holds the client and base URL for all callers. Each
 * reconfiguration disposes the previous client before creating a new one.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using VELROVIK.Codex.Codex365.CodexLicense.Protocol;
using System.Net.Http;
using CodexDataServices.Configuration;
using System.Text.Json;
using VELROVIK.Codex.Codex365.CodexLicense;
using VELROVIK.Codex.Codex365;
using System.Collections.Immutable;
using System.Reflection.Metadata;
using LanbeTra.Network;
using System.Net.Http.Headers;
using static System.Net.Mime.MediaTypeNames;
using System.Net;
using Codex.Codex365.ApplicationState;

namespace Codex.Codex365.ActivationCaller
{
    /// <summary>
    /// The private constructor makes the instance property the only way to obtain an object.
    /// </summary>
    public class CodexActivationServiceCaller
    {
        /// <summary>
        /// volatile lets the double-checked read in instance see a fully constructed object.
        /// </summary>
        private static volatile CodexActivationServiceCaller _state;
        private static object syncRoot = new Object();
        private bool _isInitiized;
        /// <summary>
        /// A null or empty value means no server has been chosen yet, and RecreateHandlerIfNeeded
        /// uses that as its trigger.
        /// </summary>
        private string _BaseURL;
        private HttpClient _httpClient;
        /// <summary>
        /// Set to the local time each time the client is configured.
        /// </summary>
        private DateTime _dns_refresh_couner;

        public bool IsInitiized { get { return _isInitiized; } }

        private CodexActivationServiceCaller()
        {
           
            }

        public static CodexActivationServiceCaller instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both saw null from creating two instances.
                if (_state == null)
                {
                    lock (syncRoot)
                    {
                        if (_state == null)
                        {
                            _state = new CodexActivationServiceCaller();
                        }
                    }
                }


                return _state;
            }
        }


       /// <summary>
       /// Runs discovery only while _BaseURL is null or empty. If no candidate matches,
       /// ConfigureCaller returns an empty string, so discovery runs again on the next call.
       /// </summary>
       private async Task RecreateHandlerIfNeeded() {
            if (string.IsNullOrEmpty(_BaseURL)) {
                _BaseURL  =  await ConfigureCaller();
            }
        }


        /// <summary>
        /// Forces a discovery pass and drops its result. _BaseURL keeps whatever ConfigureEndPionts
        /// set, which is the last URI in the list when none matched.
        /// </summary>
        public async Task UpdateDNS()
        {
           await ConfigureCaller();
        }

        private async Task<string> ConfigureCaller()
        {
            // The server list is read fresh from the configuration file on every call, and
            // candidates are tried in list order.
            CodexDataServices.Configuration.CodexGlobalServersConfigurationFile configuration = new CodexDataServices.Configuration.CodexGlobalServersConfigurationFile();
            configuration.ReadInfo();
            _dns_refresh_couner = DateTime.Now;
          var url=  await instance.ConfigureEndPionts(configuration.content.LiveUpdateServiceUri);
            return url;
        }

        /// <summary>
        /// Builds a new client per URI and fetches its footprint. It returns the first URI whose
        /// footprint matches and leaves that client in place. Any exception for a candidate, such
        /// as a bad URI, a network error or a non-success status, skips to the next one. Example:
        /// for [A, B] where A fails and B answers with the expected footprint, the result is B.
        /// With no match the result is an empty string.
        /// </summary>
        public async Task<string> ConfigureEndPionts(List<string> Uris)
        {
            ActivationManager cm = new VELROVIK.Codex.Codex365.CodexLicense.ActivationManager();
            foreach(var u in Uris)
            {
                string footprint = "";
             try 
                {
                    // A failure while disposing the old client is ignored, so the loop can go on.
                    if (_httpClient != null)
                    {
                        try
                        {
                            _httpClient.Dispose();
                        }
                        catch { }
                    }
                    // This must be set before CheckServerFootprint runs. Otherwise its call to
                    // RecreateHandlerIfNeeded would see an empty base URL and start discovery
                    // again from inside this loop.
                    _BaseURL = u;


                    
                    // Each client gets a fresh handler, and disposing the HttpClient also disposes
                    // the handler passed to this constructor.
                    _httpClient = new HttpClient(Codex365SocketsHttpHandler.GetHadler());
                    _httpClient.BaseAddress = new Uri(_BaseURL);
                    _httpClient.DefaultRequestHeaders.Accept.Clear();
                    _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    footprint = await CheckServerFootprint();
                }
                catch (Exception ex)
                {
                    continue;
                }

                // This is ordinal equality against the raw response body, so any extra characters
                // in the body reject the candidate.
                if (footprint == cm._activationFootPrint)
                {
                    _dns_refresh_couner = DateTime.Now;
                    return u;
                }
            }

            return "";
        }
        /// <summary>
        /// Switches to one given URI without a footprint check, replacing the client the same way a
        /// discovery step does.
        /// </summary>
        public void ConfigureEndPiont(string  Uri)
        {
            _BaseURL = Uri;
            if (_httpClient != null)
            {
                try
                {
                    _httpClient.Dispose();
                }
                catch { }
            }


            _httpClient = new HttpClient(Codex365SocketsHttpHandler.GetHadler());
            string host = _BaseURL;
            _httpClient.BaseAddress = new Uri(host);
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            _dns_refresh_couner = DateTime.Now;
        }
        public string GetUri()
        {
            return _BaseURL;
        }

        /// <summary>
        /// Example: version 2, encrypted text "abc" and key id "k1" give
        /// ?envelope_version=2&amp;activation_request_encrypted=abc&amp;codex365_globalkeyid=k1.
        /// With a null key id the string ends in "&amp;". A null envelope yields an empty string,
        /// so the request goes to the bare path.
        /// </summary>
        public string ToQueryString(Codex365ActivationValidationRequestEnvelope env)
        {
            StringBuilder builder = new StringBuilder("");
            if (env == null)
            {
                return "";
            }
            builder.Append($"?envelope_version={env.envelope_version}&");
            if (env.activation_request_encrypted != null)
            {
                builder.Append($"activation_request_encrypted={env.activation_request_encrypted}&");
            }
            if (env.codex365_globalkeyid != null)
            {

                builder.Append($"codex365_globalkeyid={env.codex365_globalkeyid}");
            }
            return builder.ToString();

        }
        /// <summary>
        /// Ensures a server is chosen first. A non-success status throws from
        /// EnsureSuccessStatusCode. The body is matched to properties case-insensitively, so
        /// lowercase or camelCase JSON still fills the envelope.
        /// </summary>
        public async Task<Codex365ActivationValidationResponceEnvelope>  TryActivate(Codex365ActivationValidationRequestEnvelope env) {

            await RecreateHandlerIfNeeded();
            var resource = ToQueryString(env);   
            using var response = await _httpClient.GetAsync("volume/codex365licensemanager/api/v1/activation/tryactivate" + resource).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            var content = await response.Content.ReadAsStringAsync();
            return JsonSerializer.Deserialize<Codex365ActivationValidationResponceEnvelope>(content, new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
            });
        }


        /// <summary>
        /// Unlike TryActivate, this does not run discovery. A client must already exist from an
        /// earlier TryActivate, CheckServerFootprint or configure call.
        /// </summary>
        public async Task<Codex365ActivationValidationResponceEnvelope> TryValidate(Codex365ActivationValidationRequestEnvelope env)
        {
            var resource = ToQueryString(env);
            using var response = await _httpClient.GetAsync("volume/codex365licensemanager/api/v1/activation/tryvalidate" + resource).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            var content = await response.Content.ReadAsStringAsync();
            return JsonSerializer.Deserialize<Codex365ActivationValidationResponceEnvelope>(content, new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
            });
        }
        /// <summary>
        /// Returns the raw footprint body that ConfigureEndPionts compares. A non-success status
        /// throws.
        /// </summary>
        public async Task<string> CheckServerFootprint()
        {
            await RecreateHandlerIfNeeded();
            using var response = await _httpClient.GetAsync("volume/codex365licensemanager/api/v1/activation/footprint").ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            var content = await response.Content.ReadAsStringAsync();
            return content;
        }

        /// <summary>
        /// True only for status 200 exactly. Other statuses and every exception, including a client
        /// not yet created, give false, and no discovery runs.
        /// </summary>
        public async Task<bool> CheckCoonection()
        {
            try {
           
                using var response = await _httpClient.GetAsync("volume/codex365licensemanager/api/v1/activation/footprint").ConfigureAwait(false);
                return (response.StatusCode == HttpStatusCode.OK);
            }
            catch {  return false;  }
        }

    }

}
