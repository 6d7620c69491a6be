using System.Linq;
using Calnero.CUF365.Domain;
using Calnero.CUF365.Domain.Convertors;
using MasterCUFIO.MasterCUF.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Read summary tables from the CUF source and add them to the Codex-specific
    /// update tables in the design database.
    /// </summary>
    public class ReadCUF365_CodexSummaryTables : IReadCUF365_SummaryTables
    {
        /// <summary>
        /// Add update information to the Codex update table.
        /// </summary>
        public void Read_Update_Info(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            // Nothing is saved here; the caller must call SaveChanges on UpdateDB.
            foreach (Codex365DbCUF.Update.CUF_UpdateInformation row in cufdb._updateInformation)
            {
                // Application id 2 gives the Codex info type expected by the cast.
                Codex365DbUpdate.Codex.Update.Update_CodexInfo update = (Codex365DbUpdate.Codex.Update.Update_CodexInfo)CUF365ConvertorsUpateInfo.CUFUpdateInfo_To_DB(row, 2);
                UpdateDB._Update_CodexInformation.Add(update);
            }
        }

        /// <summary>
        /// Add update scripts to the Codex update table.
        /// </summary>
        public void Read_Update_Scripts(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            // Added rows stay pending in the context until the caller saves them.
            foreach (Codex365DbCUF.Update.CUF_Scripts row in cufdb._updateScripts)
            {
                // Application id 2 must match the Codex scripts type.
                Codex365DbUpdate.Codex.Update.Update_CodexScripts scripts = (Codex365DbUpdate.Codex.Update.Update_CodexScripts)CUF365ConvertorsScripts.CUFScripts_To_DB(row, 2);
                UpdateDB._Update_CodexScripts.Add(scripts);
            }
        }
    }
}
