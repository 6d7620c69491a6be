using Calnero.Database;
using Codex365Domain.Codex365BaseEntities.Update._BaseEntities;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;

namespace CodexLocalUpdateServices.DataAccess.Updater
{
    /// <summary>
    /// Main updater 
    /// </summary>    
    /// 
    public partial class AppCodex365Updater
    {
        //********************************************************************************************************************
        //********************************************************************************************************************

        /// ***************************************************************************************************************
        /// <summary>
        /// Генератор самостійно перевіряє чи використовується рядок аттрибута в інших таблицях
        /// </summary>
        /// <typeparam name="MainAttribute">Attribute class</typeparam>
        /// <param name="db">Database</param>
        /// <param name="attribute_id">Id of attribute to be checked</param>
        /// <returns>True - attribute is used in history tables</returns>
        private async Task<bool> WhitherAttributeUsedIn_HistoryTables<MainAttribute>(Calnero.Database.Codex365DbContext db, int attribute_id) where MainAttribute : Codex365Db.BaseEntities.Main.MainDocumentAttributeBase

        {
            // Exactly one branch matches a given attribute type, picking the history table and
            // foreign key column that refer to this attribute. Each check is a single EXISTS-style
            // query through AnyAsync, so no history rows are loaded.
            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeAuthor))
            { return await db._CodexHistoryDocuments.Where(c => c.DocumentAuthorId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeAuthor))
            { return await db._CGLHistoryDocuments.Where(c => c.DocumentAuthorId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeAuthor))
            { return await db._DRADEVOHistoryDocuments.Where(c => c.DocumentAuthorId == attribute_id).AnyAsync(); }



            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeType))
            { return await db._CodexHistoryDocuments.Where(c => c.DocumentTypeId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeType))
            { return await db._CGLHistoryDocuments.Where(c => c.DocumentTypeId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeType))
            { return await db._DRADEVOHistoryDocuments.Where(c => c.DocumentTypeId == attribute_id).AnyAsync(); }




            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeSubject))
            { return await db._CodexHistoryDocuments.Where(c => c.DocumentSubjectId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeSubject))
            { return await db._CGLHistoryDocuments.Where(c => c.DocumentSubjectId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeSubject))
            { return await db._DRADEVOHistoryDocuments.Where(c => c.DocumentSubjectId == attribute_id).AnyAsync(); }




            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeCategory))
            { return await db._CodexHistoryDocuments.Where(c => c.DocumentCategoryId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeCategory))
            { return await db._CGLHistoryDocuments.Where(c => c.DocumentCategoryId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeCategory))
            { return await db._DRADEVOHistoryDocuments.Where(c => c.DocumentCategoryId == attribute_id).AnyAsync(); }




            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeReserved))
            { return await db._CodexHistoryDocuments.Where(c => c.DocumentReserveId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeReserved))
            { return await db._CGLHistoryDocuments.Where(c => c.DocumentReserveId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeReserved))
            { return await db._DRADEVOHistoryDocuments.Where(c => c.DocumentReserveId == attribute_id).AnyAsync(); }




            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeStatus))
            { return await db._CodexHistoryDocuments.Where(c => c.DocumentStatusId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeStatus))
            { return await db._CGLHistoryDocuments.Where(c => c.DocumentStatusId == attribute_id).AnyAsync(); }

            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeStatus))
            { return await db._DRADEVOHistoryDocuments.Where(c => c.DocumentStatusId == attribute_id).AnyAsync(); }



            // Any attribute type not listed above is reported as used. Callers treat that as "keep
            // the row", so an unknown type is never deleted on the strength of this check.
            return true;
        }
        /// ***************************************************************************************************************



        /// ***************************************************************************************************************
        /// <summary>
        /// Генерація однієї таблиці аттрибутів - копіювання аттрибутів по див. поколінь
        /// </summary>
        /// <typeparam name="MainAttribute">Таблиця аттрибутів основної БД</typeparam>
        /// <param name="attributeID">ID аттрибута який переписується</param>
        /// <returns>Результат операції</returns>
        private async Task<int> UpdateAttributeTable<MainAttribute, Update_MainAttribute>(Calnero.Database.Codex365DbContext db, int attributeID) where MainAttribute : Codex365Db.BaseEntities.Main.MainDocumentAttributeBase, new()
        where Update_MainAttribute : Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate

        {
            // Update rows are read without tracking. The SaveChangesAsync calls in the loop then
            // write only the main-table entities, and the update table is left as it was read.
            var updateAttributes = db.Set<Update_MainAttribute>().AsNoTracking();

            // The whole update set is loaded before the loop. The per-row queries and
            // SaveChangesAsync calls then run on a context with no open reader over the update
            // table.
            var updateAttributesList = await updateAttributes.ToListAsync();

            foreach (var attribute in updateAttributesList)
            {
                if (attribute.TODO == 0)
                {
                    var _item = await db.Set<MainAttribute>().Where(w => w.Id == attribute.Id).FirstOrDefaultAsync();
                    // A missing target aborts the whole table with -1. Rows handled earlier in
                    // this loop are already saved, because each row is saved on its own, so a
                    // failure leaves the table partly updated.
                    if (_item is null) { return -1; }
                    // Fields are copied and saved only when the stored Data_Id text differs from
                    // the update's. The comparison ignores case.
                    if (_item.Data_Id.ToString().ToLower() != attribute.Data_Id.ToString().ToLower()) { _item.AssignUpdateDataMainDocumentAttributeBase(attribute, false); await db.SaveChangesAsync(); }
                    continue;
                }

                if (attribute.TODO == 1)
                {
                    // An insert requires that no row with this Data_Id exists yet. A duplicate
                    // stops processing with -2, and the rows before it stay committed.
                    var _old_count = await db.Set<MainAttribute>().Where(w => w.Data_Id == attribute.Data_Id).CountAsync();
                    if (_old_count != 0) { return -2; }
                    MainAttribute _entry_new = new(); _entry_new.AssignUpdateDataMainDocumentAttributeBase(attribute, true);
                    // RowCreationDate is set after the mapping call, so this local timestamp wins
                    // over anything the mapping assigned.
                    _entry_new.RowCreationDate = DateTime.Now; await db.Set<MainAttribute>().AddAsync(_entry_new); await db.SaveChangesAsync();
                    continue;
                }



                // Removal is routed by the concrete attribute type. Only the branch for
                // MainAttribute runs, and each branch removes every row sharing the Data_Id, not
                // just the first. An attribute that history documents still name is kept.
                if (attribute.TODO == -1)
                {
                    if (await WhitherAttributeUsedIn_HistoryTables<MainAttribute>(db, attribute.Id)) { continue; }
                    //
                    //1. Видаляємо рядки з основної таблиці
                    //
                    if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeAuthor))
                    {
                        // RemoveRange over the query loads the matching rows and marks them
                        // deleted. SaveChangesAsync then issues the deletes. With zero matches
                        // nothing is written.
                        var del_rows = db._CodexDocumentAttributeAuthor.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CodexDocumentAttributeAuthor.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeType))
                    {
                        var del_rows = db._CodexDocumentAttributeType.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CodexDocumentAttributeType.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeSubject))
                    {
                        var del_rows = db._CodexDocumentAttributeSubject.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CodexDocumentAttributeSubject.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeCategory))
                    {
                        var del_rows = db._CodexDocumentAttributeCategory.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CodexDocumentAttributeCategory.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeReserved))
                    {
                        var del_rows = db._CodexDocumentAttributeReserved.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CodexDocumentAttributeReserved.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeStatus))
                    {
                        var del_rows = db._CodexDocumentAttributeStatus.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CodexDocumentAttributeStatus.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    //***********************************
                    if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeAuthor))
                    {
                        var del_rows = db._CGLDocumentAttributeAuthor.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CGLDocumentAttributeAuthor.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeType))
                    {
                        var del_rows = db._CGLDocumentAttributeType.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CGLDocumentAttributeType.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeSubject))
                    {
                        var del_rows = db._CGLDocumentAttributeSubject.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CGLDocumentAttributeSubject.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeCategory))
                    {
                        var del_rows = db._CGLDocumentAttributeCategory.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CGLDocumentAttributeCategory.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeReserved))
                    {
                        var del_rows = db._CGLDocumentAttributeReserved.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CGLDocumentAttributeReserved.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeStatus))
                    {
                        var del_rows = db._CGLDocumentAttributeStatus.Where(w => w.Data_Id == attribute.Data_Id);
                        db._CGLDocumentAttributeStatus.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    //***********************************
                    if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeAuthor))
                    {
                        var del_rows = db._DRADEVODocumentAttributeAuthor.Where(w => w.Data_Id == attribute.Data_Id);
                        db._DRADEVODocumentAttributeAuthor.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeType))
                    {
                        var del_rows = db._DRADEVODocumentAttributeType.Where(w => w.Data_Id == attribute.Data_Id);
                        db._DRADEVODocumentAttributeType.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeSubject))
                    {
                        var del_rows = db._DRADEVODocumentAttributeSubject.Where(w => w.Data_Id == attribute.Data_Id);
                        db._DRADEVODocumentAttributeSubject.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeCategory))
                    {
                        var del_rows = db._DRADEVODocumentAttributeCategory.Where(w => w.Data_Id == attribute.Data_Id);
                        db._DRADEVODocumentAttributeCategory.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeReserved))
                    {
                        var del_rows = db._DRADEVODocumentAttributeReserved.Where(w => w.Data_Id == attribute.Data_Id);
                        db._DRADEVODocumentAttributeReserved.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }
                    if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeStatus))
                    {
                        var del_rows = db._DRADEVODocumentAttributeStatus.Where(w => w.Data_Id == attribute.Data_Id);
                        db._DRADEVODocumentAttributeStatus.RemoveRange(del_rows); await db.SaveChangesAsync();
                    }

                    //
                    //1b. Видаляємо рядки з основної таблиці
                    //
                    if (await WhitherAttributeUsedIn_HistoryTables<MainAttribute>(db, attribute.Id) == false)
                    {
                        if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeAuthor))
                        {
                            var del_rows = db._CodexDocumentAttributeAuthor.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CodexDocumentAttributeAuthor.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeType))
                        {
                            var del_rows = db._CodexDocumentAttributeType.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CodexDocumentAttributeType.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeSubject))
                        {
                            var del_rows = db._CodexDocumentAttributeSubject.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CodexDocumentAttributeSubject.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeCategory))
                        {
                            var del_rows = db._CodexDocumentAttributeCategory.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CodexDocumentAttributeCategory.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeReserved))
                        {
                            var del_rows = db._CodexDocumentAttributeReserved.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CodexDocumentAttributeReserved.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeStatus))
                        {
                            var del_rows = db._CodexDocumentAttributeStatus.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CodexDocumentAttributeStatus.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        //***********************************
                        if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeAuthor))
                        {
                            var del_rows = db._CGLDocumentAttributeAuthor.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CGLDocumentAttributeAuthor.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeType))
                        {
                            var del_rows = db._CGLDocumentAttributeType.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CGLDocumentAttributeType.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeSubject))
                        {
                            var del_rows = db._CGLDocumentAttributeSubject.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CGLDocumentAttributeSubject.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeCategory))
                        {
                            var del_rows = db._CGLDocumentAttributeCategory.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CGLDocumentAttributeCategory.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeReserved))
                        {
                            var del_rows = db._CGLDocumentAttributeReserved.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CGLDocumentAttributeReserved.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeStatus))
                        {
                            var del_rows = db._CGLDocumentAttributeStatus.Where(w => w.Data_Id == attribute.Data_Id);
                            db._CGLDocumentAttributeStatus.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        //***********************************
                        if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeAuthor))
                        {
                            var del_rows = db._DRADEVODocumentAttributeAuthor.Where(w => w.Data_Id == attribute.Data_Id);
                            db._DRADEVODocumentAttributeAuthor.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeType))
                        {
                            var del_rows = db._DRADEVODocumentAttributeType.Where(w => w.Data_Id == attribute.Data_Id);
                            db._DRADEVODocumentAttributeType.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeSubject))
                        {
                            var del_rows = db._DRADEVODocumentAttributeSubject.Where(w => w.Data_Id == attribute.Data_Id);
                            db._DRADEVODocumentAttributeSubject.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeCategory))
                        {
                            var del_rows = db._DRADEVODocumentAttributeCategory.Where(w => w.Data_Id == attribute.Data_Id);
                            db._DRADEVODocumentAttributeCategory.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeReserved))
                        {
                            var del_rows = db._DRADEVODocumentAttributeReserved.Where(w => w.Data_Id == attribute.Data_Id);
                            db._DRADEVODocumentAttributeReserved.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                        if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeStatus))
                        {
                            var del_rows = db._DRADEVODocumentAttributeStatus.Where(w => w.Data_Id == attribute.Data_Id);
                            db._DRADEVODocumentAttributeStatus.RemoveRange(del_rows); await db.SaveChangesAsync();
                        }
                    }


                    // After a removal the loop moves on to the next update row, whatever the
                    // outcome of the history check.
                    continue;
                }







            }

            // 0 means every update row was handled. Negative values signal which kind of mismatch
            // stopped the run.
            return 0;
        }
        /// ***************************************************************************************************************



        /// ***************************************************************************************************************
        // Out of the build: written for entities with CodexId, DocAuthorID, Title... that this data model lacks;
        // the Process methods use UpdateBinding (same type parameters) instead.
#if CODEX_DOCUMENT_MODEL_V1
        /// <summary>
        /// Оновлення основної таблиці документів 
        /// </summary>
        /// <typeparam name="MainDocuments">Таблиця документів основної БД</typeparam>
        /// <returns>Результат операції</returns>
        private async Task<int> UpdatMainDocuments<MainDocuments, HistoryDocuments, UpdateMainDocuments>(Calnero.Database.Codex365DbContext db)
            where MainDocuments : Codex365Db.BaseEntities.Main.MainDocumentBase, new()
            where HistoryDocuments : Codex365Db.BaseEntities.History.HistoryDocumentBase, new()
            where UpdateMainDocuments : Codex365Update.BaseEntities.Main.Update_MainDocumentBase

        {

            var updateMainDocuments = db.Set<UpdateMainDocuments>().AsNoTracking();
            var updateMainDocumentsList = await updateMainDocuments.ToListAsync();

            foreach (var item in updateMainDocumentsList)
            {
                if (item.TODO == 0)
                {
                    // A change targets the main row with the same CodexId. If none exists the
                    // method returns -1 and skips all later rows.
                    var _item = await db.Set<MainDocuments>().Where(w => w.CodexId == item.CodexId).FirstOrDefaultAsync(); if (_item is null) { return -1; }
                    if (_item.Data_Id.ToString().ToLower() != item.Data_Id.ToString().ToLower()) { this.UpdateMainDocuments(_item, item, false); await db.SaveChangesAsync(); }
                    continue;
                }



                if (item.TODO == 1)
                {
                    // An insert is refused with -2 when any row with this CodexId is already
                    // present. This keeps CodexId unique across main documents.
                    var _old_count = await db.Set<MainDocuments>().Where(w => w.CodexId == item.CodexId).CountAsync();
                    if (_old_count != 0) { return -2; }
                    MainDocuments _entry_new = new(); this.UpdateMainDocuments(_entry_new, item, true);
                    // The creation time is the service's local clock, stamped after mapping and
                    // just before the insert is saved.
                    _entry_new.RowCreationDate = DateTime.Now; await db.Set<MainDocuments>().AddAsync(_entry_new); await db.SaveChangesAsync();
                    continue;
                }



                if (item.TODO == -1)
                {
                    // Removal begins by looking up the history row that points at this main
                    // document through MainDocumentsDataId. It may be null when no history exists.
                    var _item_history = await db.Set<HistoryDocuments>().Where(w => w.MainDocumentsDataId == item.Data_Id).FirstOrDefaultAsync(); item.TODO = 0; await db.SaveChangesAsync();

                    switch (item.TODO)
                    {
                        case 0 when _item_history is not null && _item_history.TODO == 0:
                            {
                                if ((_item_history.DocEndDate ?? System.DateTime.MaxValue) <= System.DateTime.MaxValue)
                                {
                                    var mainItem = await db.Set<MainDocuments>().Where(c => c.CodexId == _item_history.CodexId).FirstOrDefaultAsync();
                                    var _TODO_LAST = mainItem == null ? -1 : mainItem.TODO;
                                    // The history entity is copied so the new main row is built
                                    // from a separate object. The tracked history row itself is
                                    // later removed.
                                    var newItem = ObjectHelper.Copy<HistoryDocuments>((HistoryDocuments)_item_history);

                                    if (newItem is not null && mainItem is null)
                                    {
                                        // The insert is tried up to 10 times and exceptions are
                                        // discarded. If every attempt throws, no main row is added
                                        // and execution goes on to the removal of the history row.
                                        for (int i = 0; i < 10; i++)
                                        {
                                            try
                                            {
                                                // Each main field is taken from the matching history
                                                // field, for example DocAuthorID from
                                                // DocumentAuthorId and Data_Id from
                                                // MainDocumentsDataId. PreviousDocuments is left
                                                // unset.
                                                await db.Set<MainDocuments>().AddAsync(new MainDocuments()
                                                {
                                                    Data_Id = newItem.MainDocumentsDataId,
                                                    DocAuthorID = newItem.DocumentAuthorId,
                                                    Title = newItem.Title,
                                                    DocTypeID = newItem.DocumentTypeId,
                                                    CodexId = newItem.CodexId,
                                                    DocSubjectID = newItem.DocumentSubjectId,
                                                    DocCategoryID = newItem.DocumentCategoryId,
                                                    DocReserveID = newItem.DocumentReserveId,
                                                    DocStatusID = newItem.DocumentStatusId,
                                                    DocDate = newItem.DocumentDate,
                                                    DocEndDate = newItem.DocEndDate,
                                                    TertiaryKey = newItem.TertiaryKey,
                                                    PreviousDocuments = null!,
                                                RowCreationDate = DateTime.Now,

                                                TODO = _TODO_LAST
                                                });
                                                // break leaves the retry loop after the first
                                                // successful save.
                                                await db.SaveChangesAsync(); break;
                                            }
                                            catch { }
                                        }
                                    }
                                    // When a main row already exists, it is refreshed from the
                                    // history copy instead of a second row being inserted.
                                    if (newItem is not null && mainItem is not null) { UpdateMainHistoryDocuments(mainItem, newItem, false); }

                                    // The history row is deleted only after its values have been
                                    // moved into the main table.
                                    db.Set<HistoryDocuments>().Remove(_item_history); await db.SaveChangesAsync();

                                }
                                else { _item_history.TODO = item.TODO; await db.SaveChangesAsync(); }
                                break;
                            }
                        case 0 when _item_history is not null:
                            {
                                _item_history.TODO = item.TODO;
                                await db.SaveChangesAsync();
                                break;
                            }
                    }
                }
            }
            return 0;
        }
#endif
        /// ***************************************************************************************************************



        /// ***************************************************************************************************************
        /// <summary>
        /// Оновлення історичної таблиці документів 
        /// </summary>
        /// <typeparam name="HistoryDocuments">Таблиця документів основної БД</typeparam>
        /// <returns>Результат операції</returns>
        private async Task<int> UpdateHistoryDocuments<HistoryDocuments, UpdateHistoryDocuments>(Calnero.Database.Codex365DbContext db)
            where HistoryDocuments : Codex365Db.BaseEntities.History.HistoryDocumentBase, new()
            where UpdateHistoryDocuments : Update_HistoryDocumentBase

        {


            // History updates only ever add rows. Existing history rows are never changed or
            // deleted here.
            var updateHistoryDocuments = db.Set<UpdateHistoryDocuments>().AsNoTracking();
            var updateHistoryDocumentsList = await updateHistoryDocuments.ToListAsync();



            foreach (var item in updateHistoryDocumentsList)
            {
                var newHistoryDoc = new HistoryDocuments();
                // The mapping has to run before the existence check, because Id is read from
                // the newly filled entity.
                newHistoryDoc.AssignUpdateHistoryDocument(item, true);

                // A history row is inserted only when its Id is absent. A repeated Id within
                // the update set or already in the table is skipped without error.
                if (await db.Set<HistoryDocuments>().Where(c => c.Id == newHistoryDoc.Id).CountAsync() == 0)
                {
                    newHistoryDoc.RowCreationDate = DateTime.Now;
                    await db.Set<HistoryDocuments>().AddAsync(newHistoryDoc);
                    await db.SaveChangesAsync();
                }
            }

            // This method always returns 0, even when no rows were inserted.
            return 0;
        }
        /// ***************************************************************************************************************

        /// ***************************************************************************************************************
        private async Task<int> UpdateAttributes()
        {
            // A new context is built from the stored configuration for this pass. It is not shared
            // with the table methods that take a db argument.
            var db = new Calnero.Database.Codex365DbContext(_dbConfiguration);

            // Only the words attribute table is synchronised here. The attributeID argument is
            // passed as 1.
            await UpdateAttributeTable<Codex365Db.Codex.Main.CodexDocumentAttributeWords, Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeWords>(db, 1);


            // The result of UpdateAttributeTable is not examined, so this always reports 0.
            return 0;


        }
        /// ***************************************************************************************************************

        /// ***************************************************************************************************************
        private async Task<int> UpdateSystemTable_Applications(Calnero.Database.Codex365DbContext db)
        {
            var update_codex365Applications = db._update_codex365Applications.AsNoTracking();
            var update_codex365ApplicationsList = await update_codex365Applications.ToListAsync();

            foreach (var item in update_codex365ApplicationsList)
            {
                if (item.TODO == 0)
                {
                    // A change to an application that does not exist stops the table with -1.
                    // Earlier rows are already saved.
                    var _item = await db._codex365Applications.Where(w => w.CodexApplicationId == item.CodexApplicationId).FirstOrDefaultAsync(); if (_item is null) { return -1; }
                    if (_item.Data_Id.ToString().ToLower() != item.Data_Id.ToString().ToLower()) { UpdaterExtensions.AssignUpdateCodex365Application(_item, item, false); await db.SaveChangesAsync(); }
                    continue;
                }

                if (item.TODO == 1)
                {
                    // Inserting an application that already exists stops the table with -2.
                    var _old_count = await db._codex365Applications.Where(w => w.CodexApplicationId == item.CodexApplicationId).CountAsync();
                    if (_old_count != 0) { return -2; }
                    var _entry_new = new Codex365Db.System.Codex365Application(); UpdaterExtensions.AssignUpdateCodex365Application(_entry_new, item, true);
                    _entry_new.RowCreationDate = DateTime.Now; await db._codex365Applications.AddAsync(_entry_new); await db.SaveChangesAsync();
                    continue;
                }

            }

            return 0;
        }
        /// ***************************************************************************************************************

        /// ***************************************************************************************************************
        private async Task<int> UpdateSystemTable_Configuration(Calnero.Database.Codex365DbContext db)
        {
            var update_codex365Configuration = db._update_codex365Configuration.AsNoTracking();
            var update_codex365ConfigurationList = await update_codex365Configuration.ToListAsync();

            foreach (var item in update_codex365ConfigurationList)
            {
                if (item.TODO == 0)
                {
                    // A change with no matching Id returns -1. Rows processed before it remain
                    // saved.
                    var _item = await db._codex365Configuration.Where(w => w.Id == item.Id).FirstOrDefaultAsync(); if (_item is null) { return -1; }
                    if (_item.Data_Id.ToString().ToLower() != item.Data_Id.ToString().ToLower()) { UpdaterExtensions.AssignUpdateCodex365Configuration(_item, item, false); await db.SaveChangesAsync(); }
                    continue;
                }

                if (item.TODO == 1)
                {
                    // An insert whose Id is already present returns -2.
                    var _old_count = await db._codex365Configuration.Where(w => w.Id == item.Id).CountAsync();
                    if (_old_count != 0) { return -2; }
                    var _entry_new = new Codex365Db.System.Codex365Configuration(); UpdaterExtensions.AssignUpdateCodex365Configuration(_entry_new, item, true);
                    _entry_new.RowCreationDate = DateTime.Now; await db._codex365Configuration.AddAsync(_entry_new); await db.SaveChangesAsync(); continue;
                }


                // Removal expects exactly the row with this Id. If it is missing the method
                // returns -3, a code used only by this table.
                if (item.TODO == -1)
                {
                    var _item = await db._codex365Configuration.Where(w => w.Id == item.Id).FirstOrDefaultAsync(); if (_item is null) { return -3; }
                    // Remove deletes the single matched row. Unlike the attribute removal, it does
                    // not remove every row sharing the key.
                    db._codex365Configuration.Remove(_item);
                    await db.SaveChangesAsync();

                    continue;
                }
            }

            return 0;
        }
        /// ***************************************************************************************************************


        /// ***************************************************************************************************************
        private async Task<int> UpdateSystemTable_Cryptography(Calnero.Database.Codex365DbContext db)
        {
            var update_codex365Cryptography = db._update_codex365Cryptography.AsNoTracking();
            var update_codex365CryptographyList = await update_codex365Cryptography.ToListAsync();

            foreach (var item in update_codex365CryptographyList)
            {
                if (item.TODO == 0)
                {
                    // A change whose AlgorithmId is absent stops the table with -1.
                    var _item = await db._codex365Cryptography.Where(w => w.AlgorithmId == item.AlgorithmId).FirstOrDefaultAsync(); if (_item is null) { return -1; }
                    if (_item.Data_Id.ToString().ToLower() != item.Data_Id.ToString().ToLower()) { UpdaterExtensions.AssignUpdateCodex365Cryptography(_item, item, false); await db.SaveChangesAsync(); }
                    continue;
                }

                if (item.TODO == 1)
                {
                    // An insert with an existing AlgorithmId stops the table with -2, so
                    // AlgorithmId stays unique.
                    var _old_count = await db._codex365Cryptography.Where(w => w.AlgorithmId == item.AlgorithmId).CountAsync();
                    if (_old_count != 0) { return -2; }
                    var _entry_new = new Codex365Db.System.Codex365Cryptography(); UpdaterExtensions.AssignUpdateCodex365Cryptography(_entry_new, item, true);
                    _entry_new.RowCreationDate = DateTime.Now; await db._codex365Cryptography.AddAsync(_entry_new); await db.SaveChangesAsync();
                    continue;
                }
            }

            return 0;
        }
        /// ***************************************************************************************************************

    }
}
