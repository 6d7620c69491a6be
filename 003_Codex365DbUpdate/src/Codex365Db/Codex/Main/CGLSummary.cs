/*
 * Maps the shared summary fields to the main.laws_summary table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.Codex.Main;

[Table("laws_summary", Schema = "main")]
public class CGLSummary : SummaryBase
{

}
