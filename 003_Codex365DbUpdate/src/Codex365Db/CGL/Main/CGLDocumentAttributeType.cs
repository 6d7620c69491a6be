/*
 * Declares six attribute entities with identical columns from the shared attribute base. Each maps
 * to its own laws_main_document_attribute_ table in the main schema, so each attribute kind is
 * stored and queried separately.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.CGL.Main;

[Table("laws_main_document_attribute_types", Schema = "main")]
public class CGLDocumentAttributeType : MainDocumentAttributeBase
{

}

[Table("laws_main_document_attribute_status", Schema = "main")]
public class CGLDocumentAttributeStatus : MainDocumentAttributeBase
{

}

[Table("laws_main_document_attribute_words", Schema = "main")]
public class CGLDocumentAttributeWords : MainDocumentAttributeBase
{

}

[Table("laws_main_document_attribute_subjects", Schema = "main")]
public class CGLDocumentAttributeSubject : MainDocumentAttributeBase
{

}

[Table("laws_main_document_attribute_category", Schema = "main")]
public class CGLDocumentAttributeCategory : MainDocumentAttributeBase
{

}

/// <summary>
/// Reserved attributes get their own table with the same columns.
/// </summary>
[Table("laws_main_document_attribute_reserved", Schema = "main")]
public class CGLDocumentAttributeReserved : MainDocumentAttributeBase
{

}
