using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Codex365.ZipExpanded;

namespace VELROVIK.Codex.Codex365
{
    /// <summary>
    /// Packs the stopped PostgreSQL data folder into the installation package in DB_ToDirectory,
    /// which Form_DBInstaller later unpacks.
    /// </summary>
    public partial class Form_DBCreator : Form
    {
        /// <summary>
        /// Form_DBInstaller looks for exactly this name in DB_FromDirectory. Renaming it means
        /// packages made under the old name are no longer found.
        /// </summary>
        public const string PackageFileName = "codex365db18.zip";

        string _package;
        string _dataDirectory;

        public Form_DBCreator()
        {
            InitializeComponent();
            PGConfiguration.Instance.ReadConfiguraiton();
            _package = System.IO.Path.Combine(DBCreatorDirectroyConfiguration.Instance.content.DB_ToDirectory, PackageFileName);
            // An empty Codex365PGDataDir in the PostgreSQL configuration means the edition's
            // default data folder is packed.
            _dataDirectory = string.IsNullOrEmpty(PGConfiguration.Instance.content.Codex365PGDataDir)
                ? PGUtils.get_PostgresSQLDefault_DataDirectories()
                : PGConfiguration.Instance.content.Codex365PGDataDir;
            DataDirectory_Value.Text = _dataDirectory;
            Package_Value.Text = _package;
        }

        void ShowStatus(string text, bool error)
        {
            Status_Label.Text = text;
            Status_Label.ForeColor = error ? Color.FromArgb(192, 0, 0) : Color.FromArgb(16, 124, 16);
        }

        private async void Button_Create_Click(object sender, EventArgs e)
        {
            // Both buttons stay off while packing runs, so neither a second run nor closing the
            // form can start. The finally block turns them on again on every path.
            Button_Create.Enabled = false;
            Button_Close.Enabled = false;
            try
            {
                var packageManager = new Codex365DBPackageManager();
                string createError = "";
                // The events come from the worker thread: the error is kept at once, the progress
                // is shown on the form's thread.
                packageManager.CompresionProcessHanlder += (s, args) =>
                {
                    if (args.Status == -1)
                        createError = args.Message;
                    else if (args.Quantity > 0)
                        BeginInvoke((Action)(() =>
                        {
                            Progress_Bar.Maximum = args.Quantity;
                            // Math.Min keeps Value within Maximum, because a ProgressBar throws
                            // ArgumentOutOfRangeException when Value exceeds it.
                            Progress_Bar.Value = Math.Min(args.Proccesed, args.Quantity);
                        }));
                };
                ShowStatus("საინსტალაციოს შექმნა ...", false);
                int created = await Task.Run(() => packageManager.CreateFromDirectory(_dataDirectory, _package));
                // Non-zero means failure. createError stays empty if the worker never raised a
                // Status -1 event.
                if (created != 0)
                    ShowStatus("შეცდომა: " + createError, true);
                else
                    ShowStatus("საინსტალაციო შეიქმნა: " + _package, false);
            }
            catch (Exception ex)
            {
                ShowStatus("შეცდომა: " + ex.Message, true);
            }
            finally
            {
                Button_Create.Enabled = true;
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
            DataDirectory_Label = new Label();
            DataDirectory_Value = new Label();
            Package_Label = new Label();
            Package_Value = new Label();
            Progress_Bar = new ProgressBar();
            Status_Label = new Label();
            Button_Create = new Button();
            Button_Close = new Button();
            SuspendLayout();
            // 
            // DataDirectory_Label
            // 
            DataDirectory_Label.AutoSize = true;
            DataDirectory_Label.Location = new Point(12, 15);
            DataDirectory_Label.Name = "DataDirectory_Label";
            DataDirectory_Label.Text = "მონაცემთა საქაღალდე:";
            // 
            // DataDirectory_Value
            // 
            DataDirectory_Value.AutoEllipsis = true;
            DataDirectory_Value.Location = new Point(180, 15);
            DataDirectory_Value.Name = "DataDirectory_Value";
            DataDirectory_Value.Size = new Size(400, 16);
            // 
            // Package_Label
            // 
            Package_Label.AutoSize = true;
            Package_Label.Location = new Point(12, 42);
            Package_Label.Name = "Package_Label";
            Package_Label.Text = "ინსტალაციის პაკეტი:";
            // 
            // Package_Value
            // 
            Package_Value.AutoEllipsis = true;
            Package_Value.Location = new Point(180, 42);
            Package_Value.Name = "Package_Value";
            Package_Value.Size = new Size(400, 16);
            // 
            // Progress_Bar
            // 
            Progress_Bar.Location = new Point(12, 72);
            Progress_Bar.Name = "Progress_Bar";
            Progress_Bar.Size = new Size(568, 18);
            // 
            // Status_Label
            // 
            Status_Label.AutoEllipsis = true;
            Status_Label.Location = new Point(12, 97);
            Status_Label.Name = "Status_Label";
            Status_Label.Size = new Size(568, 32);
            // 
            // Button_Create
            // 
            Button_Create.BackColor = Color.FromArgb(0, 120, 212);
            Button_Create.FlatAppearance.BorderSize = 0;
            Button_Create.FlatStyle = FlatStyle.Flat;
            Button_Create.Font = new Font("Segoe UI", 9F);
            Button_Create.ForeColor = Color.White;
            Button_Create.Location = new Point(320, 137);
            Button_Create.Name = "Button_Create";
            Button_Create.Size = new Size(126, 32);
            Button_Create.TabIndex = 1;
            Button_Create.Text = "შექმნა";
            Button_Create.UseVisualStyleBackColor = false;
            Button_Create.Click += Button_Create_Click;
            // 
            // Button_Close
            // 
            Button_Close.BackColor = Color.FromArgb(204, 204, 204);
            Button_Close.FlatAppearance.BorderSize = 0;
            Button_Close.FlatStyle = FlatStyle.Flat;
            Button_Close.Font = new Font("Segoe UI", 9F);
            Button_Close.Location = new Point(454, 137);
            Button_Close.Name = "Button_Close";
            Button_Close.Size = new Size(126, 32);
            Button_Close.TabIndex = 2;
            Button_Close.Text = "დახურვა";
            Button_Close.UseVisualStyleBackColor = false;
            Button_Close.Click += Button_Close_Click;
            // 
            // Form_DBCreator
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(592, 181);
            Controls.Add(DataDirectory_Label);
            Controls.Add(DataDirectory_Value);
            Controls.Add(Package_Label);
            Controls.Add(Package_Value);
            Controls.Add(Progress_Bar);
            Controls.Add(Status_Label);
            Controls.Add(Button_Create);
            Controls.Add(Button_Close);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_DBCreator";
            StartPosition = FormStartPosition.CenterParent;
            Text = "საინსტალაციოს შექმნა";
            ResumeLayout(false);
            PerformLayout();
        }

        private Label DataDirectory_Label;
        private Label DataDirectory_Value;
        private Label Package_Label;
        private Label Package_Value;
        private ProgressBar Progress_Bar;
        private Label Status_Label;
        private Button Button_Create;
        private Button Button_Close;
        #endregion
    }
}
