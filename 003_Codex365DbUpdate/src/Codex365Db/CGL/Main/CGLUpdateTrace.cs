/*
 * Maps the shared update trace fields to the main.laws_update_trace table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.CGL.Main;

[Table("laws_update_trace", Schema = "main")]
public class CGLUpdateTrace : UpdateTraceBase
{

}
