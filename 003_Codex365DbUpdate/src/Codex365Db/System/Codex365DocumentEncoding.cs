/*
 * Binds the base document encoding fields to the main.sys_codex365_document_encodings table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Calnero.Structures.BaseSystem;

namespace Codex365Db.System;

[Table("sys_codex365_document_encodings", Schema = "main")]
public class Codex365DocumentEncoding : Codex365DocumentEncodingBase
{

}
