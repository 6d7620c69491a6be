using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.DRADEVO.Main;

/// <summary>
/// DRADEVO main documents are stored in main.int_main_documents.
/// </summary>
[Table("int_main_documents", Schema = "main")]
public class DRADEVOMainDocument : MainDocumentBase
{

}
