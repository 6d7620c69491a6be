using Codex365DbUpdate.Codex365BaseEntities.Update.Package;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.DRADEVO.Update
{
	/// <summary>
	/// Update information for the DRADEVO collection, stored in its own update-schema table.
	/// </summary>
	[Table("u_int_update_information", Schema = "update")]
	public class Update_DRADEVOInfo : Update_InformationBase
{
		public Update_DRADEVOInfo() : base()
		{
		}

	}
}
