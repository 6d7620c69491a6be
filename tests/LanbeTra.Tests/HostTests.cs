using System.Diagnostics;
using System.Net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using LanbeTra.CodexFirewall;
using VELROVIK.Codex.Codex365.License;
using Xunit;

namespace LanbeTra.Tests
{
    /// <summary>
    /// Tests in the "host" collection share one DataServiceHost, so state a test changes on it must
    /// be put back before the test ends.
    /// </summary>
    [Collection("host")]
    public class HostTests
    {
        private readonly DataServiceHost _host;

        public HostTests(DataServiceHost host) => _host = host;

        [Fact]
        public async Task LicensedServiceAnswersVersionAndIdentity()
        {
            // The version endpoint answers with the bare text "2", not JSON.
            Assert.Equal("2", await _host.Client.GetStringAsync("api/service/version"));
            var identify = await _host.Client.GetAsync("api/service/identify");
            Assert.Equal(HttpStatusCode.OK, identify.StatusCode);
            Assert.NotEmpty(await identify.Content.ReadAsStringAsync());
        }

        [Fact]
        public void LocalAccessOnlyFilterRefusesRemoteAddress()
        {
            // Runs the filter on a bare context whose only input is the remote address, so no
            // routing or host is involved.
            ActionExecutingContext Run(string ip)
            {
                var http = new DefaultHttpContext();
                http.Connection.RemoteIpAddress = IPAddress.Parse(ip);
                var context = new ActionExecutingContext(new ActionContext(http, new RouteData(), new ActionDescriptor()),
                    new List<IFilterMetadata>(), new Dictionary<string, object>(), null);
                new Codex365FirewallLocalAccessOnlyActionFilter().OnActionExecuting(context);
                return context;
            }
            // A private LAN address is answered with a 403 ContentResult. Loopback leaves Result
            // null, which lets the action run.
            Assert.Equal(403, Assert.IsType<ContentResult>(Run("192.168.1.20").Result).StatusCode);
            Assert.Null(Run("127.0.0.1").Result);
        }
    }

    public class LicenceTests
    {
        [Fact]
        public void ValidatorAcceptsOnlyAFileWhoseDigestIsInTheTable()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "licence under test");
            var validator = new Codex365LicenseValidator();
            foreach (Codex365LicenseBase shipped in new Codex365LicenseBase[] { new Codex365InternalLicense(),
                new Codex365WorkstationLicense(), new Codex365ClientLicense(), new Codex365ServerLicense() })
                Assert.False(validator.ValidateLicense(file, shipped));

            var table = new Codex365InternalLicense();
            // The validator accepts the file once the hex SHA-256 of its exact bytes is entry 5 of
            // VarList_3. The four shipped tables above hold no such digest.
            table.VarList_3[5] = Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(File.ReadAllBytes(file)));
            Assert.True(validator.ValidateLicense(file, table));
            // A missing file is refused rather than thrown on.
            Assert.False(validator.ValidateLicense(file + ".missing", table));
        }

        /// <summary>
        /// The real program, started as a user starts it: without 365.CodexLicense it exits with 1;
        /// with a file that no table accepts it serves, and its firewall refuses every request.
        /// </summary>
        [Fact]
        public async Task UnlicensedServiceExitsOrRefusesEveryRequest()
        {
            // The program is started from a copy of the build output, so the licence file and
            // behaviour.json written here touch nothing the shared host reads.
            string dir = Directory.CreateTempSubdirectory("lanbetra-start").FullName;
            string bin = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            foreach (string f in Directory.GetFiles(bin))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            // Subdirectories are linked, not copied, because only the top-level files need to sit
            // beside the copied LanbeTra.dll.
            foreach (string d in Directory.GetDirectories(bin))
                Directory.CreateSymbolicLink(Path.Combine(dir, Path.GetFileName(d)), d);
            string settings = Path.Combine(dir, "\\codex365\\x\\settings");
            Directory.CreateDirectory(settings);
            File.WriteAllText(Path.Combine(settings, "lanbetraglobalservers.json"),
                "{\"liveUpdateServiceUri\":[\"http://127.0.0.1:9/\"],\"licenseServiceUri\":[],\"dataServiceUri\":[]}");
            int port = DataServiceHost.FreePort();
            // A free port of its own keeps this process off the shared host's endpoint.
            File.WriteAllText(Path.Combine(dir, "behaviour.json"),
                $"{{\"ServerBehaviour\":{{\"InternalMode\":false}},\"Kestrel\":{{\"Endpoints\":{{\"Http\":{{\"Url\":\"http://127.0.0.1:{port}\"}}}}}}}}");

            using (var noLicence = Start(dir))
            {
                // Waits up to 120000 ms, two minutes, for the process to exit by itself.
                Assert.True(noLicence.WaitForExit(120000));
                Assert.Equal(1, noLicence.ExitCode);
            }

            File.WriteAllText(Path.Combine(dir, "365.CodexLicense"), "no table holds the digest of this file");
            using var service = Start(dir);
            try
            {
                using var client = new HttpClient();
                HttpResponseMessage response = null;
                // Polls up to 600 times, about 120 s at 200 ms per refused connection, until
                // Kestrel answers or the process exits.
                for (int i = 0; i < 600 && response == null && !service.HasExited; i++)
                {
                    try { response = await client.GetAsync($"http://127.0.0.1:{port}/api/service/version"); }
                    catch (HttpRequestException) { await Task.Delay(200); }
                }
                // Null here means the process exited before it ever listened.
                Assert.NotNull(response);
                Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
            }
            finally
            {
                // Kill(true) also ends child processes, so nothing keeps the copied files locked.
                service.Kill(true);
            }
        }

        private static Process Start(string dir)
        {
            var start = new ProcessStartInfo("dotnet", "LanbeTra.dll") { WorkingDirectory = dir, RedirectStandardOutput = true };
            var process = Process.Start(start);
            // Standard output is redirected, so it must be drained. A full pipe would block the
            // child.
            process.BeginOutputReadLine();
            return process;
        }
    }
}
