using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Codex365.Postgres;
using Npgsql;
using System.Text.Json;


namespace VELROVIK.Codex.Codex365
{
    /// <summary>
    /// Singleton for server settings in pg18config.json; unlike the folder classes, content is
    /// filled with defaults from the constructor before any read.
    /// </summary>
    public class PGConfiguration
    {
        private readonly string _configFilename = "pg18config.json";
        private string _configurationFullFilename;
        public PGConfigurationContent content { get; private set; }
        private static PGConfiguration instance;
        public static PGConfiguration Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PGConfiguration();
                    instance.CreateIfNotExists();
                }
                return instance;
            }
        }
        private void DefaultParameters()
        {
            content = new PGConfigurationContent();
        }
     
        private PGConfiguration()
        {
            // Ensures content is never null after construction, even when the file already exists
            // and is not yet read.
            content = new PGConfigurationContent();
            _configurationFullFilename = System.IO.Path.Combine (DirectoryConfiguration.Instance.CodexCurrentDirectory, _configFilename);
            CreateIfNotExists();
        }

        /// <summary>
        /// Copies the four stored fields one by one; a field added to PGConfigurationContent needs
        /// its own line here to be taken over.
        /// </summary>
        public void AssingNewConfiguraiton(PGConfigurationContent newconfig)
        {
            content.Codex365PGDataDir = newconfig.Codex365PGDataDir;
            content.Codex365PGBinary = newconfig.Codex365PGBinary;
            content.Codex365PGInstanceServiceName = newconfig.Codex365PGInstanceServiceName;
            content.Codex365PGConnectionString = newconfig.Codex365PGConnectionString; 
  
      }

        private void _writeToFile()
        {
            // Names are written camelCase; reading matches case-insensitively so both spellings
            // load.
            var options = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                WriteIndented = true,
            };

            var jsonString = JsonSerializer.Serialize(content, options);
            System.IO.File.WriteAllText(_configurationFullFilename, jsonString);
        }


        private void CreateIfNotExists()
        {
            if (System.IO.File.Exists(_configurationFullFilename) == false)
            {
                DefaultParameters();
                _writeToFile();
            }

            
        }
        public void ReadConfiguraiton() 
        {
            // A missing file is recreated with defaults before reading, so the read never fails
            // for lack of a file.
            CreateIfNotExists();
            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
            };

            string jsonString = System.IO.File.ReadAllText(_configurationFullFilename);
            content = JsonSerializer.Deserialize<PGConfigurationContent>(jsonString, options);
        }
        public void WriteConfiguration()
        {
            _writeToFile();
        }

        /// <summary>
        /// These connection values are fixed in code and not stored in pg18config.json.
        /// </summary>
        public string get_PostgresUser() 
        {
            return "postgres";
        }
        public string get_PostgresPassword() 
        {
            return "YOUR_POSTGRES_PASSWORD";
        }
        public string get_PostgresHost() 
        {
            return "localhost";
        }

       
        /// <summary>
        /// The port comes from CodexStaticDataConfiguration, not from this JSON file, so editing
        /// postgresql.conf alone does not change it.
        /// </summary>
        public int get_PostgresPort()
        {
            return CodexStaticDataConfiguration.Instance.get_PostgresSQLDefaultPort();
        }
    }
    public class PGConfigurationContent
    {
        public string Codex365PGDataDir { get; set; }
        public string Codex365PGBinary { get; set; }
        public string Codex365PGInstanceServiceName { get; set; }
        public string Codex365PGConnectionString { get; set; }
        public PGConfigurationContent() 
        {
            // The service name default is taken from CodexStaticDataConfiguration when the object
            // is built, including during deserialization before stored values are applied.
            Codex365PGInstanceServiceName = CodexStaticDataConfiguration.Instance.get_PostgreSQLWindowsServiceName();
            Codex365PGConnectionString = "";
        }
    }



    /// <summary>
    /// Values are single bits, so modes can be combined with bitwise OR, e.g. LIC_CLIENT |
    /// LIC_SERVER gives 130.
    /// </summary>
    public class CodexConfiguationModeEnum
    {
        public const int LIC_NONE = 0;
        public const int LIC_WORKSTATION = 1;
        public const int LIC_CLIENT = 2;
        public const int LIC_CLIENT_ADV = 4;
        public const int LIC_WEBCLIENT = 8;
        public const int LIC_WEBCLIENT_ADV = 16;
        public const int LIC_INTERNAL = 32;
        public const int LIC_INTERNAL_ADV = 64;
        public const int LIC_SERVER = 128;
    }

    public class PGVersionEnum
    {
        public const int PG_VER_14 = 14;
        public const int PG_VER_18 = 18;
    }

}
