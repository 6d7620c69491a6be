/*
 * Maps the shared summary fields to the main.codex_summary table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.Codex.Main;

[Table("codex_summary", Schema = "main")]
public class CodexSummary : SummaryBase
{

}
