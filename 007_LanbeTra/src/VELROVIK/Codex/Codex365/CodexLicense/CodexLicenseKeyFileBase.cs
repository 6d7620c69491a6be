/*
 * Loads and saves a CodexLicenseKeyFileContent as JSON at the file name given to the constructor,
 * holding it in memory between calls through Content.
 */
using VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Content;
using System.IO;
using System.Text.Json;

namespace VELROVIK.Codex.Codex365.CodexLicense
{
    public class CodexLicenseKeyFileBase
    {
        CodexLicenseKeyFileContent _content;
        string _fileName;

        public CodexLicenseKeyFileBase(string fileName)
        {
            _content = new CodexLicenseKeyFileContent();
            _fileName = fileName;
             
        }
        /// <summary>
        /// Writes indented JSON and replaces the whole file.
        /// </summary>
        public void WritetoFile()
        {
            var jsonOptions = new JsonSerializerOptions { WriteIndented = true };
            string jsonString = JsonSerializer.Serialize(_content, jsonOptions);
            File.WriteAllText(_fileName,jsonString);
        }
        /// <summary>
        /// Reads from the name given at construction and replaces Content; a JSON literal null
        /// leaves Content null.
        /// </summary>
        public void ReadFromFile(string path)
        {
            string readText = File.ReadAllText(_fileName);
            _content = JsonSerializer.Deserialize<CodexLicenseKeyFileContent>(readText);
        }

        public CodexLicenseKeyFileContent Content
        {
            get { return _content; }
            set { _content = value; }
        }
    }
}
