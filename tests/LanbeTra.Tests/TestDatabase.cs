using Npgsql;
using VELROVIK.Codex.Codex365.Configuration;

namespace LanbeTra.Tests
{
    /// <summary>
    /// A fresh database on the test cluster (127.0.0.1:$CODEX_TEST_PGPORT, user postgres, trust),
    /// created from the schema file the data service ships (007_LanbeTra/Database/codex365_schema.sql).
    /// </summary>
    public sealed class TestDatabase
    {
        public static int Port => int.Parse(Environment.GetEnvironmentVariable("CODEX_TEST_PGPORT") ?? "55432");

        public string Name { get; }

        public string ConnectionString => ConnectionStringFor(Name);

        private TestDatabase(string name) => Name = name;

        public static string ConnectionStringFor(string database) =>
            $"Host=127.0.0.1;Port={Port};Database={database};Username=postgres;Pooling=false";

        /// <summary>Creates the database (a unique name when none is given) and loads the schema file into it.</summary>
        public static TestDatabase Create(string name = null)
        {
            name ??= "codex_test_" + Guid.NewGuid().ToString("N")[..12];
            using (var cn = new NpgsqlConnection(ConnectionStringFor("postgres")))
            {
                cn.Open();
                new NpgsqlCommand($"DROP DATABASE IF EXISTS \"{name}\" WITH (FORCE)", cn).ExecuteNonQuery();
                new NpgsqlCommand($"CREATE DATABASE \"{name}\"", cn).ExecuteNonQuery();
            }
            var db = new TestDatabase(name);
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "007_LanbeTra/Database/codex365_schema.sql")))
                dir = Path.GetDirectoryName(dir);
            using (var cn = new NpgsqlConnection(db.ConnectionString))
            {
                cn.Open();
                new NpgsqlCommand(File.ReadAllText(Path.Combine(dir, "007_LanbeTra/Database/codex365_schema.sql")), cn).ExecuteNonQuery();
            }
            return db;
        }

        /// <summary>
        /// Points the data service at this database: writes its DbConfigurationFile
        /// (codex365db_{edition}.json in DirectoryConfiguration.Instance.Codex365PrivateSettingsDir).
        /// </summary>
        public void WriteServiceConfiguration()
        {
            var file = new DbConfigurationFile();
            file.ReadInfo();
            file.content.ConnectionString_ReadOnly = ConnectionString;
            file.content.ConnectionString_ReadWrite = ConnectionString;
            file.content.Host = "127.0.0.1";
            file.content.PostgresServicePort = Port.ToString();
            file.SaveInfo();
        }

        /// <summary>Writes the configuration and has the running host re-read it (configuration/db/postgres/refreshconfiguration).</summary>
        public async Task UseIn(DataServiceHost host)
        {
            WriteServiceConfiguration();
            var response = await host.Client.GetAsync("configuration/db/postgres/refreshconfiguration");
            response.EnsureSuccessStatusCode();
        }
    }
}
