namespace Codex365Object
{
    /// <summary>
    /// Application codes of the converters (as CUF365ForApplication).
    /// </summary>
    public enum Application
    {
        CGL = 1,
        Codex = 2
    }

    /// <summary>
    /// Attribute codes of the converters, 0 to 6 (as CUF365ForAttributes).
    /// </summary>
    public enum AttributeType
    {
        Author = 0,
        Type = 1,
        Subject = 2,
        Keywords = 3,
        Category = 4,
        Status = 5,
        Reserved = 6
    }
}
