/*
 * Maps the current ProductSKU to the fixed PostgreSQL data and bin directories of each edition. It
 * also builds the pg_ctl runservice command line for that edition's PostgreSQL Windows service.
 * Set_PG_DataPathRegistry writes the command into the service's ImagePath and FailureCommand
 * registry values. It uses the install folder read from the edition's key under
 * HKLM\SOFTWARE\Codex 365 and the service name from CodexStaticDataConfiguration.
 */
using VELROVIK.Codex.Codex365.AppStateManagement;

namespace VELROVIK.Codex.Codex365.Configurations
{
    using Microsoft.Win32;
    using System;
    using System.IO;

    class PGUtils
    {
        public static string get_PostgresSQLDefault_DataDirectories()
        {

            // Stays empty when ProductSKU matches none of the three editions, so callers then
            // receive an empty string.
            var pg_sqlDATADir = "";
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365)
            {
                pg_sqlDATADir = @"C:\ProgramData\Codex 365 Workstation\data";
            }
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365S)
            {
                pg_sqlDATADir = @"C:\ProgramData\Codex 365 Server\data";
            }
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365I)
            {
                pg_sqlDATADir = @"C:\ProgramData\Codex 365 Internal\data";
            }
            return pg_sqlDATADir;
        }
        public static string get_PostgresSQLDefault_BinDirectories()
        {

            // Bin paths end with a backslash, while the data paths above do not.
            var bindir = "";
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365)
            {
                bindir = @"C:\Program Files\Codex 365 Workstation\postgresql18\bin\";
            }
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365S)
            {
                bindir = @"C:\Program Files\Codex 365 Server\postgresql18\bin\";
            }
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365I)
            {
                bindir = @"C:\Program Files\Codex 365 Internal\postgresql18\bin\";
            }
            return bindir;

        }
        private string get_product_installPath()
        {
            string keyName = "";
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365)
            {
                keyName = @"SOFTWARE\Codex 365\Workstation";
            }
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365S)
            {
                keyName = @"SOFTWARE\Codex 365\Server";
            }
            if (db_installer_app.state.ProductSKU == (int)CodexDDSKU_Defs.Codex365I)
            {
                keyName = @"SOFTWARE\Codex 365\Internal";
            }
            string Path = "";
            // An unknown SKU or a missing registry key gives an empty install path.
            if (keyName != "")
            {

                RegistryKey subkey = Registry.LocalMachine.OpenSubKey(keyName);
                if (subkey != null)
                {
                    Path = subkey.GetValue("Path").ToString();
                  
                }

            }
            return Path;
        }

        private string createCommand_ParameterForPGService(string dataDir)
        {
            var installpath = get_product_installPath();
            // Drops one trailing forward slash before the path is joined with \bin. A trailing
            // backslash is not removed.
            installpath = installpath.EndsWith("/") ? installpath.Substring(0, installpath.Length - 1) : installpath;
            dataDir = dataDir.EndsWith("/") ? dataDir.Substring(0, dataDir.Length - 1) : dataDir;
            string serviceName = CodexStaticDataConfiguration.Instance.get_PostgreSQLWindowsServiceName(); 
            // With install path C:\Program Files\Codex 365 Workstation, data directory
            // C:\ProgramData\Codex 365 Workstation\data and the default Workstation service name,
            // this yields "C:\Program Files\Codex 365 Workstation\bin\pg_ctl.exe"  runservice -N
            // "codex365postgresql18"  -D "C:\ProgramData\Codex 365 Workstation\data"  -w.
            // Runservice is how pg_ctl runs as a Windows service, and -w makes it wait.
            return $"\"{installpath}\\bin\\pg_ctl.exe\"  runservice -N \"{serviceName}\"  -D \"{dataDir}\"  -w";
            

        }
        private string get_for_FailureCommand(string dataDir)
        {
            var installpath = get_product_installPath();
            installpath = installpath.EndsWith("/") ? installpath.Substring(0, installpath.Length - 1) : installpath;
            dataDir = dataDir.EndsWith("/") ? dataDir.Substring(0, dataDir.Length - 1) : dataDir;
            string serviceName = CodexStaticDataConfiguration.Instance.get_PostgreSQLWindowsServiceName();
            // Returns the same runservice arguments as above, without the quoted pg_ctl.exe path.
            return $"runservice -N \"{serviceName}\"  -D \"{dataDir}\"  -w";

        }
        private string get_for_ImagePath(string dataDir)
        {
          return  createCommand_ParameterForPGService( dataDir);

        }
        private bool Set_PG_DataPathRegistry(string dataDir)
        {
            string keyName = "";
            string serviceName = CodexStaticDataConfiguration.Instance.get_PostgreSQLWindowsServiceName();
            // The key is the service's entry under HKLM\SYSTEM\CurrentControlSet\Services, named
            // by the SKU's configured service name.
            keyName = @"SYSTEM\CurrentControlSet\Services\"+ serviceName;
          

            if (keyName != "")
            {

                // Opening the key for writing needs rights to HKLM. A service that is not
                // registered leaves the key null, and the method returns false without writing
                // anything.
                var srvcKey = Registry.LocalMachine.OpenSubKey(keyName, true);
                if (srvcKey != null)
                {
                    // Both values are strings built from the same data directory.
                    srvcKey.SetValue("ImagePath", get_for_ImagePath(dataDir)); 
                    srvcKey.SetValue("FailureCommand", get_for_FailureCommand(dataDir));
                 
                }
                else
                {
                    return false;
                }

            }
            return true;
        }
    }
}
