/*
 * Binds Update_OfficeApplicationBase to the update.u_sys_office_application table without adding
 * any members of its own.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Codex365DbUpdate.Structures.BaseSystem;

namespace Codex365DbUpdate.System
{
	[Table("u_sys_office_application", Schema="update")]
	public class Update_OfficeApplications: Update_OfficeApplicationBase
	{
		public Update_OfficeApplications() : base()
		{
		}
	}
}
