/*
 * Binds the base version information fields to the main.sys_database_version_information table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Calnero.Structures.BaseSystem;

namespace Codex365Db.System;

[Table("sys_database_version_information", Schema = "main")]
public class Codex365DBVersionInformation : Codex365DBVersionInformationBase
{

}
