/*
 * Two enums name the same three database servers with different numeric values.
 */
namespace Calnero.Database
{
    public enum CodexDBServers
    {
        SQLite = 0,
        PostgreSQL = 1,
        SQLServer = 2
    }

    /// <summary>
    /// Casting between these enums by number mismatches servers: CodexDBServers.SQLite (0) becomes
    /// SQLServer.
    /// </summary>
    public enum CodexUpdateDBServers
    {
        SQLServer = 0,
        PostgreSQL = 1,
        SQLite = 2
    }
}
