/*
 * Shows a fixed-size status window for two services, the PostgreSQL one and the data service, and
 * lets the user start or stop each, open the database install and create dialogs, and open a local
 * dashboard in the browser. On load, after each dialog and after each start/stop or header click,
 * LoadInformationRefresh reads each service's ServiceControllerStatus. Three parallel lookups turn
 * that status into a glyph, a colour and a sentence, and one more enables the Start/Stop links
 * that suit it. Only when the PostgreSQL service is installed does it open a connection built by
 * GenerationConnectionString to query version, port and data directory. InitializeComponent builds
 * the layout in logical units and AdjustDPI then rescales it, so AdjustDPI must run after it.
 */
using System.Diagnostics;
using VELROVIK.Codex.Codex365.AppStateManagement;
using VELROVIK.Codex.Codex365.Caller;
using VELROVIK.Codex.Codex365.Configurations;
using System.Reflection;
using VELROVIK.Codex.Codex365.Postgres;
using VELROVIK.Codex.Codex365.Properties;
using Npgsql;
using VELROVIK.Codex.Windows.Forms;
using System.Data.Common;
using System;
using System.ComponentModel;
using System.IO.Compression;
using System.Net.Http;
using System.Threading.Tasks;
using VELROVIK.Codex.Codex365;
using System.ServiceProcess;
using System.Text.Json.Nodes;

namespace VELROVIK.Codex.Codex365
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Splash screen shared with the code that starts the app; it must be assigned before this
        /// form loads, because MainForm_Load reads its Visible property without a null check.
        /// </summary>
        public static SplashScreen sp;
        /// <summary>
        /// Status glyphs, drawn as glyphs because the icon labels use the "Segoe MDL2 Assets" font
        /// set in InitializeComponent; GetServiceStatusICON picks among them.
        /// </summary>
        string Icon_Refresh = char.ConvertFromUtf32(0xE117).ToString();
        string Icon_Play = char.ConvertFromUtf32(0xE102).ToString();
        string Icon_OK = char.ConvertFromUtf32(0xE001).ToString();
        string Icon_Pause = char.ConvertFromUtf32(0xE103).ToString();
        string Icon_Cross = char.ConvertFromUtf32(0xE106).ToString();
        string Icon_Stop = char.ConvertFromUtf32(0xE004).ToString();

        /// <summary>
        /// Status colours returned by GetServiceStatusColor: green for running or starting, red for
        /// stopped or stopping, orange for paused.
        /// </summary>
        Color Orange_Light = Color.FromArgb(234, 67, 0);
        Color Dark_Red = Color.FromArgb(168, 0, 0);
        Color Dark_Green = Color.FromArgb(16, 124, 16);

        /// <summary>
        /// InitializeComponent has to come first, since every control touched below is created
        /// there.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // The port shown here comes from the same getter DashboardLink_LinkClicked uses, so
            // the text and the opened address agree.
            DashboardLink.Text = $"Codex 365 Data Service Dashboard ( http://localhost:{Codex365DataServerCallers.instance.get_DataServicePort()})";
            DataService_Icon.Text = Icon_Refresh;
            PostgresService_Icon.Text = Icon_Refresh;
            AdjustDPI();

            // Any SKU value other than 32 both hides and disables the create button, so it can't
            // be reached by keyboard either.
            if (db_installer_app.state.ProductSKU != 32)
            {
                Button_DBCreate.Visible = false;
                Button_DBCreate.Enabled = false;
            }
        }


        #region DPI
        /// <summary>
        /// Scales each side from 96-DPI logical units to the form's current DPI; at 144 DPI a
        /// 48-unit value becomes 72 pixels.
        /// </summary>
        Padding CodexDPIPading(int left, int top, int right, int bottom)
        {
            return new Padding(LogicalToDeviceUnits(left), LogicalToDeviceUnits(top), LogicalToDeviceUnits(right), LogicalToDeviceUnits(bottom));
        }

        Padding CodexDPIPading(Padding padding)
        {
            return new Padding(LogicalToDeviceUnits(padding.Left), LogicalToDeviceUnits(padding.Top), LogicalToDeviceUnits(padding.Right), LogicalToDeviceUnits(padding.Bottom));
        }

        Size CodexDPISize(int width, int height)
        {
            return new Size(LogicalToDeviceUnits(width), LogicalToDeviceUnits(height));
        }

        Size CodexDPISize(Size size)
        {
            return new Size(LogicalToDeviceUnits(size.Width), LogicalToDeviceUnits(size.Height));
        }


        /// <summary>
        /// Picks the logo bitmap by DeviceDpi range: 120 gives CBlu48, 144 gives CBlu64, 192 or
        /// anything above 200 gives CBlu96. Values below 96 fall through to CBlu48.
        /// </summary>
        public Bitmap GetCodexLeftIcon(int dpi = 96)
        {
            if (DeviceDpi >= 96 && DeviceDpi <= 125)
            {
                return VELROVIK.Codex.Codex365.Properties.Resources.CBlu48;
            }
            else if (DeviceDpi > 125 && DeviceDpi <= 150)
            {
                return VELROVIK.Codex.Codex365.Properties.Resources.CBlu64;
            }
            else if (DeviceDpi > 150 && DeviceDpi <= 200)
            {
                return VELROVIK.Codex.Codex365.Properties.Resources.CBlu96;
            }
            else if (DeviceDpi > 200)
            {
                return VELROVIK.Codex.Codex365.Properties.Resources.CBlu96;
            }
            return VELROVIK.Codex.Codex365.Properties.Resources.CBlu48;
        }
        /// <summary>
        /// Re-applies designer sizes in device pixels. SuspendLayout and ResumeLayout wrap the
        /// changes so the form lays out once instead of after every assignment.
        /// </summary>
        public void AdjustDPI()
        {
            SuspendLayout();
            #region 0. Панель кодекс
            this.Codex_Panel1.Height = LogicalToDeviceUnits(67);
            this.Top_Panel_icon.Margin = CodexDPIPading(19, 5, 3, 0);
            this.CodexLogoImage.Image = this.GetCodexLeftIcon(DeviceDpi);
            this.CodexLogoImage.Size = CodexDPISize(48, 48);
            this.CodexLogoImage.Margin = CodexDPIPading(3, 3, 16, 3);
            #endregion
            #region 1. панель с версиями

            this.Version_Info.Margin = CodexDPIPading(12, 8, 3, 12);
            #endregion
            #region 2.
            #endregion
            #region 3.
            this.label9.Padding = CodexDPIPading(3, 5, 3, 0);
            this.label8.Padding = CodexDPIPading(3, 5, 3, 0);
            this.PostgresService_Icon.Margin = CodexDPIPading(19, 5, 3, 0);
            this.DataService_Icon.Margin = CodexDPIPading(19, 5, 3, 0);

            this.Postgres_Service_Status.Margin = CodexDPIPading(12, 3, 3, 3);
            this.InfoValueLabel_PortInfoName.Margin = CodexDPIPading(12, 3, 3, 3);
            this.InfoValueLabel_ProductVersion.Margin = CodexDPIPading(12, 3, 3, 3);
            this.InfoValueLabel_DataDirectory.Margin = CodexDPIPading(12, 3, 3, 3);
            this.Data_Service_Status.Margin = CodexDPIPading(12, 3, 3, 3);

            this.PG_Start.Margin = CodexDPIPading(14, 0, 14, 0);
            this.PG_Stop.Margin = CodexDPIPading(14, 0, 14, 0);
            this.DS_Start.Margin = CodexDPIPading(14, 0, 14, 0);
            this.DS_Stop.Margin = CodexDPIPading(14, 0, 14, 0);

            this.tableLayoutPanel1.Margin = CodexDPIPading(3, 3, 3, 3);
            this.tableLayoutPanel1.Height = LogicalToDeviceUnits(207);
            // Indexes 5 and 8 are the two absolute 20-unit spacer rows added in
            // InitializeComponent; reordering those RowStyles would make these lines resize the
            // wrong rows.
            this.tableLayoutPanel1.RowStyles[5].Height = LogicalToDeviceUnits(20);
            this.tableLayoutPanel1.RowStyles[8].Height = LogicalToDeviceUnits(20);
            #endregion
            #region 4.
            this.Button_DBCreate.Margin = CodexDPIPading(12, 12, 12, 12);
            this.Button_DBInstall.Margin = CodexDPIPading(12,12, 12, 12);
            this.Button_DBInstall.Size= CodexDPISize(309, 32);
            this.Button_DBCreate.Size = CodexDPISize(309, 32);
            #endregion
            #region 5.
            this.CopyrightLabel.Margin = CodexDPIPading(12,0,2,3);
            #endregion

            this.DashboardLink.Margin = CodexDPIPading(14, 0, 14, 0);
            #region Low Corrections
            // Assigned after the 207 above, so this 240 is the height that takes effect.
            this.tableLayoutPanel1.Height = LogicalToDeviceUnits(240);//@ на строчку больше
            this.Size = CodexDPISize(687, 495);// на строчку больше
            #endregion
            ResumeLayout();
        }
        #endregion
        /// <summary>
        /// Builds an Npgsql keyword=value connection string from the configured user, password,
        /// host and port. User, password and host are trimmed, so stray spaces in the configuration
        /// don't reach the driver. It always targets the "postgres" database, keeps at least one
        /// pooled connection, allows 60 seconds per command and uses 131072-byte (128 KiB) read and
        /// write buffers.
        /// </summary>
        string GenerationConnectionString()
        {
            string basePartCS =
               $"Username = {PGConfiguration.Instance.get_PostgresUser().Trim()}; "
               + $"Password = {PGConfiguration.Instance.get_PostgresPassword().Trim()} ; "
               + $"Host = {PGConfiguration.Instance.get_PostgresHost().Trim()}; "
               + $"Port = {PGConfiguration.Instance.get_PostgresPort().ToString()}; "
               ;

            string addictionalePartCS = "Database = postgres; Pooling = true; Command Timeout = 60; Read Buffer Size = 131072; Write Buffer Size = 131072; Minimum Pool Size = 1;";
            return basePartCS + addictionalePartCS;
        }
        /// <summary>
        /// Runs as an async void event handler, so the UI stays responsive while the service checks
        /// and database queries in LoadInformationRefresh are awaited.
        /// </summary>
        private async void MainForm_Load(object sender, EventArgs e)
        {

            if (sp.Visible == true)
            {
                sp.Hide();
            }
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Shows the SKU text next to the version of this executing assembly.
            Version_Info.Text = $" {db_installer_app.state.ProductSKUString} : { assembly.GetName().Version.ToString()} ";
            await LoadInformationRefresh();
        }

        /// <summary>
        /// Resets the four PostgreSQL labels to a placeholder, then fills them from live data. This
        /// is the single refresh path used by load, by both dialogs, by the start/stop links and by
        /// the header and icon clicks.
        /// </summary>
        async Task LoadInformationRefresh()
        {
            string tempString = "connecting ... ";
            Postgres_Service_Status.Text = tempString;
            InfoValueLabel_ProductVersion.Text = tempString;
            InfoValueLabel_PortInfoName.Text = tempString;
            InfoValueLabel_DataDirectory.Text = tempString;


            // The return value gates the database queries: with no installed service there is
            // nothing to connect to, so those labels keep the placeholder.
            bool pg_applying = RefreshDataAboutPGService();
            if (pg_applying)
            {
                PGInformation pgInformation = new PGInformation(GenerationConnectionString());
                // A gray refresh glyph marks the queries as in progress until the second status
                // read below replaces it.
                PostgresService_Icon.Text = Icon_Refresh;
                PostgresService_Icon.ForeColor = Color.Gray;
                // Each query has its own try, so a failure to get the version still lets the port
                // and data directory queries run.
                try
                {
                    tempString = await pgInformation.GetVersion();
                    InfoValueLabel_ProductVersion.Text = tempString;
                }
                catch { tempString = "Can't connect"; }
                try
                {
                    tempString = await pgInformation.GetPort();
                    InfoValueLabel_PortInfoName.Text = "Host: localhost Port: " + tempString;
                }
                catch { tempString = "Can't connect"; }
                try
                {
                    tempString = await pgInformation.GetDataDirectory();
                    InfoValueLabel_DataDirectory.Text = "Data dir: " + tempString;
                }
                catch { tempString = "Can't connect"; }
                // Read a second time so the icon, status text and buttons reflect the service
                // state after the awaited queries, replacing the gray in-progress glyph.
                RefreshDataAboutPGService();
            }
            RefreshDataAboutDataService();
        }

        /// <summary>
        /// Looks up whether the PostgreSQL service is installed and, if so, turns its current
        /// status into icon, colour, text and button states. Returns true only when installed.
        /// </summary>
        bool RefreshDataAboutPGService()
        {
            PostgresService postgresService = new PostgresService("");
            bool installed = false;
            string pgServiceName = CodexStaticDataConfiguration.Instance.get_PostgreSQLWindowsServiceName();
            if (postgresService.isInstalled() == true)
            {
                installed = true;
                // Overwritten a few lines below by the status sentence; it only stands until
                // GetServiceStatusString is applied.
                Postgres_Service_Status.Text = "Service '" + pgServiceName + "' in installed";
                Postgres_Service_Status.ForeColor = Color.Black;
                var status = postgresService.ServiceStatus();
                PostgresService_Icon.Text = GetServiceStatusICON(status);
                PostgresService_Icon.ForeColor = GetServiceStatusColor(status);
                Postgres_Service_Status.Text = GetServiceStatusString(status, pgServiceName);
                Postgres_Service_Status.ForeColor = GetServiceStatusColor(status);

                PGService_ServiceButton(status);
            }
            else
            {

                Postgres_Service_Status.Text = "!!! Service '" + pgServiceName + "' is not installed";
                PostgresService_Icon.Text = Icon_Cross;
                PostgresService_Icon.ForeColor = Color.FromArgb(192, 0, 0);
                Postgres_Service_Status.ForeColor = Color.FromArgb(192, 0, 0);
                // ContinuePending is passed only because it disables both Start and Stop, which is
                // what a missing service needs.
                PGService_ServiceButton(ServiceControllerStatus.ContinuePending);
            }
            return installed;
        }

        /// <summary>
        /// Same steps as RefreshDataAboutPGService, applied to the data service and its own
        /// controls. Its result is not used by LoadInformationRefresh.
        /// </summary>
        bool RefreshDataAboutDataService()
        {
            LanbeTraService codexService = new LanbeTraService();
            bool installed = false;
            string cdsServiceName = CodexStaticDataConfiguration.Instance.get_DataServiceWindowsServiceName();
            if (codexService.isInstalled() == true)
            {

                installed = true;
                Data_Service_Status.Text = "Service '" + cdsServiceName + "' in installed";
                Data_Service_Status.ForeColor = Color.Black;
                var status = codexService.ServiceStatus();

                DataService_Icon.Text = GetServiceStatusICON(status);
                DataService_Icon.ForeColor = GetServiceStatusColor(status);

                Data_Service_Status.Text = GetServiceStatusString(status, cdsServiceName);
                Data_Service_Status.ForeColor = GetServiceStatusColor(status);
                DataService_ServiceButton(status);
            }
            else
            {
                Data_Service_Status.Text = "!!! Service " + cdsServiceName + " is not installed";
                DataService_Icon.Text = Icon_Cross;
                DataService_Icon.ForeColor = Color.FromArgb(192, 0, 0);
                Data_Service_Status.ForeColor = Color.FromArgb(192, 0, 0);
                // As with PostgreSQL, ContinuePending is used here only to disable both links.
                DataService_ServiceButton(ServiceControllerStatus.ContinuePending);
            }
            return installed;
        }
        /// <summary>
        /// Maps each status to a sentence naming the service; for example, Paused with name "X"
        /// gives "The service 'X' is paused". Any status not listed falls to the final return.
        /// </summary>
        string GetServiceStatusString(ServiceControllerStatus status, string service_name)
        {
            if (status == ServiceControllerStatus.StartPending)
                return "The service '" + service_name + "' is starting ...";
            else if (status == ServiceControllerStatus.ContinuePending)
                return "The service '" + service_name + "' continue is pending ...";
            else if (status == ServiceControllerStatus.Running)
                return "The service '" + service_name + "' is running";
            else if (status == ServiceControllerStatus.StopPending)
                return "The service '" + service_name + "' is stopping ...";
            else if (status == ServiceControllerStatus.Stopped)
                return "The service '" + service_name + "' is not running";
            else if (status == ServiceControllerStatus.Paused)
                return "The service '" + service_name + "' is paused";
            else if (status == ServiceControllerStatus.PausePending)
                return "The service '" + service_name + "' pause is pending";
            return "Unknow !!";
        }
        /// <summary>
        /// Groups states by direction: starting or running is green, stopping or stopped is red,
        /// paused or pausing is orange, and anything else is gray.
        /// </summary>
        Color GetServiceStatusColor(ServiceControllerStatus status)
        {
            if (status == ServiceControllerStatus.StartPending)
                return Dark_Green;
            else if (status == ServiceControllerStatus.ContinuePending)
                return Dark_Green;
            else if (status == ServiceControllerStatus.Running)
                return Dark_Green;
            else if (status == ServiceControllerStatus.StopPending)
                return Dark_Red;
            else if (status == ServiceControllerStatus.Stopped)
                return Dark_Red;
            else if (status == ServiceControllerStatus.Paused)
                return Orange_Light;
            else if (status == ServiceControllerStatus.PausePending)
                return Orange_Light;
            return Color.Gray;
        }
        /// <summary>
        /// Every pending state shares the refresh glyph; only settled states (running, stopped,
        /// paused) get their own glyph, and any other value gets "...".
        /// </summary>
        string GetServiceStatusICON(ServiceControllerStatus status)
        {
            if (status == ServiceControllerStatus.StartPending)
                return Icon_Refresh;
            else if (status == ServiceControllerStatus.ContinuePending)
                return Icon_Refresh;
            else if (status == ServiceControllerStatus.Running)
                return Icon_Play;
            else if (status == ServiceControllerStatus.StopPending)
                return Icon_Refresh;
            else if (status == ServiceControllerStatus.Stopped)
                return Icon_Stop;
            else if (status == ServiceControllerStatus.Paused)
                return Icon_Pause;
            else if (status == ServiceControllerStatus.PausePending)
                return Icon_Refresh;
            return "...";
        }
        /// <summary>
        /// Enables only the actions valid for the status: Running allows Stop only, Stopped allows
        /// Start only, Paused allows both, and every pending state allows neither.
        /// </summary>
        void DataService_ServiceButton(ServiceControllerStatus status)
        {
            if (status == ServiceControllerStatus.StartPending)
            {
                DS_Start.Enabled = false;
                DS_Stop.Enabled = false;
            }
            else if (status == ServiceControllerStatus.ContinuePending)
            {
                DS_Start.Enabled = false;
                DS_Stop.Enabled = false;
            }
            else if (status == ServiceControllerStatus.Running)
            {
                DS_Start.Enabled = false;
                DS_Stop.Enabled = true;
            }
            else if (status == ServiceControllerStatus.StopPending)
            {
                DS_Start.Enabled = false;
                DS_Stop.Enabled = false;

            }
            else if (status == ServiceControllerStatus.Stopped)
            {
                DS_Start.Enabled = true;
                DS_Stop.Enabled = false;

            }
            else if (status == ServiceControllerStatus.Paused)
            {
                DS_Start.Enabled = true;
                DS_Stop.Enabled = true;

            }
            else if (status == ServiceControllerStatus.PausePending)
            {
                DS_Start.Enabled = false;
                DS_Stop.Enabled = false;

            }
            // The link area is reset to the whole text so the full label stays clickable whatever
            // its text.
            DS_Start.LinkArea = new LinkArea(0, DS_Start.Text.Length);
            DS_Start.AutoSize = false; DS_Start.AutoSize = true;// hack 
            DS_Stop.LinkArea = new LinkArea(0, DS_Stop.Text.Length);
            DS_Stop.AutoSize = false; DS_Stop.AutoSize = true;//hack

        }

        /// <summary>
        /// Same state-to-button rules as DataService_ServiceButton, applied to the PostgreSQL
        /// links.
        /// </summary>
        void PGService_ServiceButton(ServiceControllerStatus status)
        {
            if (status == ServiceControllerStatus.StartPending)
            {
                PG_Start.Enabled = false;
                PG_Stop.Enabled = false;
            }
            else if (status == ServiceControllerStatus.ContinuePending)//5
            {
                PG_Start.Enabled = false;
                PG_Stop.Enabled = false;
            }
            else if (status == ServiceControllerStatus.Running)
            {
                PG_Start.Enabled = false;
                PG_Stop.Enabled = true;
            }
            else if (status == ServiceControllerStatus.StopPending)
            {
                PG_Start.Enabled = false;
                PG_Stop.Enabled = false;
            }
            else if (status == ServiceControllerStatus.Stopped)
            {
                PG_Start.Enabled = true;
                PG_Stop.Enabled = false;
            }
            else if (status == ServiceControllerStatus.Paused)
            {
                PG_Start.Enabled = true;
                PG_Stop.Enabled = true;
            }
            else if (status == ServiceControllerStatus.PausePending)
            {
                PG_Start.Enabled = false;
                PG_Stop.Enabled = false;
            }
            PG_Start.AutoSize = false; PG_Start.AutoSize = true;// hack 
            PG_Stop.AutoSize = false; PG_Stop.AutoSize = true;
            tableLayoutPanel1.Invalidate();//перерисовка таблицы т.к. есть ошибка перерисовки при разных DPI
        }


        //UNUSED
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }


        /// <summary>
        /// ShowDialog blocks until the installer dialog closes, so the refresh afterwards shows
        /// whatever the installer changed.
        /// </summary>
        private async void Button_Next_Click(object sender, EventArgs e)
        {
            Form_DBInstaller form_Installer = new Form_DBInstaller();
            form_Installer.ShowDialog();
            await LoadInformationRefresh();
        }

        /// <summary>
        /// Wired to the create button, which the constructor hides for most SKUs; the refresh runs
        /// after the creator dialog closes.
        /// </summary>
        private async void button1_Click(object sender, EventArgs e)
        {
            Form_DBCreator db_creator = new Form_DBCreator();
            db_creator.ShowDialog();
            await LoadInformationRefresh();
        }


        /// <summary>
        /// Awaits the start call before refreshing, so the status read afterwards sees the result
        /// of the start request.
        /// </summary>
        private async void PG_Start_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //старт
            PostgresService service = new PostgresService("");
            await service.SartServiceAsync();
            await LoadInformationRefresh();
        }

        /// <summary>
        /// Awaits the stop call, then refreshes labels and buttons from the new state.
        /// </summary>
        private async void PG_Stop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ///стоп
            PostgresService service = new PostgresService("");
            await service.StopServiceAsync();
            await LoadInformationRefresh();
        }

        /// <summary>
        /// Data service counterpart of PG_Start_LinkClicked: start, then refresh.
        /// </summary>
        private async void DS_Start_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //старт
            LanbeTraService service = new LanbeTraService();
            await service.SartServiceAsync();
            await LoadInformationRefresh();
        }

        /// <summary>
        /// Data service counterpart of PG_Stop_LinkClicked: stop, then refresh.
        /// </summary>
        private async void DS_Stop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            /// стоп
            LanbeTraService service = new LanbeTraService();
            await service.StopServiceAsync();
            await LoadInformationRefresh();
        }

        /// <summary>
        /// Clicking either status icon or either section header reruns the full refresh, giving the
        /// user a manual reload.
        /// </summary>
        private async void PostgresService_Icon_Click(object sender, EventArgs e)
        {
            await LoadInformationRefresh();
        }

        private async void label9_Click(object sender, EventArgs e)
        {
            await LoadInformationRefresh();
        }

        private async void label8_Click(object sender, EventArgs e)
        {
            await LoadInformationRefresh();
        }

        private async void DataService_Icon_Click(object sender, EventArgs e)
        {
            await LoadInformationRefresh();
        }

        private void DashboardLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The port is read again at click time rather than parsed from the link text.
            int port = Codex365DataServerCallers.instance.get_DataServicePort();

            // UseShellExecute must be true on .NET for a URL to open in the default browser;
            // without it Process.Start tries to run the URL as a file. Mono 6.8's shell execute finds
            // xdg-open but never runs it, so under Mono the URL goes to xdg-open directly.
            if (Type.GetType("Mono.Runtime") != null)
            {
                Process.Start(new ProcessStartInfo("xdg-open", $"http://localhost:{port}") { UseShellExecute = false });
            }
            else
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = $"http://localhost:{port}",
                    UseShellExecute = true
                });
            }
        }





        #region Auto-Generated 
        /// <summary>
        /// Standard designer dispose: components is disposed only on an explicit Dispose, not from
        /// a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-built layout. In tableLayoutPanel1, rows 0 to 4 hold the PostgreSQL header,
        /// status, port, version and data directory, row 5 is a spacer, rows 6 and 7 hold the data
        /// service header and status, and row 8 holds the dashboard link. Columns 0, 3 and 4 hold
        /// the icon, Start and Stop. Top-docked panels stack in reverse order of Controls.Add, so
        /// Codex_Panel1, added last, sits at the top; changing the add order changes the vertical
        /// order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            PostgresService_Icon = new Label();
            CodexTableLayutPanel5 = new Windows.Forms.CodexTableLayutPanel();
            CopyrightLabel = new Label();
            Version_Info = new Label();
            codexTableLayutPanel3 = new Windows.Forms.CodexTableLayutPanel();
            Line_Panel = new Panel();
            label8 = new Label();
            Codex_Panel1 = new Panel();
            codexTableLayutPanel7 = new Windows.Forms.CodexTableLayutPanel();
            Top_Panel_icon = new Label();
            label5 = new Label();
            tableLayoutPanel5 = new TableLayoutPanel();
            CodexLogoImage = new PictureBox();
            label9 = new Label();
            Button_DBInstall = new Button();
            Button_DBCreate = new Button();
            tableLayoutPanel1 = new TableLayoutPanel();
            Data_Service_Status = new Label();
            DS_Stop = new LinkLabel();
            DS_Start = new LinkLabel();
            DataService_Icon = new Label();
            PG_Stop = new LinkLabel();
            InfoValueLabel_DataDirectory = new Label();
            Postgres_Service_Status = new Label();
            InfoValueLabel_ProductVersion = new Label();
            InfoValueLabel_PortInfoName = new Label();
            PG_Start = new LinkLabel();
            DashboardLink = new LinkLabel();
            codexTableLayutPanel1 = new Windows.Forms.CodexTableLayutPanel();
            CodexTableLayutPanel5.SuspendLayout();
            codexTableLayutPanel3.SuspendLayout();
            Codex_Panel1.SuspendLayout();
            codexTableLayutPanel7.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            ((ISupportInitialize)CodexLogoImage).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            codexTableLayutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // PostgresService_Icon
            // 
            PostgresService_Icon.Anchor = AnchorStyles.Left;
            PostgresService_Icon.AutoSize = true;
            PostgresService_Icon.BackColor = Color.White;
            PostgresService_Icon.Font = new Font("Segoe MDL2 Assets", 18F, FontStyle.Bold);
            PostgresService_Icon.ForeColor = Color.Black;
            PostgresService_Icon.Location = new Point(41, 13);
            PostgresService_Icon.Margin = new Padding(41, 13, 7, 0);
            PostgresService_Icon.Name = "PostgresService_Icon";
            PostgresService_Icon.Size = new Size(23, 24);
            PostgresService_Icon.TabIndex = 3;
            PostgresService_Icon.Text = "X";
            PostgresService_Icon.Click += PostgresService_Icon_Click;
            // 
            // CodexTableLayutPanel5
            // 
            CodexTableLayutPanel5.AutoSize = true;
            CodexTableLayutPanel5.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CodexTableLayutPanel5.ColumnCount = 2;
            CodexTableLayutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            CodexTableLayutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            CodexTableLayutPanel5.Controls.Add(CopyrightLabel, 0, 0);
            CodexTableLayutPanel5.Dock = DockStyle.Bottom;
            CodexTableLayutPanel5.Location = new Point(0, 482);
            CodexTableLayutPanel5.Margin = new Padding(4, 6, 4, 6);
            CodexTableLayutPanel5.Name = "CodexTableLayutPanel5";
            CodexTableLayutPanel5.RowCount = 1;
            CodexTableLayutPanel5.RowStyles.Add(new RowStyle());
            CodexTableLayutPanel5.Size = new Size(722, 21);
            CodexTableLayutPanel5.TabIndex = 93;
            // 
            // CopyrightLabel
            // 
            CopyrightLabel.AutoSize = true;
            CodexTableLayutPanel5.SetColumnSpan(CopyrightLabel, 2);
            CopyrightLabel.Font = new Font("Segoe UI", 9F);
            CopyrightLabel.ForeColor = Color.DarkGray;
            CopyrightLabel.Location = new Point(26, 0);
            CopyrightLabel.Margin = new Padding(26, 0, 4, 6);
            CopyrightLabel.Name = "CopyrightLabel";
            CopyrightLabel.Size = new Size(293, 15);
            CopyrightLabel.TabIndex = 0;
            CopyrightLabel.Text = "კოდექსი 365 © 1996-2026 by Sample Labs";
            // 
            // Version_Info
            // 
            Version_Info.Anchor = AnchorStyles.Left;
            Version_Info.AutoSize = true;
            Version_Info.Font = new Font("Segoe UI", 9F);
            Version_Info.ForeColor = Color.Gray;
            Version_Info.Location = new Point(12, 4);
            Version_Info.Margin = new Padding(12, 4, 12, 4);
            Version_Info.Name = "Version_Info";
            Version_Info.Size = new Size(98, 15);
            Version_Info.TabIndex = 90;
            Version_Info.Text = "Codex_ServerInfo";
            // 
            // codexTableLayutPanel3
            // 
            codexTableLayutPanel3.AutoSize = true;
            codexTableLayutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            codexTableLayutPanel3.ColumnCount = 3;
            codexTableLayutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            codexTableLayutPanel3.ColumnStyles.Add(new ColumnStyle());
            codexTableLayutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            codexTableLayutPanel3.Controls.Add(Version_Info, 0, 0);
            codexTableLayutPanel3.Dock = DockStyle.Top;
            codexTableLayutPanel3.Location = new Point(0, 79);
            codexTableLayutPanel3.Margin = new Padding(7, 4, 4, 4);
            codexTableLayutPanel3.Name = "codexTableLayutPanel3";
            codexTableLayutPanel3.RowCount = 2;
            codexTableLayutPanel3.RowStyles.Add(new RowStyle());
            codexTableLayutPanel3.RowStyles.Add(new RowStyle());
            codexTableLayutPanel3.Size = new Size(722, 23);
            codexTableLayutPanel3.TabIndex = 96;
            // 
            // Line_Panel
            // 
            Line_Panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Line_Panel.BackColor = Color.FromArgb(0, 120, 212);
            Line_Panel.Dock = DockStyle.Top;
            Line_Panel.Font = new Font("Segoe UI", 8.25F);
            Line_Panel.Location = new Point(0, 75);
            Line_Panel.Margin = new Padding(0, 2, 0, 2);
            Line_Panel.Name = "Line_Panel";
            Line_Panel.Size = new Size(722, 4);
            Line_Panel.TabIndex = 97;
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label8.AutoSize = true;
            label8.BackColor = Color.FromArgb(218, 218, 218);
            tableLayoutPanel1.SetColumnSpan(label8, 2);
            label8.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            label8.ForeColor = Color.Black;
            label8.Location = new Point(71, 166);
            label8.Margin = new Padding(0);
            label8.Name = "label8";
            label8.Padding = new Padding(7, 13, 7, 0);
            label8.Size = new Size(479, 38);
            label8.TabIndex = 58;
            label8.Text = "Codex 365 Data Service";
            label8.Click += label8_Click;
            // 
            // Codex_Panel1
            //
            // 
            Codex_Panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Codex_Panel1.BackColor = Color.FromArgb(0, 120, 212);
            Codex_Panel1.Controls.Add(codexTableLayutPanel7);
            Codex_Panel1.Controls.Add(tableLayoutPanel5);
            Codex_Panel1.Dock = DockStyle.Top;
            Codex_Panel1.ForeColor = Color.White;
            Codex_Panel1.Location = new Point(0, 0);
            Codex_Panel1.Margin = new Padding(7, 6, 7, 6);
            Codex_Panel1.Name = "Codex_Panel1";
            Codex_Panel1.Size = new Size(722, 75);
            Codex_Panel1.TabIndex = 100;
            // 
            // codexTableLayutPanel7
            // 
            codexTableLayutPanel7.AutoSize = true;
            codexTableLayutPanel7.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            codexTableLayutPanel7.ColumnCount = 4;
            codexTableLayutPanel7.ColumnStyles.Add(new ColumnStyle());
            codexTableLayutPanel7.ColumnStyles.Add(new ColumnStyle());
            codexTableLayutPanel7.ColumnStyles.Add(new ColumnStyle());
            codexTableLayutPanel7.ColumnStyles.Add(new ColumnStyle());
            codexTableLayutPanel7.Controls.Add(Top_Panel_icon, 0, 0);
            codexTableLayutPanel7.Controls.Add(label5, 1, 0);
            codexTableLayutPanel7.Dock = DockStyle.Left;
            codexTableLayutPanel7.Location = new Point(0, 0);
            codexTableLayutPanel7.Margin = new Padding(7, 6, 7, 6);
            codexTableLayutPanel7.Name = "codexTableLayutPanel7";
            codexTableLayutPanel7.RowCount = 1;
            codexTableLayutPanel7.RowStyles.Add(new RowStyle());
            codexTableLayutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            codexTableLayutPanel7.Size = new Size(582, 75);
            codexTableLayutPanel7.TabIndex = 56;
            // 
            // Top_Panel_icon
            // 
            Top_Panel_icon.Anchor = AnchorStyles.Left;
            Top_Panel_icon.AutoSize = true;
            Top_Panel_icon.Font = new Font("Segoe UI Symbol", 18F, FontStyle.Bold);
            Top_Panel_icon.ForeColor = Color.White;
            Top_Panel_icon.Location = new Point(41, 28);
            Top_Panel_icon.Margin = new Padding(41, 13, 7, 0);
            Top_Panel_icon.Name = "Top_Panel_icon";
            Top_Panel_icon.Size = new Size(44, 32);
            Top_Panel_icon.TabIndex = 3;
            Top_Panel_icon.Text = "\uE2C0";
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Left;
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            label5.ForeColor = Color.White;
            label5.Location = new Point(99, 31);
            label5.Margin = new Padding(7, 13, 7, 0);
            label5.Name = "label5";
            label5.Size = new Size(476, 25);
            label5.TabIndex = 0;
            label5.Text = "კოდექსი 365 მონაცემთა ბაზის ინსტალაცია";
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.AutoSize = true;
            tableLayoutPanel5.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel5.ColumnCount = 2;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 43F));
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.Controls.Add(CodexLogoImage, 1, 0);
            tableLayoutPanel5.Dock = DockStyle.Right;
            tableLayoutPanel5.Location = new Point(576, 0);
            tableLayoutPanel5.Margin = new Padding(7, 6, 7, 6);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 1;
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 164F));
            tableLayoutPanel5.Size = new Size(146, 75);
            tableLayoutPanel5.TabIndex = 57;
            // 
            // CodexLogoImage
            // 
            CodexLogoImage.Anchor = AnchorStyles.Right;
            CodexLogoImage.Image = (Image)resources.GetObject("CodexLogoImage.Image");
            CodexLogoImage.Location = new Point(50, 6);
            CodexLogoImage.Margin = new Padding(7, 6, 35, 6);
            CodexLogoImage.Name = "CodexLogoImage";
            CodexLogoImage.Size = new Size(61, 63);
            CodexLogoImage.TabIndex = 60;
            CodexLogoImage.TabStop = false;
            // 
            // label9
            // 
            label9.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label9.AutoSize = true;
            label9.BackColor = Color.FromArgb(218, 218, 218);
            tableLayoutPanel1.SetColumnSpan(label9, 2);
            label9.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold);
            label9.ForeColor = Color.Black;
            label9.Location = new Point(71, 0);
            label9.Margin = new Padding(0);
            label9.Name = "label9";
            label9.Padding = new Padding(7, 13, 7, 0);
            label9.Size = new Size(479, 38);
            label9.TabIndex = 58;
            label9.Text = "Codex 365 Postgres Service";
            label9.Click += label9_Click;
            // 
            // Button_DBInstall
            // 
            Button_DBInstall.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Button_DBInstall.BackColor = Color.FromArgb(0, 120, 212);
            Button_DBInstall.FlatAppearance.BorderSize = 0;
            Button_DBInstall.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 100, 192);
            Button_DBInstall.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 130, 222);
            Button_DBInstall.FlatStyle = FlatStyle.Flat;
            Button_DBInstall.Font = new Font("Segoe UI", 9F);
            Button_DBInstall.ForeColor = Color.White;
            Button_DBInstall.Location = new Point(12, 12);
            Button_DBInstall.Margin = new Padding(12);
            Button_DBInstall.Name = "Button_DBInstall";
            Button_DBInstall.Size = new Size(309, 32);
            Button_DBInstall.TabIndex = 101;
            Button_DBInstall.Text = "ბაზის ინსტალაცია";
            Button_DBInstall.UseVisualStyleBackColor = false;
            Button_DBInstall.Click += Button_Next_Click;
            // 
            // Button_DBCreate
            // 
            Button_DBCreate.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Button_DBCreate.BackColor = Color.FromArgb(204, 204, 204);
            Button_DBCreate.FlatAppearance.BorderSize = 0;
            Button_DBCreate.FlatAppearance.MouseDownBackColor = Color.FromArgb(153, 153, 153);
            Button_DBCreate.FlatAppearance.MouseOverBackColor = Color.FromArgb(230, 230, 230);
            Button_DBCreate.FlatStyle = FlatStyle.Flat;
            Button_DBCreate.Font = new Font("Segoe UI", 9F);
            Button_DBCreate.Location = new Point(373, 12);
            Button_DBCreate.Margin = new Padding(12);
            Button_DBCreate.Name = "Button_DBCreate";
            Button_DBCreate.Size = new Size(309, 32);
            Button_DBCreate.TabIndex = 102;
            Button_DBCreate.Text = "საინსტალაციოს შქმნა";
            Button_DBCreate.UseVisualStyleBackColor = false;
            Button_DBCreate.Click += button1_Click;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(Data_Service_Status, 1, 7);
            tableLayoutPanel1.Controls.Add(DS_Stop, 4, 6);
            tableLayoutPanel1.Controls.Add(DS_Start, 3, 6);
            tableLayoutPanel1.Controls.Add(DataService_Icon, 0, 6);
            tableLayoutPanel1.Controls.Add(label8, 1, 6);
            tableLayoutPanel1.Controls.Add(PG_Stop, 4, 0);
            tableLayoutPanel1.Controls.Add(InfoValueLabel_DataDirectory, 1, 4);
            tableLayoutPanel1.Controls.Add(Postgres_Service_Status, 1, 1);
            tableLayoutPanel1.Controls.Add(InfoValueLabel_ProductVersion, 1, 3);
            tableLayoutPanel1.Controls.Add(InfoValueLabel_PortInfoName, 1, 2);
            tableLayoutPanel1.Controls.Add(PostgresService_Icon, 0, 0);
            tableLayoutPanel1.Controls.Add(label9, 1, 0);
            tableLayoutPanel1.Controls.Add(PG_Start, 3, 0);
            tableLayoutPanel1.Controls.Add(DashboardLink, 1, 8);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new Point(0, 102);
            tableLayoutPanel1.Margin = new Padding(7, 6, 7, 6);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 9;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(722, 275);
            tableLayoutPanel1.TabIndex = 104;
            // 
            // Data_Service_Status
            // 
            Data_Service_Status.Anchor = AnchorStyles.Left;
            Data_Service_Status.AutoSize = true;
            Data_Service_Status.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            Data_Service_Status.ForeColor = Color.Black;
            Data_Service_Status.Location = new Point(97, 210);
            Data_Service_Status.Margin = new Padding(26, 6, 7, 6);
            Data_Service_Status.Name = "Data_Service_Status";
            Data_Service_Status.Size = new Size(117, 15);
            Data_Service_Status.TabIndex = 107;
            Data_Service_Status.Text = "CDS_Service_Status";
            // 
            // DS_Stop
            // 
            DS_Stop.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            DS_Stop.AutoEllipsis = true;
            DS_Stop.AutoSize = true;
            DS_Stop.BackColor = Color.White;
            DS_Stop.DisabledLinkColor = Color.Gray;
            DS_Stop.Font = new Font("Segoe UI", 9F);
            DS_Stop.LinkColor = Color.FromArgb(57, 116, 176);
            DS_Stop.Location = new Point(662, 177);
            DS_Stop.Margin = new Padding(26, 0, 26, 0);
            DS_Stop.Name = "DS_Stop";
            DS_Stop.Size = new Size(34, 15);
            DS_Stop.TabIndex = 107;
            DS_Stop.TabStop = true;
            DS_Stop.Text = "Stop ";
            DS_Stop.VisitedLinkColor = Color.FromArgb(57, 116, 176);
            DS_Stop.LinkClicked += DS_Stop_LinkClicked;
            // 
            // DS_Start
            // 
            DS_Start.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            DS_Start.AutoEllipsis = true;
            DS_Start.AutoSize = true;
            DS_Start.BackColor = Color.White;
            DS_Start.DisabledLinkColor = Color.Gray;
            DS_Start.Font = new Font("Segoe UI", 9F);
            DS_Start.LinkColor = Color.FromArgb(57, 116, 176);
            DS_Start.Location = new Point(576, 177);
            DS_Start.Margin = new Padding(26, 0, 26, 0);
            DS_Start.Name = "DS_Start";
            DS_Start.Size = new Size(34, 15);
            DS_Start.TabIndex = 106;
            DS_Start.TabStop = true;
            DS_Start.Text = "Start ";
            DS_Start.VisitedLinkColor = Color.FromArgb(57, 116, 176);
            DS_Start.LinkClicked += DS_Start_LinkClicked;
            // 
            // DataService_Icon
            // 
            DataService_Icon.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            DataService_Icon.AutoSize = true;
            DataService_Icon.BackColor = Color.White;
            DataService_Icon.Font = new Font("Segoe MDL2 Assets", 18F, FontStyle.Bold);
            DataService_Icon.ForeColor = Color.Black;
            DataService_Icon.Location = new Point(41, 179);
            DataService_Icon.Margin = new Padding(41, 13, 7, 0);
            DataService_Icon.Name = "DataService_Icon";
            DataService_Icon.Size = new Size(23, 24);
            DataService_Icon.TabIndex = 105;
            DataService_Icon.Text = "X";
            DataService_Icon.Click += DataService_Icon_Click;
            // 
            // PG_Stop
            // 
            PG_Stop.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            PG_Stop.AutoSize = true;
            PG_Stop.BackColor = Color.White;
            PG_Stop.DisabledLinkColor = Color.Gray;
            PG_Stop.Font = new Font("Segoe UI", 9F);
            PG_Stop.LinkColor = Color.FromArgb(57, 116, 176);
            PG_Stop.Location = new Point(662, 11);
            PG_Stop.Margin = new Padding(26, 0, 26, 0);
            PG_Stop.Name = "PG_Stop";
            PG_Stop.Size = new Size(34, 15);
            PG_Stop.TabIndex = 106;
            PG_Stop.TabStop = true;
            PG_Stop.Text = "Stop ";
            PG_Stop.VisitedLinkColor = Color.FromArgb(57, 116, 176);
            PG_Stop.LinkClicked += PG_Stop_LinkClicked;
            // 
            // InfoValueLabel_DataDirectory
            // 
            InfoValueLabel_DataDirectory.Anchor = AnchorStyles.Left;
            InfoValueLabel_DataDirectory.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(InfoValueLabel_DataDirectory, 3);
            InfoValueLabel_DataDirectory.Font = new Font("Segoe UI", 9F);
            InfoValueLabel_DataDirectory.ForeColor = Color.Gray;
            InfoValueLabel_DataDirectory.Location = new Point(97, 125);
            InfoValueLabel_DataDirectory.Margin = new Padding(26, 6, 7, 6);
            InfoValueLabel_DataDirectory.Name = "InfoValueLabel_DataDirectory";
            InfoValueLabel_DataDirectory.Size = new Size(161, 15);
            InfoValueLabel_DataDirectory.TabIndex = 107;
            InfoValueLabel_DataDirectory.Text = "InfoValueLabel_DataDirectory";
            // 
            // Postgres_Service_Status
            // 
            Postgres_Service_Status.Anchor = AnchorStyles.Left;
            Postgres_Service_Status.AutoSize = true;
            Postgres_Service_Status.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            Postgres_Service_Status.ForeColor = Color.Black;
            Postgres_Service_Status.Location = new Point(97, 44);
            Postgres_Service_Status.Margin = new Padding(26, 6, 7, 6);
            Postgres_Service_Status.Name = "Postgres_Service_Status";
            Postgres_Service_Status.Size = new Size(142, 15);
            Postgres_Service_Status.TabIndex = 106;
            Postgres_Service_Status.Text = "Postgres_Service_Status";
            // 
            // InfoValueLabel_ProductVersion
            // 
            InfoValueLabel_ProductVersion.Anchor = AnchorStyles.Left;
            InfoValueLabel_ProductVersion.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(InfoValueLabel_ProductVersion, 3);
            InfoValueLabel_ProductVersion.Font = new Font("Segoe UI", 9F);
            InfoValueLabel_ProductVersion.ForeColor = Color.Gray;
            InfoValueLabel_ProductVersion.Location = new Point(97, 98);
            InfoValueLabel_ProductVersion.Margin = new Padding(26, 6, 7, 6);
            InfoValueLabel_ProductVersion.Name = "InfoValueLabel_ProductVersion";
            InfoValueLabel_ProductVersion.Size = new Size(169, 15);
            InfoValueLabel_ProductVersion.TabIndex = 106;
            InfoValueLabel_ProductVersion.Text = "InfoValueLabel_ProductVersion";
            // 
            // InfoValueLabel_PortInfoName
            // 
            InfoValueLabel_PortInfoName.Anchor = AnchorStyles.Left;
            InfoValueLabel_PortInfoName.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(InfoValueLabel_PortInfoName, 3);
            InfoValueLabel_PortInfoName.Font = new Font("Segoe UI", 9F);
            InfoValueLabel_PortInfoName.ForeColor = Color.Gray;
            InfoValueLabel_PortInfoName.Location = new Point(97, 71);
            InfoValueLabel_PortInfoName.Margin = new Padding(26, 6, 7, 6);
            InfoValueLabel_PortInfoName.Name = "InfoValueLabel_PortInfoName";
            InfoValueLabel_PortInfoName.Size = new Size(164, 15);
            InfoValueLabel_PortInfoName.TabIndex = 105;
            InfoValueLabel_PortInfoName.Text = "InfoValueLabel_PortInfoName";
            // 
            // PG_Start
            // 
            PG_Start.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            PG_Start.AutoSize = true;
            PG_Start.BackColor = Color.White;
            PG_Start.DisabledLinkColor = Color.Gray;
            PG_Start.Font = new Font("Segoe UI", 9F);
            PG_Start.LinkColor = Color.FromArgb(57, 116, 176);
            PG_Start.Location = new Point(576, 11);
            PG_Start.Margin = new Padding(26, 0, 26, 0);
            PG_Start.Name = "PG_Start";
            PG_Start.Size = new Size(34, 15);
            PG_Start.TabIndex = 105;
            PG_Start.TabStop = true;
            PG_Start.Text = "Start ";
            PG_Start.VisitedLinkColor = Color.FromArgb(57, 116, 176);
            PG_Start.LinkClicked += PG_Start_LinkClicked;
            // 
            // DashboardLink
            // 
            DashboardLink.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            DashboardLink.AutoEllipsis = true;
            DashboardLink.AutoSize = true;
            DashboardLink.BackColor = Color.White;
            tableLayoutPanel1.SetColumnSpan(DashboardLink, 2);
            DashboardLink.DisabledLinkColor = Color.Gray;
            DashboardLink.Font = new Font("Segoe UI", 9F);
            DashboardLink.LinkColor = Color.FromArgb(57, 116, 176);
            DashboardLink.Location = new Point(97, 244);
            DashboardLink.Margin = new Padding(26, 13, 26, 13);
            DashboardLink.Name = "DashboardLink";
            DashboardLink.Size = new Size(427, 15);
            DashboardLink.TabIndex = 108;
            DashboardLink.TabStop = true;
            DashboardLink.Text = "Codex 365 Data Service Dashboard";
            DashboardLink.VisitedLinkColor = Color.FromArgb(57, 116, 176);
            DashboardLink.LinkClicked += DashboardLink_LinkClicked;
            // 
            // codexTableLayutPanel1
            // 
            codexTableLayutPanel1.AutoSize = true;
            codexTableLayutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            codexTableLayutPanel1.ColumnCount = 2;
            codexTableLayutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            codexTableLayutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            codexTableLayutPanel1.Controls.Add(Button_DBCreate, 1, 0);
            codexTableLayutPanel1.Controls.Add(Button_DBInstall, 0, 0);
            codexTableLayutPanel1.Dock = DockStyle.Top;
            codexTableLayutPanel1.Location = new Point(0, 377);
            codexTableLayutPanel1.Margin = new Padding(4, 6, 4, 6);
            codexTableLayutPanel1.Name = "codexTableLayutPanel1";
            codexTableLayutPanel1.RowCount = 1;
            codexTableLayutPanel1.RowStyles.Add(new RowStyle());
            codexTableLayutPanel1.Size = new Size(722, 56);
            codexTableLayutPanel1.TabIndex = 105;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.White;
            ClientSize = new Size(722, 503);
            Controls.Add(codexTableLayutPanel1);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(codexTableLayutPanel3);
            Controls.Add(Line_Panel);
            Controls.Add(CodexTableLayutPanel5);
            Controls.Add(Codex_Panel1);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(7, 6, 7, 6);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MainForm";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Codex 365 Database Installer";
            Load += MainForm_Load;
            CodexTableLayutPanel5.ResumeLayout(false);
            CodexTableLayutPanel5.PerformLayout();
            codexTableLayutPanel3.ResumeLayout(false);
            codexTableLayutPanel3.PerformLayout();
            Codex_Panel1.ResumeLayout(false);
            Codex_Panel1.PerformLayout();
            codexTableLayutPanel7.ResumeLayout(false);
            codexTableLayutPanel7.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            ((ISupportInitialize)CodexLogoImage).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            codexTableLayutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #region Field Declarations
        /// <summary>
        /// Container for designer components; it stays null unless the designer adds some, and
        /// Dispose skips it then.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Controls created in InitializeComponent and read by the refresh, DPI and click methods
        /// above.
        /// </summary>
        private System.Windows.Forms.Label PostgresService_Icon;
        private Windows.Forms.CodexTableLayutPanel CodexTableLayutPanel5;
        private System.Windows.Forms.Label CopyrightLabel;
        private System.Windows.Forms.Label Version_Info;
        private Windows.Forms.CodexTableLayutPanel codexTableLayutPanel3;
        private System.Windows.Forms.Panel Line_Panel;
        private System.Windows.Forms.Panel Codex_Panel1;
        private Windows.Forms.CodexTableLayutPanel codexTableLayutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.PictureBox CodexLogoImage;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button Button_DBInstall;
        private System.Windows.Forms.Button Button_DBCreate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label InfoValueLabel_ProductVersion;
        private System.Windows.Forms.Label InfoValueLabel_PortInfoName;
        private System.Windows.Forms.Label Postgres_Service_Status;
        private System.Windows.Forms.Label InfoValueLabel_DataDirectory;
        private System.Windows.Forms.Label Data_Service_Status;
        private System.Windows.Forms.LinkLabel DS_Stop;
        private System.Windows.Forms.LinkLabel DS_Start;
        private System.Windows.Forms.Label DataService_Icon;
        private System.Windows.Forms.LinkLabel PG_Stop;
        private System.Windows.Forms.LinkLabel PG_Start;
        private Windows.Forms.CodexTableLayutPanel codexTableLayutPanel1;
        private System.Windows.Forms.LinkLabel DashboardLink;
        private System.Windows.Forms.Label Top_Panel_icon;
        private System.Windows.Forms.Label label5;
        #endregion
    }
}
