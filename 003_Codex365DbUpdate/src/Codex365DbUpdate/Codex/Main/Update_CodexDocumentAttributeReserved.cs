/*
 * Binds Update_DocumentAttributeBaseForUpdate to update.u_codex_main_document_attribute_reserved,
 * adding no members of its own to the inherited base.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.Codex.Main
{
	[Table("u_codex_main_document_attribute_reserved", Schema = "update")]
	public class Update_CodexDocumentAttributeReserved : Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate
	{
		public Update_CodexDocumentAttributeReserved() : base()
		{
		}
	}
}
