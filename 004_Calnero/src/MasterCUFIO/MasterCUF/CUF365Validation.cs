/*
 * Treats a file as an update package when its SQLite schema contains a table named
 * cuf_version_information. The static overload wraps the instance check. Every failure ends up as
 * false rather than an exception.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF;

public class CUF365Validation
{
    private string _mastercuf_file;
    public CUF365Validation(string mastercuf_file)
    {
        _mastercuf_file = mastercuf_file;
    }

    public bool Validation()
    {
        var valid = false;
        using (var connection = new SqliteConnection(SQLiteCodexUtil.GenerateSQLiteConnectionString( _mastercuf_file)))
        {

            try
            {
                connection.Open();

                using (SqliteCommand fmd = new SqliteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name='cuf_version_information';", connection))
                using (SqliteDataReader rdr = fmd.ExecuteReader())
                {
                    // The result of Read is ignored. When the table is missing, no row is read and
                    // the indexer throws, which the catch turns into false.
                    rdr.Read();
                    if (rdr["name"] != null)
                    {
                        valid = true;
                    }
                }

                connection.Close();
                return valid;
            }
            catch (Exception e)
            {
                valid = false;
                return valid;
            }
            finally
            {
                // Clears the pooled connections so this check does not keep the file open for a
                // later delete, cleanup or vacuum.
                SqliteConnection.ClearAllPools();
            }
        }
    }

    public static bool Validation(string mastercuf_file)
    {
        CUF365Validation validation = new CUF365Validation(mastercuf_file);
        return validation.Validation();
    }
}
