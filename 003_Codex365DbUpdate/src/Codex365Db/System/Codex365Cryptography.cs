/*
 * Binds the base cryptography fields to the main.sys_codex365_cryptography table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Calnero.Structures.BaseSystem;

namespace Codex365Db.System;

[Table("sys_codex365_cryptography", Schema = "main")]
public class Codex365Cryptography : Codex365CryptographyBase
{

}
