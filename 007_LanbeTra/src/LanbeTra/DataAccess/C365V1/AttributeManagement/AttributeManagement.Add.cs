/*
 * Inserts one new attribute row into a database table chosen by two integers: app picks one of
 * three table families (Codex, CGL, DRADEVO), and attribute picks one of seven attribute kinds
 * inside that family. The caller's model is first turned into a shared data entity, which is
 * stamped with a fresh id, a new Guid and local timestamps. The matching branch then gives it the
 * next free Id for that table, fills a typed row from it and saves that single row at once. The
 * result is 0 when no exception escapes, whether or not a row was written, and 1 after an
 * exception has been logged.
 */
using Codex.Codex365.Models;
using Calnero.Database;
using Codex365DbUpdate.CGL.Main.Main;
using Codex365Update.BaseEntities.Main;
using Codex365DbUpdate.Codex.Main;
using Microsoft.EntityFrameworkCore;
using Serilog;
using System;
using System.Linq;
using System.Threading.Tasks;
using Codex365DbUpdate.DRADEVO.Main;

namespace LanbeTra.DataAccess.C365V1.AttributeManagement
{
    public partial class AttributeManagement
    {
        /// <summary>
        /// Returns 0 for success and for input that matches no table, and returns 1 only when an
        /// exception was caught, so callers cannot tell from 0 alone that a row was stored. The
        /// model is also changed in place: its two update dates are overwritten.
        /// </summary>
        public async Task<int> AddNewAttribute(int app, int attribute, Codex365UpdateAttribureItemModel model)
        {
            // Every failure, from building the context through saving, lands in the single catch
            // below, so the method itself never throws to its caller.
            try
            {
                // The context lives only for this call, and the using block disposes it on every
                // exit path, including the early returns inside the branches and a thrown
                // exception.
                using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
                {
                    // Every branch below uses this one entity as the source for its typed row, so
                    // anything set on it before the branch is chosen applies to all 21 tables
                    // alike.
                    var dataEntity = FromCodex365UpdateAttribureItemModel(model);

                    // One Guid is made per call and written to both Data_Id and Update_Data_Id, so
                    // the two fields of a newly added row always hold the same value.
                    var guid = Guid.NewGuid();

                    // Whatever Id the model carried is dropped here, and each branch replaces this
                    // 0 with a computed value before it saves. If no branch matches, the 0 is
                    // never stored because nothing is saved.
                    dataEntity.Id = 0;
                    dataEntity.TODO = 1;
                    dataEntity.Data_Id = guid;
                    // DateTime.Now is local time and is read once per assignment, so the creation
                    // and modification stamps can differ by a few ticks.
                    dataEntity.RowCreationDate = DateTime.Now;
                    dataEntity.RowModificationDate = DateTime.Now;
                    dataEntity.Update_Data_Id = guid;

                    // These stamps are written to the caller's model after the entity was already
                    // built from it, so the caller sees the time of the add on its own object.
                    model.UpdateCreationDate = DateTime.Now;
                    model.UpdateModificationDate = DateTime.Now;


                    // The app value is compared against the cast enum members one at a time. For
                    // example, app equal to (int)CodexBookTypeEnum.CGL skips this block and enters
                    // the next one.
                    if (app == (int)CodexBookTypeEnum.Codex)
                    {
                        // Attribute values that match none of the seven cases fall out of the
                        // switch without adding or saving anything, and the method still returns
                        // 0.
                        switch (attribute)
                        {
                            case ((int)CodexTypeEnum.Author):
                                // The new id is the table's current highest Id plus one, e.g. a
                                // highest Id of 41 gives 42. An empty table gives the first id 1.
                                dataEntity.Id = (db._Update_CodexDocumentAttributeAuthor.Max(w => (int?)w.Id) ?? 0) + 1;
                                // The Id is put on dataEntity before Assign is called, so whatever
                                // Assign takes from the entity already includes the new Id.
                                Update_CodexDocumentAttributeAuthor add_t = new Update_CodexDocumentAttributeAuthor();
                                add_t.Assign(dataEntity);
                                // AddAsync only tracks the row in the context. The insert, and any
                                // key or constraint error from the database, comes from
                                // SaveChangesAsync on the next line.
                                await db._Update_CodexDocumentAttributeAuthor.AddAsync(add_t);
                                await db.SaveChangesAsync();
                                break;
                            // Each case differs only in the table set it reads the highest Id from
                            // and adds to. The nullable cast inside Max makes an empty table yield
                            // null, which the ?? turns into 0, instead of throwing.
                            case ((int)CodexTypeEnum.Type):
                                dataEntity.Id = (db._Update_CodexDocumentAttributeType.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CodexDocumentAttributeType add_t1 = new Update_CodexDocumentAttributeType();
                                add_t1.Assign(dataEntity);
                                await db._Update_CodexDocumentAttributeType.AddAsync(add_t1);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Words):
                                dataEntity.Id = (db._Update_CodexDocumentAttributeWords.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CodexDocumentAttributeWords add_t2 = new Update_CodexDocumentAttributeWords();
                                add_t2.Assign(dataEntity);
                                await db._Update_CodexDocumentAttributeWords.AddAsync(add_t2);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Subject):
                                dataEntity.Id = (db._Update_CodexDocumentAttributeSubject.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CodexDocumentAttributeSubject add_t3 = new Update_CodexDocumentAttributeSubject();
                                add_t3.Assign(dataEntity);
                                await db._Update_CodexDocumentAttributeSubject.AddAsync(add_t3);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Category):
                                dataEntity.Id = (db._Update_CodexDocumentAttributeCategory.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CodexDocumentAttributeCategory add_t4 = new Update_CodexDocumentAttributeCategory();
                                add_t4.Assign(dataEntity);
                                await db._Update_CodexDocumentAttributeCategory.AddAsync(add_t4);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Status):
                                dataEntity.Id = (db._Update_CodexDocumentAttributeStatus.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CodexDocumentAttributeStatus add_t5 = new Update_CodexDocumentAttributeStatus();
                                add_t5.Assign(dataEntity);
                                await db._Update_CodexDocumentAttributeStatus.AddAsync(add_t5);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Reserved):
                                dataEntity.Id = (db._Update_CodexDocumentAttributeReserved.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CodexDocumentAttributeReserved add_t6 = new Update_CodexDocumentAttributeReserved();
                                add_t6.Assign(dataEntity);
                                await db._Update_CodexDocumentAttributeReserved.AddAsync(add_t6);
                                await db.SaveChangesAsync();
                                break;
                        }
                        // Reached both after a save and when no case matched, so the 0 does not
                        // prove that a row was added.
                        return 0;
                    }
                    else if (app == (int)CodexBookTypeEnum.CGL)
                    {
                        // The same seven kinds map to the CGL tables. For example, attribute
                        // (int)CodexTypeEnum.Status with this app adds one row to
                        // _Update_CGLDocumentAttributeStatus.
                        switch (attribute)
                        {
                            case ((int)CodexTypeEnum.Author):
                                // The same highest-id-plus-one rule applies to the tables of this
                                // collection. It has the same concurrency limit described for
                                // the first collection.
                                dataEntity.Id = (db._Update_CGLDocumentAttributeAuthor.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CGLDocumentAttributeAuthor add_t = new Update_CGLDocumentAttributeAuthor();
                                add_t.Assign(dataEntity);
                                await db._Update_CGLDocumentAttributeAuthor.AddAsync(add_t);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Type):
                                dataEntity.Id = (db._Update_CGLDocumentAttributeType.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CGLDocumentAttributeType add_t1 = new Update_CGLDocumentAttributeType();
                                add_t1.Assign(dataEntity);
                                await db._Update_CGLDocumentAttributeType.AddAsync(add_t1);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Words):
                                dataEntity.Id = (db._Update_CGLDocumentAttributeWords.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CGLDocumentAttributeWords add_t2 = new Update_CGLDocumentAttributeWords();
                                add_t2.Assign(dataEntity);
                                await db._Update_CGLDocumentAttributeWords.AddAsync(add_t2);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Subject):
                                dataEntity.Id = (db._Update_CGLDocumentAttributeSubject.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CGLDocumentAttributeSubject add_t3 = new Update_CGLDocumentAttributeSubject();
                                add_t3.Assign(dataEntity);
                                await db._Update_CGLDocumentAttributeSubject.AddAsync(add_t3);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Category):
                                dataEntity.Id = (db._Update_CGLDocumentAttributeCategory.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CGLDocumentAttributeCategory add_t4 = new Update_CGLDocumentAttributeCategory();
                                add_t4.Assign(dataEntity);
                                await db._Update_CGLDocumentAttributeCategory.AddAsync(add_t4);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Status):
                                dataEntity.Id = (db._Update_CGLDocumentAttributeStatus.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CGLDocumentAttributeStatus add_t5 = new Update_CGLDocumentAttributeStatus();
                                add_t5.Assign(dataEntity);
                                await db._Update_CGLDocumentAttributeStatus.AddAsync(add_t5);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Reserved):
                                dataEntity.Id = (db._Update_CGLDocumentAttributeReserved.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_CGLDocumentAttributeReserved add_t6 = new Update_CGLDocumentAttributeReserved();
                                add_t6.Assign(dataEntity);
                                await db._Update_CGLDocumentAttributeReserved.AddAsync(add_t6);
                                await db.SaveChangesAsync();
                                break;
                        }
                        // As in the first family, an attribute value that matches no case also
                        // ends here with 0 and no row written.
                        return 0;
                    }
                    else if (app == (int)CodexBookTypeEnum.DRADEVO)
                    {
                        // The third family repeats the pattern with the DRADEVO tables, using the
                        // same attribute cases and the same return values.
                        switch (attribute)
                        {
                            case ((int)CodexTypeEnum.Author):
                                // The Id comes from the highest Id in this DRADEVO table plus one.
                                // It is read in a separate query before the row is added, so it
                                // reflects the table as it was at that moment.
                                dataEntity.Id = (db._Update_DRADEVODocumentAttributeAuthor.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_DRADEVODocumentAttributeAuthor add_t = new Update_DRADEVODocumentAttributeAuthor();
                                add_t.Assign(dataEntity);
                                await db._Update_DRADEVODocumentAttributeAuthor.AddAsync(add_t);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Type):
                                dataEntity.Id = (db._Update_DRADEVODocumentAttributeType.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_DRADEVODocumentAttributeType add_t1 = new Update_DRADEVODocumentAttributeType();
                                add_t1.Assign(dataEntity);
                                await db._Update_DRADEVODocumentAttributeType.AddAsync(add_t1);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Words):
                                dataEntity.Id = (db._Update_DRADEVODocumentAttributeWords.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_DRADEVODocumentAttributeWords add_t2 = new Update_DRADEVODocumentAttributeWords();
                                add_t2.Assign(dataEntity);
                                await db._Update_DRADEVODocumentAttributeWords.AddAsync(add_t2);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Subject):
                                dataEntity.Id = (db._Update_DRADEVODocumentAttributeSubject.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_DRADEVODocumentAttributeSubject add_t3 = new Update_DRADEVODocumentAttributeSubject();
                                add_t3.Assign(dataEntity);
                                await db._Update_DRADEVODocumentAttributeSubject.AddAsync(add_t3);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Category):
                                dataEntity.Id = (db._Update_DRADEVODocumentAttributeCategory.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_DRADEVODocumentAttributeCategory add_t4 = new Update_DRADEVODocumentAttributeCategory();
                                add_t4.Assign(dataEntity);
                                await db._Update_DRADEVODocumentAttributeCategory.AddAsync(add_t4);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Status):
                                dataEntity.Id = (db._Update_DRADEVODocumentAttributeStatus.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_DRADEVODocumentAttributeStatus add_t5 = new Update_DRADEVODocumentAttributeStatus();
                                add_t5.Assign(dataEntity);
                                await db._Update_DRADEVODocumentAttributeStatus.AddAsync(add_t5);
                                await db.SaveChangesAsync();
                                break;
                            case ((int)CodexTypeEnum.Reserved):
                                dataEntity.Id = (db._Update_DRADEVODocumentAttributeReserved.Max(w => (int?)w.Id) ?? 0) + 1;
                                Update_DRADEVODocumentAttributeReserved add_t6 = new Update_DRADEVODocumentAttributeReserved();
                                add_t6.Assign(dataEntity);
                                await db._Update_DRADEVODocumentAttributeReserved.AddAsync(add_t6);
                                await db.SaveChangesAsync();
                                break;
                        }
                        // Like the two branches above, this returns 0 whether or not the attribute
                        // value matched a table.
                        return 0;
                    }
                    // An app value outside the three checked families reaches this line having
                    // saved nothing, and it still reports 0.
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Only the message text is logged through Serilog's static logger, so the
                // exception type and stack trace are not recorded here.
                Log.Error(ex.Message);
                // 1 is the only failure code, and it is returned after any exception at any step,
                // including an error raised during the save.
                return 1;
            }
        }
    }
}
