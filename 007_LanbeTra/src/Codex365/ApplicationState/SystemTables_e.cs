namespace Codex365.ApplicationState
{
    /// <summary>
    /// The attribute tables of a collection, with the codes of the update files.
    /// </summary>
    public enum SystemTables_e
    {
        Author = 0,
        DocumentType = 1,
        Subject = 2,
        Words = 3,
        Category = 4,
        DocStatus = 5,
        Reserved = 6,
    }
}
