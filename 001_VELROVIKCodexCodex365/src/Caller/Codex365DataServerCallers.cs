/*
 * Calls a local data service over HTTP on a port chosen from db_installer_app.state.ProductSKU, so
 * that SKU should be set before any call. One lazily created instance owns a single HttpClient
 * that is reused for every request. ReReadLicenseAsync posts a fixed body and reads the reply as a
 * JSON integer.
 */
using VELROVIK.Codex.Codex365.AppStateManagement;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace VELROVIK.Codex.Codex365.Caller
{
    public class Codex365DataServerCallers
    {
        private static volatile Codex365DataServerCallers _state;
        private static object syncRoot = new object();

        private System.Net.Http.HttpClient? _httpClient = new System.Net.Http.HttpClient();
        
        public static Codex365DataServerCallers instance
        {
            get
            {
                if (_state == null)
                {
                    lock (syncRoot)
                    {
                        if (_state == null)
                        {
                            _state = new Codex365DataServerCallers();
                        }
                    }
                }

                return _state;
            }
        }
       


        private string  _BaseURL = "";
        private Codex365DataServerCallers()
        {
        }

        /// <summary>
        /// SKU 1 gives port 7750, 0x80 (128) gives 7770 and 0x20 (32) gives 7700; any other value,
        /// including the default 0, falls back to 7750.
        /// </summary>
        public int get_DataServicePort()
        {
            if (db_installer_app.state.ProductSKU == 1)
                return 7750;

            if (db_installer_app.state.ProductSKU == 0x80)
                return 7770;

            if (db_installer_app.state.ProductSKU == 0x20)
                return 7700;

            return 7750;
        }

        public async Task<int> ReReadLicenseAsync()
        {
            string endpoint = "/configuration/db/postgres/rereadlicnese";
            var url =
                $"http://localhost:{get_DataServicePort()}{endpoint}";


            var response = await _httpClient.PostAsync(url, new System.Net.Http.StringContent("1")).ConfigureAwait(false);
            // This throws on a non-success status, so an error reply is never parsed as an
            // integer.
            response.EnsureSuccessStatusCode();
            string json = await response.Content.ReadAsStringAsync();

            return System.Text.Json.JsonSerializer.Deserialize<int>(json, new System.Text.Json.JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            });
        }


    }
}
