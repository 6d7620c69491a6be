/*
 * Identifies a database engine: SQLite is 0 and PostgreSQL is 1.
 */
namespace CodexDataAccessService
{
    public enum CodexDBServers
    {
        SQLite = 0,
        PostgreSQL = 1,
    }
}
