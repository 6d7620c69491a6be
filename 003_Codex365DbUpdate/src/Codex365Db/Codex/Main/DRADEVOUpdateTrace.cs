/*
 * Maps the shared update trace fields to the main.int_update_trace table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.Codex.Main;

[Table("int_update_trace", Schema = "main")]
public class DRADEVOUpdateTrace : UpdateTraceBase
{

}
