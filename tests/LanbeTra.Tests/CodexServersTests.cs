using System.Net;
using System.Net.Http.Json;
using Codex.Codex365.ActivationCaller;
using CodexDataServices.Controllers.Configuration;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using VELROVIK.Codex.Codex365.AppStateManagement;
using VELROVIK.Codex.Codex365.CodexLicense;
using VELROVIK.Codex.Codex365.CodexLicense.Protocol;
using VELROVIK.Codex.Codex365.CodexServer.WebClient;
using VELROVIK.Codex.Codex365.Configurations;
using Xunit;

namespace LanbeTra.Tests
{
    /// <summary>
    /// The update-server and licence-server stand-in (stubs/CodexServers) started in this process on a
    /// free port of 127.0.0.1, serving a temporary folder of update packages.
    /// </summary>
    public sealed class CodexServersStandIn : IDisposable
    {
        public const string Package = "c365[100-200].codex365update";
        public const string Password = "package password under test";
        public string BaseUrl { get; }
        public string Folder { get; }
        private readonly WebApplication _app;

        public CodexServersStandIn() : this(Package, Password, null) { }

        /// <summary>With configure, the test adds its own middleware in front of the stand-in's routes.</summary>
        internal CodexServersStandIn(string package, string password, Action<WebApplication> configure)
        {
            Folder = Directory.CreateTempSubdirectory("codexservers").FullName;
            BaseUrl = $"http://127.0.0.1:{DataServiceHost.FreePort()}/";
            _app = CodexServers.CodexServersStub.Build(new[] { $"--CodexServers:Url={BaseUrl}",
                $"--CodexServers:PackagesFolder={Folder}", $"--CodexServers:PackagePasswords:{package}={password}" });
            // configure runs before Start, because middleware cannot be added once the app is
            // serving.
            configure?.Invoke(_app);
            _app.Start();
        }

        /// <summary>
        /// Dispose is synchronous, so the stop is waited on by blocking.
        /// </summary>
        public void Dispose() => _app.StopAsync().GetAwaiter().GetResult();
    }

    /// <summary>
    /// The data service with lanbetraglobalservers.json pointing at the stand-in; afterwards the file
    /// and the server callers point at a port where nothing answers again.
    /// </summary>
    [Collection("host")]
    public class CodexServersTests : IClassFixture<CodexServersStandIn>, IDisposable
    {
        private readonly DataServiceHost _host;
        private readonly CodexServersStandIn _servers;

        public CodexServersTests(DataServiceHost host, CodexServersStandIn servers)
        {
            _host = host;
            _servers = servers;
            DataServiceHost.WriteGlobalServers(servers.BaseUrl);
        }

        public void Dispose()
        {
            DataServiceHost.WriteGlobalServers("http://127.0.0.1:9/");
            // The callers keep the configuration they read, so they reload it after the file is
            // rewritten.
            Codex365GlobalLicenseServiceCaller.instance.ReloadConfiguation();
            Codex365UpdateServerCallers.instance.UpdateDNS().GetAwaiter().GetResult();
        }

        [Fact]
        public async Task LicenceProxyBringsBackTheRefusalAndNothingIsActivated()
        {
            // The refresh makes the data service read the new lanbetraglobalservers.json before
            // the proxy calls.
            Assert.Equal(HttpStatusCode.OK, (await _host.Client.GetAsync("api/codex365/v1/proxy/refresh")).StatusCode);
            const string query = "?envelope_version=1&activation_request_encrypted=QUJD&codex365_globalkeyid=key";
            foreach (string path in new[] { "volume/codex365licensemanager/api/v1/activation/tryactivate",
                "api/codex365/v1/proxy/tryvalidate" })
            {
                var envelope = await _host.Client.GetFromJsonAsync<Codex365ActivationValidationResponceEnvelope>(path + query);
                Assert.NotEqual(0, envelope.codex365_activation_status);
                Assert.Null(envelope.codex365_activation_responce_encrypted);
                // A refused envelope gives response status 65535 and carries no encrypted
                // response.
                Assert.Equal(65535, new ActivationManager().GetResponceEnvelope(envelope).response_status);
            }

            var manager = new ActivationManager();
            string footprint = await _host.Client.GetStringAsync("api/codex365applications/v1/footprint");
            Assert.NotEqual(manager._activationFootPrint, footprint);
            // -1 is the footprint check's answer when the servers do not know this installation.
            Assert.Equal(-1, (await manager.CheckFootPrintOnActivationServices(_servers.BaseUrl)).result);
            Assert.Equal("", await CodexActivationServiceCaller.instance.ConfigureEndPionts(new List<string> { _servers.BaseUrl }));
            Assert.False((await _host.Client.GetAsync("api/codex365applications/v1/applications")).IsSuccessStatusCode);

            // Neither the key state nor a licence file may show an activation.
            Assert.False(Codex365ActivationLicenseState.state.Is_Key_Enetered);
            var licenceFile = new Codex365LicenseFileManager();
            Assert.False(File.Exists(Path.Combine(licenceFile.Get_LicenseDirectory(), licenceFile.Get_LicenseFilename())));
        }

        [Fact]
        public async Task UpdateServerCheckKnowsTheStandInAndReportsADeadUrl()
        {
            var standIn = await _host.Client.GetFromJsonAsync<BoolWithExceptionStatusModel>(
                "configuration/codexservers/tryconnecttoupdate?URL=" + Uri.EscapeDataString(_servers.BaseUrl));
            Assert.True(standIn.connected, standIn.errorMessage);
            Assert.True((await _host.Client.GetFromJsonAsync<BoolWithExceptionStatusModel>(
                "configuration/codexservers/dashboardcheckConnection")).connected);

            // The port was just found free, so nothing answers there.
            string dead = $"http://127.0.0.1:{DataServiceHost.FreePort()}/";
            var nothing = await _host.Client.GetFromJsonAsync<BoolWithExceptionStatusModel>(
                "configuration/codexservers/tryconnecttoupdate?URL=" + Uri.EscapeDataString(dead));
            Assert.False(nothing.connected);
            Assert.NotEmpty(nothing.errorMessage);
            // The dashboard check reads the file, so pointing the file at the dead URL must make
            // it fail.
            DataServiceHost.WriteGlobalServers(dead);
            Assert.False((await _host.Client.GetFromJsonAsync<BoolWithExceptionStatusModel>(
                "configuration/codexservers/dashboardcheckConnection")).connected);

            // A server that answers another identity gets no further request.
            using var other = new CodexServersStandIn(CodexServersStandIn.Package, CodexServersStandIn.Password, app => app.Use(async (context, next) =>
            {
                // Only server/info is answered with another version. Every other path passes
                // through to the usual routes.
                if (context.Request.Path.Value.EndsWith("server/info"))
                    await context.Response.WriteAsJsonAsync(new { Version = "another server" });
                else
                    await next();
            }));
            DataServiceHost.WriteGlobalServers(other.BaseUrl);
            Assert.Equal("", await Codex365UpdateServerCallers.instance.ConfigureEndPionts(new List<string> { other.BaseUrl }));
            await Assert.ThrowsAsync<HttpRequestException>(() => Codex365UpdateServerCallers.instance.GetCodex365CurrentDatabaseStageInfoAsync());
        }
    }
}
