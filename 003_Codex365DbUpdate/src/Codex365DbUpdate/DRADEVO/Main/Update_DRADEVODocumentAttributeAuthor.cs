using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.DRADEVO.Main
{
	/// <summary>
	/// Staged author attributes for the DRADEVO collection; all members come from the shared base
	/// class.
	/// </summary>
	[Table("u_int_main_document_attribute_authors", Schema = "update")]
	public class Update_DRADEVODocumentAttributeAuthor : Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate
	{
		public Update_DRADEVODocumentAttributeAuthor() : base()
		{
		}
	}
}
