using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.DRADEVO.Main
{
	/// <summary>
	/// Staged category attributes for the DRADEVO collection; all members come from the shared
	/// base class.
	/// </summary>
	[Table("u_int_main_document_attribute_category", Schema = "update")]
	public class Update_DRADEVODocumentAttributeCategory : Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate
	{
		public Update_DRADEVODocumentAttributeCategory() : base()
		{
		}
	}
}
