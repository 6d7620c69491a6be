/*
 * Aggregate status combining the database, central server connection and license view models with
 * an integer usage status; it holds data only.
 */
using CodexDataServices.Services.Statuses.DataBaseStatus;

namespace CodexDataServices.Services.Statuses
{
    public class Codex365Status
    {
        public DatabaseStatusViewModel DatabaseStatus { get; set; }
        public CodexServerConnectionStatusViewModel ConnectionStatus { get; set; }       
        public LicenseStatusViewModel LicenseStatus { get; set; }
        public int UsageStatus { get; set; }
    }


}
