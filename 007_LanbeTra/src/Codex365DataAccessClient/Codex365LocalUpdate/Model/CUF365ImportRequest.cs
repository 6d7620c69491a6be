/*
 * Names the application and the full path of the update file to import.
 */
namespace Codex365DataAccessClient.Codex365LocalUpdate.Model;

public class CUF365ImportRequest
{
    public int applicationId { get; set; }

    public string cuf365fullpath { get; set; }
}
