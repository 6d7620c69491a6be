using Calnero.CUF365.Domain;
using Calnero.CUF365.Domain.Convertors;
using MasterCUFIO.MasterCUF.Interfaces;
using Microsoft.EntityFrameworkCore;
using Codex365DbUpdate.CGL.Main;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Read main and history document tables for the CGL application and add them to
    /// the CGL-specific update tables in the design database.
    /// </summary>
    public class ReadCUF365_CGLDocuments : ReadCUF_Base, IReadCUF365_Documents
    {
        /// <summary>
        /// Read the CUF main document table on CGL and add its rows to _Update_CGLMainDocuments.
        /// </summary>
        public void Read_Update_MainDocument(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)       
        {
            // Each row is saved as soon as it is added, so a failure part way through leaves the
            // earlier rows in the database.
            foreach (Codex365DbCUF.Main.CUF_MainDocument row in cufdb._mainDocuments)
            {
                // Application id 1 selects the CGL shape from the converter; the cast fails if the
                // converter returns another application's type.
                Codex365DbUpdate.CGL.Main.Update_CGLMainDocument document = (Codex365DbUpdate.CGL.Main.Update_CGLMainDocument)CUF365ConvertorsMainDocument.CUFMainDocument_To_DB(row, 1);
                UpdateDB._Update_CGLMainDocuments.Add(document);
                // Calling SaveIfNeeded inside the loop costs one database round trip per document.
                this.SaveIfNeeded(UpdateDB);
            }
        }

        /// <summary>
        /// Read the CUF history document table on CGL and add its rows to _Update_CGLHistoryDocuments.
        /// </summary>
        public void Read_Update_HistoryDocument(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            // History rows are loaded apart from the main rows, so callers decide the order of the
            // two calls.
            foreach (Codex365DbCUF.History.CUF_HistoryDocument row in cufdb._historydocuments)
            {
                // Application id 1 must match the CGL history type in the cast.
                Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument document = (Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument)CUF365ConvertorsHistoryDocument.CUFHistoryDocument_To_DB(row, 1);
                UpdateDB._Update_CGLHistoryDocuments.Add(document);
                this.SaveIfNeeded(UpdateDB);
            }
        }
    }
}
