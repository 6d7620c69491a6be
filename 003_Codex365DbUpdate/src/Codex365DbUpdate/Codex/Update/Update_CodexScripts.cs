/*
 * Binds Update_Scripts to the update.u_codex_update_scripts table, with every member inherited
 * from that base class.
 */
using Codex365DbUpdate.Codex365BaseEntities.Update.Package;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.Codex.Update
{
	[Table("u_codex_update_scripts", Schema = "update")]
	public class Update_CodexScripts : Update_Scripts
	{
		public Update_CodexScripts()
		{
		}
	}
}
