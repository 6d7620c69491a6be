using PostgresConfigEditor;
using VELROVIK.Codex.Codex365.AppStateManagement;
using VELROVIK.Codex.Codex365.Caller;
using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Codex365.WindowsServices;
using VELROVIK.Codex.Codex365.ZipExpanded;

namespace VELROVIK.Codex.Codex365
{
    /// <summary>
    /// Installs the database from the package in DB_FromDirectory: unpacks it into the PostgreSQL
    /// data folder, sets port and max_connections in its postgresql.conf, starts the PostgreSQL
    /// service and asks the data service to read its licence again.
    /// </summary>
    public partial class Form_DBInstaller : Form
    {
        string _package;
        string _dataDirectory;

        public Form_DBInstaller()
        {
            InitializeComponent();
            PGConfiguration.Instance.ReadConfiguraiton();
            _package = System.IO.Path.Combine(DBInstallerDirectroyConfiguration.Instance.content.DB_FromDirectory, Form_DBCreator.PackageFileName);
            // pg18config.json names the data folder; without it the edition's default folder is used.
            _dataDirectory = string.IsNullOrEmpty(PGConfiguration.Instance.content.Codex365PGDataDir)
                ? PGUtils.get_PostgresSQLDefault_DataDirectories()
                : PGConfiguration.Instance.content.Codex365PGDataDir;
            Package_Value.Text = _package;
            DataDirectory_Value.Text = _dataDirectory;
            // Port_Value accepts 1 to 65535. A configured default outside that range makes
            // NumericUpDown throw ArgumentOutOfRangeException here, and the form is not created.
            Port_Value.Value = DefaultPort();
        }

        /// <summary>
        /// The edition's default port from codex365db18installstatic.json.
        /// </summary>
        int DefaultPort()
        {
            var content = CodexStaticDataConfiguration.Instance.content;
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365S)
                return content.Codex365Server.DefaultPort;
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365I)
                return content.Codex365Internal.DefaultPort;
            return content.Codex365Workstation.DefaultPort;
        }

        void ShowStatus(string text, bool error)
        {
            Status_Label.Text = text;
            Status_Label.ForeColor = error ? Color.FromArgb(192, 0, 0) : Color.FromArgb(16, 124, 16);
        }

        private async void Button_Install_Click(object sender, EventArgs e)
        {
            // Both buttons are disabled for the whole install, so a second click cannot start
            // another run. The finally block enables them on every path, including the early
            // returns.
            Button_Install.Enabled = false;
            Button_Close.Enabled = false;
            try
            {
                var packageManager = new Codex365DBPackageManager();
                string extractError = "";
                // The events come from the worker thread: the error is kept at once, the progress
                // is shown on the form's thread.
                packageManager.ExtratingProcessHanlder += (s, args) =>
                {
                    if (args.Status == -1)
                        extractError = args.Message;
                    else if (args.Quantity > 0)
                        BeginInvoke((Action)(() =>
                        {
                            Progress_Bar.Maximum = args.Quantity;
                            Progress_Bar.Value = Math.Min(args.Proccesed, args.Quantity);
                        }));
                };
                ShowStatus("ინსტალაციის პაკეტის გახსნა ...", false);
                // ExtractToDirectory throws FileNotFoundException for a missing package before it
                // creates anything.
                int extracted = await Task.Run(() => packageManager.ExtractToDirectory(_package, _dataDirectory, false));
                // A failed extract returns before postgresql.conf is touched or the service is
                // started.
                if (extracted != 0)
                {
                    ShowStatus("შეცდომა: " + extractError, true);
                    return;
                }

                // The file comes from the unpacked data folder, so this step must follow the
                // extract.
                var configEditor = new PostgresqlConfigEditor(System.IO.Path.Combine(_dataDirectory, "postgresql.conf"));
                // Both spinners hold decimals limited to 1–65535 and 1–10000, so the casts to int
                // never overflow.
                configEditor.SetPort((int)Port_Value.Value);
                configEditor.SetMaxConnections((int)MaxConnections_Value.Value);

                ShowStatus("სერვისის გაშვება ...", false);
                // The service is started only after the config is written, so it comes up with the
                // chosen port and max_connections.
                var service = new CodexWindowsServiceManager(PGConfiguration.Instance.content.Codex365PGInstanceServiceName);
                if (!await service.SartServiceAsync())
                {
                    ShowStatus("სერვისი ვერ გაეშვა: " + PGConfiguration.Instance.content.Codex365PGInstanceServiceName, true);
                    return;
                }

                // By here the database is installed and running. A licence refresh failure is
                // shown in the success colour, and the return skips the final message.
                try
                {
                    await Codex365DataServerCallers.instance.ReReadLicenseAsync();
                }
                catch (Exception ex)
                {
                    ShowStatus("ინსტალაცია დასრულდა. მონაცემთა სერვისმა ლიცენზია ვერ გადაიკითხა: " + ex.Message, false);
                    return;
                }
                ShowStatus("ინსტალაცია დასრულდა", false);
            }
            catch (Exception ex)
            {
                ShowStatus("შეცდომა: " + ex.Message, true);
            }
            finally
            {
                Button_Install.Enabled = true;
                Button_Close.Enabled = true;
            }
        }

        private void Button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Auto-Generated
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Package_Label = new Label();
            Package_Value = new Label();
            DataDirectory_Label = new Label();
            DataDirectory_Value = new Label();
            Port_Label = new Label();
            Port_Value = new NumericUpDown();
            MaxConnections_Label = new Label();
            MaxConnections_Value = new NumericUpDown();
            Progress_Bar = new ProgressBar();
            Status_Label = new Label();
            Button_Install = new Button();
            Button_Close = new Button();
            ((System.ComponentModel.ISupportInitialize)Port_Value).BeginInit();
            ((System.ComponentModel.ISupportInitialize)MaxConnections_Value).BeginInit();
            SuspendLayout();
            // 
            // Package_Label
            // 
            Package_Label.AutoSize = true;
            Package_Label.Location = new Point(12, 15);
            Package_Label.Name = "Package_Label";
            Package_Label.Text = "ინსტალაციის პაკეტი:";
            // 
            // Package_Value
            // 
            Package_Value.AutoEllipsis = true;
            Package_Value.Location = new Point(180, 15);
            Package_Value.Name = "Package_Value";
            Package_Value.Size = new Size(400, 16);
            // 
            // DataDirectory_Label
            // 
            DataDirectory_Label.AutoSize = true;
            DataDirectory_Label.Location = new Point(12, 42);
            DataDirectory_Label.Name = "DataDirectory_Label";
            DataDirectory_Label.Text = "მონაცემთა საქაღალდე:";
            // 
            // DataDirectory_Value
            // 
            DataDirectory_Value.AutoEllipsis = true;
            DataDirectory_Value.Location = new Point(180, 42);
            DataDirectory_Value.Name = "DataDirectory_Value";
            DataDirectory_Value.Size = new Size(400, 16);
            // 
            // Port_Label
            // 
            Port_Label.AutoSize = true;
            Port_Label.Location = new Point(12, 71);
            Port_Label.Name = "Port_Label";
            Port_Label.Text = "პორტი:";
            // 
            // Port_Value
            // 
            Port_Value.Location = new Point(180, 69);
            Port_Value.Maximum = 65535;
            Port_Value.Minimum = 1;
            Port_Value.Name = "Port_Value";
            Port_Value.Size = new Size(100, 20);
            Port_Value.TabIndex = 1;
            // 
            // MaxConnections_Label
            // 
            MaxConnections_Label.AutoSize = true;
            MaxConnections_Label.Location = new Point(12, 98);
            MaxConnections_Label.Name = "MaxConnections_Label";
            MaxConnections_Label.Text = "მაქსიმალური კავშირები:";
            // 
            // MaxConnections_Value
            // 
            MaxConnections_Value.Location = new Point(180, 96);
            MaxConnections_Value.Maximum = 10000;
            MaxConnections_Value.Minimum = 1;
            MaxConnections_Value.Name = "MaxConnections_Value";
            MaxConnections_Value.Size = new Size(100, 20);
            MaxConnections_Value.TabIndex = 2;
            MaxConnections_Value.Value = 100;
            // 
            // Progress_Bar
            // 
            Progress_Bar.Location = new Point(12, 130);
            Progress_Bar.Name = "Progress_Bar";
            Progress_Bar.Size = new Size(568, 18);
            // 
            // Status_Label
            // 
            Status_Label.AutoEllipsis = true;
            Status_Label.Location = new Point(12, 155);
            Status_Label.Name = "Status_Label";
            Status_Label.Size = new Size(568, 32);
            // 
            // Button_Install
            // 
            Button_Install.BackColor = Color.FromArgb(0, 120, 212);
            Button_Install.FlatAppearance.BorderSize = 0;
            Button_Install.FlatStyle = FlatStyle.Flat;
            Button_Install.Font = new Font("Segoe UI", 9F);
            Button_Install.ForeColor = Color.White;
            Button_Install.Location = new Point(320, 195);
            Button_Install.Name = "Button_Install";
            Button_Install.Size = new Size(126, 32);
            Button_Install.TabIndex = 3;
            Button_Install.Text = "ინსტალაცია";
            Button_Install.UseVisualStyleBackColor = false;
            Button_Install.Click += Button_Install_Click;
            // 
            // Button_Close
            // 
            Button_Close.BackColor = Color.FromArgb(204, 204, 204);
            Button_Close.FlatAppearance.BorderSize = 0;
            Button_Close.FlatStyle = FlatStyle.Flat;
            Button_Close.Font = new Font("Segoe UI", 9F);
            Button_Close.Location = new Point(454, 195);
            Button_Close.Name = "Button_Close";
            Button_Close.Size = new Size(126, 32);
            Button_Close.TabIndex = 4;
            Button_Close.Text = "დახურვა";
            Button_Close.UseVisualStyleBackColor = false;
            Button_Close.Click += Button_Close_Click;
            // 
            // Form_DBInstaller
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(592, 239);
            Controls.Add(Package_Label);
            Controls.Add(Package_Value);
            Controls.Add(DataDirectory_Label);
            Controls.Add(DataDirectory_Value);
            Controls.Add(Port_Label);
            Controls.Add(Port_Value);
            Controls.Add(MaxConnections_Label);
            Controls.Add(MaxConnections_Value);
            Controls.Add(Progress_Bar);
            Controls.Add(Status_Label);
            Controls.Add(Button_Install);
            Controls.Add(Button_Close);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_DBInstaller";
            StartPosition = FormStartPosition.CenterParent;
            Text = "მონაცემთა ბაზის ინსტალაცია";
            ((System.ComponentModel.ISupportInitialize)Port_Value).EndInit();
            ((System.ComponentModel.ISupportInitialize)MaxConnections_Value).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label Package_Label;
        private Label Package_Value;
        private Label DataDirectory_Label;
        private Label DataDirectory_Value;
        private Label Port_Label;
        private NumericUpDown Port_Value;
        private Label MaxConnections_Label;
        private NumericUpDown MaxConnections_Value;
        private ProgressBar Progress_Bar;
        private Label Status_Label;
        private Button Button_Install;
        private Button Button_Close;
        #endregion
    }
}
