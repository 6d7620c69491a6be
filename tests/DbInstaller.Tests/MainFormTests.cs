using System.ServiceProcess;
using VELROVIK.Codex.Codex365;
using VELROVIK.Codex.Codex365.AppStateManagement;
using VELROVIK.Codex.Codex365.Caller;

namespace DbInstaller.Tests
{
    /// <summary>The main window's jobs: services' state, start and stop, dashboard, refresh.</summary>
    [Collection("installer")]
    public class MainFormTests
    {
        /// <summary>
        /// Each test builds its own instance, so the constructor runs before every test in the
        /// class.
        /// </summary>
        readonly InstallerFixture _fx;

        public MainFormTests(InstallerFixture fx)
        {
            _fx = fx;
            // The services file and the shared cluster are reset before each test, because earlier
            // tests leave PostgreSQL stopped (PG_Stop, pg_ctl stop, packing).
            _fx.WriteServices();
            _fx.EnsurePgRunning();
        }

        static void Refresh(MainForm form, string handler, object sender = null)
        {
            // The data service label is blanked so that the text read afterwards must come from
            // this refresh and not from the one before.
            Ui.Control<Label>(form, "Data_Service_Status").Text = "";
            Ui.Click(form, handler, sender);
            Ui.WaitForRefresh(form);
        }

        [Fact]
        public void Window_shows_the_running_postgresql_service_and_its_server()
        {
            Ui.OnUiThread(() =>
            {
                using (var form = Ui.OpenMainForm())
                {
                    Ui.WaitForRefresh(form);
                    Assert.Equal($"The service '{InstallerFixture.PgService}' is running", Ui.Text(form, "Postgres_Service_Status"));
                    Assert.StartsWith("PostgreSQL 15", Ui.Text(form, "InfoValueLabel_ProductVersion"));
                    Assert.Equal($"Host: localhost Port: {_fx.Port1}", Ui.Text(form, "InfoValueLabel_PortInfoName"));
                    Assert.Equal("Data dir: " + _fx.Data1, Ui.Text(form, "InfoValueLabel_DataDirectory"));
                    Assert.True(Ui.Control<LinkLabel>(form, "PG_Stop").Enabled);
                    Assert.False(Ui.Control<LinkLabel>(form, "PG_Start").Enabled);
                }
                // The Server edition's services are not in the service list: not installed.
                db_installer_app.state.ProductSKU = 128;
                // ProductSKU is global state shared by the whole collection, so it goes back to 1
                // even when an assertion fails.
                try
                {
                    using (var form = Ui.OpenMainForm())
                    {
                        Ui.WaitForRefresh(form);
                        // The two messages differ: only the PostgreSQL one puts the service name
                        // in quotes, and the assertions match each exactly.
                        Assert.Equal("!!! Service 'codex365postgresql18-server' is not installed", Ui.Text(form, "Postgres_Service_Status"));
                        Assert.Equal("!!! Service codex365dataservice-server is not installed", Ui.Text(form, "Data_Service_Status"));
                        Assert.False(Ui.Control<LinkLabel>(form, "PG_Start").Enabled);
                    }
                }
                finally
                {
                    db_installer_app.state.ProductSKU = 1;
                }
            });
        }

        [Fact]
        public void Window_shows_the_data_service_state()
        {
            Ui.OnUiThread(() =>
            {
                using (var form = Ui.OpenMainForm())
                {
                    Ui.WaitForRefresh(form);
                    // Nothing in the constructor starts the data service, so it is expected
                    // stopped with only Start offered.
                    Assert.Equal($"The service '{InstallerFixture.DataService}' is not running", Ui.Text(form, "Data_Service_Status"));
                    Assert.True(Ui.Control<LinkLabel>(form, "DS_Start").Enabled);
                    Assert.False(Ui.Control<LinkLabel>(form, "DS_Stop").Enabled);
                }
            });
        }

        [Fact]
        public void Links_stop_and_start_postgresql_and_the_data_service()
        {
            Ui.OnUiThread(() =>
            {
                using (var form = Ui.OpenMainForm())
                {
                    Ui.WaitForRefresh(form);
                    Refresh(form, "PG_Stop_LinkClicked");
                    Assert.Equal($"The service '{InstallerFixture.PgService}' is not running", Ui.Text(form, "Postgres_Service_Status"));
                    // The port check shows the cluster really stopped, not just that the label
                    // changed.
                    Assert.False(InstallerFixture.Answers(_fx.Port1));

                    Refresh(form, "PG_Start_LinkClicked");
                    Assert.Equal($"The service '{InstallerFixture.PgService}' is running", Ui.Text(form, "Postgres_Service_Status"));
                    Assert.Equal(1, InstallerFixture.Sql(_fx.Port1, "SELECT 1"));

                    Refresh(form, "DS_Start_LinkClicked");
                    Assert.Equal($"The service '{InstallerFixture.DataService}' is running", Ui.Text(form, "Data_Service_Status"));
                    // The service writes its process id to a .pid file under Root, and that
                    // process's command line must contain "sleep".
                    var pid = File.ReadAllText(Path.Combine(_fx.Root, InstallerFixture.DataService + ".pid")).Trim();
                    Assert.Contains("sleep", File.ReadAllText($"/proc/{pid}/cmdline"));

                    Refresh(form, "DS_Stop_LinkClicked");
                    Assert.Equal($"The service '{InstallerFixture.DataService}' is not running", Ui.Text(form, "Data_Service_Status"));
                    // A stopped process may linger as a zombie until it is reaped. State "Z" after
                    // the ")" in /proc/<pid>/stat counts as ended, as does a missing /proc entry.
                    Ui.PumpUntil(() => !File.Exists($"/proc/{pid}/cmdline") || File.ReadAllText($"/proc/{pid}/stat").Contains(") Z"), 30, "the data service's process to end");
                }
            });
        }

        [Fact]
        public void Dashboard_link_opens_the_data_service_of_the_edition()
        {
            Ui.OnUiThread(() =>
            {
                using (var form = Ui.OpenMainForm())
                {
                    Ui.WaitForRefresh(form);
                    // The link is seen whole: as high as its text, inside the panel that holds it.
                    var link = Ui.Control<LinkLabel>(form, "DashboardLink");
                    Assert.True(link.Height >= link.PreferredHeight && link.Bottom <= link.Parent.Height, link.Bounds.ToString());
                    // A file left by an earlier run would satisfy the wait at once, so it is
                    // removed first.
                    var opened = Path.Combine(_fx.Root, "opened.txt");
                    File.Delete(opened);
                    Ui.Click(form, "DashboardLink_LinkClicked");
                    // The file can exist before its text is written, so the wait also requires it
                    // to be non-empty.
                    Ui.PumpUntil(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0, 30, "xdg-open");
                    // SKU 1 maps to port 7750 (see Dashboard_port_follows_the_sku).
                    Assert.Equal("http://localhost:7750", File.ReadAllText(opened).Trim());
                }
            });
        }

        [Fact]
        public void Manual_refresh_shows_changes_made_outside_the_window()
        {
            Ui.OnUiThread(() =>
            {
                using (var form = Ui.OpenMainForm())
                {
                    Ui.WaitForRefresh(form);
                    Assert.Equal($"The service '{InstallerFixture.PgService}' is running", Ui.Text(form, "Postgres_Service_Status"));
                    // Both changes are made behind the window's back, so only the manual refresh
                    // can reveal them.
                    InstallerFixture.AsPostgres(Path.Combine(InstallerFixture.PgBin, "pg_ctl"), $"stop -D {_fx.Data1} -m fast");
                    new ServiceController(InstallerFixture.DataService).Start();
                    try
                    {
                        Refresh(form, "PostgresService_Icon_Click");
                        Assert.Equal($"The service '{InstallerFixture.PgService}' is not running", Ui.Text(form, "Postgres_Service_Status"));
                        Assert.Equal($"The service '{InstallerFixture.DataService}' is running", Ui.Text(form, "Data_Service_Status"));
                    }
                    finally
                    {
                        // The data service is stopped again because other tests expect to find it
                        // not running.
                        new ServiceController(InstallerFixture.DataService).Stop();
                    }
                }
            });
        }

        [Fact]
        public void Dashboard_port_follows_the_sku()
        {
            try
            {
                // SKUs 1 and 0 give the same port; 128 gives 7770 and 32 gives 7700.
                foreach (var (sku, port) in new[] { (1, 7750), (128, 7770), (32, 7700), (0, 7750) })
                {
                    db_installer_app.state.ProductSKU = sku;
                    Assert.Equal(port, Codex365DataServerCallers.instance.get_DataServicePort());
                }
            }
            finally
            {
                db_installer_app.state.ProductSKU = 1;
            }
        }
    }
}
