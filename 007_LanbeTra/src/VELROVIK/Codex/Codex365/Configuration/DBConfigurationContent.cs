/*
 * Database settings that DbConfigurationFile reads and writes as JSON; the port is kept as a
 * string and the two connection strings are stored separately.
 */
namespace VELROVIK.Codex.Codex365.Configuration
{
    public class DBConfigurationContent
    {
        public string PostgresDataDirectory { get; set; }
        public string PostgresServicePort { get; set; }

        public string ConnectionString_ReadOnly { get; set; }
        public string ConnectionString_ReadWrite { get; set; }

        public string Host { get; set; }

        public string Internal { get; set; }
    }
}
