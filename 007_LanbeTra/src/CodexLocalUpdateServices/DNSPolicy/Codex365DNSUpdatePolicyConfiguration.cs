/*
 * Reads the DNS update interval from a JSON policy file in the private settings directory and
 * publishes it to CodexLUSApplicationState as DNS_PooledConnectionLifetime. A missing file,
 * unreadable JSON or any other exception publishes the content class default of 5 instead. A value
 * outside 2 to 1440 is also replaced by 5. The instance is created lazily on first access with its
 * file path fixed in the constructor, and ReadConfiguraiton must be called to load or reload the
 * value.
 */
using System.Text.Json;
using VELROVIK.Codex.Codex365;


namespace CodexLocalUpdateServices.DNSPolicy
{
	public class Codex365DNSUpdatePolicyConfiguration
	{

		string _configurationFullFilename;
		static Codex365DNSUpdatePolicyConfiguration instance;

		public Codex365DNSUpdatePolicyContent content { get; private set; }

		public static Codex365DNSUpdatePolicyConfiguration Instance
		{
			get
			{

				if (instance == null)
				{
					instance = new Codex365DNSUpdatePolicyConfiguration();

				}

				return instance;
			}
		}

		void ValidateData()
		{
			if (content != null)
			{

				// Worked range: 1 becomes 5 and 1441 becomes 5, while 2, 30 and 1440 are kept.
				if (content.dns_update < 2)
				{
					content.dns_update = 5;

				}

				if (content.dns_update > 1440) // 1 dzień
				{
					content.dns_update = 5;

				}

			}
			else
			{
				// A file holding just the JSON null deserializes to null and lands here, which
				// gives the default of 5.
				this.DefaultParameters();
			}


		}
		void DefaultParameters()
		{

			content = new Codex365DNSUpdatePolicyContent();

		}

		readonly string _configFilename = "codex365_dns_update_policy.json";

		Codex365DNSUpdatePolicyConfiguration()
		{

			string path = DirectoryConfiguration.Instance.Codex365PrivateSettingsDir;
			_configurationFullFilename = System.IO.Path.Combine(path, _configFilename);


		}


		public void ReadConfiguraiton()
		{

			// Without a file, the content property is left unchanged; only the published value is
			// reset to the default.
			if (System.IO.File.Exists(_configurationFullFilename) == false)
			{
				Codex365DNSUpdatePolicyContent local = new Codex365DNSUpdatePolicyContent();
				Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.DNS_PooledConnectionLifetime = local.dns_update;

				return;
			}



			JsonSerializerOptions options = new JsonSerializerOptions
			{
				PropertyNameCaseInsensitive = true,
				DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull
			};

			try
			{

				string subscriptionJson = System.IO.File.ReadAllText(_configurationFullFilename);
				this.content = JsonSerializer.Deserialize<Codex365DNSUpdatePolicyContent>(subscriptionJson, options);

				this.ValidateData();

				Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.DNS_PooledConnectionLifetime = content.dns_update;
			}
			catch
			{
				Codex365DNSUpdatePolicyContent local = new Codex365DNSUpdatePolicyContent();
				Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.DNS_PooledConnectionLifetime = local.dns_update;
			}
		}


	}
}
