/*
 * Finds a working Codex365 update server among the configured LiveUpdateServiceUri entries and
 * wraps its update API: server info, current database state, per-update encryption keys and the
 * list of available updates. Discovery runs lazily. The first API call finds _BaseURL empty, and
 * ConfigureCaller reads the configuration file. ConfigureEndPionts then tries each URI in order,
 * rebuilding the shared HttpClient for each one. It accepts the first server whose info reply
 * matches the expected model built by GetServerInfo. The accepted address stays in _BaseURL, and
 * the current client stays in use, until UpdateDNS repeats the search. Every API call throws on a
 * non-success status and returns the body, deserialized without regard to property-name case.
 */
using CodexDataServices.Configuration;
using VELROVIK.Codex.Codex365.CodexServer.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace VELROVIK.Codex.Codex365.CodexServer.WebClient
{
    public class Codex365UpdateServerCallers
    {

        /// <summary>
        /// Discovery runs only while no address is recorded. If no server is accepted, this throws
        /// HttpRequestException, so API calls stop before sending anything to an empty base
        /// address.
        /// </summary>
        private async Task RecreateHandlerIfNeeded()
        {
            if (_BaseURL == "")
            {
                _BaseURL = await ConfigureCaller();
                if (_BaseURL == "")
                    throw new HttpRequestException("No configured update server could be verified.");
            }
        }

        /// <summary>
        /// Helper function to update current instance DNS settings
        /// </summary>
        /// <returns></returns>
        public async Task UpdateDNS()
        {
            // The returned address is not needed here, because ConfigureEndPionts already leaves
            // _BaseURL set to the accepted URI, or empty when none passed.
            await ConfigureCaller();
        }


        #region Singleton
        private static object syncRoot = new object();
        private static volatile Codex365UpdateServerCallers _state;

        private HttpClient? _httpClient;

        private DateTime _dns_refresh_couner;

        private string _BaseURL = "";

        public static Codex365UpdateServerCallers instance
        {
            get
            {
                if (_state == null)
                {
                    lock (syncRoot)
                    {
                        if (_state == null)
                        {
                            _state = new Codex365UpdateServerCallers();
                        }
                    }
                }

                return _state;
            }

        }


        /// <summary>
        /// The constructor does no work; the first network search waits until an API call or
        /// UpdateDNS.
        /// </summary>
        private Codex365UpdateServerCallers()
        {

        }

        private async Task<string> ConfigureCaller()
        {
            CodexGlobalServersConfigurationFile file = new CodexGlobalServersConfigurationFile();
            file.ReadInfo();

            // Records when the configuration was last read for discovery.
            _dns_refresh_couner = DateTime.Now;
            // Runs the search on the singleton itself, so the client and address it sets are the
            // ones every API call uses.
            return await instance.ConfigureEndPionts(file.content.LiveUpdateServiceUri);
        }

        /// <summary>
        /// Полноценное тестирование возможности соединения с Codex365 server
        /// url: Codex365 server URI
        /// </summary>
        /// <returns></returns>
        public async Task<string> ConfigureEndPionts(List<string> Uris)
        {
            Codex365UpdateServerInfo? buf = null;
            foreach (string url in Uris)
            {
                // _BaseURL is set before the probe so that GetCodex365UpdateServerInfoAsync, which
                // calls RecreateHandlerIfNeeded, sees a non-empty address and does not start a
                // nested search.
                _BaseURL = url;

                try
                {
                    if (_httpClient != null)
                        try
                        {
                            _httpClient.Dispose();
                        }
                        catch { }
                    _httpClient = new HttpClient(LanbeTra.Network.Codex365SocketsHttpHandler.GetHadler());
                    _httpClient.BaseAddress = new Uri(_BaseURL);

                    _httpClient.DefaultRequestHeaders.Accept.Clear();
                    _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    Codex365UpdateServerInfo? md = await GetCodex365UpdateServerInfoAsync();
                    buf = md;


                }
                catch (Exception)
                {
                    // Any failure for this URI moves on to the next one: a bad URI string, a
                    // network error, a non-success status or unreadable JSON.
                    continue;

                }

                //Check response
                if (buf != null && Check(buf))
                {
                    // Only a reply equal to the expected server info accepts this URI; a mismatch
                    // goes on to the next entry, where the client is disposed and rebuilt.
                    // Example: with three URIs where the first times out and the second matches,
                    // the second is returned and the third is never contacted.
                    return url;
                }

            }

            // When no URI matches, _BaseURL is emptied, so no request goes to the last URI tried
            // and the next call searches again.
            _BaseURL = "";
            // An empty list of URIs also ends here, so RecreateHandlerIfNeeded then throws.
            return "";
        }


        #endregion

        #region Wraper for Server API

        #region /api/codex365update/v1/server/info
        public async Task<Codex365UpdateServerInfo?> GetCodex365UpdateServerInfoAsync()
        {
            await RecreateHandlerIfNeeded();

            // During discovery this request goes to the URI being probed, since ConfigureEndPionts
            // has just pointed _httpClient at it.
            HttpResponseMessage response = await _httpClient.GetAsync($"api/codex365update/v1/server/info").ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            string ret = await response.Content.ReadAsStringAsync();



            return JsonSerializer.Deserialize<Codex365UpdateServerInfo>(ret, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }
        #endregion

        #region /api/codex365update/v1/getcurrentdatabaseinfo
        public async Task<Codex365DatabaseStageViewModel?> GetCodex365CurrentDatabaseStageInfoAsync()
        {
            await RecreateHandlerIfNeeded();

            // Uses whichever server discovery accepted; the client is not rebuilt between calls.
            HttpResponseMessage response = await _httpClient.GetAsync($"api/codex365update/v1/getcurrentdatabaseinfo").ConfigureAwait(false);



            response.EnsureSuccessStatusCode();
            string ret = await response.Content.ReadAsStringAsync();



            return JsonSerializer.Deserialize<Codex365DatabaseStageViewModel>(ret, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }


        #endregion


        #region HELPERS
        /// <summary>
        /// Compares the two objects by their JSON text, so every serialized property must be equal,
        /// including Status, Message, URL and Signature. A difference in any one field rejects the
        /// server, and a null model gives false.
        /// </summary>
        public bool Check(Codex365UpdateServerInfo model)
        {
            if (model == null)
                return false;

            Codex365UpdateServerInfo serverInfo = GetServerInfo();

            if (JsonSerializer.Serialize(model).Trim() == JsonSerializer.Serialize(serverInfo).Trim())
            {
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Builds the fixed server description that Check requires a server to return; changing any
        /// value here changes which servers discovery accepts.
        /// </summary>
        private Codex365UpdateServerInfo GetServerInfo()
        {
            Codex365UpdateServerInfo model = new Codex365UpdateServerInfo();

            #region Server vesion

            model.MajorVersion = 9;
            model.MinorVersion = 2022;
            model.PlatformId = 9095;
            model.ProductCode = 9207;
            model.BuildNumber = 400;
            model.Status = 0;
            model.Revision = 8900;
            model.Version = "9.2022";
            model.Description = "Codex 365 Update Server";
            model.Message = "";
            model.URL = "";
            model.Signature = "dFU1NDZDM2c5V1VLSVVlSEhpNWg3QXV3Z0xUZ1J2T1RPTDNTV1hmZVh6blptM29mTDRRWFlESUtHZXR6Q0dMbElWL1Z5OUltWklESzZkalBlWitoalZPNnhHNGhCU0RxVUFOS3JTc01YMURlVlFqaElKQnZYS1BGTlVVNXdDYjc1S1NoSUI1YU9VK3NJZVo0OGJZNnRhcVM5TGQ3NnNPMTRjT0pSTU5XL3lSdk0xWURPVWVLR09SSGlnWjZ2eU1zRDN4VHZiMXA3T2pNTXk5T3d6YnZpekRhR0hlcWZ5c3QyS090SGxRY2VEN3dCeDJtelZ5RDhtcnJheHR4eWlZYnVLSVBTRVdKQmhDcUp0RjV0ZWRFalFkNVpEYWxVemExSkVpSzd5ZnY5VVk0NzQrSDlXcXFjTXpnUVhTRVR0VnVQTGhOTW9raVNqZ0t5WnYrNkt2b2RnPT10VTU0NkMzZzlXVUtJVWVISGk1aDdBdXdnTFRnUnZPVE9MM1NXWGZlWHpuWm0zb2ZMNFFYWURJS0dldHpDR0xsSVYvVnk5SW1aSURLNmRqUGVaK2hqVk82eEc0aEJTRHFVQU5LclNzTVgxRGVWUWpoSUpCdlhLUEZOVVU1d0NiNzVLU2hJQjVhT1Urc0llWjQ4Ylk2dGFxUzlMZDc2c08xNGNPSlJNTlcveVJ2TTFZRE9VZUtHT1JIaWdaNnZ5TXNEM3hUdmIxcDdPak1NeTlPd3pidml6RGFHSGVxZg==";

            #endregion

            return model;
        }
        #endregion


        #region /api/codex365update/v1/getupdatekey
        public async Task<CodexUpdateEncryptionKeyModel?> GetCodexUpdateKey(string codexkey, string machineid1, string machineid2, string machineid3, string updateid)
        {
            await RecreateHandlerIfNeeded();

            // The caller's machineid3 is replaced, so the path always carries "*" in that segment.
            machineid3 = "*";

            // Arguments become path segments in this order: codexkey, machineid1, machineid2, "*",
            // updateid.
            HttpResponseMessage response = await _httpClient.GetAsync($"api/codex365update/v1/getupdatekey/{codexkey}/{machineid1}/{machineid2}/{machineid3}/{updateid}").ConfigureAwait(false);
            response.EnsureSuccessStatusCode();

            string ret = await response.Content.ReadAsStringAsync();


            return JsonSerializer.Deserialize<CodexUpdateEncryptionKeyModel>(ret, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }
        #endregion

        #region /api/codex365update/v1/getupdatelist/{since}
        public async Task<List<Codex365PublicUpdateInfo>?> GetUpdateList(int? since)
        {
            await RecreateHandlerIfNeeded();

            // A since of 42 requests "api/codex365update/v1/getupdatelist/42"; a null since
            // interpolates as empty text, giving "api/codex365update/v1/getupdatelist/".
            HttpResponseMessage response = await _httpClient.GetAsync($"api/codex365update/v1/getupdatelist/{since}").ConfigureAwait(false);
            response.EnsureSuccessStatusCode();

            string ret = await response.Content.ReadAsStringAsync();



            // The body is read as a bare JSON array of update entries.
            return JsonSerializer.Deserialize<List<Codex365PublicUpdateInfo>>(ret, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }
        #endregion
        #endregion
    }


    /// <summary>
    /// Model for server information about current database version
    /// </summary>
    public class Codex365DatabaseStageViewModel
    {
        /// <summary>
        /// Fields of the server's current database status; GetCodex365CurrentDatabaseStageInfoAsync
        /// and the licence caller fill it from JSON, matching names regardless of case.
        /// </summary>
        public DateTime LastUpdateDate { get; set; }

        public int CodexDocumentQuantity { get; set; }
        public int CGLDocumentQuantity { get; set; }
        public int DRADEVODocumentQuantity { get; set; }

        public int Application { get; set; }
        public int LastUpdateId { get; set; }
    }

    public class CodexUpdateEncryptionKeyModel
    {
        /// <summary>
        /// Reply to GetCodexUpdateKey; UpdateEncryptionKey and Message may be absent and then stay
        /// null.
        /// </summary>
        public Guid id { get; set; }
        public string? Message { get; set; }

        public int CodexResponseStatus { get; set; }
        public string? UpdateEncryptionKey { get; set; }
    }

    public class Codex365UpdateListModel
    {
        /// <summary>
        /// Wraps an update list with response id, message and status fields; GetUpdateList in this
        /// class reads a bare array rather than this wrapper.
        /// </summary>
        public Guid id { get; set; }

        public string? message { get; set; }
        public int responceType { get; set; }

        public int codexResponseStatus { get; set; }

        public List<Codex365PublicUpdateInfo>? updates { get; set; }
    }


    /// <summary>
    /// Informaton about Windows update files
    /// </summary>
    public class Codex365PublicUpdateInfo
    {
        /// <summary>
        /// database Id
        /// </summary>
        public int id { get; set; }

        public string? UpdateFileName { get; set; }
        public string? UpdateDescription { get; set; }

        /// <summary>
        /// Indentificator of file in back end Codex365 database
        /// </summary>
        public string? UpdateIdentificator { get; set; }
        public int Begin { get; set; }
        public int End { get; set; }
        public DateTime? Date { get; set; }
        public int Size { get; set; }
        public string? Hash_SHA256 { get; set; }
        public string? Hash_SHA512 { get; set; }
        public string? Signature { get; set; }
        public int UpdateStatus { get; set; }
        public bool LocalFile { get; set; }
        /// <summary>
        /// Nine optional download addresses for the update file; any of them may be null.
        /// </summary>
        public string? URL_US1 { get; set; }
        public string? URL_US2 { get; set; }
        public string? URL_US3 { get; set; }
        public string? URL_EU1 { get; set; }
        public string? URL_EU2 { get; set; }
        public string? URL_EU3 { get; set; }
        public string? URL_GE1 { get; set; }
        public string? URL_GE2 { get; set; }
        public string? URL_GE3 { get; set; }

    }
}
