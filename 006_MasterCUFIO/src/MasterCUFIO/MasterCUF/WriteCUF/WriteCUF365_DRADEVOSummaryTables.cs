using Calnero.CUF365.Domain.Convertors;
using Calnero.Database;
using Codex365DbUpdate.DRADEVO.Update;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    /// <summary>
    /// DRADEVO version of the summary writer. Nothing here saves, so added rows stay pending until the
    /// caller commits the context.
    /// </summary>
    public class WriteCUF365_DRADEVOSummaryTables : IWriteCUF365_SummaryTables
    {
        public void Write_Update_Info(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            foreach (Update_DRADEVOInfo row in UpdateDB._Update_DRADEVOInformation)
            {
                cufdb._updateInformation.Add(CUF365ConvertorsUpateInfo.UpdateInfo_To_CUF(row));
            }
        }

        public void Write_Update_Scripts(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            foreach (Update_DRADEVOScripts row in UpdateDB._Update_DRADEVOScripts)
            {
                cufdb._updateScripts.Add(CUF365ConvertorsScripts.UpdateScripts_To_CUF(row));
            }
        }
    }
}
