/*
 * Binds Update_InformationBase to the update.u_laws_update_information table, with every member
 * inherited from that base.
 */
using Codex365DbUpdate.Codex365BaseEntities.Update.Package;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.CGL.Update
{
	[Table("u_laws_update_information", Schema = "update")]
	public class Update_CGLInfo : Update_InformationBase
	{
		public Update_CGLInfo() : base()
		{
		}

	}
}
