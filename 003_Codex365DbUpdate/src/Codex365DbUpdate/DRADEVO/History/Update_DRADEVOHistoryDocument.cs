using Codex365Domain.Codex365BaseEntities.Update._BaseEntities;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.DRADEVO.History
{
	/// <summary>
	/// History documents for the DRADEVO collection, staged in their own table in the update
	/// schema.
	/// </summary>
	[Table("u_int_history_documents", Schema = "update")]
	public class Update_DRADEVOHistoryDocument : Update_HistoryDocumentBase
{
		public Update_DRADEVOHistoryDocument() : base ()
		{
		}
	}
}
