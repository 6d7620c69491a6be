/*
 * Reads the single update-information row with Id 0 after a sync and uses it in two ways. One
 * routine rewrites the summary row with Id 0 from current document counts and that update's
 * identifiers and states. The other appends a trace record for the update unless one already
 * exists. Both return 0 on success and a negative code otherwise, saving through the given
 * context.
 */
using CodexLocalUpdateServices;
using Calnero.Database;
using Codex365Db.BaseEntities.Main;
using Codex365Db.BaseEntities.History;
using Codex365DbUpdate.Codex365BaseEntities.Update.Package;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CodexLocalUpdateServices.DataAccess.Updater
{
    public partial class AppCodex365Updater
    {
        /// <summary>
        /// Updates main document summaries after successful sync.
        /// </summary>
        public async Task<int> UpdateMainDocumentsSummaryAfterSuccessUpdate<MainSummaryTable, UpdateInfoTable, MainDocumentTable, HistoryDocumentTable>(Codex365DbContext db)
            where MainSummaryTable : SummaryBase
            where UpdateInfoTable : Update_InformationBase
            where MainDocumentTable : MainDocumentBase
            where HistoryDocumentTable : HistoryDocumentBase
        {
				// The info row is only read, so it is loaded untracked and the save below persists
				// only the summary changes.
				UpdateInfoTable row_updateinfo = await db.Set<UpdateInfoTable>().Where(w => w.Id == 0).AsNoTracking().FirstOrDefaultAsync();
                if (row_updateinfo == null) return -1;

                // Loaded tracked, so assigning its properties is enough for SaveChangesAsync to
                // write them.
                MainSummaryTable row_mainSummary = await db.Set<MainSummaryTable>().Where(w => w.Id == 0).FirstOrDefaultAsync();
                if (row_mainSummary == null) return -3;

				//construir resumen principal
                row_mainSummary.MainQuantity = await db.Set<MainDocumentTable>().CountAsync();
                // Both counts cover whole tables, with no filter.
                row_mainSummary.HistoryQuantity = await db.Set<HistoryDocumentTable>().CountAsync();
                row_mainSummary.LastUpdate = row_updateinfo.CodexUpdateId;
                // A fresh Guid is assigned on every call, so each refresh gives the summary a new
                // data identity.
                row_mainSummary.Data_Id = Guid.NewGuid();
                row_mainSummary.DbState = row_updateinfo.DbState;
                row_mainSummary.DbState2 = row_updateinfo.DbState2;
                await db.SaveChangesAsync(); // to save the local database summary

                return 0;
        }

        /// <summary>
        /// Executes the insert update trace update information.
        /// </summary>
        public async Task<int> InsertUpdateTraceUpdate_Information<UpdateInfoTable, UpdateTraceTable>(Codex365DbContext db)
            where UpdateInfoTable : Update_InformationBase
            where UpdateTraceTable : UpdateTraceBase, new()
        {
				UpdateInfoTable? row_updateinfo = await db.Set<UpdateInfoTable>().Where(w => w.Id == 0).AsNoTracking().FirstOrDefaultAsync();
                if (row_updateinfo == null) {
					return -1;
				}
				// Ids are compared by their lowercased text, so values differing only in letter
				// case count as the same update.
				int qrows = await db.Set<UpdateTraceTable>().Where(w => w.UpdateId.ToString().ToLower() ==
                                    row_updateinfo.CodexUpdateId.ToString().ToLower()).CountAsync();
                if (qrows != 0) return -2; //duplicado, fue aplicado antes

                // The info row's DbState and DbState2 are stored as the trace's UpdateDate and
                // UpdateDate2.
                UpdateTraceTable row_update = new()
                {
                    Data_Id = row_updateinfo.Data_Id,
                    UpdateId = row_updateinfo.CodexUpdateId,
                    RunOnUpdateId = row_updateinfo.RunOnCodexUpdateId,
                    UpdateDate = row_updateinfo.DbState,
                    UpdateDate2 = row_updateinfo.DbState2
                };
                db.Set<UpdateTraceTable>().Add(row_update);
                await db.SaveChangesAsync();
                return 0;
        }
    }



}
