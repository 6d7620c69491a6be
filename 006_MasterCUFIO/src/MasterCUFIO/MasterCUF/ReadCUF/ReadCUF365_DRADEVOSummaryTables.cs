using System.Linq;
using Calnero.CUF365.Domain;
using Calnero.CUF365.Domain.Convertors;
using MasterCUFIO.MasterCUF.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Read summary tables from the CUF source and add them to the DRADEVO-specific
    /// update tables in the design database.
    /// </summary>
    public class ReadCUF365_DRADEVOSummaryTables : IReadCUF365_SummaryTables
    {
        /// <summary>
        /// Add update information to the DRADEVO update table.
        /// </summary>
        public void Read_Update_Info(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            // This loader does not save; pending rows depend on a later SaveChanges by the caller.
            foreach (Codex365DbCUF.Update.CUF_UpdateInformation row in cufdb._updateInformation)
            {
                // Application id 0 gives the DRADEVO info type expected by the cast.
                Codex365DbUpdate.DRADEVO.Update.Update_DRADEVOInfo update = (Codex365DbUpdate.DRADEVO.Update.Update_DRADEVOInfo)CUF365ConvertorsUpateInfo.CUFUpdateInfo_To_DB(row, 0);
                UpdateDB._Update_DRADEVOInformation.Add(update);
            }
        }

        /// <summary>
        /// Add update scripts to the DRADEVO update table.
        /// </summary>
        public void Read_Update_Scripts(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            foreach (Codex365DbCUF.Update.CUF_Scripts row in cufdb._updateScripts)
            {
                // Application id 0 must match the DRADEVO scripts type.
                Codex365DbUpdate.DRADEVO.Update.Update_DRADEVOScripts scripts = (Codex365DbUpdate.DRADEVO.Update.Update_DRADEVOScripts)CUF365ConvertorsScripts.CUFScripts_To_DB(row, 0);
                UpdateDB._Update_DRADEVOScripts.Add(scripts);
            }
        }
    }
}
