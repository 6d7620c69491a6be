/*
 * Sends licence activation and validation requests, a server footprint probe and a database status
 * query to the Codex365 licence server through one shared HttpClient. The singleton's constructor
 * calls ReloadConfiguation. That method takes the first non-blank LicenseServiceUri from the
 * global servers configuration file, builds a new client on the shared sockets handler with that
 * base address and a JSON Accept header, and records the address in _BaseURL. Activation and
 * validation calls turn the request envelope into a query string with ToQueryString and append it
 * to a fixed path. Every call throws on a non-success status and otherwise returns the body,
 * deserialized except for the footprint.
 */
using CodexDataServices.Configuration;
using VELROVIK.Codex.Codex365.CodexLicense.Protocol;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace VELROVIK.Codex.Codex365.CodexServer.WebClient
{
    public class Codex365GlobalLicenseServiceCaller
    {
        private static object syncRoot = new object();
        /// <summary>
        /// Together with syncRoot, supports the double-checked creation in instance; volatile lets
        /// readers see the finished instance without locking.
        /// </summary>
        private static volatile Codex365GlobalLicenseServiceCaller _state;

        private HttpClient? _httpClient;

        private DateTime _dns_refresh_couner;

        private string _BaseURL = "";



        #region Singlethon
        public static Codex365GlobalLicenseServiceCaller instance
        {
            get
            {
                if (_state == null)
                {
                    lock (syncRoot)
                    {
                        if (_state == null)
                        {
                            _state = new Codex365GlobalLicenseServiceCaller();
                        }
                    }
                }

                return _state;
            }

        }

        #endregion

        private Codex365GlobalLicenseServiceCaller()
        {
            // Construction loads the configuration at once, so the first use of instance reads the
            // configuration file and fails if no usable address results.
            ReloadConfiguation();
        }

        void RecreateHandlerIfNeeded()
        {

            // A reload happens only while no base address is recorded.
            if (_BaseURL == "")
            {
                ReloadConfiguation();
            }
        }


        /// <summary>
        /// Helper function to update current instance DNS settings
        /// </summary>
        /// <returns></returns>
        public void UpdateDNS()
        {
            ReloadConfiguation();
        }


        public void ReloadConfiguation()
        {
            CodexGlobalServersConfigurationFile file = new CodexGlobalServersConfigurationFile();
            file.ReadInfo();

            if (_httpClient != null)
                try
                {
                    // The old client is disposed before replacement; errors from disposing are
                    // swallowed so a new client is still built.
                    _httpClient.Dispose();
                }
                catch { }

            _httpClient = new HttpClient(LanbeTra.Network.Codex365SocketsHttpHandler.GetHadler());

            //First endpoint UID = "0"
            string path = _BaseURL;
            // Only a non-blank first entry replaces the address; a null or blank first entry
            // leaves path at the address from the previous load.
            if (file.content.LicenseServiceUri != null)
                if ((file.content.LicenseServiceUri[0] ?? "").ToString().Trim() != "")
                {
                    path = file.content.LicenseServiceUri[0];
                }




            _httpClient.BaseAddress = new Uri(path);
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));


            // The address is recorded only after the client is fully set up, so GetUri reports the
            // address the current client uses.
            _BaseURL = path;
        }


        /// <summary>
        /// Return current base url
        /// </summary>
        /// <returns></returns>
        public string GetUri()
        {
            return _BaseURL;
        }

        /// <summary>
        /// Builds the query part from the envelope. With envelope_version 1,
        /// activation_request_encrypted "abc" and a null codex365_globalkeyid, the result is
        /// "?envelope_version=1&amp;activation_request_encrypted=abc&amp;". A null envelope gives
        /// "", so the request goes to the bare path.
        /// </summary>
        public string ToQueryString(Codex365ActivationValidationRequestEnvelope env)
        {
            StringBuilder sb = new StringBuilder("");

            if (env == null)
                return "";

            sb.Append($"?envelope_version={env.envelope_version}&");

            if (env.activation_request_encrypted != null)
                sb.Append($"activation_request_encrypted={env.activation_request_encrypted}&");


            if (env.codex365_globalkeyid != null)
                sb.Append($"codex365_globalkeyid={env.codex365_globalkeyid}");



            return sb.ToString();
        }

        #region Codex365 Server calls

        #region /volume/codex365licensemanager/api/v1/activation/tryactivate
        public async Task<Codex365ActivationValidationResponceEnvelope?> TryActivate(Codex365ActivationValidationRequestEnvelope env)
        {
            RecreateHandlerIfNeeded();

            // The query text is appended straight after the path, so it must begin with "?" or be
            // empty, as ToQueryString produces.
            string txtenv = ToQueryString(env);

            HttpResponseMessage response = await _httpClient.GetAsync($"volume/codex365licensemanager/api/v1/activation/tryactivate{txtenv}").ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            string ret = await response.Content.ReadAsStringAsync();


            // Deserialization errors are not caught here, so a malformed body surfaces as an
            // exception to the caller; a JSON body of null gives a null result.
            Codex365ActivationValidationResponceEnvelope? model = JsonSerializer.Deserialize<Codex365ActivationValidationResponceEnvelope>(ret, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });


            return model;
        }
        #endregion

        #region /volume/codex365licensemanager/api/v1/activation/tryvalidate
        /// <summary>
        /// Sends the same query form as TryActivate and differs only in the path it calls.
        /// </summary>
        public async Task<Codex365ActivationValidationResponceEnvelope?> TryValidate(Codex365ActivationValidationRequestEnvelope env)
        {
            RecreateHandlerIfNeeded();

            string txtenv = ToQueryString(env);

            HttpResponseMessage response = await _httpClient.GetAsync($"volume/codex365licensemanager/api/v1/activation/tryvalidate{txtenv}").ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            string ret = await response.Content.ReadAsStringAsync();


            Codex365ActivationValidationResponceEnvelope? model = JsonSerializer.Deserialize<Codex365ActivationValidationResponceEnvelope>(ret, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });


            return model;
        }
        #endregion

        #region /volume/codex365licensemanager/api/v1/activation/footprint
        /// <summary>
        /// Returns the response body as raw text without parsing it.
        /// </summary>
        public async Task<string> CheckServerFootprint()
        {
            RecreateHandlerIfNeeded();

            HttpResponseMessage response = await _httpClient.GetAsync($"volume/codex365licensemanager/api/v1/activation/footprint").ConfigureAwait(false);
            response.EnsureSuccessStatusCode();

            string ret = await response.Content.ReadAsStringAsync();


            return ret;
        }
        #endregion

        #region /api/codex365update/v1/getcurrentinfo
        public async Task<Codex365DatabaseStageViewModel> Codex365DatabaseStageViewModelAsync()
        {
            RecreateHandlerIfNeeded();


            HttpResponseMessage response = await _httpClient.GetAsync($"api/codex365update/v1/getcurrentinfo").ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            string ret = await response.Content.ReadAsStringAsync();


            // Property names match case-insensitively, so camel-case JSON properties bind to the
            // model.
            Codex365DatabaseStageViewModel? model = JsonSerializer.Deserialize<Codex365DatabaseStageViewModel>(ret, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });


            return model;
        }


        #endregion



        #endregion
    }
}
