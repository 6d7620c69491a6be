/*
 * Data holder for database state: connection and integrity flags, an error text, two
 * System.Version values and a last update time.
 */
using System;

namespace CodexDataServices.Services.Statuses.DataBaseStatus
{
    public class DatabaseStatusViewModel
    {
        public bool IsDatabaseConnected { get; set; }
        public bool IsDatabaseIntergrity { get; set; }
        public string DatabaseErrorMessage { get; set; }
        public Version PostgresVersion { get; set; }
        public Version DatabaseVersion { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
