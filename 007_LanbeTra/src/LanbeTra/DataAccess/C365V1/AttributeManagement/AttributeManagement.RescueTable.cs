using Calnero.Database;
using Codex365Db.BaseEntities.Main;
using Codex365Db.Codex.Main;
using Codex365Db.DRADEVO.Main;
using Codex365Db.CGL.Main;
using Codex365DbUpdate.Codex.Main;
using Codex365DbUpdate.DRADEVO.Main;
using Codex365DbUpdate.CGL.Main;
using Codex365DbUpdate.CGL.Main.Main;
using Microsoft.EntityFrameworkCore;
using Serilog;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LanbeTra.DataAccess.C365V1.AttributeManagement
{
    public partial class AttributeManagement
    {
        /// <summary>
        /// Returns 0 when rows were copied and also when app or attribute matched nothing. Only a
        /// caught exception yields 1, so the result separates failure from non-failure and carries
        /// no row count.
        /// </summary>
        public async Task<int> RescueAttributeTable(int app, int attribute)
        {
            // The try covers context creation, every query and the save. A failure anywhere,
            // including in the factory or in SaveChanges, ends in the catch below and is not
            // rethrown.
            try
            {
                // One context serves both the source reads and the update writes. The using block
                // disposes it on every exit path, including the early return inside each app
                // branch.
                using (var database = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
                {
                    // Each app branch ends with its own save and return, so at most one branch
                    // runs per call.
                    if (app == CodexAppEnum.APP_CODEX)
                    {
                        // There is no default case. An attribute value outside the seven listed
                        // leaves the change tracker empty, so the save check after the switch
                        // finds nothing and the method returns 0.
                        switch (attribute)
                        {
                            case CodexAttributeEnum.ATR_AUTHOR:
                                // AsNoTracking keeps source entities out of the change tracker, so
                                // the pending-change check after the switch sees only update-table
                                // entities. ToList reads the whole table before the loop starts,
                                // so the per-row CountAsync below never runs while this query's
                                // reader is still open on the same context.
                                foreach (CodexDocumentAttributeAuthor record in database._CodexDocumentAttributeAuthor.AsNoTracking().ToList())
                                {
                                    // A fresh update entity is built for every source row instead
                                    // of loading the existing update row. The Id check below alone
                                    // decides whether it becomes an insert or an update.
                                    var newrecord = new Update_CodexDocumentAttributeAuthor();

                                    // The new entity is filled by Assign from the untracked source
                                    // row; the update row's key for the existence check comes from
                                    // record.Id.
                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    // The existence test asks the database, not the change
                                    // tracker, and is keyed on the source row's Id. A source table
                                    // of n rows therefore issues n count queries before the single
                                    // save.
                                    int count = await database._Update_CodexDocumentAttributeAuthor.Where(w => w.Id == record.Id).CountAsync();
                                    // Example: source Ids 1, 2 and 3, with the update table
                                    // already holding Id 2, give counts 0, 1 and 0. Rows 1 and 3
                                    // are tracked as Added and row 2 as Modified, so the save
                                    // issues two inserts and one update. Update attaches the
                                    // unloaded instance as Modified, so every mapped column of
                                    // that row is written from the new instance, not only the
                                    // columns that differ.
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CodexDocumentAttributeAuthor.Add(newrecord);
                                }
                                // The break leaves the switch, so the save check below runs once
                                // for the whole table rather than once per row.
                                break;
                            // The Type, Words, Subject, Category, Status and Reserved cases repeat
                            // the Author steps against their own source set and update set.
                            case CodexAttributeEnum.ATR_TYPE:
                                foreach (CodexDocumentAttributeType record in database._CodexDocumentAttributeType.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CodexDocumentAttributeType();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    // Each case must pair the source set with the update set of
                                    // the same attribute. The count query and the Add both use the
                                    // update set, while only the enumeration uses the source set.
                                    int count = await database._Update_CodexDocumentAttributeType.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CodexDocumentAttributeType.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_WORD:
                                foreach (CodexDocumentAttributeWords record in database._CodexDocumentAttributeWords.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CodexDocumentAttributeWords();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    // Words is the one attribute whose set names are plural; the
                                    // counted and added set is
                                    // _Update_CodexDocumentAttributeWords.
                                    int count = await database._Update_CodexDocumentAttributeWords.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CodexDocumentAttributeWords.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_SUBJECT:
                                foreach (CodexDocumentAttributeSubject record in database._CodexDocumentAttributeSubject.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CodexDocumentAttributeSubject();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_CodexDocumentAttributeSubject.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CodexDocumentAttributeSubject.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_CATEGORY:
                                foreach (CodexDocumentAttributeCategory record in database._CodexDocumentAttributeCategory.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CodexDocumentAttributeCategory();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_CodexDocumentAttributeCategory.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CodexDocumentAttributeCategory.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_STATUS:
                                foreach (CodexDocumentAttributeStatus record in database._CodexDocumentAttributeStatus.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CodexDocumentAttributeStatus();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_CodexDocumentAttributeStatus.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CodexDocumentAttributeStatus.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_RESERVED:
                                foreach (CodexDocumentAttributeReserved record in database._CodexDocumentAttributeReserved.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CodexDocumentAttributeReserved();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_CodexDocumentAttributeReserved.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CodexDocumentAttributeReserved.Add(newrecord);
                                }
                                break;
                        }

                        // Saves only when the tracker holds Added, Modified or Deleted entries.
                        // With an empty source table or an unmatched attribute, nothing is tracked
                        // and SaveChanges is skipped. When it does run, the synchronous
                        // SaveChanges writes all of the table's inserts and updates in one call.
                        if (database.ChangeTracker.Entries().Any(e => e.State == EntityState.Added || e.State == EntityState.Modified || e.State == EntityState.Deleted))
                            database.SaveChanges();

                        // Returning here skips the fall-through save near the end of the using
                        // block.
                        return 0;
                    }

                    // CGL follows the same steps as the Codex branch, with CGL source tables and
                    // Update_CGL tables; only the entity and set names differ. A change to the
                    // copy logic has to be repeated in all three app branches to keep them
                    // consistent.
                    if (app == CodexAppEnum.APP_CGL)
                    {
                        // CGL accepts the same seven CodexAttributeEnum values as the Codex
                        // switch, and likewise has no default case.
                        switch (attribute)
                        {
                            case CodexAttributeEnum.ATR_AUTHOR:
                                foreach (CGLDocumentAttributeAuthor record in database._CGLDocumentAttributeAuthor.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CGLDocumentAttributeAuthor();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    // Matching between a CGL source table and its Update_CGL table
                                    // relies on both sharing Id values. A source row whose Id is
                                    // absent from the update table is added as a new row.
                                    int count = await database._Update_CGLDocumentAttributeAuthor.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CGLDocumentAttributeAuthor.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_TYPE:
                                foreach (CGLDocumentAttributeType record in database._CGLDocumentAttributeType.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CGLDocumentAttributeType();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_CGLDocumentAttributeType.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CGLDocumentAttributeType.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_WORD:
                                foreach (CGLDocumentAttributeWords record in database._CGLDocumentAttributeWords.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CGLDocumentAttributeWords();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_CGLDocumentAttributeWords.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CGLDocumentAttributeWords.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_SUBJECT:
                                foreach (CGLDocumentAttributeSubject record in database._CGLDocumentAttributeSubject.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CGLDocumentAttributeSubject();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_CGLDocumentAttributeSubject.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CGLDocumentAttributeSubject.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_CATEGORY:
                                foreach (CGLDocumentAttributeCategory record in database._CGLDocumentAttributeCategory.AsNoTracking().ToList())
                                {

                                    // Only the blank line above differs here; the Category steps
                                    // match the other cases.
                                    var newrecord = new Update_CGLDocumentAttributeCategory();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_CGLDocumentAttributeCategory.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CGLDocumentAttributeCategory.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_STATUS:
                                foreach (CGLDocumentAttributeStatus record in database._CGLDocumentAttributeStatus.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CGLDocumentAttributeStatus();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_CGLDocumentAttributeStatus.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CGLDocumentAttributeStatus.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_RESERVED:
                                foreach (CGLDocumentAttributeReserved record in database._CGLDocumentAttributeReserved.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_CGLDocumentAttributeReserved();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_CGLDocumentAttributeReserved.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_CGLDocumentAttributeReserved.Add(newrecord);
                                }
                                break;
                        }

                        // This is the same save guard as the Codex branch. An exception thrown
                        // during this save goes to the catch below, and any tracked entities are
                        // dropped when the context is disposed.
                        if (database.ChangeTracker.Entries().Any(e => e.State == EntityState.Added || e.State == EntityState.Modified || e.State == EntityState.Deleted))
                            database.SaveChanges();

                        // Returning here keeps the fall-through save below from running for CGL.
                        return 0;
                    }

                    // Same copy-and-mark pattern, using the DRADEVO source and update tables.
                    if (app == CodexAppEnum.APP_DRADEVO)
                    {
                        // DRADEVO also covers seven cases, keyed by the same CodexAttributeEnum
                        // values as the other two families.
                        switch (attribute)
                        {
                            case CodexAttributeEnum.ATR_AUTHOR:
                                // The full DRADEVO source table is read untracked into memory before
                                // any update entity is tracked.
                                foreach (DRADEVODocumentAttributeAuthor record in database._DRADEVODocumentAttributeAuthor.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_DRADEVODocumentAttributeAuthor();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    // As in the other branches, this count runs once per DRADEVO
                                    // source row, against the update table only.
                                    int count = await database._Update_DRADEVODocumentAttributeAuthor.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_DRADEVODocumentAttributeAuthor.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_TYPE:
                                foreach (DRADEVODocumentAttributeType record in database._DRADEVODocumentAttributeType.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_DRADEVODocumentAttributeType();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_DRADEVODocumentAttributeType.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_DRADEVODocumentAttributeType.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_WORD:
                                foreach (DRADEVODocumentAttributeWords record in database._DRADEVODocumentAttributeWords.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_DRADEVODocumentAttributeWords();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_DRADEVODocumentAttributeWords.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_DRADEVODocumentAttributeWords.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_SUBJECT:
                                foreach (DRADEVODocumentAttributeSubject record in database._DRADEVODocumentAttributeSubject.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_DRADEVODocumentAttributeSubject();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_DRADEVODocumentAttributeSubject.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_DRADEVODocumentAttributeSubject.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_CATEGORY:
                                foreach (DRADEVODocumentAttributeCategory record in database._DRADEVODocumentAttributeCategory.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_DRADEVODocumentAttributeCategory();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_DRADEVODocumentAttributeCategory.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_DRADEVODocumentAttributeCategory.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_STATUS:
                                foreach (DRADEVODocumentAttributeStatus record in database._DRADEVODocumentAttributeStatus.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_DRADEVODocumentAttributeStatus();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_DRADEVODocumentAttributeStatus.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_DRADEVODocumentAttributeStatus.Add(newrecord);
                                }
                                break;
                            case CodexAttributeEnum.ATR_RESERVED:
                                foreach (DRADEVODocumentAttributeReserved record in database._DRADEVODocumentAttributeReserved.AsNoTracking().ToList())
                                {
                                    var newrecord = new Update_DRADEVODocumentAttributeReserved();

                                    newrecord.Assign(record);
                                    newrecord.TODO = 255;
                                    int count = await database._Update_DRADEVODocumentAttributeReserved.Where(w => w.Id == record.Id).CountAsync();
                                    if (count > 0)
                                        database.Update(newrecord);
                                    else
                                        database._Update_DRADEVODocumentAttributeReserved.Add(newrecord);                                    
                                }
                                break;
                        }

                        // The pending-change check after the DRADEVO switch behaves as in the
                        // Codex branch: no entries, no save.
                        if (database.ChangeTracker.Entries().Any(e => e.State == EntityState.Added || e.State == EntityState.Modified || e.State == EntityState.Deleted))
                            database.SaveChanges();

                        // Returning here skips the final SaveChangesAsync, as in the other two
                        // branches.
                        return 0;
                    }

                    // Reached only when app matches none of the three families. No entity has been
                    // tracked by this point, so this save writes nothing and the method returns 0
                    // below.
                    await database.SaveChangesAsync();
                }
                // This 0 covers only the unmatched-app path; the three app branches return from
                // inside the using block.
                return 0;
            }
            catch (Exception e)
            {
                // Only the exception's message goes to Serilog's static logger; the exception
                // object itself, with its type and stack trace, is not passed.
                Log.Error(e.Message);
                // An exception thrown before the save leaves the update table untouched, because
                // nothing is written until SaveChanges runs.
                return 1;
            }
        }

    }
}
