/*
 * Holds the DNS policy value dns_update, which is 5 until JSON overrides it.
 */
namespace CodexLocalUpdateServices.DNSPolicy
{
	public class Codex365DNSUpdatePolicyContent
	{

		public int dns_update { get; set; } = 5;

		public Codex365DNSUpdatePolicyContent()
		{
			this.dns_update = 5;// w munutach

		}

	}
}
