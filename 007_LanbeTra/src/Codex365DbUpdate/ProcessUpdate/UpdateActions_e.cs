namespace Codex365DbUpdate.ProcessUpdate
{
    /// <summary>
    /// The TODO value of a row of the update schema: 0 changes the existing row, 1 inserts a new one.
    /// </summary>
    public enum UpdateActions_e
    {
        NONE = 0,
        INSERT = 1,
    }
}
