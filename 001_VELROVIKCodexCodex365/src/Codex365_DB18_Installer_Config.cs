using VELROVIK.Codex.Codex365.Postgres;
using System.Text.Json;

namespace VELROVIK.Codex.Codex365
{
    /// <summary>
    /// Singleton holding the source folder, stored as JSON next to the other settings files.
    /// </summary>
    public class DBInstallerDirectroyConfiguration
    {
        private readonly string _configFilename = "codex365db18installerdirectories.json";
        private string _configurationFullFilename;
        public PGDBInstallerDirectoryContent content { get; private set; }
        private static DBInstallerDirectroyConfiguration instance;
        public static DBInstallerDirectroyConfiguration Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DBInstallerDirectroyConfiguration();
                    // Repeats the constructor's existence check; calling it again is harmless.
                    instance.CreateIfNotExists();
                }
                return instance;
            }
        }
        private void DefaultParameters()
        {
            content = new PGDBInstallerDirectoryContent();
        }

        private DBInstallerDirectroyConfiguration()
        {
            // Requires DirectoryConfiguration.Instance to be ready on first access.
            _configurationFullFilename = System.IO.Path.Combine(DirectoryConfiguration.Instance.CodexCurrentDirectory, _configFilename);
            CreateIfNotExists();
        }

        /// <summary>
        /// Copies only DB_FromDirectory; nothing is saved until WriteConfiguration.
        /// </summary>
        public void AssingNewConfiguraiton(PGDBInstallerDirectoryContent newconfig)
        {
            content.DB_FromDirectory = newconfig.DB_FromDirectory;

        }

        private void _writeToFile()
        {
            var options = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                WriteIndented = true,
            };

            // Written in camelCase, which ReadConfiguraiton can still load because it matches
            // names case-insensitively.
            var jsonString = JsonSerializer.Serialize(content, options);
            System.IO.File.WriteAllText(_configurationFullFilename, jsonString);
        }


        /// <summary>
        /// Defaults go to disk only when the file is missing; otherwise content is left null until
        /// ReadConfiguraiton.
        /// </summary>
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
            CreateIfNotExists();
            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
            };

            string jsonString = System.IO.File.ReadAllText(_configurationFullFilename);
            // Deserialization replaces content; a malformed file throws JsonException.
            content = JsonSerializer.Deserialize<PGDBInstallerDirectoryContent>(jsonString, options);
        }
        public void WriteConfiguration()
        {
            _writeToFile();
        }

    }

    public class PGDBInstallerDirectoryContent
    {
        public string DB_FromDirectory { get; set; }
        public PGDBInstallerDirectoryContent()
        {
            DB_FromDirectory = "";
        }
    }


}
