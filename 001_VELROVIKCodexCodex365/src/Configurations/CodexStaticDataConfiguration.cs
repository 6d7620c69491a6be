/*
 * Holds installer static data: per-edition Windows service names, PostgreSQL config file names and
 * ports, plus a service wait value. The data is persisted as indented camel-case JSON in the
 * directory that DirectoryConfiguration recorded. Instance builds the object, assigns built-in
 * defaults and writes them to disk if the file is absent. Values on disk are loaded only when
 * ReadConfiguraiton is called. The get_ methods choose the Workstation, Server or Internal entry
 * by comparing db_installer_app.state.ProductSKU with CodexDDSKU_Defs, so that state has to be set
 * before they are used.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using VELROVIK.Codex.Codex365;
using VELROVIK.Codex.Codex365.AppStateManagement;

namespace VELROVIK.Codex.Codex365.Configurations
{
    public class CodexStaticDataConfiguration
    {
        private string _configurationFullFilename;
        private readonly string _configFilename = "codex365db18installstatic.json";
        private static CodexStaticDataConfiguration instance;
       
        public CodexStaticDataContent content { get; private set; }

        public static CodexStaticDataConfiguration Instance
        {
            get
            { 
                    if (instance == null)
                    {
                        instance = new CodexStaticDataConfiguration();
                        // The constructor fills content only when it writes a new file, so this
                        // assignment gives Instance defaults even when the file already exists.
                        // The CreateIfNotExists after it then finds the file and does nothing.
                        instance.content = new CodexStaticDataContent();
                        instance.CreateIfNotExists();
                    }
                    
                return instance; 
            
            }
        }
        /// <summary>
        /// The constructor is public, so further instances can be created outside Instance. Such an
        /// instance has null content when the file already exists, until ReadConfiguraiton runs.
        /// </summary>
        public CodexStaticDataConfiguration()
        {
            _configurationFullFilename = System.IO.Path.Combine(Postgres.DirectoryConfiguration.Instance.CodexCurrentDirectory, _configFilename); 
            CreateIfNotExists();

        }

        private void DefaultParameters()
        {
            content = new CodexStaticDataContent();
          
        }

        private void _writeToFile()
        {
            var setting = new JsonSerializerOptions() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase, WriteIndented = true };
            string jsonString = System.Text.Json.JsonSerializer.Serialize( content, setting);
            System.IO.File.WriteAllText(_configurationFullFilename, jsonString);
            
        }

        private void CreateIfNotExists()
        {
            if (!File.Exists(_configurationFullFilename))
            {
                DefaultParameters();
                _writeToFile();
            }
        }

        public void ReadConfiguraiton()
        {
            CreateIfNotExists();
            var settings = new JsonSerializerOptions() { PropertyNameCaseInsensitive =true } ;
            string jsonString = System.IO.File.ReadAllText(_configurationFullFilename);
             // Properties absent from the file keep the values set by the CodexStaticDataContent
             // constructor, because System.Text.Json builds the object first and then sets only
             // the keys it finds.
             content = System.Text.Json.JsonSerializer.Deserialize<CodexStaticDataContent>(jsonString, settings);
        }

        public void WriteConfiguration()
        {
            _writeToFile();
        }

        
        /// <summary>
        /// Checked in the order Workstation, Server, Internal. Any other SKU value falls back to
        /// the Workstation name, as it does in get_DataServiceWindowsServiceName below.
        /// </summary>
        public string get_PostgreSQLWindowsServiceName()
        {
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365)
            {
                return this.content.Codex365Workstation.PostgresServerWindowsServiceName;
            }
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365S)
            {
                return this.content.Codex365Server.PostgresServerWindowsServiceName;
            }
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365I)
            {
                return this.content.Codex365Internal.PostgresServerWindowsServiceName;
            }
            return this.content.Codex365Workstation.PostgresServerWindowsServiceName;
        }
        public string get_DataServiceWindowsServiceName()
        {
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365)
            {
                return this.content.Codex365Workstation.CodexDataServicesWindowsServiceName;
            }
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365S)
            {
                return this.content.Codex365Server.CodexDataServicesWindowsServiceName;
            }
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365I)
            {
                return this.content.Codex365Internal.CodexDataServicesWindowsServiceName;
            }
            return this.content.Codex365Workstation.CodexDataServicesWindowsServiceName;
        }
        /// <summary>
        /// Reads the port from a fixed postgresql.conf path per edition rather than from content.
        /// An unknown SKU leaves DataDir empty, File.Exists is false and 5432 is returned. An
        /// existing file without a usable port line makes GetPort return 0, which is passed on
        /// unchanged.
        /// </summary>
        public int get_PostgresSQLDefaultPort()
        {
            var DataDir = "";
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365)
            {
                DataDir = "C:\\ProgramData\\Codex 365 Workstation\\data\\postgresql.conf";
              
            }
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365S)
            {
                DataDir = "C:\\ProgramData\\Codex 365 Server\\data\\postgresql.conf";
            }
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365I)
            {
                DataDir = "C:\\ProgramData\\Codex 365 Internal\\data\\postgresql.conf";
            }
            if (File.Exists(DataDir))
            {

                return PGConfigDataExtractor.GetPort(DataDir); 
            }
            return 5432;
        }
        /// <summary>
        /// Unlike the service-name getters, an unrecognised SKU gives the literal "none" instead of
        /// the Workstation value.
        /// </summary>
        public string get_PostgresConfigFile()
        {
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365)
            {
                return this.content.Codex365Workstation.PogstgresConfigFileName;
            }
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365S)
            {
                return this.content.Codex365Server.PogstgresConfigFileName;
            }
            if (db_installer_app.state.ProductSKU == (Int32)CodexDDSKU_Defs.Codex365I)
            {
                return this.content.Codex365Internal.PogstgresConfigFileName;
            }
            return "none";
            
        }





    }

    /// <summary>
    /// Default content. The constructor fills all three editions, so a freshly written file
    /// contains them.
    /// </summary>
    public class CodexStaticDataContent
    {
       
        public Codex365SKU Codex365Workstation { get; set; }
        public Codex365SKU Codex365Server { get; set; }
        public Codex365SKU Codex365Internal { get; set; }
       
        /// <summary>
        /// JsonIgnore keeps these three addresses out of the file in both directions, so they
        /// always hold their initializer values.
        /// </summary>
        [JsonIgnore]
        public string WebAddress { get; set; } = "www.vendor.example";
        [JsonIgnore]
        public string SupportAddress { get; set; } = "support@vendor.example";
        [JsonIgnore]
        public string BugTraqMail { get; set; } = "support@vendor.example";
       
        /// <summary>
        /// Defaults to 25 and, unlike the addresses above, is stored in the file and read back from
        /// it.
        /// </summary>
        public int WaitForServiceResponce { get; set; } = 25;

        public CodexStaticDataContent() {
            // The DefaultPort values here are not read by get_PostgresSQLDefaultPort, whose
            // fallback is 5432.
            Codex365Workstation = new Codex365SKU()
            {
                CodexDataServicesWindowsServiceName ="codex365dataservice",
                PostgresServerWindowsServiceName = "codex365postgresql18",
                DefaultPort = 7474,
                PogstgresConfigFileName ="codex365pgworksation.config"

            };
            Codex365Server = new Codex365SKU()
            {
                CodexDataServicesWindowsServiceName = "codex365dataservice-server",
                PostgresServerWindowsServiceName = "codex365postgresql18-server",
                DefaultPort = 7472,
                PogstgresConfigFileName = "codex365pgserver.config"

            };
            Codex365Internal = new Codex365SKU()
            {
                CodexDataServicesWindowsServiceName = "codex365dataservice-internal",
                PostgresServerWindowsServiceName = "codex365postgresql18-internal",
                DefaultPort = 7470,
                PogstgresConfigFileName = "codex365pginternal.config"

            };
        }
    }
    /// <summary>
    /// Holds one edition's names and port. With the camel-case writer the keys become
    /// postgresServerWindowsServiceName, pogstgresConfigFileName and so on, so renaming a property
    /// changes the key that existing files are expected to contain.
    /// </summary>
    public class Codex365SKU
    {
        public string PostgresServerWindowsServiceName { get; set; }
        public string CodexDataServicesWindowsServiceName { get; set; }
        public string PogstgresConfigFileName { get; set; }
        public int DefaultPort { get; set; }


    }


}
