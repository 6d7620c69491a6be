/*
 * Tests whether PostgreSQL connection strings can be opened, using Npgsql, as the
 * ISQLConnectionCheker service. Every check goes through TestConnectionTo, which opens a
 * connection, records success or the exception message, logs failures and closes the connection
 * again; no query is run. The public methods either test one caller-supplied string or, in
 * CodexConnectionString, test both the read-only and read-write strings from the
 * Codex365PostgressSettings configuration section.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace CodexDataServices.Services.DBConnectionChecker
{
    /// <summary>
    /// Outcome of one connection attempt. errorDetails stays null when the attempt succeeds.
    /// </summary>
    public class TestConectionResult
    {
        public bool result { get; set; }
        public string  errorDetails { get; set; }

    }
    public class PostgresConnectionCheker : ISQLConnectionCheker
    {
        private readonly IConfiguration _config;
        private readonly ILogger<ISQLConnectionCheker> _logger;

        public PostgresConnectionCheker(IConfiguration config, ILogger<ISQLConnectionCheker> logger)
        {
            _config = config;
            _logger = logger;
        }



        /// <summary>
        /// Always returns two entries, read-only first; an absent key gives a null entry rather
        /// than a shorter list.
        /// </summary>
        private List<string> GetConnectionStrings()
        {
            List<string> result = new List<string>();
            result.Add(_config["Codex365PostgressSettings:Codex365_RO_ConnectionString"]);
            result.Add(_config["Codex365PostgressSettings:Codex365_RW_ConnectionString"]);
            return result;
        }
        /// <summary>
        /// Connection failures do not escape: any exception from constructing or opening becomes
        /// result false with its message, logged as a warning unless dolog is false.
        /// </summary>
        async Task<TestConectionResult> TestConnectionTo(string _ConnectionString, bool dolog = true)
        {
            TestConectionResult result = new TestConectionResult();
            result.result = false;
            NpgsqlConnection connection = null;
            var res = false;
            
            try
            {

                connection = new NpgsqlConnection(_ConnectionString);
                await connection.OpenAsync();
                res = true;
               
            }
            catch (Exception ex)
            {
                result.errorDetails = ex.Message;
                res = false;
                if (dolog)
                {
                    _logger.LogWarning(ex, ex.Message, "SQL Connection exception:");
                }
            }
            finally
            {
                // connection is still null here if the constructor threw, so it is null-checked
                // before its state is read; only an opened connection is closed.
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
            result.result = res;
            return result;
        }

        /// <summary>
        /// Returns the TestConnectionTo result itself, so errorDetails holds the exception message
        /// on failure.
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
        /// True only when every configured string opens. Each string is still tried after an
        /// earlier one fails, so every failure gets logged.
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
                    var testresult= await TestConnectionTo(s);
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
