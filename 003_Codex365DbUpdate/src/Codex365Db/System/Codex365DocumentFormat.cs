/*
 * Binds the document format record, with its clone logic, to main.sys_codex365_document_formats.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Calnero.Structures.BaseSystem;

namespace Codex365Db.System;

[Table("sys_codex365_document_formats", Schema = "main")]
public class Codex365DocumentFormat : Codex365DocumentFormatBase
{

}
