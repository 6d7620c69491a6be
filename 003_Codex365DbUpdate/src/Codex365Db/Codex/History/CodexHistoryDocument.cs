/*
 * Maps the shared history document fields to the main.codex_history_documents table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.History;

namespace Codex365Db.Codex.History;

[Table("codex_history_documents", Schema = "main")]
public class CodexHistoryDocument : HistoryDocumentBase
{

}
