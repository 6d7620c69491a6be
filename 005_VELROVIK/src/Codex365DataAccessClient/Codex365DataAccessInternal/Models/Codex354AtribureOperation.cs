/*
 * Holds one integer operation status, with no other state or behavior.
 */
namespace Codex365DataAccessClient.Codex365DataAccessInternal.Models
{
    public class Codex354AtribureOperation
    {
        public int OperationStatus { get; set; }
    }
}
