/*
 * Maps the shared update trace fields to the main.codex_update_trace table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.Codex.Main;

[Table("codex_update_trace", Schema = "main")]
public class CodexUpdateTrace : UpdateTraceBase
{

}
