/*
 * Keeps one shared runtime policy, a single integer WhenCrash, and persists it as an indented
 * camel-case JSON file in the directory that DirectoryConfiguration recorded at its first use. The
 * first read of Instance runs the constructor, which fixes the file path and, when the file is
 * missing, writes defaults with WhenCrash = 1. When the file already exists nothing is loaded, so
 * content stays null until ReadConfiguraiton replaces it from disk. WriteConfiguration saves
 * content back.
 */
namespace VELROVIK.Codex.Codex365.Configurations
{
    using System.IO;
    using System.Text.Json;

    /// <summary>
    ///Codex Db installer RunTime Policy Configuration
    /// </summary>
    public class CodexDbInstallerRunTimePolicyConfiguration
    {
        private string _configurationFullFilename;
        private readonly string _configFilename = "codex365dbinstallerruntimebehaviour.json";
        private static CodexDbInstallerRunTimePolicyConfiguration instance;

        public CodexInternalRunTimePolicyContent content { get; private set; }

        public static CodexDbInstallerRunTimePolicyConfiguration Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CodexDbInstallerRunTimePolicyConfiguration();
                    
                    // The constructor has already run this check, so by now the file exists and
                    // this call does nothing.
                    instance.CreateIfNotExists();
                }

                return instance;

            }
        }
        private void DefaultParameters()
        {
            content = new CodexInternalRunTimePolicyContent();
            content.WhenCrash = 1;

        }
        private CodexDbInstallerRunTimePolicyConfiguration()
        {
            _configurationFullFilename = System.IO.Path.Combine(Postgres.DirectoryConfiguration.Instance.CodexCurrentDirectory, _configFilename);
            CreateIfNotExists();
        }

        /// <summary>
        /// Copies only WhenCrash into the current content, so content must not be null here.
        /// Nothing reaches the file until WriteConfiguration is called.
        /// </summary>
        public void AssingNewConfiguraiton(CodexInternalRunTimePolicyContent newconfig)
        {
            content.WhenCrash = newconfig.WhenCrash;
        }

        private void _writeToFile()
        {
            // Camel case writes the key as whenCrash, and ReadConfiguraiton matches it back
            // case-insensitively.
            var setting = new JsonSerializerOptions() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase, WriteIndented = true };
            string jsonString = System.Text.Json.JsonSerializer.Serialize(content, setting);
            System.IO.File.WriteAllText(_configurationFullFilename, jsonString);

        }

        private void CreateIfNotExists()
        {
            // An existing file is neither overwritten nor loaded here. Only a missing file gets
            // the defaults.
            if (!File.Exists(_configurationFullFilename))
            {
                DefaultParameters();
                _writeToFile();
            }
        }

        public void ReadConfiguraiton()
        {
            CreateIfNotExists();
            var settings = new JsonSerializerOptions() { PropertyNameCaseInsensitive = true };
            string jsonString = System.IO.File.ReadAllText(_configurationFullFilename);
            // Replaces content as a whole with what the file holds.
            content = System.Text.Json.JsonSerializer.Deserialize<CodexInternalRunTimePolicyContent>(jsonString, settings);
        }

        public void WriteConfiguration()
        {
            _writeToFile();
        }
    }
    public class CodexInternalRunTimePolicyContent
    {
        public int WhenCrash { get; set; }

    }
}
