/*
 * Loads proxy settings from a JSON file in the private settings directory into a single lazily
 * created manager, and records on the shared application state whether a proxy is in use. Reading
 * Instance the first time builds the manager, which fixes the full file path. The constructor
 * leaves content null, so callers must run ReadConfiguraiton before they use it. If the file is
 * absent or reading or parsing throws, Is_Proxy is set false and content keeps whatever it held
 * before.
 */
using System;
using System.Text.Json;
using Codex.Codex365.ApplicationState;
using Serilog.Events;

namespace Calnero.Configuration.Proxy
{
    public class Codex365ProxyManager
    {
        private String _configurationFullFilename;
        private readonly string _configFilename = "codex365_proxy.json";
        private static Codex365ProxyManager instance;
        public Codex365ProxyContent content { get; private set; }
        public static Codex365ProxyManager Instance
        {
            get
            {
                // The first read creates the manager and every later read returns that same
                // object.
                if (instance == null)
                    instance = new Codex365ProxyManager();

                return instance;
            }
        }
        private Codex365ProxyManager()
        {
            
            // The path is built once: the fixed file name is joined to the private settings
            // directory from DirectoryConfiguration.
            _configurationFullFilename = System.IO.Path.Combine(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365PrivateSettingsDir, _configFilename);
        }

        private void DefaultParameters()
        {
            content = new Codex365ProxyContent();
        }

        public void ReadConfiguraiton()
        {
            // Case-insensitive matching lets JSON keys in any casing fill the properties. Null
            // JSON values are skipped, so those properties keep their empty-string defaults.
            JsonSerializerOptions opts = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                IgnoreNullValues = true
            };

            string input_parameters;

            try
            {
                if (System.IO.File.Exists(_configurationFullFilename))
                {
                    input_parameters = System.IO.File.ReadAllText(_configurationFullFilename);
                    content = JsonSerializer.Deserialize<Codex365ProxyContent>(input_parameters, opts);

                    // Is_Proxy becomes true whenever the file exists and parses, whatever values
                    // it holds.
                    CodexLUSApplicationState.state.Is_Proxy = true;
                }
                else
                {
                    CodexLUSApplicationState.state.Is_Proxy = false;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The proxy is switched off, but content is
                // not reset.
                Serilog.Log.Logger.Write(LogEventLevel.Error, "Proxy Configuration:" + ex.Message);
                CodexLUSApplicationState.state.Is_Proxy = false;
            }

        }
    }
}
