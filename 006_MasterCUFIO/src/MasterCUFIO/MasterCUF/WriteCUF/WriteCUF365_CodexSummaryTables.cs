/*
 * Converts Codex update information and update script rows and adds them to the CUF file context.
 * There is no base class and no save call here, so the rows stay pending in cufdb until that
 * context is saved.
 */
using Calnero.CUF365.Domain.Convertors;
using Calnero.Database;
using Codex365DbUpdate.Codex.Update;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    public class WriteCUF365_CodexSummaryTables : IWriteCUF365_SummaryTables
    {
        public void Write_Update_Info(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            // An empty source table adds nothing and leaves the context unchanged.
            foreach (Update_CodexInfo row in UpdateDB._Update_CodexInformation)
            {
                cufdb._updateInformation.Add(CUF365ConvertorsUpateInfo.UpdateInfo_To_CUF(row));
            }
        }

        public void Write_Update_Scripts(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            foreach (Update_CodexScripts row in UpdateDB._Update_CodexScripts)
            {
                cufdb._updateScripts.Add(CUF365ConvertorsScripts.UpdateScripts_To_CUF(row));
            }
        }
    }
}
