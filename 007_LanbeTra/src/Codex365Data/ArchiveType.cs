namespace Codex365Data
{
    /// <summary>
    /// Why a history row was written; a document archived while an update package is applied is
    /// SelectedUpdate.
    /// </summary>
    public enum ArchiveType
    {
        SelectedUpdate = 1,
    }
}
