/*
 * Both runtime switches default to false when they are absent from the policy JSON.
 */
namespace CodexLocalUpdateServices.RunTimePolicy
{
	public class Codex365UpdaterRunTimePolicyContent
	{
		public bool DeleteAttributeContinueWhenPresent { get; set; }
		public bool AddAttributeToHistory { get; set; }
	}
}
