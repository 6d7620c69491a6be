/*
 * Pairs an application ID with a full path for an import.
 */
namespace Codex365DataAccessClient.Codex365LocalUpdate.Model
{
    public class CUF365ImportRequest
    {
        public int applicationId { get; set; }
        public string cuf365fullpath { get; set; }
    }
}
