/*
 * Keeps a JSON file of base URIs for three server roles (live update, license and data) in the
 * private settings directory given by DirectoryConfiguration. The constructor only works out the
 * file path. ReadInfo first writes a default file if none exists, then replaces content with what
 * the file holds. Callers then read or change content, and SaveInfo writes it back in camelCase
 * with indentation. Reading matches property names case-insensitively, so a file written here
 * reads back into the same properties.
 */
using VELROVIK.Codex.Codex365;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace CodexDataServices.Configuration
{
    public class CodexGlobalServersConfigurationFile
    {
        private readonly string _configFilename = "lanbetraglobalservers.json";
        private string _configurationDirectory;
        private string _configurationFullFilename;



        /// <summary>
        /// Null until CreateIfNotExists builds the defaults or ReadInfo deserializes the file;
        /// serializing a null content writes the JSON literal null.
        /// </summary>
        public CodexServersConfigurationContent content { get; private set; }

        public CodexGlobalServersConfigurationFile()
        {

            _configurationDirectory = DirectoryConfiguration.Instance.Codex365PrivateSettingsDir;
            _configurationFullFilename = Path.Combine(_configurationDirectory, _configFilename);
        }

        void _writeToFile()
        {
           
            var options = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                WriteIndented = true,

            };

            var json = System.Text.Json.JsonSerializer.Serialize(content, options);
            File.WriteAllText(_configurationFullFilename, json);

        }

        /// <summary>
        /// Changes content only when the file is missing, then writes three default URIs for each
        /// role; an existing file and the current content are left untouched.
        /// </summary>
        public void CreateIfNotExists()
        {


            if (!File.Exists(_configurationFullFilename))
            {

                content = new CodexServersConfigurationContent();
                content.LiveUpdateServiceUri = new List<string>()
                {
                    "https://volume1.example/",
                    "https://volume2.example/",
                    "https://volume3.example/"
                };

                content.LicenseServiceUri = new List<string>()
                {
                    "https://volume1.example/",
                    "https://volume2.example/",
                    "https://volume3.example/"
                };

                content.DataServiceUri = new List<string>()
                {
                    "https://volume1.example/",
                    "https://volume2.example/",
                    "https://volume3.example/"
                };

                _writeToFile();
            }




        }

        /// <summary>
        /// Any I/O or JSON error propagates to the caller, which is how the state wrapper detects a
        /// failed refresh.
        /// </summary>
        public void ReadInfo()
        {

            CreateIfNotExists();

            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                IgnoreNullValues = true
            };

            var readText = File.ReadAllText(_configurationFullFilename);
            content = JsonSerializer.Deserialize<CodexServersConfigurationContent>(readText, options);

        }

        public void SaveInfo()
        {

            _writeToFile();
        }

    }
    public class CodexServersConfigurationContent
    {

        public List<string> LiveUpdateServiceUri { get; set; }
        public List<string> LicenseServiceUri { get; set; }
        public List<string> DataServiceUri { get; set; }
    }

}
