/*
 * Maps the shared attribute fields to main.codex_main_document_attribute_authors for author
 * values.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.Codex.Main;

[Table("codex_main_document_attribute_authors", Schema = "main")]
public class CodexDocumentAttributeAuthor : MainDocumentAttributeBase
{

}
