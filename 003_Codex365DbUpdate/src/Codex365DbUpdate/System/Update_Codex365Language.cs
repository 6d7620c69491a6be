/*
 * Binds Update_Codex365LanguageBase to the update.u_sys_codex365_document_languages table without
 * adding any members of its own.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Codex365DbUpdate.Structures.BaseSystem;

namespace Codex365DbUpdate.System
{
	[Table("u_sys_codex365_document_languages", Schema ="update")]
	public class Update_Codex365Language: Update_Codex365LanguageBase 
	{
		public Update_Codex365Language() : base()
		{
		}
	}
}
