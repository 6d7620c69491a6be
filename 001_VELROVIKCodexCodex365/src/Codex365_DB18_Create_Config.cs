using VELROVIK.Codex.Codex365.Postgres;
using System.Text.Json;

namespace VELROVIK.Codex.Codex365
{
    /// <summary>
    /// Singleton holding the target folder, stored as JSON in the current folder of
    /// DirectoryConfiguration.
    /// </summary>
    public class DBCreatorDirectroyConfiguration
    {
        private readonly string _configFilename = "codex365db18creatordirectories.json";
        private string _configurationFullFilename;
        public PGDBCreatorDirectoryContent content { get; private set; }
        private static DBCreatorDirectroyConfiguration instance;
        public static DBCreatorDirectroyConfiguration Instance
        {
            get
            {
                // Not locked, so first access from two threads at once may build two instances.
                if (instance == null)
                {
                    instance = new DBCreatorDirectroyConfiguration();
                    // The constructor already creates the file; this second call only repeats the
                    // existence check.
                    instance.CreateIfNotExists();
                }
                return instance;
            }
        }
        private void DefaultParameters()
        {
            content = new PGDBCreatorDirectoryContent();
        }

        private DBCreatorDirectroyConfiguration()
        {
            // The file path depends on DirectoryConfiguration.Instance, which must be usable
            // before this instance is first touched.
            _configurationFullFilename = System.IO.Path.Combine(DirectoryConfiguration.Instance.CodexCurrentDirectory, _configFilename);
            CreateIfNotExists();
        }

        /// <summary>
        /// Only DB_ToDirectory is copied; the change stays in memory until WriteConfiguration is
        /// called.
        /// </summary>
        public void AssingNewConfiguraiton(PGDBCreatorDirectoryContent newconfig)
        {
            content.DB_ToDirectory = newconfig.DB_ToDirectory;
        }

        private void _writeToFile()
        {
            var options = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                WriteIndented = true,
            };

            var jsonString = JsonSerializer.Serialize(content, options);
            System.IO.File.WriteAllText(_configurationFullFilename, jsonString);
        }


        /// <summary>
        /// Writes defaults only when the file is absent; an existing file is never read or replaced
        /// here, so content stays null until ReadConfiguraiton runs.
        /// </summary>
        private void CreateIfNotExists()
        {
            if (System.IO.File.Exists(_configurationFullFilename) == false)
            {
                DefaultParameters();
                _writeToFile();
            }
        }
        /// <summary>
        /// Replaces content wholesale; a file holding the JSON literal null leaves content null.
        /// </summary>
        public void ReadConfiguraiton() 
        {
            CreateIfNotExists();
            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
            };

            string jsonString = System.IO.File.ReadAllText(_configurationFullFilename);
            content = JsonSerializer.Deserialize<PGDBCreatorDirectoryContent>(jsonString, options);
        }
        public void WriteConfiguration()
        {
            _writeToFile();
        }

    }

    public class PGDBCreatorDirectoryContent
    {
        public string DB_ToDirectory { get; set; }
        public PGDBCreatorDirectoryContent() 
        {
            DB_ToDirectory = "";
        }
    }


}
