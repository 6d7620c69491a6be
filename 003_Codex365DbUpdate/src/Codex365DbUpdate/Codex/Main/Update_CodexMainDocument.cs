/*
 * Binds Update_MainDocumentBase to update.u_codex_main_documents; the copy methods and update
 * columns are all inherited.
 */
using Codex365Update.BaseEntities.Main;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.Codex.Main
{
	[Table("u_codex_main_documents", Schema ="update")]
	public class Update_CodexMainDocument: Update_MainDocumentBase
	{
		public Update_CodexMainDocument() : base()
		{
		}
	}
}
