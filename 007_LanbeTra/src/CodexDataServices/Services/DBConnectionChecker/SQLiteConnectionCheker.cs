/*
 * Performs the same checks as the PostgreSQL checker but with Microsoft.Data.Sqlite: a string
 * counts as good if a SqliteConnection opens with it. Strings come from the caller or from the
 * read-only and read-write keys of the Codex365SqliteSettings section. All paths go through
 * TestConnectionTo, which turns failures into a false result and a logged warning, and closes any
 * connection it opened.
 */
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace CodexDataServices.Services.DBConnectionChecker
{
    public class SQLiteConnectionCheker : ISQLConnectionCheker
    {
        private readonly IConfiguration _config;
        private readonly ILogger<ISQLConnectionCheker> _logger;

        public SQLiteConnectionCheker(IConfiguration config, ILogger<ISQLConnectionCheker> logger)
        {
            _config = config;
            _logger = logger;
        }



        /// <summary>
        /// Two entries in fixed order, read-only then read-write; an absent key yields a null
        /// entry.
        /// </summary>
        private List<string> GetConnectionStrings()
        {
            List<string> result = new List<string>();
            result.Add(_config["Codex365SqliteSettings:Codex365_RO_ConnectionString"]);
            result.Add(_config["Codex365SqliteSettings:Codex365_RW_ConnectionString"]);
            return result;
        }
        /// <summary>
        /// With the library's default open mode, a database file that does not exist is created by
        /// OpenAsync, so such a check reports success.
        /// </summary>
        async Task<TestConectionResult> TestConnectionTo(string _ConnectionString, bool dolog = true)
        {
            TestConectionResult result = new TestConectionResult();
            result.result = false;
            // Created empty before the try so finally can always check its state; the connection
            // string is assigned inside the try, so a malformed string is caught like an open
            // failure.
            var connection = new SqliteConnection();
            var res = false;

            try
            {
                connection.ConnectionString = _ConnectionString;
                await connection.OpenAsync();
                res = true;

            }
            catch (Exception ex)
            {
                result.errorDetails = ex.Message;
                res = false;
                if (dolog)
                {
                    _logger.LogWarning(ex, ex.Message, "SQLite Connection exception:");
                }
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
            result.result = res;
            return result;
        }

        /// <summary>
        /// Hands back the TestConnectionTo result unchanged, errorDetails included.
        /// </summary>
        public async Task<TestConectionResult> CheckSingleConnectionStringWithErrorDetail(string connnectionString)
        {
            TestConectionResult result = new TestConectionResult();
            result.result = false;
            var testresult = await TestConnectionTo(connnectionString);
            result = testresult;
            return result;
        }

        public async Task<bool> CheckSingleConnectionString(string connnectionString)
        {

            var result = await TestConnectionTo(connnectionString);
            return result.result;

        }

        /// <summary>
        /// True only if both configured strings open. The loop tries each string even after a
        /// failure.
        /// </summary>
        public async Task<bool> CodexConnectionString()
        {
            var result = false;
            try
            {

                var streams = GetConnectionStrings();

                result = true;

                foreach (var s in streams)
                {
                    var testresult = await TestConnectionTo(s);
                    if (!testresult.result)
                    {
                        result = false;
                    }

                }




            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, ex.Message, "SQL Connection exception Checking:");
                result = false;
            }
            return result;
        }
    }
}
