/*
 * Copies CGL update information and update script rows into the CUF file context through the
 * shared convertors. Unlike the document writers, it has no base class and never saves, so the
 * added rows stay pending in cufdb until that context is saved.
 */
using Calnero.CUF365.Domain.Convertors;
using Calnero.Database;
using Codex365DbUpdate.CGL.Update;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    public class WriteCUF365_CGLSummaryTables : IWriteCUF365_SummaryTables
    {
        public void Write_Update_Info(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            foreach (Update_CGLInfo row in UpdateDB._Update_CGLInformation)
            {
                cufdb._updateInformation.Add(CUF365ConvertorsUpateInfo.UpdateInfo_To_CUF(row));
            }
        }

        public void Write_Update_Scripts(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            foreach (Update_CGLScripts row in UpdateDB._Update_CGLScripts)
            {
                cufdb._updateScripts.Add(CUF365ConvertorsScripts.UpdateScripts_To_CUF(row));
            }
        }
    }
}
