/*
 * Binds Update_InformationBase to the update.u_codex_update_information table, with every member
 * inherited from that base.
 */
using Codex365DbUpdate.Codex365BaseEntities.Update.Package;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.Codex.Update
{
	[Table("u_codex_update_information", Schema ="update")]
	public class Update_CodexInfo : Update_InformationBase
{
	public Update_CodexInfo() : base()
	{
	}

}
}
