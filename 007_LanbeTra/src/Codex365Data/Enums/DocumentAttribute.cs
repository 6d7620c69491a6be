namespace Codex365Data.Enums
{
    /// <summary>
    /// The attribute tables of a collection, with the codes of the update files
    /// (0 author, 1 type, 2 subject, 3 words, 4 category, 5 status, 6 reserved).
    /// </summary>
    public enum DocumentAttribute
    {
        Authors = 0,
        Type = 1,
        Subject = 2,
        Words = 3,
        Category = 4,
        Status = 5,
        Reserved = 6,
    }
}
