/*
 * Maps the shared attribute fields to main.laws_main_document_attribute_authors for author values.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.CGL.Main;

[Table("laws_main_document_attribute_authors", Schema = "main")]
public class CGLDocumentAttributeAuthor : MainDocumentAttributeBase
{

}
