/*
 * Firewall exception settings serialized by the exception manager: a configuration number, an IP
 * list and mask, customer and signature identifiers, and a signature. The constructor starts every
 * string empty, the list empty and configuration at 0, so a default file holds no nulls.
 */
namespace CodexLocalUpdateServices.FirewallPolicy
{
	public class codex365_firewall_exception_content
	{
		public int configuration { get; set; }

		public List<string> ip_list { get; set; } = new List<string>();
		public string ip_mask { get; set; } = "";

		public string customer_id_def { get; set; } = "";

		public string signaure_id { get; set; } = "";
		public string signaure_id_def { get; set; } = "";
		public string signaure { get; set; } = "";
		public codex365_firewall_exception_content()
		{
			this.ip_list = new List<string>();
			this.ip_mask = "";
			this.configuration = 0;

			this.signaure_id = "";
			this.signaure_id_def = "";
			this.signaure = "";
			this.customer_id_def = "";

		}


	}
}
