/*
 * Binds the base application fields to the main.sys_codex365_applications table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Calnero.Structures.BaseSystem;

namespace Codex365Db.System;

[Table("sys_codex365_applications", Schema = "main")]
public class Codex365Application : Codex365ApplicationBase
{

}
