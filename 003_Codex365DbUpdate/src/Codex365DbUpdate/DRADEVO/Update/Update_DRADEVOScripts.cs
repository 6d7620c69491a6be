using Codex365DbUpdate.Codex365BaseEntities.Update.Package;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.DRADEVO.Update
{
	/// <summary>
	/// Update scripts for the DRADEVO collection, mapped to its own table in the update schema.
	/// </summary>
	[Table("u_int_update_scripts", Schema = "update")]
	public class Update_DRADEVOScripts : Update_Scripts
    {
        public Update_DRADEVOScripts()
        {
        }
    }
}
