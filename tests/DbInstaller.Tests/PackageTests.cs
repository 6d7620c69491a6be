using System.IO.Compression;
using System.Net;
using System.ServiceProcess;
using VELROVIK.Codex.Codex365;

namespace DbInstaller.Tests
{
    /// <summary>Creating an installation package, installing it, and the crash report.</summary>
    [Collection("installer")]
    public class PackageTests
    {
        /// <summary>
        /// A second PostgreSQL service on data2, registered only by this class's constructor.
        /// </summary>
        const string InstallService = "codex365installtest";
        readonly InstallerFixture _fx;
        string PackageFolder => Path.Combine(_fx.Root, "package");
        string Package => Path.Combine(PackageFolder, Form_DBCreator.PackageFileName);

        public PackageTests(InstallerFixture fx)
        {
            _fx = fx;
            // The text starts with ",", so it is appended as one more entry of the services
            // object. Doubled braces come out as single ones. The entry runs as postgres, puts its
            // socket in /tmp and listens only on localhost.
            _fx.WriteServices(extra: $@",
  ""{InstallService}"": {{ ""pgCtl"": ""{Path.Combine(InstallerFixture.PgBin, "pg_ctl")}"", ""dataDirectory"": ""{fx.Root}/data2"", ""runAs"": ""postgres"", ""options"": ""-k /tmp -c listen_addresses=localhost"", ""logFile"": ""{fx.Root}/data2.log"" }}");
        }

        /// <summary>pg18config.json: the data folder and the PostgreSQL service the two forms work on.</summary>
        void UseDataDirectory(string dataDirectory, string service)
        {
            File.WriteAllText(Path.Combine(_fx.Root, "pg18config.json"),
                $"{{ \"codex365PGDataDir\": \"{dataDirectory}\", \"codex365PGInstanceServiceName\": \"{service}\" }}");
        }

        static string RunForm(Form form, string buttonHandler, string closeButton)
        {
            form.Show();
            Ui.Click(form, buttonHandler);
            // The Close button becomes enabled when the form's work has ended, whether it
            // succeeded or failed. Status_Label then holds the outcome.
            Ui.PumpUntil(() => Ui.Control<Button>(form, closeButton).Enabled, 120, form.Name);
            return Ui.Text(form, "Status_Label");
        }

        /// <summary>The package of the shared cluster (stopped for the time of packing), made once through Form_DBCreator.</summary>
        void EnsurePackage()
        {
            // The first test that needs the package makes it, and later tests reuse the file.
            if (File.Exists(Package))
                return;
            Directory.CreateDirectory(PackageFolder);
            DBCreatorDirectroyConfiguration.Instance.AssingNewConfiguraiton(new PGDBCreatorDirectoryContent { DB_ToDirectory = PackageFolder });
            UseDataDirectory(_fx.Data1, InstallerFixture.PgService);
            // The .bkp files are planted so the creator test can check that they are left out of
            // the archive.
            File.WriteAllText(Path.Combine(_fx.Data1, "postmaster.opts.bkp"), "backup");
            File.WriteAllText(Path.Combine(_fx.Data1, "postgresql.bkp"), "backup");
            // The cluster is stopped so its files are packed at rest. Stop returns before the
            // service has stopped, hence the wait.
            new ServiceController(InstallerFixture.PgService).Stop();
            Ui.PumpUntil(() => new ServiceController(InstallerFixture.PgService).Status == ServiceControllerStatus.Stopped, 60, "the cluster to stop");
            try
            {
                using (var form = new Form_DBCreator())
                    Assert.Equal("საინსტალაციო შეიქმნა: " + Package, RunForm(form, "Button_Create_Click", "Button_Close"));
            }
            finally
            {
                // The cluster is restarted even when packing fails, so later tests find it
                // running.
                _fx.EnsurePgRunning();
            }
        }

        [Fact]
        public void Creator_packs_the_data_folder_without_backup_files()
        {
            Ui.OnUiThread(EnsurePackage);
            using (var zip = ZipFile.OpenRead(Package))
            {
                var names = zip.Entries.Select(e => e.FullName).ToList();
                Assert.Contains("PG_VERSION", names);
                Assert.Contains("postgresql.conf", names);
                // Entries in subfolders use "/" as the separator.
                Assert.Contains("global/pg_control", names);
                Assert.DoesNotContain("postmaster.opts.bkp", names);
                Assert.DoesNotContain("postgresql.bkp", names);
            }
        }

        [Fact]
        public void Installer_unpacks_configures_and_starts_the_database()
        {
            var data2 = Path.Combine(_fx.Root, "data2");
            int port = InstallerFixture.FreePort();
            // The data service's answer to "read your licence again", on the port of the Workstation edition.
            var listener = new HttpListener();
            // The listener takes the data service's place on the Workstation port. It must be
            // listening before the install runs, or the installer's call would find nothing.
            listener.Prefixes.Add("http://localhost:7750/");
            listener.Start();
            // Only the first request is answered, with body "1", and its method and path are kept
            // for the assertion.
            var call = listener.GetContextAsync().ContinueWith(t =>
            {
                var request = t.Result.Request.HttpMethod + " " + t.Result.Request.Url.AbsolutePath;
                var body = System.Text.Encoding.UTF8.GetBytes("1");
                t.Result.Response.OutputStream.Write(body, 0, body.Length);
                t.Result.Response.Close();
                return request;
            });
            try
            {
                Ui.OnUiThread(() =>
                {
                    EnsurePackage();
                    DBInstallerDirectroyConfiguration.Instance.AssingNewConfiguraiton(new PGDBInstallerDirectoryContent { DB_FromDirectory = PackageFolder });
                    UseDataDirectory(data2, InstallService);
                    using (var form = new Form_DBInstaller())
                    {
                        // Non-default values, so the check of postgresql.conf proves the installer
                        // wrote them.
                        Ui.Control<NumericUpDown>(form, "Port_Value").Value = port;
                        Ui.Control<NumericUpDown>(form, "MaxConnections_Value").Value = 37;
                        Assert.Equal("ინსტალაცია დასრულდა", RunForm(form, "Button_Install_Click", "Button_Close"));
                    }
                });
                var conf = File.ReadAllLines(Path.Combine(data2, "postgresql.conf"));
                // Text after "#" and surrounding spaces are dropped, so "port = 5433  # note"
                // counts as "port = 5433".
                Assert.Contains($"port = {port}", conf.Select(l => l.Split('#')[0].Trim()));
                Assert.Contains("max_connections = 37", conf.Select(l => l.Split('#')[0].Trim()));
                Assert.Equal(ServiceControllerStatus.Running, new ServiceController(InstallService).Status);
                Assert.Equal(42, InstallerFixture.Sql(port, "SELECT id FROM installer_probe"));
                Assert.Equal(37, int.Parse((string)InstallerFixture.Sql(port, "SHOW max_connections")));
                // The timeout keeps a missing call from blocking the test forever on Result.
                Assert.True(call.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal("POST /configuration/db/postgres/rereadlicnese", call.Result);
            }
            finally
            {
                listener.Close();
                // check is false because a failed install may never have started the data2
                // cluster.
                InstallerFixture.AsPostgres(Path.Combine(InstallerFixture.PgBin, "pg_ctl"), $"stop -D {data2} -m fast", check: false);
            }
        }

        [Fact]
        public void Installer_refuses_a_missing_package()
        {
            Ui.OnUiThread(() =>
            {
                var empty = Path.Combine(_fx.Root, "no-package");
                Directory.CreateDirectory(empty);
                var data3 = Path.Combine(_fx.Root, "data3");
                DBInstallerDirectroyConfiguration.Instance.AssingNewConfiguraiton(new PGDBInstallerDirectoryContent { DB_FromDirectory = empty });
                UseDataDirectory(data3, InstallService);
                using (var form = new Form_DBInstaller())
                {
                    var status = RunForm(form, "Button_Install_Click", "Button_Close");
                    Assert.StartsWith("შეცდომა: ", status);
                    Assert.Contains(Form_DBCreator.PackageFileName, status);
                }
                // A refused install must leave no data folder behind.
                Assert.False(Directory.Exists(data3));
            });
        }

        [Fact]
        public void Exception_on_the_ui_thread_opens_the_error_report_and_its_choice_is_followed()
        {
            Ui.OnUiThread(() =>
            {
                // The handler is taken by reflection from Program's private static method, so the
                // test runs the program's own handler.
                var handler = (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler),
                    typeof(Program).GetMethod("Application_UnhandledExecptionCatcher", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static));
                string report = null;
                // A Forms timer ticks on the UI thread, so it still fires inside the report's
                // modal loop.
                var driver = new System.Windows.Forms.Timer { Interval = 100 };
                // Plays the user in the report's modal loop: reads it, then chooses to exit.
                driver.Tick += (s, e) =>
                {
                    var open = Application.OpenForms.OfType<ErrorReport>().FirstOrDefault();
                    if (open == null)
                        return;
                    // The timer is stopped before clicking, so a later tick cannot act on the
                    // report a second time.
                    driver.Stop();
                    report = Ui.Text(open, "Details_TextBox");
                    Ui.Control<Button>(open, "Button_Exit").PerformClick();
                };
                Application.ThreadException += handler;
                try
                {
                    using (var form = Ui.OpenMainForm())
                    {
                        Ui.WaitForRefresh(form);
                        CloseReason? closed = null;
                        form.FormClosing += (s, e) => closed = e.CloseReason;
                        driver.Start();
                        bool thrown = false;
                        // The flag makes the paint throw only once. Repaints during the report
                        // would otherwise keep throwing.
                        form.Paint += (s, e) => { if (!thrown) { thrown = true; throw new InvalidOperationException("crash on the UI thread"); } };
                        form.Invalidate();
                        Ui.PumpUntil(() => closed != null, 60, "the program to exit");
                        // ApplicationExitCall shows that the exit choice closed the form through
                        // Application.Exit.
                        Assert.Equal(CloseReason.ApplicationExitCall, closed);
                    }
                    Assert.Contains("crash on the UI thread", report);
                }
                finally
                {
                    // The handler is removed so that exceptions in later tests do not reach it.
                    Application.ThreadException -= handler;
                    driver.Dispose();
                }
            });
        }
    }
}
