using Npgsql;
using VELROVIK.Codex.Codex365;

namespace LanbeTra.Tests
{
    /// <summary>
    /// A fresh database on the test cluster (127.0.0.1:$CODEX_TEST_PGPORT, user postgres) with the
    /// shipped schema loaded, and the service's codex365db_workstation.json pointing at it.
    /// </summary>
    public sealed class TestDatabase
    {
        public string ConnectionString { get; }

        public TestDatabase(string name)
        {
            string server = $"Host=127.0.0.1;Port={Environment.GetEnvironmentVariable("CODEX_TEST_PGPORT") ?? "55432"};Username=postgres";
            using (var admin = new NpgsqlConnection(server + ";Database=postgres;Pooling=false"))
            {
                admin.Open();
                new NpgsqlCommand($"DROP DATABASE IF EXISTS {name} WITH (FORCE)", admin).ExecuteNonQuery();
                new NpgsqlCommand($"CREATE DATABASE {name}", admin).ExecuteNonQuery();
            }
            ConnectionString = $"{server};Database={name}";
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "007_LanbeTra/Database/codex365_schema.sql")))
                dir = Path.GetDirectoryName(dir);
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                new NpgsqlCommand(File.ReadAllText(Path.Combine(dir, "007_LanbeTra/Database/codex365_schema.sql")), connection).ExecuteNonQuery();
            }
            File.WriteAllText(Path.Combine(DirectoryConfiguration.Instance.Codex365PrivateSettingsDir, "codex365db_workstation.json"),
                System.Text.Json.JsonSerializer.Serialize(new { connectionString_ReadOnly = ConnectionString, connectionString_ReadWrite = ConnectionString, host = "127.0.0.1" }));
        }
    }
}
