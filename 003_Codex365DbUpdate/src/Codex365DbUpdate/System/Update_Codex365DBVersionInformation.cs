/*
 * Binds Update_Codex365DBVersionInformationBase to the update.u_sys_database_version_information
 * table without adding any members of its own here.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Codex365DbUpdate.Structures.BaseSystem;

namespace Codex365DbUpdate.System
{
	[Table("u_sys_database_version_information", Schema ="update")]
	public class Update_Codex365DBVersionInformation: Update_Codex365DBVersionInformationBase
	{
		public Update_Codex365DBVersionInformation() : base()
		{
		}
	}
}
