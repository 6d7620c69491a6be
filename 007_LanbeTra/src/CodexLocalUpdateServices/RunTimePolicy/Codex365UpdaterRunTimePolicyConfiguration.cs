/*
 * Keeps the updater runtime policy, two boolean switches, in a JSON file in the application base
 * directory. On first access the singleton writes a file with both switches false if none exists.
 * ReadConfiguraiton reloads content from the file, and WriteConfiguration saves it.
 * AssingNewConfiguraiton changes only the in-memory copy, so WriteConfiguration must follow it for
 * the change to reach the file.
 */
using System.Text.Json;


namespace CodexLocalUpdateServices.RunTimePolicy
{
	public class Codex365UpdaterRunTimePolicyConfiguration
	{

		string _configurationFullFilename;
		static Codex365UpdaterRunTimePolicyConfiguration instance;

		public Codex365UpdaterRunTimePolicyContent content { get; private set; }

		public static Codex365UpdaterRunTimePolicyConfiguration Instance
		{
			get
			{

				if (instance == null)
				{
					instance = new Codex365UpdaterRunTimePolicyConfiguration();

					instance.CreateIfNotExists();
				}

				return instance;
			}
		}

		void DefaultParameters()
		{

			content = new Codex365UpdaterRunTimePolicyContent();
			content.DeleteAttributeContinueWhenPresent = false;
			content.AddAttributeToHistory = false;
		}

		readonly string _configFilename = "codex365updaterruntimepolicy.json";

		Codex365UpdaterRunTimePolicyConfiguration()
		{

			string path = AppContext.BaseDirectory;
			_configurationFullFilename = System.IO.Path.Combine(path, _configFilename);

			CreateIfNotExists();
		}

		/// <summary>
		/// Copies the two flags into the current content rather than keeping newconfig, and creates
		/// defaults first when nothing is loaded yet. A null newconfig throws.
		/// </summary>
		public void AssingNewConfiguraiton(Codex365UpdaterRunTimePolicyContent newconfig)
		{
			if (this.content == null)
				DefaultParameters();

			this.content.DeleteAttributeContinueWhenPresent = newconfig.DeleteAttributeContinueWhenPresent;
			this.content.AddAttributeToHistory = newconfig.AddAttributeToHistory;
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
				DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull
			};

			string subscriptionJson = System.IO.File.ReadAllText(_configurationFullFilename);
			// Replaces content wholesale. A file holding only the JSON null leaves content null,
			// which AssingNewConfiguraiton then resets to defaults.
			this.content = JsonSerializer.Deserialize<Codex365UpdaterRunTimePolicyContent>(subscriptionJson, options);
		}

		public void WriteConfiguration()
		{
			this._writeToFile();
		}
	}
}
