/*
 * Manages the firewall exception settings, stored as indented camelCase JSON in the application
 * base directory. On first access the singleton writes a default file if none exists.
 * ReadConfiguraiton recreates a missing file and then replaces content from it; WriteConfiguration
 * saves the current content. When the file already exists, content stays null after construction
 * until ReadConfiguraiton runs.
 */
using System.Text.Json;

namespace CodexLocalUpdateServices.FirewallPolicy
{
	public class Codex365FirewallExceptionManager
	{

		string _configurationFullFilename;
		static Codex365FirewallExceptionManager instance;

		public codex365_firewall_exception_content content { get; private set; }

		public static Codex365FirewallExceptionManager Instance
		{
			get
			{

				if (instance == null)
				{
					instance = new Codex365FirewallExceptionManager();

					// The constructor has already run this check, so this call acts only if the
					// file has vanished in between.
					instance.CreateIfNotExists();
				}

				return instance;
			}
		}

		void DefaultParameters()
		{

			content = new codex365_firewall_exception_content();



		}

		readonly string _configFilename = "codex365_firewall_exceptions.json";

		Codex365FirewallExceptionManager()
		{

			string path = AppContext.BaseDirectory;
			_configurationFullFilename = System.IO.Path.Combine(path, _configFilename);

			CreateIfNotExists();
		}


		void _writeToFile()
		{
			JsonSerializerOptions options = new JsonSerializerOptions
			{
				PropertyNamingPolicy = JsonNamingPolicy.CamelCase,


				WriteIndented = true
			};


			string subscriptionJson = JsonSerializer.Serialize(this.content, options);
			System.IO.File.WriteAllText(_configurationFullFilename, subscriptionJson);
		}

		void CreateIfNotExists()
		{
			if (System.IO.File.Exists(_configurationFullFilename) == false)
			{
				DefaultParameters();
				this._writeToFile();
			}
		}

		public void ReadConfiguraiton()
		{
			this.CreateIfNotExists();

			JsonSerializerOptions options = new JsonSerializerOptions
			{
				PropertyNameCaseInsensitive = true,
				IgnoreNullValues = true
			};

			string subscriptionJson = System.IO.File.ReadAllText(_configurationFullFilename);
			this.content = JsonSerializer.Deserialize<codex365_firewall_exception_content>(subscriptionJson, options);
		}

		public void WriteConfiguration()
		{
			// With null content this writes the JSON null, so call ReadConfiguraiton first when
			// the file already existed.
			this._writeToFile();
		}

	}
}
