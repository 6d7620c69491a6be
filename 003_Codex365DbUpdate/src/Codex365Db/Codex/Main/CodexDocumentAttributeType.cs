/*
 * Declares six attribute entities with identical columns from the shared attribute base. Each maps
 * to its own codex_main_document_attribute_ table in the main schema, so each attribute kind is
 * stored and queried separately.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.Codex.Main;

[Table("codex_main_document_attribute_types", Schema = "main")]
public class CodexDocumentAttributeType : MainDocumentAttributeBase
{

}

[Table("codex_main_document_attribute_status", Schema = "main")]
public class CodexDocumentAttributeStatus : MainDocumentAttributeBase
{

}

[Table("codex_main_document_attribute_words", Schema = "main")]
public class CodexDocumentAttributeWords : MainDocumentAttributeBase
{

}

[Table("codex_main_document_attribute_subjects", Schema = "main")]
public class CodexDocumentAttributeSubject : MainDocumentAttributeBase
{

}

[Table("codex_main_document_attribute_category", Schema = "main")]
public class CodexDocumentAttributeCategory : MainDocumentAttributeBase
{

}

/// <summary>
/// Reserved attributes get their own table with the same columns as the others.
/// </summary>
[Table("codex_main_document_attribute_reserved", Schema = "main")]
public class CodexDocumentAttributeReserved : MainDocumentAttributeBase
{

}
