/*
 * Maps the shared history document fields to the main.laws_history_documents table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.History;

namespace Codex365Db.CGL.History;

[Table("laws_history_documents", Schema = "main")]
public class CGLHistoryDocument : HistoryDocumentBase
{

}
