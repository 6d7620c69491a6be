using System.Collections.Concurrent;
using Codex.Codex365.ApplicationState;
using CodexLocalUpdateServices.LongRuningServices.Hub;
using System.Net.Http.Json;
using CodexLocalUpdateServices.ApplicationState;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR.Client;
using VELROVIK.Codex.Codex365;
using VELROVIK.Codex.Codex365.AppStateManagement;
using VELROVIK.Codex.Codex365.CodexServer.WebClient;
using Xunit;

namespace LanbeTra.Tests
{
    /// <summary>
    /// The background download (LongCodexUpdateDownloadProcess, a hosted service of the shared host)
    /// against the stand-in started here, which serves a real package built as UpdatePackageTests builds
    /// them. The test follows the service on its hub and starts a run at once with /force.
    /// </summary>
    [Collection("host")]
    public class UpdateDownloadTests
    {
        private const string NotActivated = "Product not activated yet. ";
        private readonly DataServiceHost _host;

        public UpdateDownloadTests(DataServiceHost host) => _host = host;

        /// <summary>
        /// A database at Codex state 3 (summary main_quantity), a package from 3 to 4 in the stand-in's
        /// folder with its password in the stand-in's settings, the data service's servers file pointing
        /// at the stand-in. The stand-in records each request path; with damage it changes one byte of
        /// every package it sends (the size stays).
        /// </summary>
        private async Task<(TestDatabase Db, Guid UpdateId, string Package, CodexServersStandIn Servers, ConcurrentQueue<string> Requests)>
            Arrange(bool damage = false)
        {
            var db = TestDatabase.Create();
            db.RunSqlFile("seed_documents.sql");
            await db.UseIn(_host);
            var updateId = Guid.NewGuid();
            UpdatePackageTests.SeedUpdate(db, updateId);
            string built = UpdatePackageTests.BuildPackage(db, updateId);
            string package = Path.GetFileName(built);

            var requests = new ConcurrentQueue<string>();
            var servers = new CodexServersStandIn(package, UpdatePackageTests.Password, app => app.Use(async (context, next) =>
            {
                requests.Enqueue(context.Request.Path.Value);
                if (!damage || !context.Request.Path.Value.Contains("/packages/"))
                {
                    await next();
                    return;
                }
                var body = context.Response.Body;
                using var buffer = new MemoryStream();
                context.Response.Body = buffer;
                await next();
                byte[] data = buffer.ToArray();
                data[data.Length / 2] ^= 0xFF;
                context.Response.Body = body;
                await body.WriteAsync(data);
            }));
            File.Move(built, Path.Combine(servers.Folder, package));
            DataServiceHost.WriteGlobalServers(servers.BaseUrl);
            await Codex365UpdateServerCallers.instance.UpdateDNS();
            return (db, updateId, package, servers, requests);
        }

        private static async Task Restore(CodexServersStandIn servers)
        {
            DataServiceHost.WriteGlobalServers("http://127.0.0.1:9/");
            await Codex365UpdateServerCallers.instance.UpdateDNS();
            servers.Dispose();
        }

        private async Task<HubConnection> ListenToHub(ConcurrentQueue<CodexSignalRMessage> messages)
        {
            var hub = new HubConnectionBuilder().WithUrl(_host.BaseUrl + "/hubs/codexupdateprocesshub").Build();
            hub.On<CodexSignalRMessage>(nameof(ICodexUpdateProcessHub.ShowUpdateStatus), messages.Enqueue);
            await hub.StartAsync();
            return hub;
        }

        /// <summary>Polls the hub messages (bounded, generous) until count of them match; returns the last.</summary>
        private static async Task<CodexSignalRMessage> WaitFor(ConcurrentQueue<CodexSignalRMessage> messages, Func<CodexSignalRMessage, bool> match, int count = 1)
        {
            for (var until = DateTime.UtcNow.AddMinutes(3); DateTime.UtcNow < until; await Task.Delay(100))
            {
                var found = messages.Where(match).Take(count).ToList();
                if (found.Count == count)
                    return found[^1];
            }
            throw new Xunit.Sdk.XunitException($"No such hub message; got {messages.Count}: "
                + string.Join(" | ", messages.Take(30).Select(m => $"{m.code}:{m.Message}")));
        }

        private async Task Force() =>
            (await _host.Client.GetAsync("force")).EnsureSuccessStatusCode();

        /// <summary>
        /// The activated licence state the service waits for, as reading a signed activation file would
        /// set it: a key entered, a validation 0 days ago with a 30-day period, the licence read. The
        /// test's own call behind the check (private setters, set by reflection); Dispose puts back the
        /// values found, so the shared host is unlicensed again.
        /// </summary>
        private sealed class ActivatedState : IDisposable
        {
            private readonly (string Name, object Value)[] Activated =
            {
                ("Is_Key_Enetered", true), ("LastValidationDate", DateTime.Now), ("Validation_Period", 30),
                ("Is_License_Ever_Read", true), ("Indicator_is_ReadLicenseInformaiton_Ran", true),
            };
            private readonly List<(string Name, object Value)> _found;

            public ActivatedState()
            {
                _found = Activated.Select(p => (p.Name, Property(p.Name).GetValue(Codex365ActivationLicenseState.state))).ToList();
                foreach (var p in Activated)
                    Property(p.Name).SetValue(Codex365ActivationLicenseState.state, p.Value);
            }

            private static System.Reflection.PropertyInfo Property(string name) => typeof(Codex365ActivationLicenseState).GetProperty(name);

            public void Dispose()
            {
                foreach (var p in _found)
                    Property(p.Name).SetValue(Codex365ActivationLicenseState.state, p.Value);
            }
        }

        /// <summary>
        /// Licensed, a forced run asks the update server for the list from the database's state,
        /// downloads the package, checks its size and hashes, gets its key and applies it, telling the
        /// hub. A package whose bytes do not match the hashes is refused and nothing is applied.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task Licensed_the_service_downloads_checks_and_applies_a_package(bool damaged)
        {
            var (db, updateId, package, servers, requests) = await Arrange(damaged);
            var before = UpdatePackageTests.State(db);
            var messages = new ConcurrentQueue<CodexSignalRMessage>();
            await using var hub = await ListenToHub(messages);
            CodexSignalRMessage last;
            CodexSignalRMessage[] run;
            int delay = CodexLUSApplicationState.state.DELAY_NextTry;
            try
            {
                // The service's waits are short while it runs licensed: after a refused download it
                // waits as busy, with an empty queue, before it looks at the licence again.
                CodexLUSApplicationState.state.DELAY_NextTry = 500;
                using (new ActivatedState())
                {
                    await Force();
                    last = await WaitFor(messages, m => m.code != 0 || m.Message.Contains(" is done") || m.Message.Contains("Did not processed"));
                }
                // Unlicensed again: once the service has seen it, it is idle in its activation wait.
                run = messages.ToArray();
                messages.Clear();
                await WaitFor(messages, m => m.Message == NotActivated);
            }
            finally
            {
                CodexLUSApplicationState.state.DELAY_NextTry = delay;
                await Restore(servers);
            }

            Assert.Contains(run, m => m.Message == "Downloading " + package + " ... ");
            Assert.Contains("/api/codex365update/v1/getupdatelist/3", requests);
            string updateDirectoryCopy = Path.Combine(DirectoryConfiguration.Instance.Codex365UpdateDirectory, package);
            if (damaged)
            {
                Assert.Equal((-1, "Can't Download or Damaged File " + package + ". Check your internet connection "), (last.code, last.Message));
                Assert.DoesNotContain(requests, r => r.Contains("getupdatekey"));
                Assert.DoesNotContain(run, m => m.Message.StartsWith("Processing"));
                Assert.False(File.Exists(updateDirectoryCopy));
                Assert.Equal(before, UpdatePackageTests.State(db));
            }
            else
            {
                Assert.Equal((0, " " + package + " is done"), (last.code, last.Message));
                Assert.Contains(run, m => m.Message == " " + package + " Downloaded ");
                Assert.Contains(requests, r => r.StartsWith("/api/codex365update/v1/getupdatekey/") && r.EndsWith(Path.GetFileNameWithoutExtension(package)));
                Assert.Equal((updateId.ToString(), 4, 1L, 1L), UpdatePackageTests.State(db));
                // Applied, the package leaves the update directory for its bin folder.
                Assert.False(File.Exists(updateDirectoryCopy));
                Assert.True(File.Exists(Path.Combine(DirectoryConfiguration.Instance.Codex365UpdateBinDirectory, package)));
            }
        }

        /// <summary>
        /// Licensed, a package that processSingleUpdate put in the queue is applied by the service's
        /// next run, with no download; the next item of the queue is tried in the same pass.
        /// </summary>
        [Fact]
        public async Task Licensed_the_service_applies_the_package_queued_by_processSingleUpdate()
        {
            var db = TestDatabase.Create();
            db.RunSqlFile("seed_documents.sql");
            await db.UseIn(_host);
            var updateId = Guid.NewGuid();
            UpdatePackageTests.SeedUpdate(db, updateId);
            string built = UpdatePackageTests.BuildPackage(db, updateId);
            string package = Path.Combine(DirectoryConfiguration.Instance.Codex365UpdateDirectory, Path.GetFileName(built));
            File.Move(built, package, true);
            string missing = package + ".missing";
            var messages = new ConcurrentQueue<CodexSignalRMessage>();
            await using var hub = await ListenToHub(messages);
            int delay = CodexLUSApplicationState.state.DELAY_NextTry;
            try
            {
                CodexLUSApplicationState.state.DELAY_NextTry = 500;
                var queued = await _host.Client.PostAsJsonAsync("api/codex365/v1/update/commands/processSingleUpdate",
                    new { updateFile = package, usekey = 0, password = UpdatePackageTests.Password });
                Assert.Equal("0", await queued.Content.ReadAsStringAsync());
                Codex365UpdatesQue.state.AddUpdateTo(new UpdateQueItem { updatePackageFileName = missing });
                using (new ActivatedState())
                {
                    await Force();
                    await WaitFor(messages, m => m.code != 0 || m.Message.Contains(" is done"));
                }
                await WaitFor(messages, m => m.Message == NotActivated);
            }
            finally
            {
                CodexLUSApplicationState.state.DELAY_NextTry = delay;
                Codex365UpdatesQue.state.ClearUpdateQue();
                CodexLUSApplicationState.state.isSpecialRequest = false;
            }

            Assert.Equal((updateId.ToString(), 4, 1L, 1L), UpdatePackageTests.State(db));
            Assert.Contains(messages, m => m.Message == missing + " File not found");
        }

        /// <summary>
        /// Unlicensed, a forced run only finds the product not activated, again and again: the update
        /// server is never asked for the state, the list, a package or a key, and nothing is applied.
        /// </summary>
        [Fact]
        public async Task Without_the_licensed_state_a_forced_run_downloads_nothing()
        {
            Assert.NotEqual(true, Codex365ActivationLicenseState.state.Is_Key_Enetered);
            var (db, _, _, servers, requests) = await Arrange();
            var before = UpdatePackageTests.State(db);
            var messages = new ConcurrentQueue<CodexSignalRMessage>();
            await using var hub = await ListenToHub(messages);
            try
            {
                await Force();
                // /force cancels the service's wait token; its activation wait takes a new one
                // before it sees the key missing again, so it waits again.
                await WaitFor(messages, m => m.Message == NotActivated);
                Assert.False(CodexLUSApplicationState.state.DELAY_NextTry_Cancelation_Source.IsCancellationRequested);
            }
            finally
            {
                await Restore(servers);
            }

            Assert.DoesNotContain(requests, r => new[] { "getcurrentdatabaseinfo", "getupdatelist", "/packages/", "getupdatekey" }.Any(r.Contains));
            Assert.DoesNotContain(messages, m => m.Message != NotActivated);
            Assert.Equal(before, UpdatePackageTests.State(db));
        }
    }
}
