/*
 * Binds Update_Codex365DocumentEncodingBase to the update.u_sys_codex365_document_encodings table
 * without adding any members of its own here.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Codex365DbUpdate.Structures.BaseSystem;

namespace Codex365DbUpdate.System
{
	[Table("u_sys_codex365_document_encodings", Schema ="update")]
	public class Update_Codex365DocumentEncoding: Update_Codex365DocumentEncodingBase
	{
		public Update_Codex365DocumentEncoding() : base()
		{
		}
	}
}
