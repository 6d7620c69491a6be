using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Codex.Codex365.ApplicationState;
using VELROVIK.Codex.Codex365;
using Xunit;

namespace LanbeTra.Tests
{
    /// <summary>
    /// The configuration and information pages and the actions their scripts call, through real HTTP.
    /// </summary>
    [Collection("host")]
    public class PagesTests
    {
        private readonly DataServiceHost _host;

        public PagesTests(DataServiceHost host) => _host = host;

        /// <summary>
        /// Every settings file the pages read and write lives in the private settings directory.
        /// </summary>
        private static string Settings(string file) =>
            Path.Combine(DirectoryConfiguration.Instance.Codex365PrivateSettingsDir, file);

        private async Task<string> Page(string url)
        {
            var response = await _host.Client.GetAsync(url);
            string body = await response.Content.ReadAsStringAsync();
            Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + response.StatusCode + " " + body);
            // Each page must come with the shared layout, which is checked through its jQuery
            // script reference.
            Assert.Contains("/lib/jquery/dist/jquery.min.js", body);
            return body;
        }

        [Fact]
        public async Task DatabaseConnectionIsConfiguredFromItsPage()
        {
            const string api = "configuration/db/postgres/";
            Assert.Contains("id=\"connectionstring\"", await Page("configuration/db/postgres"));

            // The flag is set first, so the false asserted after the post can only come from the
            // reread. The route is spelled "rereadlicnese".
            CodexLUSApplicationState.state.ValidLicense = true;
            var reread = await _host.Client.PostAsync(api + "rereadlicnese", null);
            Assert.Equal(HttpStatusCode.OK, reread.StatusCode);
            Assert.False(CodexLUSApplicationState.state.ValidLicense);

            // Whatever host and port are passed, the generated string begins with localhost and
            // port 7474.
            Assert.StartsWith("Host=localhost; Port=7474;", await _host.Client.GetStringAsync(api + "generateconnectionstring?host=db&port=1"));

            // Expects a local PostgreSQL server without a password, on CODEX_TEST_PGPORT or 55432.
            string port = Environment.GetEnvironmentVariable("CODEX_TEST_PGPORT") ?? "55432";
            string cs = $"Host=localhost;Port={port};Database=postgres;Username=postgres";
            async Task<JsonElement> Check(string connectionString) =>
                await _host.Client.GetFromJsonAsync<JsonElement>(api + "checkconnectionstring?connectionstring=" + Uri.EscapeDataString(connectionString));
            Assert.True((await Check(cs)).GetProperty("connected").GetBoolean());
            var refused = await Check($"Host=127.0.0.1;Port={port};Database=postgres;Username=postgres");
            Assert.False(refused.GetProperty("connected").GetBoolean());
            Assert.Equal("Codex Postgres License Violation", refused.GetProperty("errorMessage").GetString());

            string file = Settings("codex365db_workstation.json");
            // Null records that the file did not exist, so the finally block deletes it instead of
            // restoring it.
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                var save = await _host.Client.PostAsJsonAsync(api + "saveconfiguration", new { connectionString = cs, host = "localhost", port });
                Assert.True((await save.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("connected").GetBoolean());
                Assert.Contains(cs, File.ReadAllText(file));
                Assert.True((await _host.Client.GetFromJsonAsync<JsonElement>(api + "isconnected")).GetProperty("connected").GetBoolean());

                // Only the host field is edited on disk. After refreshconfiguration the edited
                // host shows while the connection string stays, which proves the file was reread.
                File.WriteAllText(file, File.ReadAllText(file).Replace("\"localhost\"", "\"edited-on-disk\""));
                Assert.Equal(HttpStatusCode.OK, (await _host.Client.GetAsync(api + "refreshconfiguration")).StatusCode);
                var current = await _host.Client.GetFromJsonAsync<JsonElement>(api + "currentconfiguration");
                Assert.Equal(cs, current.GetProperty("connectionString").GetString());
                Assert.Equal("edited-on-disk", current.GetProperty("host").GetString());
            }
            finally
            {
                if (before == null) File.Delete(file); else File.WriteAllText(file, before);
                // Reloads the restored file, so the host's in-memory configuration matches the
                // disk for later tests.
                await _host.Client.GetAsync(api + "refreshconfiguration");
            }
        }

        [Fact]
        public async Task UpdateServerListIsSavedFromItsPage()
        {
            const string api = "configuration/codexservers/";
            Assert.Contains("/configuration/codexservers/codexserverslist/", await Page("configuration/codexservers"));
            Assert.Equal(HttpStatusCode.OK, (await _host.Client.GetAsync("lib/jquery/dist/jquery.min.js")).StatusCode);
            try
            {
                // The starting list is the one DataServiceHost.WriteGlobalServers wrote for the
                // collection.
                Assert.Equal(new[] { "http://127.0.0.1:9/" }, await _host.Client.GetFromJsonAsync<string[]>(api + "codexserverslist/update"));
                var save = await _host.Client.PostAsJsonAsync(api + "update/save", new[] { "http://127.0.0.1:8/" });
                Assert.True(await save.Content.ReadFromJsonAsync<bool>());
                Assert.Contains("http://127.0.0.1:8/", File.ReadAllText(Settings("lanbetraglobalservers.json")));
                Assert.Equal(new[] { "http://127.0.0.1:8/" }, await _host.Client.GetFromJsonAsync<string[]>(api + "codexserverslist/update"));
                // Rereading the configurations after the save answers 0.
                Assert.Equal(0, await _host.Client.GetFromJsonAsync<int>("api/codex365/v1/update/config/reReadConfigurations"));
            }
            finally
            {
                // Restores the list other tests in the collection expect.
                DataServiceHost.WriteGlobalServers("http://127.0.0.1:9/");
            }
        }

        [Fact]
        public async Task InformationPagesShowTheirConfigurationFiles()
        {
            string dns = Settings("codex365_dns_update_policy.json"), proxy = Settings("codex365_proxy.json");
            // The files are written before the pages are requested, because the pages show what is
            // on disk when they render.
            File.WriteAllText(dns, "{\"dns_update\": 30}");
            File.WriteAllText(proxy, "{\"proxy_address\": \"http://127.0.0.1:3128\", \"credential_username\": \"proxyuser\"}");
            try
            {
                Assert.Contains("<span id=\"refreshperiod\">30</span>", await Page("dns/configs/Index"));
                string proxyPage = await Page("proxy/configs/Index");
                Assert.Contains("http://127.0.0.1:3128", proxyPage);
                Assert.Contains("proxyuser", proxyPage);
                Assert.Contains("<span id=\"licencetype\">1</span>", await Page("information/firewall"));
                Assert.Contains("/dns/configs/Index", await Page("information/configurations"));
                Assert.Contains("running", await Page("ServiceStatus"));
                Assert.Contains("Access denied", await Page("Denied"));
                Assert.Contains("Access denied", await Page("Denied/Access"));
                Assert.Contains("Local access only", await Page("Denied/localaccessonly"));
            }
            finally
            {
                File.Delete(dns);
                File.Delete(proxy);
                // With the proxy file gone, the page falls back to "noproxy". Requesting both
                // pages again leaves them reading the defaults.
                Assert.Contains("noproxy", await Page("proxy/configs/Index"));
                await Page("dns/configs/Index");
            }
        }

        [Fact]
        public async Task UpdateProcessPageShowsTheWait()
        {
            // DELAY_NextTry is in milliseconds and the page shows whole minutes, for example
            // 300000 / 60000 = 5. Integer division drops any remainder.
            string every = $"<span id=\"every\">{CodexLUSApplicationState.state.DELAY_NextTry / 60000}</span>";
            Assert.Contains(every, await Page("UpdateProcess"));
            Assert.Contains(every, await Page("force"));
        }
    }
}
