namespace VELROVIK.Codex.Codex365
{
    // Mono 6.8 lacks Control.DeviceDpi and Control.LogicalToDeviceUnits: the two forms that scale
    // by DPI read the screen's DPI and scale from 96 dpi the way .NET does.
    public partial class MainForm
    {
        new int DeviceDpi => MonoDpi.ScreenDpi;
        new int LogicalToDeviceUnits(int value) => MonoDpi.Scale(value);
    }

    public partial class SplashScreen
    {
        new int DeviceDpi => MonoDpi.ScreenDpi;
        new int LogicalToDeviceUnits(int value) => MonoDpi.Scale(value);
    }

    static class MonoDpi
    {
        public static int ScreenDpi
        {
            get
            {
                using (var g = Graphics.FromHwnd(IntPtr.Zero))
                    return (int)Math.Round(g.DpiX);
            }
        }

        public static int Scale(int value) => (int)Math.Round(value * ScreenDpi / 96.0);
    }
}
