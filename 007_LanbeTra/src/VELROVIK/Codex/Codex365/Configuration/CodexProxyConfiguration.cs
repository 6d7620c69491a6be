/*
 * Loads and saves proxy settings as an indented, camelCase JSON file named codex365proxy.json in
 * the directory given by DirectoryConfiguration. The constructor only fixes the path. content is
 * assigned solely by ReadInfo, while CreateIfNotExists and SaveInfo serialize whatever content
 * holds at that moment.
 */
using System.IO;
using System.Text.Json;

namespace VELROVIK.Codex.Codex365.Configuration
{
    public class CodexProxyConfiguration
    {
        private string _configurationDirectory;

        private string _configurationFullFilename;

        private readonly string _configFilename = "codex365proxy.json";

        public CodexProxyContent content { get; private set; }

        public CodexProxyConfiguration()
        {
            _configurationDirectory = DirectoryConfiguration.Instance.Codex365PrivateSettingsDir;
            _configurationFullFilename = Path.Combine(_configurationDirectory, _configFilename);
        }

        private void _writeToFile()
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            // camelCase turns ProxyHost into proxyHost on disk, while names that are already
            // lowercase, such as auth, stay as they are.
            options.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
            options.WriteIndented = true;
            string jsonString = JsonSerializer.Serialize(this.content, options);
            File.WriteAllText(_configurationFullFilename, jsonString);
        }

        public void CreateIfNotExists()
        {
            if (!File.Exists(_configurationFullFilename))
            {
                _writeToFile();
            }
        }

        public void ReadInfo()
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            // Needed because files are written with camelCase names; without it, proxyHost would
            // not bind back to ProxyHost.
            options.PropertyNameCaseInsensitive = true; //ignore case of properties
            options.IgnoreNullValues = true;

            // ReadInfo does not create the file first, so File.ReadAllText throws when it is
            // missing.
            string jsonString = File.ReadAllText(_configurationFullFilename);
            this.content = JsonSerializer.Deserialize<CodexProxyContent>(jsonString, options);
        }

        public void SaveInfo()
        {
            _writeToFile();
        }
    }
}
