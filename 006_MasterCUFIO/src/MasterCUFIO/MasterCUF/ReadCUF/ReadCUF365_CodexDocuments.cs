using Calnero.CUF365.Domain;
using Calnero.CUF365.Domain.Convertors;
using MasterCUFIO.MasterCUF.Interfaces;
using Microsoft.EntityFrameworkCore;
using Codex365DbUpdate.Codex.Main;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Read main and history document tables for the Codex application and add them to
    /// the Codex-specific update tables in the design database.
    /// </summary>
    public class ReadCUF365_CodexDocuments : ReadCUF_Base, IReadCUF365_Documents
    {
        /// <summary>
        /// Read the CUF main document table on Codex and add its rows to _Update_CodexMainDocuments.
        /// </summary>
        public void Read_Update_MainDocument(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)       
        {
            // Rows are saved one at a time, so an exception keeps every row that was saved before
            // it.
            foreach (Codex365DbCUF.Main.CUF_MainDocument row in cufdb._mainDocuments)
            {
                // Application id 2 selects the Codex shape; the cast must match it.
                Codex365DbUpdate.Codex.Main.Update_CodexMainDocument document = (Codex365DbUpdate.Codex.Main.Update_CodexMainDocument)CUF365ConvertorsMainDocument.CUFMainDocument_To_DB(row, 2);
                UpdateDB._Update_CodexMainDocuments.Add(document);
                this.SaveIfNeeded(UpdateDB);
            }
        }

        /// <summary>
        /// Read the CUF history document table on Codex and add its rows to _Update_CodexHistoryDocuments.
        /// </summary>
        public void Read_Update_HistoryDocument(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            // History rows are saved per row like main documents, so a partial load is possible on
            // failure.
            foreach (Codex365DbCUF.History.CUF_HistoryDocument row in cufdb._historydocuments)
            {
                // Application id 2 must match the Codex history type in the cast.
                Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument document = (Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument)CUF365ConvertorsHistoryDocument.CUFHistoryDocument_To_DB(row, 2);
                UpdateDB._Update_CodexHistoryDocuments.Add(document);
                this.SaveIfNeeded(UpdateDB);
            }
        }
    }
}
