namespace VELROVIK.Windows.Forms
{
    /// <summary>
    /// The message box the installer's start-up checks show.
    /// </summary>
    public static class VELROVIKMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
