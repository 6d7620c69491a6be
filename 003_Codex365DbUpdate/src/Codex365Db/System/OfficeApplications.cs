/*
 * Binds the base office application fields to the main.sys_office_application table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Calnero.Structures.BaseSystem;

namespace Codex365Db.System;

[Table("sys_office_application", Schema = "main")]
public class OfficeApplications : OfficeApplicationsBase
{

}
