/*
 * Binds Update_DocumentAttributeBaseForUpdate to update.u_laws_main_document_attribute_status,
 * adding no members of its own to the inherited base.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.CGL.Main.Main
{
	[Table("u_laws_main_document_attribute_status", Schema = "update")]
	public class Update_CGLDocumentAttributeStatus : Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate
	{
		public Update_CGLDocumentAttributeStatus() : base()
		{
		}
	}
}
