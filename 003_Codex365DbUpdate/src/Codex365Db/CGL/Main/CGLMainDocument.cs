/*
 * Maps the shared main document fields to the main.laws_main_documents table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Codex365Db.BaseEntities.Main;

namespace Codex365Db.CGL.Main;

[Table("laws_main_documents", Schema = "main")]
public class CGLMainDocument : MainDocumentBase
{

}
