/*
 * Holds the connection string and operation timeout that each Codex365MasterCUFContext in these
 * files is built from. The public constructor takes both values as given. The internal one falls
 * back to a package file in the shared public documents folder. Clone gives callers a separate
 * copy they can edit.
 */
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace Calnero.Database
{
    public class CUFSqlLiteDbSettings: ICloneable
    {
        public string ConnectionString { get; set; }

        public int OperationTimeout { get; set; }

        /// <summary>
        /// Default target is a package file in the shared public documents folder, for example
        /// C:\Users\Public\Documents\Codex365UpdateMaster.cuf365 on Windows, with the same 1200
        /// timeout the public constructor defaults to.
        /// </summary>
        internal CUFSqlLiteDbSettings()
        {
            ConnectionString = "Data Source=" + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Codex365UpdateMaster.cuf365") + ";";
            OperationTimeout = 1200;
        }

        public CUFSqlLiteDbSettings(string dBServerConnectionString, int operationTimeout = 1200)
        {
            ConnectionString = dBServerConnectionString; 
            OperationTimeout = operationTimeout;

        }

        public Object Clone()
        {
            // This is a shallow copy, but both members are a string and an int, so editing the
            // clone's properties leaves the original unchanged.
            return MemberwiseClone();
        }
    }
}
