using Calnero.CUF365.Domain;
using Calnero.CUF365.Domain.Convertors;
using MasterCUFIO.MasterCUF.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Read main and history document tables for the DRADEVO application and add them to
    /// the DRADEVO-specific update tables in the design database.
    /// </summary>
    public class ReadCUF365_DRADEVODocuments : ReadCUF_Base, IReadCUF365_Documents
    {
        /// <summary>
        /// Read the CUF main document table on DRADEVO and add its rows to _Update_DRADEVOMainDocuments.
        /// </summary>
        public void Read_Update_MainDocument(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)       
        {
            foreach (Codex365DbCUF.Main.CUF_MainDocument row in cufdb._mainDocuments)
            {
                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument document = (Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument)CUF365ConvertorsMainDocument.CUFMainDocument_To_DB(row, 0);
                UpdateDB._Update_DRADEVOMainDocuments.Add(document);
                this.SaveIfNeeded(UpdateDB);
            }
        }

        /// <summary>
        /// Read the CUF history document table on DRADEVO and add its rows to _Update_DRADEVOHistoryDocuments.
        /// </summary>
        public void Read_Update_HistoryDocument(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            foreach (Codex365DbCUF.History.CUF_HistoryDocument row in cufdb._historydocuments)
            {
                Codex365DbUpdate.DRADEVO.History.Update_DRADEVOHistoryDocument document = (Codex365DbUpdate.DRADEVO.History.Update_DRADEVOHistoryDocument)CUF365ConvertorsHistoryDocument.CUFHistoryDocument_To_DB(row, 0);
                UpdateDB._Update_DRADEVOHistoryDocuments.Add(document);
                this.SaveIfNeeded(UpdateDB);
            }
        }
    }
}
