namespace Codex.Codex365.DataUpdateLocalService
{
    /// <summary>
    /// The action codes of the TODO column of the staged (update schema) documents: CopyForChange
    /// sets 0, CopyForDelete -1, a new document 1. None tags a row read from the main tables,
    /// which carries no staged action.
    /// </summary>
    public enum TODOList
    {
        Change = 0,
        New = 1,
        Delete = -1,
        None = 255
    }
}
