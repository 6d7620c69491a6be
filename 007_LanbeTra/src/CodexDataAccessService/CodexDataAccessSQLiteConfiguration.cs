/*
 * Settings classes for database access. SQLite and PostgreSQL each get a read-only and a
 * read-write connection string, and SQLite also gets an operation timeout. Codex365DBSettings
 * exposes only the PostgreSQL group, and both of its constructors create that group, so it is
 * non-null after construction.
 */
namespace CodexDataAccessService
{
    using Microsoft.Extensions.Configuration;
    public class Codex365SqliteSettings
    {
        public string Codex365_RO_ConnectionString { get; set; }
        public string Codex365_RW_ConnectionString { get; set; }
        public int OperationTimeout { get; set; }
        }

    public class Codex365PostgreSQLSettings
    {
        public string Codex365_RO_ConnectionString { get; set; }
        public string Codex365_RW_ConnectionString { get; set; }
        
    }

    public class Codex365DBSettings
    {
        public Codex365PostgreSQLSettings PostgreSQL { get; set; }
        public Codex365DBSettings(bool DevMode)
        {
            PostgreSQL = new Codex365PostgreSQLSettings();
        } 
        public Codex365DBSettings()
        {
            PostgreSQL = new Codex365PostgreSQLSettings();
        }
    }
}
