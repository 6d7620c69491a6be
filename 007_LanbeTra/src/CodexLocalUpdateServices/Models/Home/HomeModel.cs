/*
 * Carries license, database connection, document, update server and update status values as plain
 * settable properties with no logic of their own. Only GlobalUpdateServers is created by the
 * constructor. Update_Logs and the string members stay null until a caller assigns them.
 */
namespace CodexLocalUpdateServices.Models.Home
{
    public class HomeModel
    {
        // License
        public int LicenseType { get; set; }
        public int LicenseValidity { get; set; }
        public int LicenseOfflineRight { get; set; }
        public int LicenseValidationPeriod { get; set; }
        public string LicenseFileName { get; set; }
        public string LicenseFileLocation { get; set; }

        public string MessageForCustomer { get; set; }

        // Different messages, from CUF365
        public string ValidationString1 { get; set; }
        /// <summary>
        /// A numeric value stored alongside the two validation strings; nothing in this model links
        /// it to them.
        /// </summary>
        public int ValidationWarning2 { get; set; }
        public string ValidationString2 { get; set; }

        // DB
        public bool DBConnectionStatus { get; set; }
        public string DBConnectionString { get; set; }
        public string DBConnectionFileName { get; set; }
        public string DBConnectionLocation { get; set; }

        // Codex documents
        public int CodexMainDocument { get; set; }

        // Update
        public DateTime LastUpdateDate { get; set; }
        public List<string> GlobalUpdateServers { get; set; }
        public bool GlobalUpdateServerStatus { get; set; }

        // Update servis config
        public string ActiveUpdateUri { get; set; }
        public string GlobalUpdateConfigFileName { get; set; }
        public string GlobalUpdateConfigLocation { get; set; }
        // Update
        public string UpdateChashe { get; set; }

        public bool Update_IsProcessing { get; set; }
        public int Update_CodexLocalDB { get; set; }
        public int Update_CodexGlobalDB { get; set; }
        public int Update_Status { get; set; }
        public string Update_Message { get; set; }
        public DateTime Update_LastUpdate { get; set; }

        /// <summary>
        /// Starts null, so a caller must assign a list before adding log lines.
        /// </summary>
        public List<string> Update_Logs { get; set; }
        public string BuildNumber { get; set; }

        public HomeModel()
        {
            // The only member initialised here, so servers can be added to a new model without
            // assigning the list first.
            GlobalUpdateServers = new List<string>();
        }
    }
}
