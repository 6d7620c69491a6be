/*
 * Locates, creates and reads the database JSON settings file, choosing both its filename and its
 * default port from CodexLUSApplicationState.state.ProductSKU. The filename is fixed once in the
 * constructor, so changing ProductSKU afterwards does not move the file. ReadInfo first calls
 * CreateIfNotExists, which writes a localhost default only when the file is missing, and then
 * deserializes the file into content. SaveInfo overwrites the file with content as it stands.
 */
using System;
using System.IO;
using System.Text.Json;
using Codex.Codex365.ApplicationState;

namespace VELROVIK.Codex.Codex365.Configuration
{
    public class DbConfigurationFile
    {
        private string _configurationDirectory;

        private string _configurationFullFilename;

        private readonly string _configFilename_worksation = "codex365db_workstation.json";

        private readonly string _configFilename_server = "codex365db_server.json"; 

        private readonly string _configFilename_internal = "codex365db_internal.json";

        /// <summary>
        /// SKU values 1, 128 and 32 each select a distinct file; any other value falls back to the
        /// workstation filename.
        /// </summary>
        private string get_configFilename()
        {
            if (CodexLUSApplicationState.state.ProductSKU == 1)
            {
                return _configFilename_worksation;
            }
            else if (CodexLUSApplicationState.state.ProductSKU == 128)
            {
                return _configFilename_server;
            }
            else if (CodexLUSApplicationState.state.ProductSKU == 32)
            {
                return _configFilename_internal;
            }
            return _configFilename_worksation;
        }
        private readonly int port_worksation = 7474;

        private readonly int port_server = 7472;

        private readonly int port_internal = 7470;

        private readonly string passowrd = "123";

        /// <summary>
        /// Follows the same SKU tests as get_configFilename, but an unmatched SKU gets 5432 here
        /// while still using the workstation filename.
        /// </summary>
        private int get_port()
        {
            if (CodexLUSApplicationState.state.ProductSKU == 1)
            {
                return port_worksation;
            }
            else if (CodexLUSApplicationState.state.ProductSKU == 128)
            {
                return port_server;
            }
            else if (CodexLUSApplicationState.state.ProductSKU == 32)
            {
                return port_internal;
            }
            return 5432;
        }



        public DBConfigurationContent content { get; private set; }


        public DbConfigurationFile()
        {
            _configurationDirectory = DirectoryConfiguration.Instance.Codex365PrivateSettingsDir;
            _configurationFullFilename = Path.Combine(_configurationDirectory, get_configFilename());
        }

        /// <summary>
        /// File.WriteAllText replaces any existing file but needs the settings directory to exist
        /// already.
        /// </summary>
        private void _writeToFile()
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            options.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
            options.WriteIndented = true;
            string jsonString = JsonSerializer.Serialize(this.content, options);
            File.WriteAllText(_configurationFullFilename, jsonString);
        }

        public void CreateIfNotExists()
        {
            // An existing file is left untouched, so changing the defaults below only affects
            // files created afterwards.
            if (!File.Exists(_configurationFullFilename))
            {
                content = new DBConfigurationContent();
                // Both connection strings are built identically against localhost on the SKU port;
                // for example, SKU 128 gives Port=7472. PostgresServicePort below holds the same
                // port as text, and PostgresDataDirectory stays null.
                content.ConnectionString_ReadWrite = $"Host=localhost; Port={get_port() }; Database=codex365; Username=postgres; Password={passowrd }; Pooling=true;Command Timeout = 360; Read Buffer Size = 32768; Write Buffer Size = 32768; ";
                content.ConnectionString_ReadOnly = $"Host=localhost; Port={get_port() }; Database=codex365; Username=postgres; Password={passowrd }; Pooling=true;Command Timeout = 360; Read Buffer Size = 32768; Write Buffer Size = 32768; ";
                content.PostgresServicePort = get_port().ToString();
                content.Host = "localhost";
                content.Internal = "";
                _writeToFile();
            }
        }

        public void ReadInfo()
        {
            // Makes sure the file exists so ReadAllText does not fail on first run; on that run,
            // the defaults just written are read straight back into content.
            CreateIfNotExists();
            JsonSerializerOptions options = new JsonSerializerOptions();
            // Needed because _writeToFile stores camelCase names such as
            // connectionString_ReadOnly, which must bind back to ConnectionString_ReadOnly.
            options.PropertyNameCaseInsensitive = true; //ignore case of properties
            options.DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull;

            string jsonString = File.ReadAllText(_configurationFullFilename);
            this.content = JsonSerializer.Deserialize<DBConfigurationContent>(jsonString, options);
        }

        public void SaveInfo()
        {
            _writeToFile();
        }
    }
}
