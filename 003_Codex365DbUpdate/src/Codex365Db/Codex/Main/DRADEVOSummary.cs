/*
 * Maps the shared summary fields to the main.int_summary table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.Codex.Main;

[Table("int_summary", Schema = "main")]
public class DRADEVOSummary : SummaryBase
{

}
