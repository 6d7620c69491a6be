// STAND-IN for the Windows service control manager, as the installer reaches it through
// System.ServiceProcess.ServiceController (Mono's ServiceController throws on Linux).
// Only the members CodexWindowsServiceManager calls are here. A service is known by name from
// "windowsservices.json", looked up in the current (settings) folder, then beside the program:
//   { "services": {
//       "<PostgreSQL service name>": { "pgCtl": ".../pg_ctl", "dataDirectory": "...", "port": 7474,
//                                      "runAs": "postgres", "options": "-k /tmp", "logFile": "..." },
//       "<data service name>": { "command": "dotnet run",
//                                "workingDirectory": "../../../../007_LanbeTra" } } }
// A PostgreSQL service is pg_ctl start/stop on its data directory (port and options passed with -o,
// run through runuser when runAs names another user, who is given the folder first); its state
// is read from postmaster.pid.
// Any other service is a process started in its own session; its pid is kept in "<name>.pid"
// beside the settings file, and stop sends SIGTERM to its process group.
// A name not in the file is a service that is not installed.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController
    {
        public const string SettingsFileName = "windowsservices.json";

        private ServiceControllerStatus? _status;

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; }

        public static ServiceController[] GetServices()
        {
            return ReadSettings().Services.Keys.Select(name => new ServiceController(name)).ToArray();
        }

        /// <summary>Read once and kept until Refresh, as the Windows class does.</summary>
        public ServiceControllerStatus Status
        {
            get
            {
                if (_status == null)
                    _status = QueryStatus(Entry());
                return _status.Value;
            }
        }

        public bool CanStop => Status == ServiceControllerStatus.Running;

        public void Refresh()
        {
            _status = null;
        }

        public void Start()
        {
            var entry = Entry();
            if (QueryStatus(entry) != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException($"Cannot start service {ServiceName}: an instance is already running.");
            if (entry.IsPostgres)
            {
                // What the service account's rights are on Windows: PostgreSQL starts only on a data
                // folder its user owns and no one else may read.
                if (!string.IsNullOrEmpty(entry.RunAs) && entry.RunAs != Environment.UserName)
                    Run("chown", $"-R {entry.RunAs} {Quote(entry.DataDirectory)}");
                Run("chmod", "700 " + Quote(entry.DataDirectory));
                var options = ((entry.Port > 0 ? $"-p {entry.Port} " : "") + (entry.Options ?? "")).Trim();
                RunPgCtl(entry, "start -W -D " + Quote(entry.DataDirectory)
                    + (options.Length > 0 ? " -o " + Quote(options) : "")
                    + (string.IsNullOrEmpty(entry.LogFile) ? "" : " -l " + Quote(entry.LogFile)));
            }
            else
            {
                // setsid makes the process the leader of its own group, so Stop reaches its children too.
                var psi = new ProcessStartInfo("setsid", entry.Command) { UseShellExecute = false };
                if (!string.IsNullOrEmpty(entry.WorkingDirectory))
                    psi.WorkingDirectory = Path.Combine(entry.SettingsFolder, entry.WorkingDirectory);
                using (var process = Process.Start(psi))
                    File.WriteAllText(PidFile(entry), process.Id.ToString());
            }
            _status = null;
        }

        public void Stop()
        {
            var entry = Entry();
            if (QueryStatus(entry) != ServiceControllerStatus.Running)
                throw new InvalidOperationException($"Cannot stop service {ServiceName}: it is not running.");
            if (entry.IsPostgres)
                RunPgCtl(entry, "stop -W -m fast -D " + Quote(entry.DataDirectory));
            else
                Run("kill", "-TERM -- -" + ReadPid(PidFile(entry)));
            _status = null;
        }

        private ServiceEntry Entry()
        {
            var settings = ReadSettings();
            var pair = settings.Services.FirstOrDefault(s => string.Equals(s.Key.Trim(), ServiceName.Trim(), StringComparison.OrdinalIgnoreCase));
            if (pair.Value == null)
                throw new InvalidOperationException($"Service {ServiceName} was not found on computer '.'.");
            pair.Value.Name = pair.Key;
            pair.Value.SettingsFolder = settings.Folder;
            return pair.Value;
        }

        private static ServiceControllerStatus QueryStatus(ServiceEntry entry)
        {
            if (entry.IsPostgres)
            {
                var pidFile = Path.Combine(entry.DataDirectory, "postmaster.pid");
                string[] lines;
                try { lines = File.ReadAllLines(pidFile); }
                catch (IOException) { return ServiceControllerStatus.Stopped; }
                catch (UnauthorizedAccessException) { return ServiceControllerStatus.Stopped; }
                if (lines.Length == 0 || !IsAlive(lines[0]))
                    return ServiceControllerStatus.Stopped;
                // Line 8 of postmaster.pid is the postmaster's state.
                var state = lines.Length > 7 ? lines[7].Trim() : "starting";
                if (state == "ready" || state == "standby")
                    return ServiceControllerStatus.Running;
                return state == "stopping" ? ServiceControllerStatus.StopPending : ServiceControllerStatus.StartPending;
            }
            return IsAlive(ReadPid(PidFile(entry))) ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
        }

        private static bool IsAlive(string pid)
        {
            try
            {
                // Field 3 of /proc/<pid>/stat is the state; Z is a process that has ended.
                var stat = File.ReadAllText($"/proc/{pid.Trim()}/stat");
                return stat.Substring(stat.LastIndexOf(')') + 2, 1) != "Z";
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string PidFile(ServiceEntry entry) => Path.Combine(entry.SettingsFolder, entry.Name + ".pid");

        private static string ReadPid(string pidFile) => File.Exists(pidFile) ? File.ReadAllText(pidFile).Trim() : "0";

        private static void RunPgCtl(ServiceEntry entry, string arguments)
        {
            if (!string.IsNullOrEmpty(entry.RunAs) && entry.RunAs != Environment.UserName)
                Run("runuser", $"-u {entry.RunAs} -- {Quote(entry.PgCtl)} {arguments}");
            else
                Run(entry.PgCtl, arguments);
        }

        private static void Run(string fileName, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException($"{fileName} {arguments} failed with exit code {process.ExitCode}.");
            }
        }

        private static string Quote(string value) => "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";

        private static ServiceSettings ReadSettings()
        {
            var file = Path.Combine(Environment.CurrentDirectory, SettingsFileName);
            if (!File.Exists(file))
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingsFileName);
            var settings = File.Exists(file)
                ? JsonSerializer.Deserialize<ServiceSettings>(File.ReadAllText(file), new JsonSerializerOptions { PropertyNameCaseInsensitive = true })
                : null;
            settings = settings ?? new ServiceSettings();
            settings.Services = settings.Services ?? new Dictionary<string, ServiceEntry>();
            settings.Folder = Path.GetDirectoryName(file);
            return settings;
        }

        private class ServiceSettings
        {
            public Dictionary<string, ServiceEntry> Services { get; set; }
            internal string Folder;
        }

        private class ServiceEntry
        {
            public string PgCtl { get; set; }
            public string DataDirectory { get; set; }
            public int Port { get; set; }
            public string RunAs { get; set; }
            public string Options { get; set; }
            public string LogFile { get; set; }
            public string Command { get; set; }
            public string WorkingDirectory { get; set; }
            internal string Name;
            internal string SettingsFolder;
            internal bool IsPostgres => !string.IsNullOrEmpty(PgCtl);
        }
    }
}
