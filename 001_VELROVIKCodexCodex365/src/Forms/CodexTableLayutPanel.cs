namespace VELROVIK.Codex.Windows.Forms
{
    /// <summary>
    /// The table layout panel the installer's forms are laid out with.
    /// </summary>
    public class CodexTableLayutPanel : TableLayoutPanel
    {
    }
}
