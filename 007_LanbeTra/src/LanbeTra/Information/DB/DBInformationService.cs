/*
 * Reads single server facts from PostgreSQL (database size, data directory, port and server
 * version), each as one string. The four getters only choose a SQL text and a result column, then
 * hand them to GetStringDataFromPostgres. That method opens a new connection for each call, using
 * the read-write connection string from the injected configuration. The configuration is refreshed
 * once, when the service is constructed.
 */
using System;
using System.Threading.Tasks;
using LanbeTra.Services;

namespace LanbeTra.Information.DB
{
    public class DBInformationService:IDBInformationService
    {
        private IDBConfiguration _dbconfiguration;
        public DBInformationService( IDBConfiguration dbconfiguration
        )
        {
            _dbconfiguration = dbconfiguration;
            _dbconfiguration.Refresh();
        }

        public async Task<string> GetDataBaszeSize()
        {
            // The column joins the human-readable size with the exact byte count, which gives text
            // shaped like "<pretty size>(<bytes> Bytes)".
            var comm = "select (pg_size_pretty(pg_database_size('codex365')) || '(' || pg_database_size('codex365') || ' Bytes' || ')') as dbsize";
            var filedname = "dbsize";
            return await GetStringDataFromPostgres(comm, filedname);
        }

        public async Task<string> GetDataDirectory()
        {
            var comm = "select setting from pg_settings where name = 'data_directory'";
            var filedname = "setting";
            return await GetStringDataFromPostgres(comm, filedname);
        }

        public async Task<string> GetPort()
        {
            var comm = "SELECT setting FROM pg_settings WHERE name = 'port'";
            var filedname = "setting";
            return await GetStringDataFromPostgres(comm, filedname);
        }

        public async Task<string> GetVersion()
        {
            var comm = "SELECT version()";
            var filedname = "version";
            return await GetStringDataFromPostgres(comm, filedname);
        }

        /// <summary>
        /// Returns the named column of the last row read, trimmed. With no rows it returns an empty
        /// string. On any exception it returns the exception's message instead, so callers get a
        /// string in every case and must tell data from errors by content.
        /// </summary>
        public async Task<string> GetStringDataFromPostgres(string sqlcommand,string fieldname)
        {
            string result = "";

            try 
            {
                string dbconn = _dbconfiguration.GetCodex365_ConnectionString_ReadWrite();
                
                using (var cn = new Npgsql.NpgsqlConnection(_dbconfiguration.GetCodex365_ConnectionString_ReadWrite()))
                {
                    await cn.OpenAsync();    
                    using (Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand(sqlcommand, cn))
                    {
                        // The reader's using statement covers the whole while loop, so the reader
                        // is disposed after the last row and before the connection is closed.
                        using (Npgsql.NpgsqlDataReader reader = await command.ExecuteReaderAsync())
                            
                        while (await reader.ReadAsync())
                        {
                            result = reader[fieldname].ToString().Trim();
                        }
                        await cn.CloseAsync();

                    }
                }            
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }
    }
}
