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
            $"Host=127.0.0.1;Port={Port};Database={database};Username=postgres;Pooling=false;Command Timeout=120";

        /// <summary>
        /// Creates the database (a unique name when none is given; a database of that name is
        /// dropped first) and loads the schema file into it.
        /// </summary>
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
            db.RunSql(File.ReadAllText(RepoFile("007_LanbeTra/Database/codex365_schema.sql")));
            return db;
        }

        /// <summary>Runs SQL (several statements allowed) with optional named parameters (@name).</summary>
        public void RunSql(string sql, params (string Name, object Value)[] parameters)
        {
            using var cn = new NpgsqlConnection(ConnectionString);
            cn.Open();
            using var command = new NpgsqlCommand(sql, cn);
            foreach (var p in parameters)
                command.Parameters.AddWithValue(p.Name, p.Value ?? DBNull.Value);
            command.ExecuteNonQuery();
        }

        /// <summary>Runs a seed file given relative to the test project folder (tests/LanbeTra.Tests).</summary>
        public void RunSqlFile(string relativePath) =>
            RunSql(File.ReadAllText(RepoFile(Path.Combine("tests/LanbeTra.Tests", relativePath))));

        public T Scalar<T>(string sql)
        {
            using var cn = new NpgsqlConnection(ConnectionString);
            cn.Open();
            return (T)new NpgsqlCommand(sql, cn).ExecuteScalar();
        }

        /// <summary>
        /// Points the data service at this database: writes its DbConfigurationFile
        /// (codex365db_{edition}.json in DirectoryConfiguration.Instance.Codex365PrivateSettingsDir).
        /// A running host reads it on its next refresh (GET configuration/db/postgres/refreshconfiguration).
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

        /// <summary>Writes the configuration and has the running host re-read it.</summary>
        public async Task UseIn(DataServiceHost host)
        {
            WriteServiceConfiguration();
            var response = await host.Client.GetAsync("configuration/db/postgres/refreshconfiguration");
            response.EnsureSuccessStatusCode();
        }

        /// <summary>A file of the repository, found from the test binaries upwards.</summary>
        public static string RepoFile(string relativePath)
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, relativePath);
                if (File.Exists(candidate))
                    return candidate;
            }
            throw new FileNotFoundException(relativePath);
        }
    }
}
