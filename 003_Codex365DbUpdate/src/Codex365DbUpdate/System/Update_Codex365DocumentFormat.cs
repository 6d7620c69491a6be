/*
 * Binds Update_Codex365DocumentFormatBase to the update.u_sys_codex365_document_formats table
 * without adding any members of its own.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Codex365DbUpdate.Structures.BaseSystem;

namespace Codex365DbUpdate.System
{
	[Table("u_sys_codex365_document_formats", Schema ="update")]
	public class Update_Codex365DocumentFormat: Update_Codex365DocumentFormatBase
	{
		public Update_Codex365DocumentFormat() : base()
		{
		}
	}
}
