/*
 * Binds Update_HistoryDocumentBase to the update.u_laws_history_documents table; every member of
 * this class is inherited from that base.
 */
using Codex365Domain.Codex365BaseEntities.Update._BaseEntities;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.CGL.History
{
	[Table("u_laws_history_documents", Schema = "update")]
	public class Update_CGLHistoryDocument : Update_HistoryDocumentBase
{
		public Update_CGLHistoryDocument() : base ()
		{
		}
	}
}
