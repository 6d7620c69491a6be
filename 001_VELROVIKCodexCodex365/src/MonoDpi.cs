using System.Runtime.CompilerServices;

namespace VELROVIK.Codex.Codex365
{
    // Mono 6.8 lacks Control.DeviceDpi and Control.LogicalToDeviceUnits: under Mono the two forms
    // that scale by DPI read the screen's DPI and scale from 96 dpi as .NET does; elsewhere the
    // .NET members answer.
    public partial class MainForm
    {
        new int DeviceDpi => MonoDpi.IsMono ? MonoDpi.ScreenDpi : MonoDpi.DeviceDpi(this);
        new int LogicalToDeviceUnits(int value) => MonoDpi.IsMono ? MonoDpi.Scale(value) : MonoDpi.LogicalToDeviceUnits(this, value);
    }

    public partial class SplashScreen
    {
        new int DeviceDpi => MonoDpi.IsMono ? MonoDpi.ScreenDpi : MonoDpi.DeviceDpi(this);
        new int LogicalToDeviceUnits(int value) => MonoDpi.IsMono ? MonoDpi.Scale(value) : MonoDpi.LogicalToDeviceUnits(this, value);
    }

    static class MonoDpi
    {
        public static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        public static int ScreenDpi
        {
            get
            {
                using (var g = Graphics.FromHwnd(IntPtr.Zero))
                    return (int)Math.Round(g.DpiX);
            }
        }

        public static int Scale(int value) => (int)Math.Round(value * ScreenDpi / 96.0);

        // Kept apart so that Mono never compiles a call to the members it lacks.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int DeviceDpi(Control control) => control.DeviceDpi;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int LogicalToDeviceUnits(Control control, int value) => control.LogicalToDeviceUnits(value);
    }
}
