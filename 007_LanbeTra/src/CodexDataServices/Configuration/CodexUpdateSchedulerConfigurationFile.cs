/*
 * Stores four integer scheduler settings in a JSON file in the private settings directory,
 * creating the file with defaults the first time it is read. ReadInfo deserializes the file and
 * then raises three values to minimums. Callers therefore never see those values below the floors,
 * even when the file holds smaller numbers or omits them, since missing ints read as zero. The
 * raised values live only in memory until SaveInfo writes content back in camelCase.
 */
using VELROVIK.Codex.Codex365;
using System.IO;
using System.Text.Json;

namespace CodexDataServices.Configuration
{
    public class CodexUpdateSchedulerConfigurationFile
    {
        private readonly string _configFilename = "codex365dataserviceupdatescheduler.json";
        private string _configurationDirectory;
        private string _configurationFullFilename;



        public CodexUpdateSchedulerConfigurationContent content { get; private set; }

        public CodexUpdateSchedulerConfigurationFile()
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

        public void CreateIfNotExists()
        {


            if (!File.Exists(_configurationFullFilename))
            {

                content = new CodexUpdateSchedulerConfigurationContent();
                // Defaults for a new file are nextTry 1200 and zero for the rest. ReadInfo lifts
                // the two zero checker values to 30 and 3600 right after loading, so the file and
                // memory differ until the next save.
                content.nextTry = 1200;
                content.updateWebChecker = 0;
                content.updateListChecker = 0;
                content.priorityRegion = 0;
              

                _writeToFile();
            }




        }

        public void ReadInfo()
        {

            CreateIfNotExists();

            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                IgnoreNullValues = true
            };

            var readText = File.ReadAllText(_configurationFullFilename);
            content = JsonSerializer.Deserialize<CodexUpdateSchedulerConfigurationContent>(readText, options);

            // The floors are 30, 3600 and 1200, and priorityRegion has none. For example, a file
            // with updateListChecker 10 and updateWebChecker 7200 yields 30 and 7200.
            if (content.updateListChecker < 30) { content.updateListChecker = 30; }
            if (content.updateWebChecker < 3600) { content.updateWebChecker = 3600; }
            if (content.nextTry < 1200) {  content.nextTry = 1200; }

        }

        public void SaveInfo()
        {

            _writeToFile();
        }

    }
    public class CodexUpdateSchedulerConfigurationContent
    {

        public int priorityRegion { get; set; }
        public int updateListChecker { get; set; }
        public int updateWebChecker { get; set; }
        public int nextTry { get; set; }
    }

}
