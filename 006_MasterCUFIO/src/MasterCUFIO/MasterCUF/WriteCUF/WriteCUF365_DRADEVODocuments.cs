/*
 * Moves DRADEVO main and history documents from the update database into the CUF file context, one
 * converted row at a time.
 */
using Calnero.CUF365.Domain.Convertors;
using Calnero.Database;
using Codex365DbUpdate.DRADEVO.History;
using Codex365DbUpdate.DRADEVO.Main;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    /// <summary>
    /// DRADEVO counterpart of the document writers. It also saves after every added row through the
    /// shared base helper.
    /// </summary>
    public class WriteCUF365_DRADEVODocuments : WriteCUF_Base, IWriteCUF365_Documents
    {
        public void Write_Update_MainDocument(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            // Rows are read from the update context while the CUF context is saved inside the
            // loop; these are separate contexts, so saving one does not disturb the enumeration of
            // the other.
            foreach (Update_DRADEVOMainDocument row in UpdateDB._Update_DRADEVOMainDocuments)
            {
                cufdb._mainDocuments.Add(CUF365ConvertorsMainDocument.Update_MainDocument_To_CUF(row));
                SaveIfNeeded(cufdb);
            }
        }

        public void Write_Update_HistoryDocument(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            // History rows go through UpdateHistoryDocument_To_CUF into _historydocuments; with an
            // empty source the loop body never runs, so no save happens at all.
            foreach (Update_DRADEVOHistoryDocument row in UpdateDB._Update_DRADEVOHistoryDocuments)
            {
                cufdb._historydocuments.Add(CUF365ConvertorsHistoryDocument.UpdateHistoryDocument_To_CUF(row));
                SaveIfNeeded(cufdb);
            }
        }
    }
}
