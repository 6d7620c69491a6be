namespace VELROVIK.Codex.Codex365
{
    /// <summary>
    /// Crash report shown by both handlers in Program. The user ends the program or starts it
    /// again; the handler reads the choice from WhenCrash (0 exits, any other value restarts).
    /// </summary>
    public partial class ErrorReport : Form
    {
        /// <summary>
        /// Read by the handler once the dialog has closed. The two buttons overwrite it; closing
        /// from the title bar leaves the value passed to the constructor.
        /// </summary>
        public int WhenCrash { get; private set; }

        public ErrorReport(Exception exception, int whenCrash, string bugTraqMail, string product, string version)
        {
            InitializeComponent();
            // Closing the window without choosing keeps the configured behaviour.
            WhenCrash = whenCrash;
            Message_Label.Text = "პროგრამაში მოხდა შეცდომა. გთხოვთ, შეცდომის შესახებ აცნობოთ: " + bugTraqMail;
            // The exception's ToString adds its type, stack trace and inner exceptions. With
            // WordWrap off and both scroll bars on, long stack lines stay on one line each.
            Details_TextBox.Text = product + Environment.NewLine + version + Environment.NewLine + Environment.NewLine + exception;
        }

        private void Button_Exit_Click(object sender, EventArgs e)
        {
            WhenCrash = 0;
            Close();
        }

        private void Button_Restart_Click(object sender, EventArgs e)
        {
            WhenCrash = 1;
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
            Message_Label = new Label();
            Details_TextBox = new TextBox();
            Button_Restart = new Button();
            Button_Exit = new Button();
            SuspendLayout();
            // 
            // Message_Label
            // 
            Message_Label.Location = new Point(12, 12);
            Message_Label.Name = "Message_Label";
            Message_Label.Size = new Size(568, 32);
            // 
            // Details_TextBox
            // 
            Details_TextBox.Location = new Point(12, 50);
            Details_TextBox.Multiline = true;
            Details_TextBox.Name = "Details_TextBox";
            Details_TextBox.ReadOnly = true;
            Details_TextBox.ScrollBars = ScrollBars.Both;
            Details_TextBox.Size = new Size(568, 220);
            Details_TextBox.TabIndex = 3;
            Details_TextBox.WordWrap = false;
            // 
            // Button_Restart
            // 
            Button_Restart.BackColor = Color.FromArgb(0, 120, 212);
            Button_Restart.FlatAppearance.BorderSize = 0;
            Button_Restart.FlatStyle = FlatStyle.Flat;
            Button_Restart.Font = new Font("Segoe UI", 9F);
            Button_Restart.ForeColor = Color.White;
            Button_Restart.Location = new Point(320, 280);
            Button_Restart.Name = "Button_Restart";
            Button_Restart.Size = new Size(126, 32);
            Button_Restart.TabIndex = 1;
            Button_Restart.Text = "გადატვირთვა";
            Button_Restart.UseVisualStyleBackColor = false;
            Button_Restart.Click += Button_Restart_Click;
            // 
            // Button_Exit
            // 
            Button_Exit.BackColor = Color.FromArgb(204, 204, 204);
            Button_Exit.FlatAppearance.BorderSize = 0;
            Button_Exit.FlatStyle = FlatStyle.Flat;
            Button_Exit.Font = new Font("Segoe UI", 9F);
            Button_Exit.Location = new Point(454, 280);
            Button_Exit.Name = "Button_Exit";
            Button_Exit.Size = new Size(126, 32);
            Button_Exit.TabIndex = 2;
            Button_Exit.Text = "გასვლა";
            Button_Exit.UseVisualStyleBackColor = false;
            Button_Exit.Click += Button_Exit_Click;
            // 
            // ErrorReport
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(592, 324);
            Controls.Add(Message_Label);
            Controls.Add(Details_TextBox);
            Controls.Add(Button_Restart);
            Controls.Add(Button_Exit);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ErrorReport";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "კრიტიკული შეცდომა";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        private Label Message_Label;
        private TextBox Details_TextBox;
        private Button Button_Restart;
        private Button Button_Exit;
        #endregion
    }
}
