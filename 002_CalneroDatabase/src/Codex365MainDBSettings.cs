/*
 * Holds a PostgreSQL connection string and an operation timeout that defaults to 1200, and copies
 * itself field by field through ICloneable.
 */
using System;

namespace Calnero.Database
{
    public class Codex365MainDBSettings : ICloneable
    {
        public string PostgreSQLConnectionString;

        public int OperationTimeout = 1200;
        public Codex365MainDBSettings()
        { }
        public Codex365MainDBSettings(string DBServerConnectionString,  CodexDBServers databaseServer, int operationTimeout = 1200)
        {
            OperationTimeout = operationTimeout;

            PostgreSQLConnectionString = DBServerConnectionString;
           
        }
        public object Clone()
        {
            // Both fields are a string and an int, so this shallow copy shares nothing mutable
            // with the source.
            return this.MemberwiseClone();
        }

    }
}
