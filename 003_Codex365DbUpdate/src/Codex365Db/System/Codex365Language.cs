/*
 * Binds the language record, with its clone logic, to main.sys_codex365_document_languages.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Calnero.Structures.BaseSystem;

namespace Codex365Db.System;

[Table("sys_codex365_document_languages", Schema = "main")]
public class Codex365Language : Codex365LanguageBase
{

}
