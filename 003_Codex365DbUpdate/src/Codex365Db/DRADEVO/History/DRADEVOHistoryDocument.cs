using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.History;

namespace Codex365Db.DRADEVO.History;

/// <summary>
/// History versions of DRADEVO documents are stored in main.int_history_documents.
/// </summary>
[Table("int_history_documents", Schema = "main")]
public class DRADEVOHistoryDocument : HistoryDocumentBase
{

}
