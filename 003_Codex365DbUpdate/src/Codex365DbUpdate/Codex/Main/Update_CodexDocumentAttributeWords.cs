/*
 * Binds Update_DocumentAttributeBaseForUpdate to update.u_codex_main_document_attribute_words,
 * adding no members of its own to the inherited base.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.Codex.Main
{
	[Table("u_codex_main_document_attribute_words", Schema = "update")]
	public class Update_CodexDocumentAttributeWords : Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate
	{
		public Update_CodexDocumentAttributeWords() : base()
		{
		}
	}
}
