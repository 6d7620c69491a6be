/*
 * Maps the shared main document fields to the main.codex_main_documents table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.Codex.Main;

[Table("codex_main_documents", Schema = "main")]
public class CodexMainDocument : MainDocumentBase
{

}
