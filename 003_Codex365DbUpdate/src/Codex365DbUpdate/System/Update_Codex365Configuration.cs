/*
 * Binds Update_Codex365ConfigurationBase to the update.u_sys_codex365_configurations table without
 * adding any members of its own.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Codex365DbUpdate.Structures.BaseSystem;

namespace Codex365DbUpdate.System
{
	[Table("u_sys_codex365_configurations", Schema ="update")]
	public class Update_Codex365Configuration: Update_Codex365ConfigurationBase
	{
		public Update_Codex365Configuration() : base()
		{
		}
	}
}
