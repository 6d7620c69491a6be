/*
 * Transfers Codex main and history documents from the update database into the CUF file context.
 * Each row is converted and added, and then the base SaveIfNeeded runs. It finds that new entry
 * pending and calls SaveChanges, so the number of saves equals the number of rows.
 */
using Calnero.CUF365.Domain.Convertors;
using Calnero.Database;
using Codex365DbUpdate.Codex.History;
using Codex365DbUpdate.Codex.Main;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    public class WriteCUF365_CodexDocuments : WriteCUF_Base, IWriteCUF365_Documents
    {
        public void Write_Update_MainDocument(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            // If a save throws partway, the rows before it are already in the file and the rest
            // are never added.
            foreach (Update_CodexMainDocument row in UpdateDB._Update_CodexMainDocuments)
            {
                cufdb._mainDocuments.Add(CUF365ConvertorsMainDocument.Update_MainDocument_To_CUF(row));
                SaveIfNeeded(cufdb);
            }
        }

        public void Write_Update_HistoryDocument(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            foreach (Update_CodexHistoryDocument row in UpdateDB._Update_CodexHistoryDocuments)
            {
                cufdb._historydocuments.Add(CUF365ConvertorsHistoryDocument.UpdateHistoryDocument_To_CUF(row));
                SaveIfNeeded(cufdb);
            }
        }
    }
}
