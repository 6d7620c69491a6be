/*
 * Binds Update_Codex365ApplicationBase to the update.u_sys_codex365_applications table without
 * adding any members of its own.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Codex365DbUpdate.Structures.BaseSystem;

namespace Codex365DbUpdate.System
{
	[Table("u_sys_codex365_applications", Schema ="update")]
	public class Update_Codex365Application: Update_Codex365ApplicationBase
	{
		public Update_Codex365Application() : base()
		{
		}
	}
}
