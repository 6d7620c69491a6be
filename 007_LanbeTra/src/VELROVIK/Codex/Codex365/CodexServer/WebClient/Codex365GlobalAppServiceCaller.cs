/*
 * Provides one process-wide HTTP client that fetches the list of Codex365 application models from
 * a server whose address comes from the global servers configuration file. The private constructor
 * reads that configuration through ReloadConfiguation. That method builds a fresh HttpClient on
 * the shared sockets handler, sets its base address and JSON Accept header, and records the
 * address in _BaseURL. Later calls to UpdateDNS or ReloadConfiguation replace the client the same
 * way. Each request first makes sure an address is recorded, then sends a GET and deserializes the
 * JSON body.
 */
using CodexDataServices.Configuration;
using Calnero.LicenseManager.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace VELROVIK.Codex.Codex365.CodexServer.WebClient
{
    public class Codex365GlobalAppServiceCaller
    {
        /// <summary>
        /// Lock object for the double-checked creation in instance; the volatile _state lets other
        /// threads see the published instance without taking the lock.
        /// </summary>
        private static object syncRoot = new object();
        private static volatile Codex365GlobalAppServiceCaller _state;

        private HttpClient? _httpClient;

        private DateTime _dns_refresh_couner;

        private string _BaseURL = "";



        #region Singlethon
        public static Codex365GlobalAppServiceCaller instance
        {
            get
            {
                if (_state == null)
                {
                    lock (syncRoot)
                    {
                        // The second check inside the lock stops two threads that both saw null
                        // from each building an instance.
                        if (_state == null)
                        {
                            _state = new Codex365GlobalAppServiceCaller();
                        }
                    }
                }

                return _state;
            }

        }

        #endregion

        private Codex365GlobalAppServiceCaller()
        {
            ReloadConfiguation();
        }


        void RecreateHandlerIfNeeded()
        {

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
                    // The previous client is disposed before it is replaced, and any error from
                    // disposing is ignored so the reload carries on.
                    _httpClient.Dispose();
                }
                catch { }

            _httpClient = new HttpClient(LanbeTra.Network.Codex365SocketsHttpHandler.GetHadler());

            //First endpoint UID = "0"
            string path = _BaseURL;
            // A non-blank first entry of LicenseServiceUri replaces the address; otherwise the
            // previous _BaseURL is reused. On the first call _BaseURL is still empty, so the
            // configuration must supply that first entry or new Uri fails.
            if (file.content.LicenseServiceUri != null)
                if ((file.content.LicenseServiceUri[0] ?? "").ToString().Trim() != "")
                {
                    path = file.content.LicenseServiceUri[0];
                }


            _httpClient.BaseAddress = new Uri(path);
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));


            // _BaseURL is written last, after the new client already has its address and Accept
            // header.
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



        #region Codex365 Server calls

        #region /api/codex365applications/v1/applications
        public async Task<List<codex365_application_model>?> Codex365ApplicatinModelsAsync()
        {
            RecreateHandlerIfNeeded();

            HttpResponseMessage response = await _httpClient.GetAsync($"api/codex365applications/v1/applications").ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            string ret = await response.Content.ReadAsStringAsync();


            List<codex365_application_model>? model = null;
            // JSON that cannot be read as a list yields null here instead of an exception; a
            // non-success status still throws from EnsureSuccessStatusCode above.
            try
            {
                model = JsonSerializer.Deserialize<List<codex365_application_model>>(ret, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            }
            catch
            {
                model = null;
            }

            return model;
        }
        #endregion



        #endregion
    }
}
