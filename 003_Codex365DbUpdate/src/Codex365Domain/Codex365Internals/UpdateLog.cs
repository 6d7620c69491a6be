using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365Domain.Codex365Internals
{
    /// <summary>
    /// Log of update runs in the internal schema; both contexts register it.
    /// </summary>
    [Table("update_log", Schema = "internal")]
    public class UpdateLog
    {
        [Key] public int Id { get; set; }
    }
}
