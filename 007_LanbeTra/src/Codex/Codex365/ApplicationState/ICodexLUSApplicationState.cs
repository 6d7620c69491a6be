/*
 * Contract for disabling update status, given a numeric status code and a message.
 */
namespace Codex.Codex365.ApplicationState
{
	public interface ICodexLUSApplicationState
	{
		void DisableUpdateStatus(int pUpdateServiceStatus, string pUpdateServiceMessage);
	}
}
