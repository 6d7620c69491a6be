namespace Codex365UpdateFileInternal.UpdateFile
{
    /// <summary>
    /// The database an update file is for, by its name prefix: CC customer (Codex), CL laws (CGL),
    /// CI main (DRADEVO). The values are the application ids 2, 1 and 0.
    /// </summary>
    public enum UpdateApplication
    {
        MainDataBase = 0,
        LawsDatabase = 1,
        CustomerDatabase = 2,
    }
}
