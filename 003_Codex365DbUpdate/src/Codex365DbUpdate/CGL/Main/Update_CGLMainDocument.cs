/*
 * Binds Update_MainDocumentBase to update.u_laws_main_documents; the copy methods and update
 * columns are all inherited.
 */
using Codex365Update.BaseEntities.Main;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.CGL.Main
{
	[Table("u_laws_main_documents", Schema="update")]
	public class Update_CGLMainDocument: Update_MainDocumentBase
	{
		public Update_CGLMainDocument() : base()
		{
		}
	}
}
