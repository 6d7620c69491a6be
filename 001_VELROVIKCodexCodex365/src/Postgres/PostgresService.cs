/*
 * Represents the PostgreSQL server Windows service as a CodexWindowsServiceManager. The
 * SKU-specific service name is resolved when the object is built, and an optional data directory
 * is kept in a field.
 */
using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Codex365.WindowsServices;
using Microsoft.Win32;
using System.ServiceProcess;

namespace VELROVIK.Codex.Codex365.Postgres
{
    public class PostgresService :CodexWindowsServiceManager

    {
        private string _dataDirectory;
        
        public PostgresService(string dataDirectory = "")
              : base (CodexStaticDataConfiguration.Instance.get_PostgreSQLWindowsServiceName())
        {
            _dataDirectory = dataDirectory;
        }

        

        public void RegisterService( )
        {
            

        }




    }
}
