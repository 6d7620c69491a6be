/*
 * Delegate type for handlers of zip processing events that carry Codex365ZipProcessEventArgs.
 */
namespace VELROVIK.Codex.Codex365.ZipExpanded
{
    public delegate void Codex365ZipProcessEventHandler(object sender, Codex365ZipProcessEventArgs e);
}
