/*
 * Binds Update_Codex365CryptographyBase to the update.u_sys_codex365_cryptography table without
 * adding any members of its own.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Codex365DbUpdate.Structures.BaseSystem;

namespace Codex365DbUpdate.System
{
	[Table("u_sys_codex365_cryptography", Schema ="update")]
	public class Update_Codex365Cryptography: Update_Codex365CryptographyBase
	{
		public Update_Codex365Cryptography() : base()
		{
		}
	}
}
