using Microsoft.EntityFrameworkCore;
using Serilog;
using System.Collections.Generic;
using Calnero.Database;
using Codex365Update.BaseEntities.Main;
using Codex365Db.BaseEntities.Main;
using Codex365Db.BaseEntities.History;
using Codex365Data;

namespace CodexLocalUpdateServices.DataAccess.Updater
{
    public partial class AppCodex365Updater
    {
        public async Task<int> UpdateBinding<MainDocuments, HistoryDocuments, UpdateMainDocuments>(Codex365DbContext db)
            where MainDocuments : MainDocumentBase, new()
            where HistoryDocuments : HistoryDocumentBase, new()
            where UpdateMainDocuments : Update_MainDocumentBase
        {
            var ids = await db.Set<UpdateMainDocuments>().Select(s => s.Id).ToListAsync();
            foreach (var itemId in ids)
            {
                // Each row is reread without tracking, so the update rows themselves are never
                // changed or saved here.
                var udoc = await db.Set<UpdateMainDocuments>().AsNoTracking().FirstOrDefaultAsync(w => w.Id == itemId);
                if (udoc != null)
                {
                    if (udoc.TODO == (int)Update_MainDocumentBase.UpdateType.Archiv)
                    {
                        var doc = await db.Set<MainDocuments>().FirstOrDefaultAsync(w => w.Id == udoc.Id);
                        if (doc != null)
                        {
                            // History ids are the current maximum plus one. An empty table yields
                            // null, which becomes 0, so the first history row gets Id 1.
                            var lcoaton = await db.Set<HistoryDocuments>().MaxAsync(m => (int?)m.Id) ?? 0;
                            var histDoc = new HistoryDocuments();
                            histDoc.Assing(doc);
                            histDoc.ByUpdaePackage = _PackageDate;
                            // A null legacy date is stored as the fixed default date written here,
                            // so the history row always has a value.
                            histDoc.DataBaseState = doc.Legacy_RDate1 ?? new DateTime(1975, 12, 12);
                            histDoc.DocumentR4State = doc.Legacy_RDate2 ?? new DateTime(1975, 12, 12);
                            // Appends the update id to whatever text Assing copied from the
                            // document.
                            histDoc.UpdateInformation += _UpdateId.ToString();
                            histDoc.ArchiveType = (int)ArchiveType.SelectedUpdate;
                            histDoc.Id = lcoaton + 1;
                            histDoc.MotherDocumentIdentificator = udoc.Id;

                            await db.Set<HistoryDocuments>().AddAsync(histDoc);
                            // Assing above copies the values before this overwrite, so the history
                            // row keeps the pre-update state; both changes go in one save.
                            doc.AssignUpdateMainDocument(udoc);
                            doc.ModificationDate = DateTime.Now;
                            doc.Data_Id = Guid.Empty;
                            doc.Legacy_RDate1 = _PackageDate;
                            doc.Legacy_RDate2 = _PackageDate2;
                            await db.SaveChangesAsync();
                        }
                        else
                        {
                            // Stops at the first missing archive target, leaving the remaining
                            // rows unapplied.
                            return -1;
                        }
                    }
                    if (udoc.TODO == (int)Update_MainDocumentBase.UpdateType.Automatic)
                    {
                        var doc = await db.Set<MainDocuments>().FirstOrDefaultAsync(w => w.Id == udoc.Id);
                        if (doc == null)
                        {
                            doc = new MainDocuments();
                            doc.AssignUpdateMainDocument(udoc);
                            doc.Id = udoc.Id;
                            doc.Legacy_RDate1 = _PackageDate;
                            doc.Legacy_RDate2 = _PackageDate2;
                            await db.Set<MainDocuments>().AddAsync(doc);
                            await db.SaveChangesAsync();
                        }
                        else
                        {
                            // An automatic row whose Id already exists counts as a failure, with
                            // the same code as a missing archive target.
                            return -1;
                        }
                    }
                    if (udoc.TODO == (int)Update_MainDocumentBase.UpdateType.Delete)
                    {
                        var doc = await db.Set<MainDocuments>().FirstOrDefaultAsync(w => w.Id == udoc.Id);
                        if (doc != null)
                        {
                            db.Set<MainDocuments>().Remove(doc);
                            await db.SaveChangesAsync();
                        }
                        else
                        {
                            // Only a delete of a nonexistent document returns -3.
                            return -3;
                        }
                    }
                }
            }

            return 0;
        }
    }
}
