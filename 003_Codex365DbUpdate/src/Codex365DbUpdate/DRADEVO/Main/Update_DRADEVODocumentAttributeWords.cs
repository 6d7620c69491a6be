using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365DbUpdate.DRADEVO.Main
{
	/// <summary>
	/// Staged word attributes for the DRADEVO collection; all members come from the shared base
	/// class.
	/// </summary>
	[Table("u_int_main_document_attribute_words", Schema = "update")]
	public class  Update_DRADEVODocumentAttributeWords: Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate
	{
		public Update_DRADEVODocumentAttributeWords() : base()
		{
		}
	}
}
