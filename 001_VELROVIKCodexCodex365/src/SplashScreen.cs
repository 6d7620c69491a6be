/*
 * Shows a borderless splash form sized for the screen's DPI. The constructor and the Load handler
 * both call AdjustDPI. AdjustDPI picks one of four bitmaps by DeviceDpi, scales a 454×275 logical
 * size to device pixels, and makes the form the same size as the stretched picture box.
 */
using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Codex365.Properties;

namespace VELROVIK.Codex.Codex365
{
    public partial class SplashScreen : Form
    {
        public SplashScreen()
        {
            InitializeComponent();
            this.AdjustDPI();
        }


        public Bitmap GetSplashScreen(int dpi = 96)
        {
            // Bands by DeviceDpi: 96 to 125 uses Splash_100, 144 uses Splash_150, 192 uses
            // Splash_200, and anything above 200 uses Splash_250.
            if (this.DeviceDpi >= 96 && this.DeviceDpi <= 125)
                return Resources.Splash_100;
            if (this.DeviceDpi > 125 && this.DeviceDpi < 150 )
                return Resources.Splash_150;
            if (this.DeviceDpi > 150 && this.DeviceDpi <= 200)
                return Resources.Splash_200;
            if (this.DeviceDpi>200)
                return Resources.Splash_250;

            return Resources.Splash_100;
        }

        Size CodexDPISize(int width, int height)
        {
            // LogicalToDeviceUnits scales by DeviceDpi/96, so at 192 DPI the 454×275 request
            // becomes 908×550.
            return new Size(this.LogicalToDeviceUnits(width), this.LogicalToDeviceUnits(height));
        }

        public void AdjustDPI()
        {
            this.SuspendLayout();

            pictureBox1.Image = GetSplashScreen(this.DeviceDpi);
            pictureBox1.Size = CodexDPISize(454, 275);
            pictureBox1.Left = 0;
            pictureBox1.Tag = 0;
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;


            // The form takes the picture box size, so the borderless window shows exactly the
            // stretched image.
            this.Size = pictureBox1.Size;


            this.ResumeLayout();
        }
        private void SplashScreen_Load(object sender, EventArgs e)
        {


            AdjustDPI();
        }
    }
}
