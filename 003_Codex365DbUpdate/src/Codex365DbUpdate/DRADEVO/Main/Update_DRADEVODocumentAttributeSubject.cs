using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.DRADEVO.Main
{
	/// <summary>
	/// Staged subject attributes for the DRADEVO collection; all members come from the shared base
	/// class.
	/// </summary>
	[Table("u_int_main_document_attribute_subjects", Schema = "update")]
	public class Update_DRADEVODocumentAttributeSubject : Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate
	{
		public Update_DRADEVODocumentAttributeSubject() : base()
		{
		}
	}
}
