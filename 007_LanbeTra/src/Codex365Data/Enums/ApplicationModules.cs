namespace Codex365Data.Enums
{
    /// <summary>
    /// The collection an update file is for, by application id.
    /// </summary>
    public enum ApplicationModules
    {
        DRADEVO = 0,
        CGL = 1,
        Codeks365 = 2,
    }
}
