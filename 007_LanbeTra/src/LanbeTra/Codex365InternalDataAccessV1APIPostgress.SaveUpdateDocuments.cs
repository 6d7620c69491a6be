/*
 * Saves, edits and deletes pending main and history document records for three document families,
 * Codex, CGL and DRADEVO, each held in an _Update_ table that sits beside a published table for
 * the same family. Every method opens its own context from Codex365DbContextFactory with
 * _dbConfiguration and disposes it before returning, so calls share no tracked entities. New
 * records get an id one above the highest id found across the pending and published tables of
 * their family, and that read and the insert run inside one transaction. Edits load the pending
 * row by id, copy the model onto it through Assing and stamp a fresh Update_Data_Id and
 * modification time. Results are status codes: 0 for success or for an id that matched nothing, 2
 * for a duplicate or for a main record that still has pending history rows, and 1000 for an
 * exception caught inside a transaction, which is rolled back and logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Serilog;

namespace LanbeTra
{
    public partial class Codex365InternalDataAccessV1APIPostgress : Codex.Codex365.CodexR4DataInterface.ICodex365InternalV1DataAccessAPI
    {
        //----------------------------------------------------------
        //--- Codex Document
        //----
        //----------------------------------------------------------

        //----------------------------------------------------------
        public async Task<int> CodexUpdateSaveModificationDocumentAsync(Codex365Domain.Codex365UpdateMainDocumentModel model)
        {
            // The context lives only for this call, so the row loaded below is tracked by it alone
            // and SaveChangesAsync writes only what this method changed.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Looks the row up by model.Id only; ids are the only key used here, so the model
                // must carry the id of an existing pending Codex main record.
                var update = await db._Update_CodexMainDocuments.Where(d => d.Id == model.Id).FirstOrDefaultAsync().ConfigureAwait(false);
                // A missing row is not reported: the method skips the write and still returns 0,
                // the same as a successful save.
                if (update != null)
                {
                    // Selector 2 produces the Codex form of the record, which is the type stored
                    // in _Update_CodexMainDocuments.
                    update.Assing(model.To_Update_MainDocumentBase(2));
                    // These two stamps are set after Assing, so whatever Assing copies from the
                    // model, the stored row ends with a new Update_Data_Id and the current local
                    // time as its modification date.
                    update.Update_Data_Id = Guid.NewGuid();
                    update.UpdateModificationDate = DateTime.Now;
                    // This save has no try block or transaction, so any exception it throws
                    // reaches the caller rather than turning into 1000.
                    await db.SaveChangesAsync();
                }
            }
            // Returns 0 whether or not a row was found and saved.
            return default;
        }
        //----------------------------------------------------------
        public async Task<int> CodexUpdateDeleteDocumentAsync(int id)
        {
            // Deletion runs without a transaction; the history check and the removal are two
            // separate round trips on the same context.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Counts pending Codex history rows whose MotherDocumentIdentificator equals the
                // main record id, which is how history rows refer to their main record.
                int count = await db._Update_CodexHistoryDocuments.Where(m => m.MotherDocumentIdentificator == id).CountAsync().ConfigureAwait(false);
                // Any count above zero refuses the delete with 2, so history rows must be removed
                // first, for example through CodexUpdateDeleteHistoryDocumentAsync.
                if (count > default(int))
                    return 2;
                var update = await db._Update_CodexMainDocuments.Where(d => d.Id == id).FirstOrDefaultAsync().ConfigureAwait(false);
                if (update != null)
                {
                    // Only the pending table is touched; rows in the published Codex table are
                    // left as they are.
                    db._Update_CodexMainDocuments.Remove(update);
                    await db.SaveChangesAsync();
                }
            }
            // Returns 0 both after a removal and when no row had the given id.
            return default;
        }

        //----------------------------------------------------------
        //--- CGL
        //----
        //----------------------------------------------------------

        //----------------------------------------------------------
        public async Task<int> CGLUpdateSaveNewDocumentAsync(Codex365Domain.Codex365UpdateMainDocumentModel model)
        {
            // The duplicate check below runs before the transaction opens, so it is not part of
            // the transactional read and insert.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // A record counts as a duplicate when author, type, number, trimmed number text,
                // trimmed caption, date and status all match an existing pending CGL row; only the
                // pending table is searched, not the published one.
                int count = await db._Update_CGLMainDocuments.Where(w => w.DocumentAuthorId == model.DocumentAuthorId &&
                                                                        w.DocumentTypeId == model.DocumentTypeId &&
                                                                        w.DocumentNumber == model.DocumentNumber &&
                                                                        w.DocumentNumberStr.Trim() == model.DocumentNumberStr.Trim() &&
                                                                        w.Caption.Trim() == model.Caption.Trim() &&
                                                                        w.DocumentDate.Value.Year == model.DocumentDate.Value.Year &&
                                                                        w.DocumentDate.Value.Month == model.DocumentDate.Value.Month &&
                                                                        w.DocumentDate.Value.Date == model.DocumentDate.Value.Date &&
                                                                        w.DocumentStatus == model.DocumentStatus).CountAsync().ConfigureAwait(false);
                // Returns 2 when the search finds exactly one match, before any id is reserved or
                // anything is written.
                if (count == 1)
                    return 2;
                // The transaction covers the two maximum reads and the insert, so a failure in any
                // of them is rolled back as a whole.
                using (var dbContextTransaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // Casting Id to int? lets MaxAsync return null on an empty table, which ??
                        // turns into 0; without the cast an empty table would make MaxAsync throw.
                        int Max1 = await db._Update_CGLMainDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id).ConfigureAwait(false) ?? default(int);
                        int Max2 = await db._CGLMainDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id).ConfigureAwait(false) ?? default(int);
                        // Taking the larger of both maxima keeps a new pending id from matching
                        // any id already in the published CGL table; 40 pending against 55
                        // published gives 56.
                        int Max = (Max1 > Max2) ? Max1 : Max2;
                        Max++;
                        // The new id and stamps are written onto the model itself, and the mapping
                        // below then copies them into the entity that is added.
                        model.Id = Max;
                        // At creation Data_Id and Update_Data_Id hold the same new value; later
                        // edits replace only Update_Data_Id.
                        model.Data_Id = Guid.NewGuid();
                        model.Update_Data_Id = model.Data_Id;
                        // The two DateTime.Now reads can differ by a few ticks; the update
                        // creation and modification dates copy them so each pair matches its row
                        // date.
                        model.RowModificationDate = DateTime.Now;
                        model.RowCreationDate = DateTime.Now;
                        model.UpdateCreationDate = model.RowCreationDate;
                        model.UpdateModificationDate = model.RowModificationDate;
                        // The argument passed to To_Update_MainDocumentBase chooses the kind of
                        // record: 1 here for CGL, 0 for DRADEVO and 2 for Codex. The cast only holds
                        // when that argument matches the table being written.
                        db._Update_CGLMainDocuments.Add((Codex365DbUpdate.CGL.Main.Update_CGLMainDocument)(model.To_Update_MainDocumentBase(1)));
                        // SaveChangesAsync inserts the row inside the open transaction; it is not
                        // durable until CommitAsync below succeeds.
                        await db.SaveChangesAsync().ConfigureAwait(false);
                        await dbContextTransaction.CommitAsync();
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including an invalid cast from the mapping or a failed
                        // insert, rolls back the transaction so no partial row remains.
                        await dbContextTransaction.RollbackAsync();
                        Log.Error(ex.Message);
                        // Only the exception message is logged; the caller receives 1000 and no
                        // exception.
                        return 1000;
                    }
                }
            }
            // 0 here means the new CGL record was committed.
            return default;
        }


        //----------------------------------------------------------
        public async Task<int> CGLUpdateSaveModificationDocumentAsync(Codex365Domain.Codex365UpdateMainDocumentModel model)
        {
            // Same pattern as the Codex edit, applied to the pending CGL main table.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var update = await db._Update_CGLMainDocuments.Where(d => d.Id == model.Id).FirstOrDefaultAsync().ConfigureAwait(false);
                if (update != null)
                {
                    // Selector 1 gives the CGL form of the record for this table.
                    update.Assing(model.To_Update_MainDocumentBase(1));
                    update.Update_Data_Id = Guid.NewGuid();
                    update.UpdateModificationDate = DateTime.Now;
                    // An exception from this save is not caught and reaches the caller.
                    await db.SaveChangesAsync();
                }
            }
            // Returns 0 whether or not a row with model.Id existed.
            return default;
        }
        //----------------------------------------------------------
        public async Task<int> CGLUpdateDeleteDocumentAsync(int id)
        {
            // Same rule as the Codex delete, applied to CGL tables.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Pending CGL history rows that point to this id through
                // MotherDocumentIdentificator block the delete.
                int count = await db._Update_CGLHistoryDocuments.Where(m => m.MotherDocumentIdentificator == id).CountAsync().ConfigureAwait(false);
                if (count > default(int))
                    return 2;
                // Reached only when no pending history row refers to the id.
                var update = await db._Update_CGLMainDocuments.Where(d => d.Id == id).FirstOrDefaultAsync().ConfigureAwait(false);
                if (update != null)
                {
                    db._Update_CGLMainDocuments.Remove(update);
                    await db.SaveChangesAsync();
                }
            }
            // Returns 0 after a removal or when nothing matched.
            return default;
        }

        //----------------------------------------------------------
        //--- DRADEVO Document
        //----
        //----------------------------------------------------------

        //----------------------------------------------------------
        public async Task<int> DRADEVOUpdateSaveNewDocumentAsync(Codex365Domain.Codex365UpdateMainDocumentModel model)
        {
            // Creates a pending DRADEVO main record with the same duplicate check, id reservation
            // and stamps as the CGL creation path.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // The DRADEVO duplicate check leaves out the document number and number text that the
                // CGL check uses, so two DRADEVO records that differ only in their number are still
                // treated as duplicates.
                int count = await db._Update_DRADEVOMainDocuments.Where(w => w.DocumentAuthorId == model.DocumentAuthorId &&
                                                                        w.DocumentTypeId == model.DocumentTypeId &&
                                                                        w.Caption.Trim() == model.Caption.Trim() &&
                                                                        w.DocumentDate.Value.Year == model.DocumentDate.Value.Year &&
                                                                        w.DocumentDate.Value.Month == model.DocumentDate.Value.Month &&
                                                                        w.DocumentDate.Value.Date == model.DocumentDate.Value.Date &&
                                                                        w.DocumentStatus == model.DocumentStatus).CountAsync().ConfigureAwait(false);
                // Exactly one matching pending DRADEVO row refuses the save with 2 before a
                // transaction is opened.
                if (count == 1)
                    return 2;
                // The maximum reads and the insert run under one transaction, as in the CGL path.
                using (var dbContextTransaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // The id is one past the larger maximum of the pending DRADEVO table and the
                        // published DRADEVO table; both empty gives 1, and 12 against 30 gives 31.
                        int Max1 = await db._Update_DRADEVOMainDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id).ConfigureAwait(false) ?? default(int);
                        int Max2 = await db._DRADEVOMainDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id).ConfigureAwait(false) ?? default(int);
                        int Max = (Max1 > Max2) ? Max1 : Max2;
                        Max++;
                        model.Id = Max;
                        // The model gets a new Data_Id, copied into Update_Data_Id, and fresh row
                        // and update dates before it is mapped.
                        model.Data_Id = Guid.NewGuid();
                        model.Update_Data_Id = model.Data_Id;
                        model.RowModificationDate = DateTime.Now;
                        model.RowCreationDate = DateTime.Now;
                        model.UpdateCreationDate = model.RowCreationDate;
                        model.UpdateModificationDate = model.RowModificationDate;
                        // Selector 0 gives the DRADEVO form, which the cast requires for
                        // _Update_DRADEVOMainDocuments.
                        db._Update_DRADEVOMainDocuments.Add((Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument)(model.To_Update_MainDocumentBase(0)));
                        await db.SaveChangesAsync().ConfigureAwait(false);
                        await dbContextTransaction.CommitAsync();
                    }
                    catch (Exception ex)
                    {
                        // A failure anywhere in the try block undoes the insert before the error
                        // is logged.
                        await dbContextTransaction.RollbackAsync();
                        Log.Error(ex.Message);
                        // 1000 is the failure code shared by all transactional save methods here.
                        return 1000;
                    }
                }
            }
            return default;
        }


        //----------------------------------------------------------
        public async Task<int> DRADEVOUpdateSaveModificationDocumentAsync(Codex365Domain.Codex365UpdateMainDocumentModel model)
        {
            // Edits a pending DRADEVO main record in place; the row is found by model.Id only.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var update = await db._Update_DRADEVOMainDocuments.Where(d => d.Id == model.Id).FirstOrDefaultAsync().ConfigureAwait(false);
                if (update != null)
                {
                    // Assing runs before the new Update_Data_Id and modification time are set, so
                    // those two values are not taken from the model.
                    update.Assing(model.To_Update_MainDocumentBase(0));
                    update.Update_Data_Id = Guid.NewGuid();
                    update.UpdateModificationDate = DateTime.Now;
                    await db.SaveChangesAsync();
                }
            }
            // Returns 0 whether the row was found or not.
            return default;
        }
        //----------------------------------------------------------
        public async Task<int> DRADEVOUpdateDeleteDocumentAsync(int id)
        {
            // Delete follows the same order as the Codex and CGL deletes: history check, then
            // lookup, then removal.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Deletion of an DRADEVO main record is refused with 2 while pending DRADEVO history rows
                // point to it.
                int count = await db._Update_DRADEVOHistoryDocuments.Where(m => m.MotherDocumentIdentificator == id).CountAsync().ConfigureAwait(false);
                if (count > default(int))
                    return 2;
                // The main record is loaded only after the history check has passed.
                var update = await db._Update_DRADEVOMainDocuments.Where(d => d.Id == id).FirstOrDefaultAsync().ConfigureAwait(false);
                if (update != null)
                {
                    db._Update_DRADEVOMainDocuments.Remove(update);
                    await db.SaveChangesAsync();
                }
            }
            // Returns 0 after a removal or when the id matched nothing.
            return default;
        }

        //----------------------------------------------------------
        public async Task<int> CodexUpdateSaveNewHistoryDocumentAsync(Codex365Domain.Codex365UpdateHistoryDocumentModel model)
        {
            // Creates a pending Codex history record; unlike the main-record creation methods
            // there is no duplicate check, so every call that succeeds adds a row.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // The transaction covers the id reads and the insert, so a failed insert leaves no
                // row.
                using (var dbContextTransaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // The id is one above the larger maximum of the pending and published
                        // Codex history tables; 0 and 0 give 1, 9 and 4 give 10.
                        int Max1 = await db._Update_CodexHistoryDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id).ConfigureAwait(false) ?? default(int);
                        int Max2 = await db._CodexHistoryDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id).ConfigureAwait(false) ?? default(int);
                        int Max = (Max1 > Max2) ? Max1 : Max2;
                        Max++;
                        // The model's own Id is replaced, so any id the caller set is ignored for
                        // new history rows.
                        model.Id = Max;
                        model.Data_Id = Guid.NewGuid();
                        model.Update_Data_Id = model.Data_Id;
                        model.RowModificationDate = DateTime.Now;
                        model.RowCreationDate = DateTime.Now;
                        model.UpdateCreationDate = model.RowCreationDate;
                        model.UpdateModificationDate = model.RowModificationDate;
                        model.TODO = 1;
                        // Selector 2 matches the Codex history type in the cast; a mismatch would
                        // throw inside the try block and end in 1000.
                        db._Update_CodexHistoryDocuments.Add((Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument)model.To_UpdateHistoryDocumentBase(2));
                        await db.SaveChangesAsync().ConfigureAwait(false);
                        await dbContextTransaction.CommitAsync();
                    }
                    catch (Exception ex)
                    {
                        // Rollback keeps a failed insert from leaving a partial history row.
                        await dbContextTransaction.RollbackAsync();
                        Log.Error(ex.Message);
                        return 1000;
                    }
                }
            }
            // 0 means the history row was committed.
            return default;
        }
        //----------------------------------------------------------
        public async Task<int> CodexUpdateSaveModificationHistoryDocumentAsync(Codex365Domain.Codex365UpdateHistoryDocumentModel model)
        {
            // Edits a pending Codex history row found by model.Id; a missing row is skipped and
            // still returns 0.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var update = await db._Update_CodexHistoryDocuments.Where(d => d.Id == model.Id).FirstOrDefaultAsync().ConfigureAwait(false);
                if (update != null)
                {
                    // The new Update_Data_Id and modification time are set after Assing, so the
                    // model's values for them do not survive.
                    update.Assing(model.To_UpdateHistoryDocumentBase(2));
                    update.Update_Data_Id = Guid.NewGuid();
                    update.UpdateModificationDate = DateTime.Now;
                    await db.SaveChangesAsync();
                }
            }
            return default;
        }
        //----------------------------------------------------------
        public async Task<int> CodexUpdateDeleteHistoryDocumentAsync(int id)
        {
            // History rows can be deleted with no check on other rows, which is what lets a
            // blocked main-record delete go ahead afterwards.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // A missing id skips the removal and still returns 0.
                var update = await db._Update_CodexHistoryDocuments.Where(d => d.Id == id).FirstOrDefaultAsync().ConfigureAwait(false);
                if (update != null)
                {
                    db._Update_CodexHistoryDocuments.Remove(update);
                    await db.SaveChangesAsync();
                }
            }
            // Returns 0 whether or not a row was removed.
            return default;
        }
        //----------------------------------------------------------
        public async Task<int> CGLUpdateSaveNewHistoryDocumentAsync(Codex365Domain.Codex365UpdateHistoryDocumentModel model)
        {
            // Creates a pending CGL history record in the same way as the Codex history creation,
            // against the CGL history tables.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                using (var dbContextTransaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // The new id is one above the larger maximum of the pending and published
                        // CGL history tables, each empty table counting as 0.
                        int Max1 = await db._Update_CGLHistoryDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id).ConfigureAwait(false) ?? default(int);
                        int Max2 = await db._CGLHistoryDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id).ConfigureAwait(false) ?? default(int);
                        int Max = (Max1 > Max2) ? Max1 : Max2;
                        Max++;
                        model.Id = Max;
                        model.Data_Id = Guid.NewGuid();
                        model.Update_Data_Id = model.Data_Id;
                        model.RowModificationDate = DateTime.Now;
                        model.RowCreationDate = DateTime.Now;
                        model.UpdateCreationDate = model.RowCreationDate;
                        model.UpdateModificationDate = model.RowModificationDate;
                        model.TODO = 1;
                        // Selector 1 must match the CGL history type for the cast to succeed.
                        db._Update_CGLHistoryDocuments.Add((Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument)model.To_UpdateHistoryDocumentBase(1));
                        await db.SaveChangesAsync().ConfigureAwait(false);
                        await dbContextTransaction.CommitAsync();
                    }
                    catch (Exception ex)
                    {
                        // The insert is undone, the message is logged and the method returns 1000.
                        await dbContextTransaction.RollbackAsync();
                        Log.Error(ex.Message);
                        return 1000;
                    }
                }
            }
            // Returns 0 once the new CGL history row is committed.
            return default;
        }


    }   //---	public class Codex365InternalDataAccessV1APIPostgress
}   //--- namespace LanbeTra
