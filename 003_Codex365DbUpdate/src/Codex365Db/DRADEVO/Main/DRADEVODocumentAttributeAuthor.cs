using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.DRADEVO.Main;

/// <summary>
/// DRADEVO author attributes use the shared attribute base in their own table.
/// </summary>
[Table("int_main_document_attribute_authors", Schema = "main")]
public class DRADEVODocumentAttributeAuthor : MainDocumentAttributeBase
{

}
