/*
 * Copies CGL main and history documents from the update database into the CUF file context,
 * converting each row with the shared convertors. Both methods call the base SaveIfNeeded after
 * every added row, so each row is written by its own SaveChanges.
 */
using Calnero.CUF365.Domain.Convertors;
using Calnero.Database;
using Codex365DbUpdate.CGL.History;
using Codex365DbUpdate.CGL.Main;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    public class WriteCUF365_CGLDocuments : WriteCUF_Base, IWriteCUF365_Documents
    {
        public void Write_Update_MainDocument(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            foreach (Update_CGLMainDocument row in UpdateDB._Update_CGLMainDocuments)
            {
                cufdb._mainDocuments.Add(CUF365ConvertorsMainDocument.Update_MainDocument_To_CUF(row));
                // A row was just added, so the helper always finds a pending entry here and saves;
                // an exception partway through leaves the earlier rows already saved.
                SaveIfNeeded(cufdb);
            }
        }

        public void Write_Update_HistoryDocument(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            foreach (Update_CGLHistoryDocument row in UpdateDB._Update_CGLHistoryDocuments)
            {
                cufdb._historydocuments.Add(CUF365ConvertorsHistoryDocument.UpdateHistoryDocument_To_CUF(row));
                SaveIfNeeded(cufdb);
            }
        }
    }
}
