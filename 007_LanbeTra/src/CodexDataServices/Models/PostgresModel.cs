/*
 * Builds and tests PostgreSQL connection strings. The configuration model starts from fixed
 * defaults and picks its port from the product SKU on the shared application state.
 * GenerateConnectionString resets Host and Port on each call, while the other properties are used
 * as set. CheckConnectionString opens and closes a real connection. In workstation mode it first
 * requires a localhost host.
 */
using System;
using System.Threading.Tasks;
using System.Data.Common;
using Npgsql;
using Codex.Codex365.ApplicationState;
using System.Threading;

namespace CodexDataServices.Models
{
    public class PostgresConfigurationModel
    {
        /// <summary>
        /// These are the three ports get_port chooses between by SKU.
        /// </summary>
        readonly int port_worksation = 7474;
        readonly int port_server = 7472;
        readonly int port_internal = 7470;

        /// <summary>
        /// Set only by the constructor and true by default. It controls the localhost requirement
        /// in CheckConnectionString.
        /// </summary>
        bool _workstationMode;
        public String Host { get; set; }
        public String Port { get; set; }
        public String DataBase { get; set; }
        public String UserName { get; set; }
        public String Password { get; set; }
        public String Pooling { get; set; }
        public String CommandTimeout { get; set; }
        public String ReadBufferSize { get; set; }
        public String WriteBufferSize { get; set; }

        public String  ConnectionString { get; set; }

        public PostgresConfigurationModel(Boolean WorkstationMode=true)
        {
            _workstationMode = WorkstationMode;
            Host = "localhost";
            // The port is set from the SKU at construction and set again on each
            // GenerateConnectionString call, so a later SKU change is picked up.
            Port = get_port().ToString() ;
            DataBase = "codex365";
            UserName = "postgres";
            Password = "<db-password>";
            Pooling = "true";
            CommandTimeout = "360";
            ReadBufferSize = "32768";
            WriteBufferSize = "32768";
        }

        public String GenerateConnectionString()
        {
            // Host and Port are overwritten here, so values assigned to them beforehand have no
            // effect on the returned string.
            Host = "localhost";
            Port = get_port().ToString();
            // Example: with SKU 128 and the defaults, the string begins with Host=localhost;
            // Port=7472; Database=codex365; Username=postgres. The ConnectionString property is
            // not updated.
            String Connection = "Host=" + Host + "; " +
                                "Port=" + Port + "; " +
                                "Database=" + DataBase + "; " +
                                "Username=" + UserName + "; " +
                                "Password=" + Password + ";" +
                                "Pooling=" + Pooling + ";" +
                                "Command Timeout = " + CommandTimeout + "; " +
                                "Read Buffer Size = " + ReadBufferSize + "; " +
                                "Write Buffer Size = " + WriteBufferSize;

            return Connection;
        }
        /// <summary>
        /// SKU 1 maps to 7474, SKU 128 to 7472 and SKU 32 to 7470. Any other SKU gives port 1,
        /// which will not connect.
        /// </summary>
        private int get_port()
        {
            if (CodexLUSApplicationState.state.ProductSKU == 1) return port_worksation;
            if (CodexLUSApplicationState.state.ProductSKU == 128) return port_server;
            if (CodexLUSApplicationState.state.ProductSKU == 32) return port_internal;
            return 1;
        }
        /// <summary>
        /// Returns false for a null or empty string. Otherwise it returns true only after a
        /// connection opens and closes; any failure to open throws rather than returning false.
        /// </summary>
        public async Task<bool> CheckConnectionString(String pconnectionstring)
        {
            if(String.IsNullOrEmpty(pconnectionstring))
                return false;

            if(_workstationMode)
            {
                // The check is case-insensitive and requires the exact text host=localhost; with
                // no spaces. Host=localhost; Port=7474 passes, while Host = localhost; throws.
                if(!pconnectionstring.ToLower().Contains("host=localhost;"))
                {
                    throw new Exception("Codex Postgres License Violation");
                }
            }

            bool ret = false;
            // The using block disposes the connection even when OpenAsync throws.
            using (var cn = new NpgsqlConnection(pconnectionstring))
            {
                await cn.OpenAsync();
                await cn.CloseAsync();
                ret = true;
            }

            return ret;

        }
    }

    


    /// <summary>
    /// Plain holder for a host, a port and a connection string, with no defaults or logic.
    /// </summary>
    public class PostgresConnectionModel
    {
        public String Host { get; set; }
        public String Port { get; set; }
        public String  ConnectionString { get; set; }

    }
}
