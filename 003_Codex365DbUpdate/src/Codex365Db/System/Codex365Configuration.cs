/*
 * Binds the base configuration fields to the main.sys_codex365_configurations table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Calnero.Structures.BaseSystem;

namespace Codex365Db.System;

[Table("sys_codex365_configurations", Schema = "main")]
public class Codex365Configuration : Codex365ConfigurationBase
{

}
