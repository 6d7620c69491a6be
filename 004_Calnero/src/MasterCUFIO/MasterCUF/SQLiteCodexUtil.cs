/*
 * Provides helpers that build a SQLite connection string from a file path and compact a database
 * file with VACUUM.
 */
using Microsoft.Data.Sqlite;

namespace MasterCUFIO.MasterCUF;

public class SQLiteCodexUtil
{
    public static string GenerateSQLiteConnectionString(string filename)
    {
        // The path is inserted as given, with no quoting, so "a.cuf365" becomes "Data
        // Source=a.cuf365;".
        return $"Data Source={filename};";
    } 

    public static void VacumSQLite(string filename)
    {
        /// quita los espacios en blanco despues de los borrados/actualizaciones
        using (var connection = new SqliteConnection(GenerateSQLiteConnectionString( filename)))
        {
            // VACUUM cannot run inside a transaction, so it gets its own fresh connection and a
            // plain command.
            connection.Open();
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = "vacuum;";
                cmd.ExecuteNonQuery();
            }
        }
    }
}
