using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.DRADEVO.Main;

/// <summary>
/// Each DRADEVO attribute kind shares one base but has a separate table with the int_ prefix.
/// </summary>
[Table("int_main_document_attribute_types", Schema = "main")]
public class DRADEVODocumentAttributeType : MainDocumentAttributeBase
{

}

/// <summary>
/// Status values for DRADEVO documents, same columns as the other attributes.
/// </summary>
[Table("int_main_document_attribute_status", Schema = "main")]
public class DRADEVODocumentAttributeStatus : MainDocumentAttributeBase
{

}

/// <summary>
/// Word attributes for DRADEVO documents, same shape as the other attribute tables.
/// </summary>
[Table("int_main_document_attribute_words", Schema = "main")]
public class DRADEVODocumentAttributeWords : MainDocumentAttributeBase
{

}

/// <summary>
/// Subject attributes for DRADEVO documents.
/// </summary>
[Table("int_main_document_attribute_subjects", Schema = "main")]
public class DRADEVODocumentAttributeSubject : MainDocumentAttributeBase
{

}

/// <summary>
/// Category attributes; the table name is singular.
/// </summary>
[Table("int_main_document_attribute_category", Schema = "main")]
public class DRADEVODocumentAttributeCategory : MainDocumentAttributeBase
{

}

/// <summary>
/// Reserved attribute table with the same base columns.
/// </summary>
[Table("int_main_document_attribute_reserved", Schema = "main")]
public class DRADEVODocumentAttributeReserved : MainDocumentAttributeBase
{

}
