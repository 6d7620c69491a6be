using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using Npgsql;
using VELROVIK.Codex.Codex365.AppStateManagement;
using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Codex365;

namespace DbInstaller.Tests
{
    /// <summary>
    /// One settings folder for the whole run (the installer's configurations are singletons bound
    /// to the first current folder), a PostgreSQL cluster run as the Workstation edition's
    /// PostgreSQL service through the service-manager stand-in, and the licensed state set behind
    /// the licence check as Program.Main sets it for a valid workstation licence.
    /// </summary>
    public sealed class InstallerFixture : IDisposable
    {
        public const string PgService = "codex365postgresql18";
        public const string DataService = "codex365dataservice";
        public static readonly string PgBin = Environment.GetEnvironmentVariable("CODEX_TEST_PGBIN") ?? "/usr/lib/postgresql/15/bin";

        public string Root { get; }
        public string Data1 => Path.Combine(Root, "data1");
        public int Port1 { get; }

        public InstallerFixture()
        {
            Root = Path.Combine(Path.GetTempPath(), "dbinstaller-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Root);
            Run("chmod", "777 " + Root);
            Environment.CurrentDirectory = Root;
            // The installer makes its temporary folder under TEMP, which the README's start sets.
            Environment.SetEnvironmentVariable("TEMP", Root);
            db_installer_app.state.isValidProductIdentificator = true;
            db_installer_app.state.ProductSKUString = "Workstation";
            db_installer_app.state.ProductSKU = 1;
            CodexStaticDataConfiguration.Instance.ReadConfiguraiton();
            CodexDbInstallerRunTimePolicyConfiguration.Instance.ReadConfiguraiton();
            DBInstallerDirectroyConfiguration.Instance.ReadConfiguraiton();
            DBCreatorDirectroyConfiguration.Instance.ReadConfiguraiton();

            Port1 = FreePort();
            // The installer reads the edition's port from this Windows path; here it is a file of
            // that name in the settings folder.
            File.WriteAllText(Path.Combine(Root, @"C:\ProgramData\Codex 365 Workstation\data\postgresql.conf"), $"port = {Port1}\n");
            AsPostgres(Path.Combine(PgBin, "initdb"), $"-D {Data1} -U postgres -A trust");
            WriteServices();
            new ServiceController(PgService).Start();
            WaitForPostgres(Port1);
            Sql(Port1, "CREATE TABLE installer_probe(id int); INSERT INTO installer_probe VALUES (42)");

            // Process.Start of a URL goes to xdg-open; this one writes down what it was asked to open.
            var bin = Path.Combine(Root, "bin");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), $"#!/bin/sh\necho \"$1\" > {Root}/opened.txt\n");
            Run("chmod", "755 " + Path.Combine(bin, "xdg-open"));
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>windowsservices.json: the service-manager stand-in's list of services.</summary>
        public void WriteServices(string dataServiceCommand = "sleep 600", string extra = "")
        {
            var pgCtl = Path.Combine(PgBin, "pg_ctl");
            File.WriteAllText(Path.Combine(Root, "windowsservices.json"), $@"{{ ""services"": {{
  ""{PgService}"": {{ ""pgCtl"": ""{pgCtl}"", ""dataDirectory"": ""{Data1}"", ""port"": {Port1}, ""runAs"": ""postgres"", ""options"": ""-k /tmp -c listen_addresses=localhost"", ""logFile"": ""{Root}/data1.log"" }},
  ""{DataService}"": {{ ""command"": ""{dataServiceCommand}"" }}{extra}
}} }}");
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void Run(string fileName, string arguments, bool check = true)
        {
            var psi = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                var error = p.StandardError.ReadToEndAsync();
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (check)
                    Assert.True(p.ExitCode == 0, $"{fileName} {arguments} exited with {p.ExitCode}: {output} {error.Result}");
            }
        }

        public static void AsPostgres(string fileName, string arguments, bool check = true)
        {
            if (Environment.UserName == "postgres")
                Run(fileName, arguments, check);
            else
                Run("runuser", $"-u postgres -- {fileName} {arguments}", check);
        }

        public static string ConnectionString(int port) => $"Host=localhost;Port={port};Username=postgres;Database=postgres;Pooling=false;Timeout=5";

        public static object Sql(int port, string sql)
        {
            using (var cn = new NpgsqlConnection(ConnectionString(port)))
            {
                cn.Open();
                using (var cmd = new NpgsqlCommand(sql, cn))
                    return cmd.ExecuteScalar();
            }
        }

        public static bool Answers(int port)
        {
            try { Sql(port, "SELECT 1"); return true; }
            catch (Exception) { return false; }
        }

        public static void WaitForPostgres(int port)
        {
            Ui.PumpUntil(() => Answers(port), 60, $"PostgreSQL on port {port}");
        }

        /// <summary>Brings the shared cluster back up for the next test.</summary>
        public void EnsurePgRunning()
        {
            var sc = new ServiceController(PgService);
            if (sc.Status == ServiceControllerStatus.Stopped)
                sc.Start();
            WaitForPostgres(Port1);
        }

        public void Dispose()
        {
            foreach (var dir in Directory.GetDirectories(Root, "data*"))
                AsPostgres(Path.Combine(PgBin, "pg_ctl"), $"stop -D {dir} -m immediate", check: false);
            var pidFile = Path.Combine(Root, DataService + ".pid");
            if (File.Exists(pidFile))
                Run("kill", "-KILL -- -" + File.ReadAllText(pidFile).Trim(), check: false);
            try { Directory.Delete(Root, true); } catch (Exception) { }
        }
    }

    [CollectionDefinition("installer")]
    public class InstallerCollection : ICollectionFixture<InstallerFixture> { }

    /// <summary>Drives the installer's forms as a user would: private handlers and controls, and a pumped message loop.</summary>
    public static class Ui
    {
        public static T Control<T>(object form, string name) =>
            (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

        public static string Text(object form, string name) => Control<Control>(form, name).Text;

        /// <summary>Calls an event handler of the form as a click would.</summary>
        public static void Click(object form, string handler, object sender = null)
        {
            form.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new[] { sender ?? form, null });
        }

        public static void PumpUntil(Func<bool> condition, int seconds, string what)
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, "Timed out waiting for " + what);
                if (Thread.CurrentThread == _uiThread)
                    Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        static Thread _uiThread;
        static readonly System.Collections.Concurrent.BlockingCollection<Action> _work = new System.Collections.Concurrent.BlockingCollection<Action>();

        /// <summary>
        /// Runs the test body on the one UI thread of the run, with a Windows Forms synchronization
        /// context, so awaits in the forms come back to the thread that pumps their messages.
        /// </summary>
        public static void OnUiThread(Action body)
        {
            lock (_work)
            {
                if (_uiThread == null)
                {
                    _uiThread = new Thread(() =>
                    {
                        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                        foreach (var work in _work.GetConsumingEnumerable())
                            work();
                    }) { IsBackground = true };
                    _uiThread.SetApartmentState(ApartmentState.STA);
                    _uiThread.Start();
                }
            }
            Exception failure = null;
            using (var done = new ManualResetEventSlim())
            {
                _work.Add(() =>
                {
                    try { body(); }
                    catch (Exception ex) { failure = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (failure != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public static MainForm OpenMainForm()
        {
            MainForm.sp = new SplashScreen();
            var form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>Waits for a refresh of the window to finish: the data service's label is written last.</summary>
        public static void WaitForRefresh(MainForm form)
        {
            PumpUntil(() => Text(form, "Data_Service_Status").Length > 0 && Text(form, "Data_Service_Status") != "CDS_Service_Status", 90, "the window's refresh");
        }
    }
}
