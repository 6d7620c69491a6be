using Codex365Db.BaseEntities.History;
using Codex365Db.BaseEntities.Main;
using Codex365Update.BaseEntities.Main;
using CodexLocalUpdateServices.RunTimePolicy;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CodexLocalUpdateServices.DataAccess.Updater
{
    public partial class AppCodex365Updater
    {
        public async Task<int> Main_ATTRIBUTE<MainAttribute, Update_MainAttribute>(Calnero.Database.Codex365DbContext db)
            where MainAttribute : MainDocumentAttributeBase, new()
            where Update_MainAttribute : Update_DocumentAttributeBaseForUpdate
        {
            bool columnsChanged = false;
            // Staged rows are read untracked and fully materialized, so they only supply values
            // and the query is finished before the loop saves through the same context.
            foreach (var item in await db.Set<Update_MainAttribute>().AsNoTracking().ToListAsync())
            {
                if (item.TODO == 0)
                {
                    var eNT = await db.Set<MainAttribute>().FirstOrDefaultAsync(w => w.Id == item.Id);
                    if (eNT == null)
                    {
                        // The row to overwrite must already exist; a missing Id stops the whole
                        // run with -1.
                        return -1;
                    }
                    if (CodexLocalUpdateServices.RunTimePolicy.Codex365UpdaterRunTimePolicyConfiguration.Instance.content.AddAttributeToHistory)
                    {
                        // The next history Id is the current maximum plus one, with an empty table
                        // giving 0 and so a first Id of 1; with a maximum of 41 the new record
                        // gets 42.
                        int Id = await db._AttributeHistory.MaxAsync(m => (int?)m.Id) ?? 0;
                        var attributeHistory = new AttributeHistory();
                        attributeHistory.AssingUpdate(eNT);
                        attributeHistory.ArchivedDate = DateTime.Now;
                        attributeHistory.CodexUpdateId = _UpdateId;
                        attributeHistory.Id = Id + 1;
                        await db._AttributeHistory.AddAsync(attributeHistory);
                    }
                    // The history record is filled from eNT before this call changes it.
                    eNT.AssignUpdateDataMainDocumentAttributeBase(item);
                    await db.SaveChangesAsync();
                }
                if (item.TODO == 1)
                {
                    var eNT = await db.Set<MainAttribute>().FirstOrDefaultAsync(w => w.Id == item.Id);
                    if (eNT is not null)
                    {
                        // An insert must not collide with an existing Id; a collision stops the
                        // run with -2.
                        return -2;
                    }
                    eNT = new MainAttribute();
                    eNT.AssignUpdateDataMainDocumentAttributeBase(item, true);
                    // Only inserted rows get RowCreationDate, in local time; updated rows keep
                    // theirs.
                    eNT.RowCreationDate = DateTime.Now;
                    await db.Set<MainAttribute>().AddAsync(eNT);
                    await db.SaveChangesAsync();
                }
                if (item.TODO == -1)
                {
                    // A referenced attribute is never deleted: the policy chooses between stopping
                    // with -17 and leaving the row in place to continue with the next item.
                    if (await WhitherAttributeUsedIn_MainTables<MainAttribute>(db, item.Id))
                    {
                        if (!CodexLocalUpdateServices.RunTimePolicy.Codex365UpdaterRunTimePolicyConfiguration.Instance.content.DeleteAttributeContinueWhenPresent)
                        {
                            return -17;
                        }
                    }
                    else
                    {
                        var eNT = await db.Set<MainAttribute>().FirstOrDefaultAsync(w => w.Id == item.Id);
                        if (eNT == null)
                        {
                            // Deleting an Id that is not present stops the run with -3.
                            return -3;
                        }
                        if (CodexLocalUpdateServices.RunTimePolicy.Codex365UpdaterRunTimePolicyConfiguration.Instance.content.AddAttributeToHistory)
                        {
                            int Id = await db._AttributeHistory.MaxAsync(m => (int?)m.Id) ?? 0;
                            var history = new AttributeHistory();
                            history.AssingUpdate(eNT);
                            history.CodexUpdateId = _UpdateId;
                            history.ArchivedDate = DateTime.Now;
                            history.Id = Id + 1;
                            await db._AttributeHistory.AddAsync(history);
                        }
                        db.Set<MainAttribute>().Remove(eNT);
                        await db.SaveChangesAsync();
                    }
                }
                if (item.TODO == 255)
                {
                    // The flag is set for any 255 row, even if it turns out unchanged, so one such
                    // row is enough to start pruning.
                    columnsChanged = true;
                    var eNT = await db.Set<MainAttribute>().FirstOrDefaultAsync(w => w.Id == item.Id);
                    if (eNT is not null)
                    {
                        // Only DisplayOrder and the trimmed Caption are compared; a caption of
                        // "Name " against "Name" counts as unchanged and no write happens.
                        if (eNT.DisplayOrder != item.DisplayOrder || eNT.Caption.Trim() != item.Caption.Trim())
                        {
                            eNT.AssignUpdateDataMainDocumentAttributeBase(item);
                            await db.SaveChangesAsync();
                        }
                    }
                    else
                    {
                        var newAttribute = new MainAttribute();
                        newAttribute.AssignUpdateDataMainDocumentAttributeBase(item, true);
                        newAttribute.RowCreationDate = DateTime.Now;
                        await db.Set<MainAttribute>().AddAsync(newAttribute);
                        await db.SaveChangesAsync();
                    }
                }
            }
            // Pruning runs after all staged rows are applied, so rows inserted above are already
            // present and matched by their staged Id.
            if (columnsChanged)
            {
                var list = await db.Set<MainAttribute>().AsNoTracking().ToListAsync();
                foreach (var item in list)
                {
                    var _item = await db.Set<Update_MainAttribute>().Where(w => w.Id == item.Id).AsNoTracking().FirstOrDefaultAsync();
                    if (_item is not null)
                    {
                        continue;
                    }
                    if (await WhitherAttributeUsedIn_MainTables<MainAttribute>(db, item.Id))
                    {
                        continue;
                    }
                    // The snapshot above is untracked, so the row is fetched again as a tracked
                    // entity before it can be removed.
                    var eNT = await db.Set<MainAttribute>().FirstOrDefaultAsync(w => w.Id == item.Id);
                    if (eNT is null)
                    {
                        // Uses the same -3 code as a failed delete in the main loop.
                        return -3;
                    }
                    if (CodexLocalUpdateServices.RunTimePolicy.Codex365UpdaterRunTimePolicyConfiguration.Instance.content.AddAttributeToHistory)
                    {
                        int Id = await db._AttributeHistory.MaxAsync(m => (int?)m.Id) ?? 0;
                        var history = new AttributeHistory();
                        history.AssingUpdate(eNT);
                        history.CodexUpdateId = _UpdateId;
                        history.ArchivedDate = DateTime.Now;
                        history.Id = Id + 1;
                        await db._AttributeHistory.AddAsync(history);
                    }
                    db.Set<MainAttribute>().Remove(eNT);
                    await db.SaveChangesAsync();
                }
            }
            return 0;
        }
    }
}
