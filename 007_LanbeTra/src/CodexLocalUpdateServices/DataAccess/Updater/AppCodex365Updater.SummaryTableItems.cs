using Codex;
using Codex.Database;
using Codex.Microsoft.Framework.DotNetCore;
using Codex.Security;
using Calnero.Database;
using Codex365Db.BaseEntities.History;
using Codex365Db.BaseEntities.Main;
using Codex365Domain.Codex365BaseEntities.Update._BaseEntities;
using Codex365Enums;
using Codex365IUD;
using Codex365IUD2026;
using Codex365Update.BaseEntities.Main;
using Codex365UpdateMethods;
using DatabaseEntitySyncOperationExtensions;
using GenericInitializerExtension_Indexing;
using GenericInitializerExtension_Indexing.databaseTypes.basics;
using Microsoft.EntityFrameworkCore;
using SharedSynonyms;
using Codex365MainSynonyms;
using Codex365Domain.Codex365BaseEntities.Update.PackageInformation;
using Codex365DbUpdate.Codex365BaseEntities.Update.Package;
using Codex365DbUpdate.Codex365BaseEntities.Update;
using Codex365SqliteServices;
namespace CodexLocalUpdateServices.DataAccess.Updater
{
    public class AppCodex365Updater
    {
        /// <summary>
        /// Returns the count that the single SaveChangesAsync call reports. Every change is made on
        /// tracked entities and is only written by that final save.
        /// </summary>
        public static async Task<int> UpdateFromMainSummaryTableItems<MainSummaryTable, UpdateInfoTable, MainDocumentTable, HistoryDocumentTable>(Codex365DbContext db)
                 where MainSummaryTable : Codex365Db.BaseEntities.Main.SummaryBase
            where UpdateInfoTable : Codex365DbUpdate.Codex365BaseEntities.Update.Package.Update_InformationBase
            where MainDocumentTable : MainDocumentBase
            where HistoryDocumentTable : HistoryDocumentBase
        {

            // The master information row's Selfparent picks one summary row. That row is left out
            // of the loop and has SelfIdOld reset at the end.
            var masterInfo = await db.Set<UpdateInfoTable>()
                 .FirstOrDefaultAsync(w => w.ShowType == ShowType.MasterInformation);

            var mainSummaryTable = await db.Set<MainSummaryTable>()
                 .FirstOrDefaultAsync(w => w.SelfId == masterInfo.Selfparent);

            var summaries = await db.Set<MainSummaryTable>()
                .Where(w => w.SelfId != masterInfo.Selfparent)
                .ToListAsync();


            var newNames = new List<string>();

            foreach (var element in summaries)
            {
                // Summary rows with an empty Id, or with the Id "AC" or "QUANTITY", are skipped
                // and change nothing.
                if (string.IsNullOrEmpty(element.Id)) { continue; }
                if (element.Id == "AC") { continue; }
                if (element.Id == "QUANTITY") { continue; }
                var find = await db.Set<MainDocumentTable>()
                    .Where(w => w.Id == element.Id)
                    .FirstOrDefaultAsync();

                if (find == null) { continue; }

                // This entry is added when the found document's Id differs from the summary's
                // GeneratedUpdateID. It pairs that Id with the summary Id in parentheses. The list
                // is built but never returned.
                if (find.Id != element.GeneratedUpdateID)
                    newNames.Add(find.Id + "( نام ابتدایی" + element.Id + ")");


                if (find != null)
                {
                    find.SelfId = element.SelfId;
                    // History rows are matched on the found document's Data_Id and
                    // DocumentAttribute_Id together, not on its Id.
                    var selfparentHistory = await db.Set<HistoryDocumentTable>()
                        .Where(w => w.Data_Id == find.Data_Id && w.DocumentAttribute_Id == find.DocumentAttribute_Id).ToListAsync();

                    selfparentHistory.ForEach(f => f.SelfId = element.SelfId);
                }
            };

            mainSummaryTable.SelfIdOld = 0;
            return await db.SaveChangesAsync();
        }



        /// <summary>
        /// Returns 0 once all rows are processed, -1 when an update has no local row, and -3 when a
        /// delete has no local row. Rows handled before an early return stay saved, because each
        /// step saves on its own.
        /// </summary>
        public static async Task<int> UpdateHistoryFromUpdateHistoryTable<
                                                                HistoryDocuments,
                                                                UpdateHistoryDocuments
                                                               >(Codex365DbContext db)
          where HistoryDocuments : HistoryDocumentBase, new()
          where UpdateHistoryDocuments : Update_HistoryDocumentBase
        {
            var ids = await db.Set<UpdateHistoryDocuments>().OrderByDescending(d => d.TODO)
                .Select(s => s.Id)
                .ToListAsync();

            foreach (var id in ids)
            {
                // The update row is read without tracking, so the per-step saves never write it
                // back.
                var udoc = await db.Set<UpdateHistoryDocuments>()
                 .AsNoTracking()
                 .FirstOrDefaultAsync(w => w.Id == id);
                if (udoc is null) continue;

                if (udoc.TODO == 0)
                {
                    var udocItem = await db.Set<HistoryDocuments>().FirstOrDefaultAsync(w => w.Id == udoc.Id);
                    if (udocItem is not null)
                    {
                        // After the fields are copied from the update row, ModificationDate is
                        // stamped with the local time and Data_Id is cleared to Guid.Empty.
                        UpdaterExtensions.AssignUpdateHistoryDocument(udocItem, udoc, false);
                        udocItem.ModificationDate = DateTime.Now;
                        udocItem.Data_Id = Guid.Empty;
                        await db.SaveChangesAsync();
                    }
                    else
                    {
                        return -1;
                    }
                }

                if (udoc.TODO == 1)
                {
                    // The new() constraint on HistoryDocuments is what allows a blank row to be
                    // created here before it is filled and added.
                    var newItem = new HistoryDocuments();
                    UpdaterExtensions.AssignUpdateHistoryDocument(newItem, udoc, false);
                    await db.Set<HistoryDocuments>().AddAsync(newItem);
                    await db.SaveChangesAsync();
                }

                if (udoc.TODO == -1)
                {
                    var localItem = await db.Set<HistoryDocuments>().FirstOrDefaultAsync(w => w.Id == udoc.Id);

                    if (localItem is not null)
                    {
                        db.Set<HistoryDocuments>().Remove(localItem);
                        await db.SaveChangesAsync();
                    }
                    else
                    {
                        return -3;
                    }
                }

            }

            return 0;
        }



    }
}
