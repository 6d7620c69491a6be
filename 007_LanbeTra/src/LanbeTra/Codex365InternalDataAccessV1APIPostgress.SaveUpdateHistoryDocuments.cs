/*
 * Stores, edits, deletes and lists staged history versions of documents in the update tables, for
 * a CGL set and a DRADEVO set, plus a listing over the Codex update table. Every method opens its
 * own context from Codex365DbContextFactory with _dbConfiguration and disposes it before
 * returning, so calls share no tracked entities. A new DRADEVO version gets an Id one above the
 * highest found in both the staging table and the business table, inside a transaction.
 * Modifications apply the converted model to the stored row and stamp a fresh Update_Data_Id and
 * modification time. Deletes remove only the staged row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Codex.Codex365.CodexR4DataInterface;
using Calnero.Database; // Upewnij się, że ten namespace zawiera Codex365DbContextFactory i Codex365MainDBSettings
using Calnero.Models;
using Codex365Db.BaseEntities.Main;
using Codex365Domain;
using Codex365Domain.Codex365BaseEntities.Update;
using Microsoft.EntityFrameworkCore;
using Serilog;
using Codex.Codex365.Models;

namespace LanbeTra
{
    public partial class Codex365InternalDataAccessV1APIPostgress : ICodex365InternalV1DataAccessAPI
    {
        #region CGL

        // Aktualizacja zmodyfikowanej kartoteki CGL
        public async Task<int> CGLUpdateSaveModificationHistoryDocumentAsync(Codex365UpdateHistoryDocumentModel model)
        {
           
            // The row is loaded with tracking, so the changes made by Assing and the two
            // assignments below are picked up by SaveChangesAsync without an explicit Update call.
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Pobieranie danych z bazy

                var MotherDocumentRecord = await db._Update_CGLHistoryDocuments.Where(d => d.Id == model.Id)
                     .FirstOrDefaultAsync();


                // When no staged row has model.Id nothing is written, and the method still returns
                // 0, so callers cannot tell a missing row from a saved one.
                if (MotherDocumentRecord != null)
                {
                    // Update document in database

                    MotherDocumentRecord.Assing(model.To_UpdateHistoryDocumentBase(1));
                    // Set after Assing, so these fresh values win over whatever the converted
                    // model carried; each save produces a new Update_Data_Id while Data_Id is left
                    // to Assing.
                    MotherDocumentRecord.Update_Data_Id = Guid.NewGuid();
                    MotherDocumentRecord.UpdateModificationDate = DateTime.Now;
                    await db.SaveChangesAsync();
                }
            }


           
            // Returns 0 on every path that does not throw; exceptions from the query or save
            // propagate to the caller.
            return 0;
        }

        // Skasowanie nowej już raz dodaniej kartoteki CGL jeszcze nie opublikowanej
        public async Task<int> CGLUpdateDeleteHistoryDocumentAsync(int id)
        {

            // Removes the row only from the CGL staging table; the business table is not touched.
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Pobieranie danych z bazy

                var MotherDocumentRecord = await db._Update_CGLHistoryDocuments.Where(d => d.Id == id)
                     .FirstOrDefaultAsync();


                // An unknown id is a no-op and still yields 0.
                if (MotherDocumentRecord != null)
                {
                    db._Update_CGLHistoryDocuments.Remove(MotherDocumentRecord);
                    await db.SaveChangesAsync();
                }
            }

            return 0;
        }

      

        #endregion


     

        #region DRADEVO

        // Dodanie nowej kartoteki DRADEVO
        public async Task<int> DRADEVOUpdateSaveNewHistoryDocumentAsync(Codex365UpdateHistoryDocumentModel model)
        {

            // zakładana nowa wersja tego dokumentu , nowe dodanie dokumentu

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {


                // Both max lookups and the insert run inside this transaction, and any exception
                // rolls all of it back.
                using (var transaction = db.Database.BeginTransaction()) // Rozpoczynamy transakcję
                {
                    try
                    {




                        // W aktualnym update_ db szukamy max Id 
                        int Max1 = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id) ?? 0;

                        // W aktualnej bizness_db szukamy max Id 
                        int Max2 = await db._DRADEVOHistoryDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id) ?? 0;

                        // Wybieramy wyższy z nich
                        var finalMax = Math.Max(Max1, Max2);




                        // Zwiększamy Id o 1

                        finalMax += 1;
                        


                        // Example: staging max 40 and business max 57 give Id 58; when both tables
                        // are empty the nullable max returns null, ?? turns it into 0, and the Id
                        // becomes 1.
                        model.Id = finalMax;
                        // Data_Id and Update_Data_Id start equal for a new version; a later
                        // modification replaces only Update_Data_Id, so the two diverge after the
                        // first edit.
                        model.Data_Id = Guid.NewGuid();
                        model.Update_Data_Id = model.Data_Id;
                        // DateTime.Now is local time, and the two calls can differ by a few ticks;
                        // the Update* dates are copied from the Row* dates so each pair matches
                        // exactly.
                        model.RowModificationDate = DateTime.Now;
                        model.RowCreationDate = DateTime.Now;
                        model.UpdateCreationDate = model.RowCreationDate;
                        model.UpdateModificationDate = model.RowModificationDate;
                        model.TODO = 1;


                        // The converter argument 0 is used for DRADEVO rows here and in the DRADEVO
                        // modification, while the CGL modification passes 1.
                        db._Update_DRADEVOHistoryDocuments.Add((Codex365DbUpdate.DRADEVO.History.Update_DRADEVOHistoryDocument)model.To_UpdateHistoryDocumentBase(0));
                        // The cast throws InvalidCastException if the converter returns another
                        // type; that lands in the catch below and rolls back.
                        await db.SaveChangesAsync();





                        // Commit happens only after SaveChangesAsync succeeds; until then the new
                        // row is not visible outside this transaction.
                        await transaction.CommitAsync(); // Jeśli wszystko poszło dobrze, zatwierdzamy transakcję
                    }
                    catch (Exception ex)
                    {
                        // The caller's model keeps the Id, GUIDs and dates assigned above even
                        // though nothing was stored.
                        await transaction.RollbackAsync(); // Jeśli błąd, przywracamy bazę do poprzedniego stanu
                        // Only the exception message is logged, without the stack trace.
                        Log.Error($"{ex.Message}");


                        // 1000 is the failure result and 0 the success result that callers receive
                        // from this method.
                        return 1000;
                    }
                }

            }



            return 0;
        }

        // Aktualizacja zmodyfikowanej kartoteki DRADEVO
        public async Task<int> DRADEVOUpdateSaveModificationHistoryDocumentAsync(Codex365UpdateHistoryDocumentModel model)
        {

            // Same flow as the CGL modification, but against the DRADEVO staging table.
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Pobieranie danych z bazy

                var MotherDocumentRecord = await db._Update_DRADEVOHistoryDocuments.Where(d => d.Id == model.Id)
                     .FirstOrDefaultAsync();


                // A missing Id again writes nothing and returns 0.
                if (MotherDocumentRecord != null)
                {
                    // Update document in database

                    MotherDocumentRecord.Assing(model.To_UpdateHistoryDocumentBase(0));
                    // Assigned after Assing so each modification gets a new Update_Data_Id and the
                    // current local time.
                    MotherDocumentRecord.Update_Data_Id = Guid.NewGuid();
                    MotherDocumentRecord.UpdateModificationDate = DateTime.Now;
                    await db.SaveChangesAsync();
                }
            }



            return 0;
        }

        // Skasowanie nowej już raz dodaniej kartoteki DRADEVO jeszcze nie opublikowanej
        public async Task<int> DRADEVOUpdateDeleteHistoryDocumentAsync(int id)
        {

            // Deletes only from the DRADEVO staging table; the business table keeps its rows.
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Pobieranie danych z bazy

                var MotherDocumentRecord = await db._Update_DRADEVOHistoryDocuments.Where(d => d.Id == id)
                     .FirstOrDefaultAsync();


                // Removal and save happen only when the row exists; otherwise the call returns 0
                // with no change.
                if (MotherDocumentRecord != null)
                {
                    db._Update_DRADEVOHistoryDocuments.Remove(MotherDocumentRecord);
                    await db.SaveChangesAsync();
                }
            }

            return 0;
        }
        #endregion


        #region Historia modyfikacji dokumentu

        /// <summary>
        /// Read-only listing: rows are loaded without tracking, and the result is an empty list,
        /// not null, when the parent has no versions.
        /// </summary>
        public async Task<List<Codex365HistoryItemInUpdateModel>> Codex365UpdateDocumentHistoryListAsync(int Id)
        {
            List<Codex365HistoryItemInUpdateModel> result = null;
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Id is matched against MotherDocumentIdentificator, so it is the parent
                // document's identifier, not a history row Id.
                var documentHistoryUpdateList = await db._Update_CodexHistoryDocuments.AsNoTracking()
                   .Where(w => w.MotherDocumentIdentificator == Id).AsNoTracking().ToListAsync();

                result = new List<Codex365HistoryItemInUpdateModel>();

                result = new List<Codex365HistoryItemInUpdateModel>();

                foreach (var del in documentHistoryUpdateList)
                {

                    // HasAttachement is true only when CodexAttachmentsLinks is non-null and has a
                    // length above zero; null and empty both give false.
                    bool hasAttachments = false;
                    if(del.CodexAttachmentsLinks != null)
                    {
                        if(del.CodexAttachmentsLinks.Length > 0)
                        hasAttachments = true;
                    }

                    // A null DataBaseState maps to the fixed date built here, and a null
                    // ArchiveType maps to the default value of its type.
                    result.Add(new Codex365HistoryItemInUpdateModel()
                    {
                        HistoryId = del.Id,
                        MotherDocumentIdentificator = del.MotherDocumentIdentificator,
                        Access = del.ArchiveAccess,
                        HistoryItemDataBaseState = del.DataBaseState != null ? del.DataBaseState.GetValueOrDefault() : new DateTime(1900, 1, 1),
                        HistoryType = del.ArchiveType.GetValueOrDefault(),
                        HistoryTodo = del.TODO,
                        HasAttachement = hasAttachments
                    });
                }
            }

            // Items keep the order returned by the query, as no ordering is applied.
            return result;


        }


        /// <summary>
        /// Same projection as the Codex listing, reading the CGL staging table.
        /// </summary>
        public async Task<List<Codex365HistoryItemInUpdateModel>> CGL365UpdateDocumentHistoryListAsync(int Id)
        {
            List<Codex365HistoryItemInUpdateModel> result = null;
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Filters by MotherDocumentIdentificator, so all staged versions of one parent
                // document come back together.
                var documentHistoryUpdateList = await db._Update_CGLHistoryDocuments.AsNoTracking()
                   .Where(w => w.MotherDocumentIdentificator == Id).AsNoTracking().ToListAsync();

                result = new List<Codex365HistoryItemInUpdateModel>();

                result = new List<Codex365HistoryItemInUpdateModel>();

                foreach (var del in documentHistoryUpdateList)
                {
                    bool hasAttachments = false;
                    // Both null and empty attachment links give HasAttachement false.
                    if (del.CodexAttachmentsLinks != null)
                    {
                        if (del.CodexAttachmentsLinks.Length > 0)
                            hasAttachments = true;
                    }

                    result.Add(new Codex365HistoryItemInUpdateModel()
                    {
                        HistoryId = del.Id,
                        MotherDocumentIdentificator = del.MotherDocumentIdentificator,
                        Access = del.ArchiveAccess,
                        HistoryItemDataBaseState = del.DataBaseState != null ? del.DataBaseState.GetValueOrDefault() : new DateTime(1900, 1, 1),
                        HistoryType = del.ArchiveType.GetValueOrDefault(),
                        HistoryTodo = del.TODO,
                        HasAttachement = hasAttachments
                    });
                }
            }

            // Empty list when no staged CGL version points at this parent.
            return result;


        }


        /// <summary>
        /// Same listing, read from the DRADEVO staging table; an id with no versions yields an empty
        /// list.
        /// </summary>
        public async Task<List<Codex365HistoryItemInUpdateModel>> DRADEVO365UpdateDocumentHistoryListAsync(int Id)
        {
            List<Codex365HistoryItemInUpdateModel> result = null;
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Filters on MotherDocumentIdentificator without tracking, matching the other two
                // listings.
                var documentHistoryUpdateList = await db._Update_DRADEVOHistoryDocuments.AsNoTracking()
                   .Where(w => w.MotherDocumentIdentificator == Id).AsNoTracking().ToListAsync();

                result = new List<Codex365HistoryItemInUpdateModel>();


                foreach (var del in documentHistoryUpdateList)
                {
                    bool hasAttachments = false;
                    // Attachment flag follows the same null-then-length check as the other
                    // listings.
                    if (del.CodexAttachmentsLinks != null)
                    {
                        if (del.CodexAttachmentsLinks.Length > 0)
                            hasAttachments = true;
                    }

                    result.Add(new Codex365HistoryItemInUpdateModel()
                    {
                        HistoryId = del.Id,
                        MotherDocumentIdentificator = del.MotherDocumentIdentificator,
                        Access = del.ArchiveAccess,
                        HistoryItemDataBaseState = del.DataBaseState != null ? del.DataBaseState.GetValueOrDefault() : new DateTime(1900, 1, 1),
                        HistoryType = del.ArchiveType.GetValueOrDefault(),
                        HistoryTodo = del.TODO,
                        HasAttachement = hasAttachments
                    });
                }
            }

            // Order is whatever the database returns, since no OrderBy is applied.
            return result;


        }
        #endregion
    }
}
