using Codex365Update.BaseEntities.Main;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.DRADEVO.Main
{
	/// <summary>
	/// Staged main documents for DRADEVO; copy logic is inherited from Update_MainDocumentBase.
	/// </summary>
	[Table("u_int_main_documents", Schema ="update")]
	public class Update_DRADEVOMainDocument: Update_MainDocumentBase
	{
		public Update_DRADEVOMainDocument() : base()
		{
		}
	}
}
