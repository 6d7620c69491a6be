using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using VELROVIK.Codex.Codex365;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanbeTra.Tests
{
    /// <summary>
    /// The data service started in this process through Program.CreateHostBuilderRelease, on a free
    /// port of 127.0.0.1, in the licensed workstation state that the test sets with its own call.
    /// Its settings folders are made under a temporary working directory.
    /// </summary>
    public sealed class DataServiceHost : IDisposable
    {
        public string WorkDir { get; }
        public string BaseUrl { get; }
        public HttpClient Client { get; }
        public IServiceProvider Services => _host.Services;
        private readonly IHost _host;
        /// <summary>The cleanup token set in the host's ServerBehaviour:CleanupToken.</summary>
        public const string CleanupToken = "test-cleanup-token";

        public DataServiceHost()
        {
            WorkDir = Directory.CreateTempSubdirectory("lanbetra-test").FullName;
            Directory.SetCurrentDirectory(WorkDir);
            DirectoryConfiguration.Instance.load();
            WriteGlobalServers("http://127.0.0.1:9/");
            // The content root is the working directory: wwwroot beside it, as in the program's folder.
            Directory.CreateSymbolicLink(Path.Combine(WorkDir, "wwwroot"), Path.Combine(AppContext.BaseDirectory, "wwwroot"));
            CodexRuntimePolicy.License(true, true, false, "Workstation", CodexConfiguationModeEnum.LIC_WORKSTATION);
            Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ProductSKU = 1;
            Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isValidProductIdentificator = true;

            BaseUrl = $"http://127.0.0.1:{FreePort()}";
            _host = Program.CreateHostBuilderRelease(Array.Empty<string>())
                .ConfigureAppConfiguration(c => c.AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["Kestrel:Endpoints:Http:Url"] = BaseUrl,
                    ["ServerBehaviour:CleanupToken"] = CleanupToken,
                }))
                // The background download's waits do not end on the host's stop: stop without them.
                .ConfigureServices(s => s.Configure<HostOptions>(o => o.ShutdownTimeout = TimeSpan.FromSeconds(2)))
                .Build();
            _host.Start();
            Client = new HttpClient { BaseAddress = new Uri(BaseUrl), Timeout = TimeSpan.FromMinutes(5) };
        }

        /// <summary>Points every remote server of lanbetraglobalservers.json at the given URI.</summary>
        public static void WriteGlobalServers(string uri)
        {
            string servers = $"[\"{uri}\"]";
            File.WriteAllText(Path.Combine(DirectoryConfiguration.Instance.Codex365PrivateSettingsDir, "lanbetraglobalservers.json"),
                $"{{\"liveUpdateServiceUri\":{servers},\"licenseServiceUri\":{servers},\"dataServiceUri\":{servers}}}");
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Client.Dispose();
            _host.StopAsync().GetAwaiter().GetResult();
            _host.Dispose();
        }
    }

    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<DataServiceHost> { }
}
