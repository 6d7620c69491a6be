using System.Linq;
using Calnero.CUF365.Domain;
using Calnero.CUF365.Domain.Convertors;
using MasterCUFIO.MasterCUF.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Read summary tables from the CUF source and add them to the CGL-specific
    /// update tables in the design database.
    /// </summary>
    public class ReadCUF365_CGLSummaryTables : IReadCUF365_SummaryTables
    {
        /// <summary>
        /// Add update information to the CGL update table.
        /// </summary>
        public void Read_Update_Info(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            // This class never calls SaveChanges, so the rows stay pending until the caller saves
            // the context.
            foreach (Codex365DbCUF.Update.CUF_UpdateInformation row in cufdb._updateInformation)
            {
                // Application id 1 gives the CGL info type expected by the cast.
                Codex365DbUpdate.CGL.Update.Update_CGLInfo update = (Codex365DbUpdate.CGL.Update.Update_CGLInfo)CUF365ConvertorsUpateInfo.CUFUpdateInfo_To_DB(row, 1);
                UpdateDB._Update_CGLInformation.Add(update);
            }
        }

        /// <summary>
        /// Add update scripts to the CGL update table.
        /// </summary>
        public void Read_Update_Scripts(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            // Scripts are only added to the context here; nothing is written until the caller
            // saves.
            foreach (Codex365DbCUF.Update.CUF_Scripts row in cufdb._updateScripts)
            {
                // Application id 1 must match the CGL scripts type.
                Codex365DbUpdate.CGL.Update.Update_CGLScripts scripts = (Codex365DbUpdate.CGL.Update.Update_CGLScripts)CUF365ConvertorsScripts.CUFScripts_To_DB(row, 1);
                UpdateDB._Update_CGLScripts.Add(scripts);
            }
        }
    }
}
