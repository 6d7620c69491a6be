/*
 * Reads single text values from a PostgreSQL server: database size, data directory, port and
 * version. Each getter passes a fixed query and the column to read to GetStringDataFromPostgres.
 * That method opens a new connection from the stored connection string for each call, reads the
 * column from the returned rows, and closes the connection. Errors do not propagate; the caller
 * receives the exception message as the returned string instead.
 */
using Npgsql;
using VELROVIK.Codex.Codex365.Configurations;
using System.Threading.Tasks;
using System.Windows.Forms;
using System;
using VELROVIK.Codex.Codex365.WindowsServices;
using System.Xml.Schema;
using VELROVIK.Codex.Codex365.AppStateManagement;
using System.Web;
using Encoding = System.Text.Encoding;

namespace VELROVIK.Codex.Codex365
{
    class PGInformation
    {
        /// <summary>
        /// Set once by the constructor and used unchanged by every query, each of which opens and
        /// closes its own connection.
        /// </summary>
        private string _dbconnectionstring;
        public PGInformation(string dbconnectionstring)
        {
            _dbconnectionstring = dbconnectionstring;
        }
        public  async Task<string> GetDataBaszeSize()
        {
            // The database name is fixed in the query. The result joins the readable size with the
            // exact byte count, giving text of the form "<size>(<n> Bytes)".
            string sqlcommand = "select (pg_size_pretty(pg_database_size('codex365')) || '(' || pg_database_size('codex365') || ' Bytes' || ')') as dbsize";
            string fieldname = "dbsize";
            return await GetStringDataFromPostgres(sqlcommand, fieldname);
        }

        public  async Task<string> GetDataDirectory()
        {
            string sqlcommand = "select setting from pg_settings where name = 'data_directory'";
            string fieldname = "setting";
            return await GetStringDataFromPostgres(sqlcommand, fieldname);
        }

        public async Task<string> GetPort()
        {
            string sqlcommand = "SELECT setting FROM pg_settings WHERE name = 'port'";
            string fieldname = "setting";
            return await GetStringDataFromPostgres(sqlcommand, fieldname);
        }

        public async Task<string> GetVersion()
        {
            string sqlcommand = "SELECT version()";
            // version() called without an alias yields a column named version, which is the name
            // read here.
            string fieldname = "version";
            return await GetStringDataFromPostgres(sqlcommand, fieldname);
        }

        public async Task<string> GetStringDataFromPostgres(string sqlcommand, string fieldname)
        {
            string result = "";
            try
            {

                var cnstr = _dbconnectionstring;
                
                using (NpgsqlConnection cn = new NpgsqlConnection(cnstr))
                {
                    await cn.OpenAsync();
                    using (var command = new NpgsqlCommand(sqlcommand, cn))
                    {
                        using (var reader = await command.ExecuteReaderAsync())
                            while (await reader.ReadAsync())
                            {
                                // Each row overwrites result, so with several rows the last one is
                                // returned, and with no rows the empty string stays.
                                result = reader[fieldname].ToString().Trim();
                            }
                        await cn.CloseAsync();
                    }

                }
            }
            catch (Exception e)
            {
                // The message is returned in place of the value, so a failure looks like an
                // ordinary string to the caller.
                result = e.Message;
            }

            return result;
        }


        public string GetDataDirectoryByDefault()
        {
            
            // Unlike the other getters, this one does not use the connection string; the value
            // comes from PGUtils.
            return PGUtils.get_PostgresSQLDefault_DataDirectories();
        }

    } 

}
