/*
 * Binds Update_Scripts to the update.u_laws_update_scripts table, with every member inherited from
 * that base class.
 */
using Codex365DbUpdate.Codex365BaseEntities.Update.Package;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.CGL.Update
{
	[Table("u_laws_update_scripts", Schema = "update")]
	public class Update_CGLScripts : Update_Scripts
	{
		public Update_CGLScripts()
		{
		}
	}
}
