using Calnero.Database;
using Codex.Codex365.Service.Interface;
using Codex365DataAccessClient.Codex365LocalUpdate.Model;
using Codex365DbUpdate.Codex.History;
using Codex365DbUpdate.Codex.Main;
using Codex365DbUpdate.Codex.Update;
using Codex365DbUpdate.CGL.History;
using Codex365DbUpdate.CGL.Main;
using Codex365DbUpdate.CGL.Update;
using Codex365DbUpdate.DRADEVO.History;
using Codex365DbUpdate.DRADEVO.Main;
using Codex365DbUpdate.DRADEVO.Update;
using Codex365Db.Codex.History;
using Codex365Db.Codex.Main;
using Codex365Db.CGL.History;
using Codex365Db.CGL.Main;
using Codex365Db.DRADEVO.History;
using Codex365Db.DRADEVO.Main;
using LanbeTra.Services;
using CodexDataServices.Services.Internal;
using Microsoft.EntityFrameworkCore;
using MasterCUFIO.Oprations;
using Microsoft.Extensions.Logging;

namespace Codex.Codex365.DataUpdateLocalService
{
    public class Codex365V1CUF365IOService : ICodex365V1CUF365IOService
    {

        /// <summary>
        /// Connection settings passed to Codex365DbContextFactory by every method that opens a
        /// context. Only PostgreSQLConnectionString is filled in, once, in the constructor, so each
        /// context created later uses that same read-write string.
        /// </summary>
        private global::Calnero.Database.Codex365MainDBSettings _dbConfiguration;

        private CodexDataServices.Services.Internal.IInternalModeService _internalModeService;
        /// <summary>
        /// Kept after construction because WriteToCUF and ReadFromCUF ask it for the read-write
        /// connection string again and give that string straight to CUF365PGIO, rather than reusing
        /// _dbConfiguration.
        /// </summary>
        private readonly IDBConfiguration _dataAccess;

        /// <summary>
        /// Captured once from the internal-mode service when the object is built, so it reflects
        /// the mode at construction time, not at the moment a later method runs.
        /// </summary>
        private bool _internalMode = true;


        /// <summary>
        /// Builds the settings object and fills it from the injected configuration before any
        /// method can open a context. Callers must not use any method until construction has
        /// finished, because every database call depends on the connection string assigned here.
        /// </summary>
        public Codex365V1CUF365IOService(
            IInternalModeService internalModeService,
            IDBConfiguration dataaccess)
        {

            _dbConfiguration = new global::Calnero.Database.Codex365MainDBSettings();
            _internalMode = internalModeService.IsInternalMode();
            _internalModeService = internalModeService;
            _dataAccess = dataaccess;
            // The connection string is copied into the settings at this point. A later change in
            // IDBConfiguration is seen by the CUF365PGIO calls, which read it again, but not by
            // the contexts opened from _dbConfiguration.
            _dbConfiguration.PostgreSQLConnectionString = _dataAccess.GetCodex365_ConnectionString_ReadWrite();

        }

        #region Update IO

        /// <summary>
        /// Maps the application code to the file name prefix: 2 gives CC365, 1 gives CL365 and 0
        /// gives CI365. Any other value gives an empty string, which WriteToCUF turns into return
        /// code 8 before touching the file system.
        /// </summary>
        private string GetUpdateFilePrefix(int app)
        {
            if (app == 2) { return "CC365"; }
            else if (app == 1) { return "CL365"; }
            else if (app == 0) { return "CI365"; }
            return "";
        }

        /// <summary>
        /// Returns true when the pending main-document update table for the chosen set has no rows
        /// at all. Only the update table is counted; the history update table is not looked at
        /// here.
        /// </summary>
        public async Task<bool> IsEmpty(int application)
        {
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(this._dbConfiguration))
            {
                // Each branch opens its own count query and returns at once, so only one table is
                // counted per call.
                if (application == 2)
                {
                    var dcount = await db._Update_CodexMainDocuments.CountAsync();
                    return (dcount == 0);
                }
                else
                if (application == 1)
                {
                    var dcount = await db._Update_CGLMainDocuments.CountAsync();
                    return (dcount == 0);
                }
                if (application == 0)
                {
                    var dcount = await db._Update_DRADEVOMainDocuments.CountAsync();
                    return (dcount == 0);
                }
            }
            // Reached only when application is not 0, 1 or 2. The method then reports false,
            // meaning "not empty", so WriteToCUF goes on past its empty check and stops later at
            // the prefix check with code 8.
            return false;
        }

        /// <summary>
        /// Builds the "first-last" range text used in the export file name. The first number is the
        /// current count of main documents. The second adds the net number of pending documents:
        /// the New rows minus the Delete rows in the update table. Change rows do not move the
        /// range.
        /// </summary>
        public async Task<string> GetDocumentRangeAsync(int application)
        {

            // Both counters start at -1 so that an application code outside 0 to 2, which leaves
            // them untouched, can be detected after the queries.
            int total = -1;
            int newdocs = -1;

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(this._dbConfiguration))
            {
                if (application == 2)
                {
                    // The total is the live row count of the main table, not the
                    // RunOnDbDocumentQuantity stored in the info row.
                    total = await db._CodexMainDocuments.CountAsync();
                }
                else
                if (application == 1)
                {
                    total = await db._CGLMainDocuments.CountAsync();
                }
                if (application == 0)
                {
                    total = await db._DRADEVOMainDocuments.CountAsync();
                }


                if (application == 2)
                {
                    int Count = await db._Update_CodexMainDocuments.Where(t => t.TODO == (int)TODOList.New).CountAsync();
                    int Count2 = await db._Update_CodexMainDocuments.Where(t => t.TODO == (int)TODOList.Delete).CountAsync();
                    // Example: 5 New rows and 2 Delete rows give newdocs = 3. With 7 Delete rows
                    // and only 5 New rows the result is -2, which the check below rejects.
                    newdocs = Count - Count2;
                }
                if (application == 1)
                {
                    int Count = await db._Update_CGLMainDocuments.Where(t => t.TODO == (int)TODOList.New).CountAsync();
                    int Count2 = await db._Update_CGLMainDocuments.Where(t => t.TODO == (int)TODOList.Delete).CountAsync();
                    newdocs = Count - Count2;
                }
                if (application == 0)
                {
                    int Count = await db._Update_DRADEVOMainDocuments.Where(t => t.TODO == (int)TODOList.New).CountAsync();
                    int Count2 = await db._Update_DRADEVOMainDocuments.Where(t => t.TODO == (int)TODOList.Delete).CountAsync();
                    newdocs = Count - Count2;
                }


            }


            // An empty string means no range can be built, either because the application code was
            // unknown or because deletions outnumber new documents. WriteToCUF answers an empty
            // range with code 9.
            if (total == -1 || newdocs == -1 || newdocs < 0)
                return "";
            // Example: 100 main documents with a net 3 pending gives "100-103". Empty tables give
            // "0-0", which is still a valid range.
            return $"{total}-{total + newdocs}";
        }


        /// <summary>
        /// Upserts the single Codex update info row with Id 0. It stamps both state fields with the
        /// request's updateDateTime and records the document count the update was built against.
        /// When a nonzero RunOnDbDocumentQuantity is already stored it is kept; otherwise the
        /// current main-document count is used. Changes are saved at once on the context passed in.
        /// </summary>
        private async Task UpdateDateInCodex(Codex365DbContext db, CUF365ExportRequest model)
        {
            int theQuantity = 0;

            // An untracked read is used only to pick up the stored quantity. The tracked read
            // further down is the one whose changes SaveChangesAsync writes back.
            var record = await db._Update_CodexInformation.Where(w => w.Id == 0).AsNoTracking().FirstOrDefaultAsync();

            if (record != null)
            {
                theQuantity = record.RunOnDbDocumentQuantity ?? 0;
            }

            // A null and a stored 0 are treated the same. Example: the stored value is null, so
            // theQuantity is 0, the main table holds 1500 rows, and 1500 is written. If 1200 was
            // stored before, 1200 is kept even though 1500 rows now exist.
            if (theQuantity == 0)
            {
                theQuantity = await db._CodexMainDocuments.CountAsync();
            }

            // This read is tracked by the context, so the property assignments below are detected
            // and saved without an explicit Update call.
            Update_CodexInfo? updateItem = await db._Update_CodexInformation.Where(row => row.Id == 0).FirstOrDefaultAsync();
            if (updateItem != null)
            {
                updateItem.RunOnDbDocumentQuantity = theQuantity;
                // DbState and DbState2 both receive the same request time.
                updateItem.DbState = model.updateDateTime;
                updateItem.DbState2 = model.updateDateTime;
                updateItem.RowModificationDate = DateTime.Now;
                // A fresh Data_Id is generated on every write, so the value changes each time the
                // row is touched, even when nothing else differs.
                updateItem.Data_Id = Guid.NewGuid();
                await db.SaveChangesAsync();
            }
            else
            {
                // When the row is missing it is created with Id 0 explicitly, because every lookup
                // in this class finds the info row by Id 0.
                Codex365DbUpdate.Codex.Update.Update_CodexInfo newItem = new Codex365DbUpdate.Codex.Update.Update_CodexInfo();
                newItem.Id = 0;
                newItem.RunOnDbDocumentQuantity = theQuantity;
                newItem.DbState = model.updateDateTime;
                newItem.DbState2 = model.updateDateTime;
                // Creation and modification dates are both set to the local time at insert. Only
                // the modification date changes on later updates.
                newItem.RowCreationDate = DateTime.Now;
                newItem.RowModificationDate = DateTime.Now;
                newItem.Data_Id = Guid.NewGuid();
                await db._Update_CodexInformation.AddAsync(newItem);
                await db.SaveChangesAsync();
            }




        }

        /// <summary>
        /// Does for the CGL info row and the CGL main table what UpdateDateInCodex does for Codex.
        /// It keeps a nonzero stored quantity, otherwise counts the main documents, and upserts the
        /// Id 0 row with the request time in both state fields.
        /// </summary>
        private async Task UpdateDateInCGL(Codex365DbContext db, CUF365ExportRequest model)
        {
            int theQuantity = 0;

            // An untracked read that only supplies the stored quantity.
            var record = await db._Update_CGLInformation.Where(w => w.Id == 0).AsNoTracking().FirstOrDefaultAsync();

            if (record != null)
            {
                theQuantity = record.RunOnDbDocumentQuantity ?? 0;
            }

            // A null or zero stored quantity falls back to the live CGL main-document count.
            if (theQuantity == 0)
            {
                theQuantity = await db._CGLMainDocuments.CountAsync();
            }

            // A tracked read, so the assignments below are picked up by SaveChangesAsync.
            Update_CGLInfo? updateItem = await db._Update_CGLInformation.Where(row => row.Id == 0).FirstOrDefaultAsync();
            if (updateItem != null)
            {

                updateItem.RunOnDbDocumentQuantity = theQuantity;
                updateItem.DbState = model.updateDateTime;
                updateItem.DbState2 = model.updateDateTime;
                updateItem.RowModificationDate = DateTime.Now;
                updateItem.Data_Id = Guid.NewGuid();
                await db.SaveChangesAsync();
            }
            else
            {
                // The missing row is created with Id 0 so that the Id 0 lookups elsewhere find it.
                Codex365DbUpdate.CGL.Update.Update_CGLInfo newItem = new Codex365DbUpdate.CGL.Update.Update_CGLInfo();
                newItem.Id = 0;
                newItem.RunOnDbDocumentQuantity = theQuantity;
                newItem.DbState = model.updateDateTime;
                newItem.DbState2 = model.updateDateTime;
                newItem.RowCreationDate = DateTime.Now;
                newItem.RowModificationDate = DateTime.Now;
                newItem.Data_Id = Guid.NewGuid();
                await db._Update_CGLInformation.AddAsync(newItem);
                await db.SaveChangesAsync();
            }





        }

        /// <summary>
        /// Same single-row rule as the Codex variant, applied to the DRADEVO info and main-document
        /// tables.
        /// </summary>
        private async Task UpdateDateInDRADEVO(Codex365DbContext db, CUF365ExportRequest model)
        {
            // Starts at zero, so a missing info row and a null stored quantity both lead to the
            // count fallback below.
            int theQuantity = 0;

            var record = await db._Update_DRADEVOInformation.Where(w => w.Id == 0).AsNoTracking().FirstOrDefaultAsync();

            if (record != null)
            {
                theQuantity = record.RunOnDbDocumentQuantity ?? 0;
            }

            if (theQuantity == 0)
            {
                // Counts the DRADEVO main documents only when no nonzero quantity was stored.
                theQuantity = await db._DRADEVOMainDocuments.CountAsync();
            }

            // The same row is read a second time, now tracked, so that the field changes can be
            // saved.
            Update_DRADEVOInfo? updateItem = await db._Update_DRADEVOInformation.Where(row => row.Id == 0).FirstOrDefaultAsync();

            if (updateItem != null)
            {
                updateItem.RunOnDbDocumentQuantity = theQuantity;
                updateItem.DbState = model.updateDateTime;
                updateItem.DbState2 = model.updateDateTime;
                updateItem.RowModificationDate = DateTime.Now;
                updateItem.Data_Id = Guid.NewGuid();
                await db.SaveChangesAsync();
            }
            else
            {
                // A new DRADEVO info row always gets Id 0, matching the lookups in GetUpdateId and
                // the validation code.
                Codex365DbUpdate.DRADEVO.Update.Update_DRADEVOInfo newItem = new Codex365DbUpdate.DRADEVO.Update.Update_DRADEVOInfo();
                newItem.Id = 0;
                newItem.RunOnDbDocumentQuantity = theQuantity;
                newItem.DbState = model.updateDateTime;
                newItem.DbState2 = model.updateDateTime;
                newItem.RowCreationDate = DateTime.Now;
                newItem.RowModificationDate = DateTime.Now;
                newItem.Data_Id = Guid.NewGuid();
                await db._Update_DRADEVOInformation.AddAsync(newItem);
                await db.SaveChangesAsync();
            }



        }

        /// <summary>
        /// Opens one context and writes the info row for the chosen set, inside a try block. Any
        /// exception from the count, the read or the save is caught and reported as false, which
        /// WriteToCUF turns into code 1021. An application code outside 0 to 2 writes nothing and
        /// still returns true.
        /// </summary>
        private async Task<bool> PrepratePreData(int application, CUF365ExportRequest model)
        {
            try
            {
                // The context is disposed when the block ends. The UpdateDateIn* helpers therefore
                // save their own changes before returning.
                using (var db = Codex365DbContextFactory.GetCodex365DbContext(this._dbConfiguration))
                {
                    if (application == 2)
                    {
                        await this.UpdateDateInCodex(db, model);
                    }
                    else
                    if (application == 1)
                    {
                        await this.UpdateDateInCGL(db, model);
                    }
                    else
                    if (application == 0)
                    {
                        await this.UpdateDateInDRADEVO(db, model);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the CodexUpdateId of the Id 0 info row as text for the chosen set. It returns
        /// "?" when that row does not exist and "_" when the application code matches no set. This
        /// is the same value that PreprateScriptsData and CheckSaveanyway compare with the
        /// request's verification code.
        /// </summary>
        public async Task<string> GetUpdateId(int application)
        {
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(this._dbConfiguration))
            {
                // "_" survives only when no branch runs, which happens for a code outside 0 to 2.
                string verificationCode = "_";

                if (application == 2)
                {
                    Update_CodexInfo? record = await db._Update_CodexInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                    if (record == null)
                    {
                        verificationCode = "?";
                    }
                    else
                    {
                        // The Guid is turned into text with ToString's default format, which is
                        // the form the verification code comparisons expect.
                        verificationCode = record.CodexUpdateId.ToString();
                    }

                }
                // This if is not chained to the one above. For application 2 it simply evaluates
                // false and falls through, so the result set above is kept.
                if (application == 1)
                {
                    Update_CGLInfo? record = await db._Update_CGLInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                    if (record == null)
                    {
                        verificationCode = "?";
                    }
                    else
                    {
                        verificationCode = record.CodexUpdateId.ToString();
                    }
                }
                else
                if (application == 0)
                {
                    Update_DRADEVOInfo? record = await db._Update_DRADEVOInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                    if (record == null)
                    {
                        verificationCode = "?";
                    }
                    else
                    {
                        verificationCode = record.CodexUpdateId.ToString();
                    }


                }

                return verificationCode;
            }

        }

        /// <summary>
        /// Works like GetUpdateId but reports RunOnCodexUpdateId from the same Id 0 info row. It
        /// uses the same "?" for a missing row and "_" for an unknown application code.
        /// </summary>
        public async Task<string> GetRunOnUpdateId(int application)
        {
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(this._dbConfiguration))
            {
                string verificationCode = "_";

                if (application == 2)
                {
                    Update_CodexInfo? record = await db._Update_CodexInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                    if (record == null)
                    {
                        verificationCode = "?";
                    }
                    else
                    {
                        // RunOnCodexUpdateId is read here. CodexUpdateId is the field that every
                        // verification check compares against.
                        verificationCode = record.RunOnCodexUpdateId.ToString();
                    }

                }
                if (application == 1)
                {
                    Update_CGLInfo? record = await db._Update_CGLInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                    if (record == null)
                    {
                        verificationCode = "?";
                    }
                    else
                    {
                        verificationCode = record.RunOnCodexUpdateId.ToString();
                    }
                }
                else
                if (application == 0)
                {
                    Update_DRADEVOInfo? record = await db._Update_DRADEVOInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                    if (record == null)
                    {
                        verificationCode = "?";
                    }
                    else
                    {
                        verificationCode = record.RunOnCodexUpdateId.ToString();
                    }

                }

                return verificationCode;
            }
        }
        /// <summary>
        /// Stores the request's pre- and post-execution scripts in the Id 0 Codex scripts row,
        /// creating the row when it is missing. Only the sides the request flags are written. A
        /// side that was not requested keeps whatever the row already held.
        /// </summary>
        private async Task UpdateScriptsInCodex(Codex365DbContext db, CUF365ExportRequest model)
        {
            // Both guards repeat the checks WriteToCUF makes, so a call with isScripts off, or
            // with neither side flagged, returns without reading or writing the scripts row.
            if (model.isScripts == false)
            {
                return;
            }
            if (model.isPostScripts == false && model.isPreScripts == false)
            {
                return;
            }

            Update_CodexScripts? theobject = await db._Update_CodexScripts.Where(row => row.Id == 0).FirstOrDefaultAsync();

            if (theobject != null)
            {
                // The Is*Execution flags are only ever set to true here. A request with just
                // isPreScripts leaves an earlier IsAfterExecution and AfterExecution in place.
                if (model.isPreScripts)
                {
                    theobject.IsBeforeExecution = true;
                    theobject.BeforeExecution = model.preScript;
                }
                if (model.isPostScripts)
                {
                    theobject.IsAfterExecution = true;
                    theobject.AfterExecution = model.postScript;
                }


                // The row is stamped and given a new Data_Id on every accepted call, even when the
                // script text is unchanged.
                theobject.RowModificationDate = DateTime.Now;
                theobject.Data_Id = Guid.NewGuid();
                await db.SaveChangesAsync();
            }
            else
            {
                // A new row is created with Id 0. Any side not flagged in the request keeps the
                // entity's default values.
                Codex365DbUpdate.Codex.Update.Update_CodexScripts newItem = new Codex365DbUpdate.Codex.Update.Update_CodexScripts();
                newItem.Id = 0;

                if (model.isPreScripts)
                {
                    newItem.IsBeforeExecution = true;
                    newItem.BeforeExecution = model.preScript;
                }
                if (model.isPostScripts)
                {
                    newItem.IsAfterExecution = true;
                    newItem.AfterExecution = model.postScript;
                }


                newItem.RowCreationDate = DateTime.Now;
                newItem.RowModificationDate = DateTime.Now;
                newItem.Data_Id = Guid.NewGuid();
                await db._Update_CodexScripts.AddAsync(newItem);
                await db.SaveChangesAsync();
            }


        }
        /// <summary>
        /// The CGL form of the script upsert. It writes only the flagged sides into the Id 0 CGL
        /// scripts row and creates the row when it is absent.
        /// </summary>
        private async Task UpdateScriptsInCGL(Codex365DbContext db, CUF365ExportRequest model)
        {
            if (model.isScripts == false)
            {
                return;
            }
            if (model.isPostScripts == false && model.isPreScripts == false)
            {
                return;
            }

            Update_CGLScripts? theobject = await db._Update_CGLScripts.Where(row => row.Id == 0).FirstOrDefaultAsync();

            if (theobject != null)
            {
                // As in the Codex form, a flag is only switched on; a script side that was not
                // requested stays untouched.
                if (model.isPreScripts)
                {
                    theobject.IsBeforeExecution = true;
                    theobject.BeforeExecution = model.preScript;
                }
                if (model.isPostScripts)
                {
                    theobject.IsAfterExecution = true;
                    theobject.AfterExecution = model.postScript;
                }


                theobject.RowModificationDate = DateTime.Now;
                theobject.Data_Id = Guid.NewGuid();
                await db.SaveChangesAsync();
            }
            else
            {
                // A new CGL scripts row gets Id 0, the key that all later lookups use.
                Codex365DbUpdate.CGL.Update.Update_CGLScripts newItem = new Codex365DbUpdate.CGL.Update.Update_CGLScripts();
                newItem.Id = 0;

                if (model.isPreScripts)
                {
                    newItem.IsBeforeExecution = true;
                    newItem.BeforeExecution = model.preScript;
                }
                if (model.isPostScripts)
                {
                    newItem.IsAfterExecution = true;
                    newItem.AfterExecution = model.postScript;
                }

                newItem.RowCreationDate = DateTime.Now;
                newItem.RowModificationDate = DateTime.Now;
                newItem.Data_Id = Guid.NewGuid();
                await db._Update_CGLScripts.AddAsync(newItem);
                await db.SaveChangesAsync();
            }


        }
        /// <summary>
        /// DRADEVO copy of the Codex script update, with the same Id 0 single-row and partial-overwrite
        /// rules.
        /// </summary>
        private async Task UpdateScriptsInDRADEVO(Codex365DbContext db, CUF365ExportRequest model)
        {
            // Returns without touching the database when scripts are off.
            if (model.isScripts == false)
            {
                return;
            }
            // Returns early when neither the pre- nor the post-script side is requested.
            if (model.isPostScripts == false && model.isPreScripts == false)
            {
                return;
            }

            Update_DRADEVOScripts? theobject = await db._Update_DRADEVOScripts.Where(row => row.Id == 0).FirstOrDefaultAsync();

            if (theobject != null)
            {
                if (model.isPreScripts)
                {
                    theobject.IsBeforeExecution = true;
                    theobject.BeforeExecution = model.preScript;
                }
                if (model.isPostScripts)
                {
                    theobject.IsAfterExecution = true;
                    theobject.AfterExecution = model.postScript;
                }


                // The timestamp and Data_Id are refreshed each time an existing DRADEVO scripts
                // row is updated.
                theobject.RowModificationDate = DateTime.Now;
                theobject.Data_Id = Guid.NewGuid();
                await db.SaveChangesAsync();
            }
            else
            {
                Codex365DbUpdate.DRADEVO.Update.Update_DRADEVOScripts newItem = new Codex365DbUpdate.DRADEVO.Update.Update_DRADEVOScripts();
                newItem.Id = 0;

                if (model.isPreScripts)
                {
                    newItem.IsBeforeExecution = true;
                    newItem.BeforeExecution = model.preScript;
                }
                if (model.isPostScripts)
                {
                    newItem.IsAfterExecution = true;
                    newItem.AfterExecution = model.postScript;
                }

                newItem.RowCreationDate = DateTime.Now;
                newItem.RowModificationDate = DateTime.Now;
                newItem.Data_Id = Guid.NewGuid();
                await db._Update_DRADEVOScripts.AddAsync(newItem);
                await db.SaveChangesAsync();
            }


        }

        /// <summary>
        /// Writes the request's scripts only after its verification code matches the CodexUpdateId
        /// of the set's Id 0 info row. It returns 0 on success and 7 on a mismatch, in which case
        /// nothing is written. Any exception thrown while reading or writing gives 1017. WriteToCUF
        /// passes any nonzero result back to its caller unchanged.
        /// </summary>
        private async Task<int> PreprateScriptsData(int application, CUF365ExportRequest model)
        {
            try
            {
                using (var db = Codex365DbContextFactory.GetCodex365DbContext(this._dbConfiguration))
                {


                    // The same text that GetUpdateId would return: the Guid as a string, "?" when
                    // there is no info row, or "_" when the application code is unknown.
                    string verificationCode = "_";

                    if (application == 2)
                    {
                        Update_CodexInfo? record = await db._Update_CodexInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                        if (record == null)
                        {
                            verificationCode = "?";
                        }
                        else
                        {
                            verificationCode = record.CodexUpdateId.ToString();
                        }

                    }
                    if (application == 1)
                    {
                        Update_CGLInfo? record = await db._Update_CGLInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                        if (record == null)
                        {
                            verificationCode = "?";
                        }
                        else
                        {
                            verificationCode = record.CodexUpdateId.ToString();
                        }
                    }
                    else
                    if (application == 0)
                    {
                        Update_DRADEVOInfo? record = await db._Update_DRADEVOInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                        if (record == null)
                        {
                            verificationCode = "?";
                        }
                        else
                        {
                            verificationCode = record.CodexUpdateId.ToString();
                        }


                    }

                    // The codes are compared exactly, with no trimming or case folding.
                    // CheckSaveanyway, by contrast, trims and lowercases both sides before
                    // comparing.
                    if (model.verificationcode != verificationCode)
                    {
                        return 7;
                    }



                    // The scripts are written through the same context that was just used for the
                    // check, so the check and the write happen on one connection.
                    if (application == 2)
                    {
                        await this.UpdateScriptsInCodex(db, model);
                    }
                    else
                    if (application == 1)
                    {
                        await this.UpdateScriptsInCGL(db, model);
                    }
                    else
                    if (application == 0)
                    {
                        await this.UpdateScriptsInDRADEVO(db, model);
                    }
                }
            }
            catch (Exception ex)
            {
                // A thrown exception, for example from a failed save, is collapsed into code 1017
                // and the exception itself is not passed on.
                return 1017;
            }
            // 0 is also returned when the application code is unknown: the code check still runs
            // against "_", and a match leads to no script write at all.
            return 0;
        }

        /// <summary>
        /// Maps a month number from 1 to 12 to the month name written in Georgian script. Any other
        /// number falls through the switch and yields an empty string.
        /// </summary>
        private string MonthToString(int Month)
        {
            string Result = "";
            switch (Month)
            {
                case 1: Result = "იანვარი"; break;
                case 2: Result = "თებერვალი"; break;
                case 3: Result = "მარტი"; break;
                case 4: Result = "აპრილი"; break;
                case 5: Result = "მაისი"; break;
                case 6: Result = "ივნისი"; break;
                case 7: Result = "ივლისი"; break;
                case 8: Result = "აგვისტო"; break;
                case 9: Result = "სექტემბერი"; break;
                case 10: Result = "ოქტომბერი"; break;
                case 11: Result = "ნოემბერი"; break;
                case 12: Result = "დეკემბერი"; break;
            }
            return Result;
        }
        /// <summary>
        /// Formats a date as day, month name and year, separated by single spaces and without
        /// leading zeros. Day 7 of month 11 gives "7", then the month-11 name, then the year. A
        /// null date gives an empty string.
        /// </summary>
        public string DateToString(DateTime? date)
        {
            if (date == null) return "";

            DateTime dt = date!.Value;
            string res = $"{dt.Day.ToString()} {MonthToString(dt.Month)} {dt.Year.ToString()}";
            return res;
        }
        /// <summary>
        /// Builds the one-line title used in the Codex validation reports. It looks up the author
        /// and type captions by id in lists that the caller loaded beforehand, so no query runs per
        /// document. The date, author, type and number are joined with spaces.
        /// </summary>
        private string GetCodexTitleString(List<Codex365Db.Codex.Main.CodexDocumentAttributeAuthor> Authors, int AuthorId, List<Codex365Db.Codex.Main.CodexDocumentAttributeType> Types, int TypeId, DateTime? Date, int? Number)
        {
            // An id with no match yields null from FirstOrDefault, which is replaced by a single
            // space. The title therefore keeps its layout when a caption is missing.
            string author = Authors.Where(m => m.Id == AuthorId).Select(a => a.Caption.Trim()).FirstOrDefault() ?? " ";
            string type = Types.Where(m => m.Id == TypeId).Select(a => a.Caption.Trim()).FirstOrDefault() ?? " ";

            string mNumber = $"N {Number}";

            // A null number and a zero number both drop the "N" part. The validation projection
            // maps a null database number to 0, so in practice a missing number takes the zero
            // path.
            if (Number == null) mNumber = "";
            else
            if (Number == 0) mNumber = "";


            // Example: author "A", type "T" and number 15 give the formatted date, two spaces,
            // then "A T N 15". With number 0 the line ends in "A T " followed by a trailing space.
            return $"{DateToString(Date)}  {author} {type} {mNumber}";
        }
        /// <summary>
        /// The CGL counterpart of GetCodexTitleString, with the same formatting rules but taking
        /// the CGL author and type lists.
        /// </summary>
        private string GetCGLTitleString(List<Codex365Db.CGL.Main.CGLDocumentAttributeAuthor> Authors, int AuthorId, List<Codex365Db.CGL.Main.CGLDocumentAttributeType> Types, int TypeId, DateTime? Date, int? Number)
        {
            string author = Authors.Where(m => m.Id == AuthorId).Select(a => a.Caption.Trim()).FirstOrDefault() ?? " ";
            string type = Types.Where(m => m.Id == TypeId).Select(a => a.Caption.Trim()).FirstOrDefault() ?? " ";

            string mNumber = $"N {Number}";

            // Null and zero both suppress the number, as in the Codex title.
            if (Number == null) mNumber = "";
            else
            if (Number == 0) mNumber = "";


            return $"{DateToString(Date)}  {author} {type} {mNumber}";
        }
        /// <summary>
        /// DRADEVO titles have no document number, so they end right after the type.
        /// </summary>
        private string GetDRADEVOTitleString(List<Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeAuthor> Authors, int AuthorId, List<Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeType> Types, int TypeId, DateTime? Date)
        {
            // As in the other title builders, an unknown author or type id becomes a single space.
            string author = Authors.Where(m => m.Id == AuthorId).Select(a => a.Caption.Trim()).FirstOrDefault() ?? " ";
            string type = Types.Where(m => m.Id == TypeId).Select(a => a.Caption.Trim()).FirstOrDefault() ?? " ";


            return $"{DateToString(Date)}  {author} {type} ";
        }
        /// <summary>
        /// Checks the pending Codex updates against the live tables and returns a text report on
        /// the first check that fails, or "" when all pass. The checks run in this order. First,
        /// New main rows whose Id already exists in the main table. Second, Change or Delete main
        /// rows whose Id is missing from the main table. Third, New history rows whose Id already
        /// exists in the history table. Fourth, Change or Delete history rows missing from the
        /// history table. Later checks are not run once an earlier one reports.
        /// </summary>
        public async Task<string> ValidateCodex(Codex365DbContext db)
        {
            string _report = "";

            // Author and type lists are loaded once, untracked, and reused for every title line in
            // whichever report is built.
            List<Codex365Db.Codex.Main.CodexDocumentAttributeAuthor> authors = await db._CodexDocumentAttributeAuthor.AsNoTracking().ToListAsync();
            List<Codex365Db.Codex.Main.CodexDocumentAttributeType> types = await db._CodexDocumentAttributeType.AsNoTracking().ToListAsync();

            int Count;
            List<int> recordIds;
            // The ids of pending New main documents. These must not exist yet in the main table.
            List<int> newDocIds = await db._Update_CodexMainDocuments.Where(rec => rec.TODO == (int)TODOList.New).Select(s => s.Id).ToListAsync();

            // The in-memory id list is sent to the database as part of the filter, so a single
            // count covers all new ids.
            Count = await db._CodexMainDocuments.Where(w => newDocIds.Contains(w.Id)).CountAsync();
            if (Count > 0)
            {
                // The listed rows come from the main table, since these are the documents that
                // already exist there. A null date, author, type or number is replaced by a 1900
                // date or by 0 so that the projection fits the non-nullable ErrorDocumentItem
                // fields.
                List<ErrorDocumentItem> list = await db._CodexMainDocuments.Where(w => newDocIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = true, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = (int)TODOList.None }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "Codex Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== Documents are in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    // Each entry is the id, then the title line, then the caption on its own line,
                    // a blank line and a dashed separator.
                    _report = _report + $"id:{item.Id}" + GetCodexTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate, item.DocumentNumber) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                // Returning here means a report on this check alone, even when the other checks
                // would also fail.
                return _report;
            }
            //------------------------------------------------------------------------------

            Count = 0;


            // Pending Change and Delete rows must refer to documents that already exist in the
            // main table.
            recordIds = await db._Update_CodexMainDocuments.Where(rec => rec.TODO == (int)TODOList.Change || rec.TODO == (int)TODOList.Delete).Select(s => s.Id).ToListAsync();
            List<int> ErrorrecordIds = new List<int>();
            // Existence is tested with one query per id. A large pending set therefore means many
            // round trips to the database.
            foreach (var tid in recordIds)
            {
                bool cc = await db._CodexMainDocuments.Where(w => w.Id == tid).AnyAsync();
                if (cc == false)
                {
                    ErrorrecordIds.Add(tid);
                }
            }
            if (ErrorrecordIds.Count > 0)
            {
                List<ErrorDocumentItem> list = await db._Update_CodexMainDocuments.Where(w => ErrorrecordIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = true, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = s.TODO }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "Codex Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== Change and Deleted Documents are not in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + $"TODO:{item.Todo}" + GetCodexTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate, item.DocumentNumber) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }
            //------------------------------------------------------------------------------
            List<int> newHDocIds = await db._Update_CodexHistoryDocuments.Where(rec => rec.TODO == (int)TODOList.New).Select(s => s.Id).ToListAsync();
            // The same collision test as for main documents, applied to the history update table
            // and the history table.
            Count = await db._CodexHistoryDocuments.Where(w => newHDocIds.Contains(w.Id)).CountAsync();
            if (Count > 0)
            {
                // For history rows IsMainDocument is set to false, which tells these report rows
                // apart from the main-document check.
                List<ErrorDocumentItem> list = await db._CodexHistoryDocuments.Where(w => newHDocIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = false, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = (int)TODOList.None }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "Codex Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== History Documents are in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + GetCodexTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate, item.DocumentNumber) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }


            Count = 0;
            // History Change and Delete rows must match an existing history document; each id is
            // checked with its own query.
            recordIds = await db._Update_CodexHistoryDocuments.Where(rec => rec.TODO == (int)TODOList.Change || rec.TODO == (int)TODOList.Delete).Select(s => s.Id).ToListAsync();
            ErrorrecordIds = new List<int>();
            foreach (var tid in recordIds)
            {
                bool cc = await db._CodexHistoryDocuments.Where(w => w.Id == tid).AnyAsync();
                if (cc == false)
                {
                    ErrorrecordIds.Add(tid);
                }
            }
            if (ErrorrecordIds.Count > 0)
            {
                List<ErrorDocumentItem> list = await db._Update_CodexHistoryDocuments.Where(w => ErrorrecordIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = true, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = s.TODO }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "Codex Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== History Change and Deleted Documents are not in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + $" TODO:{item.Todo} " + GetCodexTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate, item.DocumentNumber) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }


            // Reaching this point means all four checks passed, so the empty string signals
            // success to ValidateUpdate and WriteToCUF.
            return _report;

        }
        /// <summary>
        /// The CGL version of the four ordered checks. New rows must not exist yet, Change and
        /// Delete rows must exist, first for main and then for history documents, and the report
        /// for the first failing check is returned.
        /// </summary>
        public async Task<string> ValidateCGL(Codex365DbContext db)
        {
            string _report = "";

            // The CGL author and type captions are loaded once for all title lines.
            List<Codex365Db.CGL.Main.CGLDocumentAttributeAuthor> authors = await db._CGLDocumentAttributeAuthor.AsNoTracking().ToListAsync();
            List<Codex365Db.CGL.Main.CGLDocumentAttributeType> types = await db._CGLDocumentAttributeType.AsNoTracking().ToListAsync();


            int Count;
            List<int> recordIds;
            // The ids of pending New CGL main documents, which must be absent from the main table.
            List<int> newDocIds = await db._Update_CGLMainDocuments.Where(rec => rec.TODO == (int)TODOList.New).Select(s => s.Id).ToListAsync();

            Count = await db._CGLMainDocuments.Where(w => newDocIds.Contains(w.Id)).CountAsync();
            if (Count > 0)
            {
                List<ErrorDocumentItem> list = await db._CGLMainDocuments.Where(w => newDocIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = true, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = (int)TODOList.None }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "CGL Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== Documents are in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + GetCGLTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate, item.DocumentNumber) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }
            //------------------------------------------------------------------------------

            Count = 0;


            // Change and Delete rows are collected so that each one can be checked for an existing
            // main document.
            recordIds = await db._Update_CGLMainDocuments.Where(rec => rec.TODO == (int)TODOList.Change || rec.TODO == (int)TODOList.Delete).Select(s => s.Id).ToListAsync();
            List<int> ErrorrecordIds = new List<int>();
            foreach (var tid in recordIds)
            {
                // One existence query per pending id.
                bool cc = await db._CGLMainDocuments.Where(w => w.Id == tid).AnyAsync();
                if (cc == false)
                {
                    ErrorrecordIds.Add(tid);
                }
            }
            if (ErrorrecordIds.Count > 0)
            {
                List<ErrorDocumentItem> list = await db._Update_CGLMainDocuments.Where(w => ErrorrecordIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = true, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = s.TODO }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "CGL Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== Change and Deleted Documents are not in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + $"TODO:{item.Todo}" + GetCGLTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate, item.DocumentNumber) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }

            // History New rows must not already be in the CGL history table.
            List<int> newHDocIds = await db._Update_CGLHistoryDocuments.Where(rec => rec.TODO == (int)TODOList.New).Select(s => s.Id).ToListAsync();
            Count = await db._CGLHistoryDocuments.Where(w => newHDocIds.Contains(w.Id)).CountAsync();
            if (Count > 0)
            {
                List<ErrorDocumentItem> list = await db._CGLHistoryDocuments.Where(w => newHDocIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = false, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = (int)TODOList.None }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "CGL Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== History Documents are in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + GetCGLTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate, item.DocumentNumber) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }


            Count = 0;
            // History Change and Delete rows must each match an existing CGL history document.
            recordIds = await db._Update_CGLHistoryDocuments.Where(rec => rec.TODO == (int)TODOList.Change || rec.TODO == (int)TODOList.Delete).Select(s => s.Id).ToListAsync();
            ErrorrecordIds = new List<int>();
            foreach (var tid in recordIds)
            {
                bool cc = await db._CGLHistoryDocuments.Where(w => w.Id == tid).AnyAsync();
                if (cc == false)
                {
                    ErrorrecordIds.Add(tid);
                }
            }
            if (ErrorrecordIds.Count > 0)
            {
                List<ErrorDocumentItem> list = await db._Update_CGLHistoryDocuments.Where(w => ErrorrecordIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = true, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = s.TODO }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "CGL Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== History Change and Deleted Documents are not in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + $"TODO:{item.Todo}" + GetCGLTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate, item.DocumentNumber) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }


            // An empty report means every CGL check passed.
            return _report;

        }
        /// <summary>
        /// DRADEVO copy of ValidateCodex, with the same order of checks. Its report titles leave out
        /// the document number.
        /// </summary>
        public async Task<string> ValidateDRADEVO(Codex365DbContext db)
        {
            string _report = "";

            // The DRADEVO caption lists are loaded once and used by GetDRADEVOTitleString for
            // every report line.
            List<Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeAuthor> authors = await db._DRADEVODocumentAttributeAuthor.AsNoTracking().ToListAsync();
            List<Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeType> types = await db._DRADEVODocumentAttributeType.AsNoTracking().ToListAsync();


            int Count;
            List<int> recordIds;
            // The ids of pending New DRADEVO main documents.
            List<int> newDocIds = await db._Update_DRADEVOMainDocuments.Where(rec => rec.TODO == (int)TODOList.New).Select(s => s.Id).ToListAsync();

            // Any overlap with the live main table triggers the first report.
            Count = await db._DRADEVOMainDocuments.Where(w => newDocIds.Contains(w.Id)).CountAsync();
            if (Count > 0)
            {
                List<ErrorDocumentItem> list = await db._DRADEVOMainDocuments.Where(w => newDocIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = true, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = (int)TODOList.None }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "DRADEVO Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== Documents are in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + GetDRADEVOTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }
            //------------------------------------------------------------------------------

            Count = 0;


            // Pending Change and Delete rows, checked one by one against the main table.
            recordIds = await db._Update_DRADEVOMainDocuments.Where(rec => rec.TODO == (int)TODOList.Change || rec.TODO == (int)TODOList.Delete).Select(s => s.Id).ToListAsync();
            List<int> ErrorrecordIds = new List<int>();
            foreach (var tid in recordIds)
            {
                bool cc = await db._DRADEVOMainDocuments.Where(w => w.Id == tid).AnyAsync();
                if (cc == false)
                {
                    ErrorrecordIds.Add(tid);
                }
            }
            if (ErrorrecordIds.Count > 0)
            {
                List<ErrorDocumentItem> list = await db._Update_DRADEVOMainDocuments.Where(w => ErrorrecordIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = true, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = s.TODO }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "DRADEVO Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== Change and Deleted Documents are not in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + $"TODO:{item.Todo}" + GetDRADEVOTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }

            // History New rows must not already exist in the DRADEVO history table.
            List<int> newHDocIds = await db._Update_DRADEVOHistoryDocuments.Where(rec => rec.TODO == (int)TODOList.New).Select(s => s.Id).ToListAsync();
            Count = await db._DRADEVOHistoryDocuments.Where(w => newHDocIds.Contains(w.Id)).CountAsync();
            if (Count > 0)
            {
                List<ErrorDocumentItem> list = await db._DRADEVOHistoryDocuments.Where(w => newHDocIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = false, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = (int)TODOList.None }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "DRADEVO Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== History Documents are in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + GetDRADEVOTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }


            Count = 0;
            // History Change and Delete rows must exist in the DRADEVO history table.
            recordIds = await db._Update_DRADEVOHistoryDocuments.Where(rec => rec.TODO == (int)TODOList.Change || rec.TODO == (int)TODOList.Delete).Select(s => s.Id).ToListAsync();
            ErrorrecordIds = new List<int>();
            foreach (var tid in recordIds)
            {
                bool cc = await db._DRADEVOHistoryDocuments.Where(w => w.Id == tid).AnyAsync();
                if (cc == false)
                {
                    ErrorrecordIds.Add(tid);
                }
            }
            if (ErrorrecordIds.Count > 0)
            {
                List<ErrorDocumentItem> list = await db._Update_DRADEVOHistoryDocuments.Where(w => ErrorrecordIds.Contains(w.Id)).Select(s => new ErrorDocumentItem { IsMainDocument = true, Id = s.Id, Caption = s.Caption, DocumentDate = s.DocumentDate ?? new DateTime(1900, 1, 1), DocumentAuthorId = s.DocumentAuthorId ?? 0, DocumentTypeId = s.DocumentTypeId ?? 0, DocumentNumber = s.DocumentNumber ?? 0, DocumentStatus = s.DocumentStatus, Todo = s.TODO }).ToListAsync();

                //------------------------------------------------------------------------------
                // Getting errors
                //------------------------------------------------------------------------------
                _report = _report + "DRADEVO Update problems !!!" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + $"== Report Generation Date {DateTime.Now} " + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                _report = _report + "== History Change and Deleted Documents are not in the main database" + Environment.NewLine;
                _report = _report + "===============================================================================" + Environment.NewLine;
                foreach (var item in list)
                {
                    _report = _report + $"id:{item.Id}" + $"TODO:{item.Todo}" + GetDRADEVOTitleString(authors, item.DocumentAuthorId, types, item.DocumentTypeId, item.DocumentDate) + Environment.NewLine;
                    _report = _report + item.Caption + Environment.NewLine;
                    _report = _report + Environment.NewLine;
                    _report = _report + "-----------------------------------------------------------------------------------" + Environment.NewLine;
                }

                return _report;
            }


            // An empty string is returned when no check found a problem.
            return _report;

        }
        /// <summary>
        /// Opens one context and runs the full validation for the chosen set. It returns that set's
        /// report, or "" when everything is consistent. An application code outside 0 to 2 also
        /// returns "", so it counts as passing.
        /// </summary>
        public async Task<string> ValidateUpdate(int application)
        {
            string _report = "";



            using (var db = Codex365DbContextFactory.GetCodex365DbContext(this._dbConfiguration))
            {
                if (application == 2)
                {
                    string res = await this.ValidateCodex(db);
                    _report = res;

                }
                if (application == 1)
                {
                    string res = await this.ValidateCGL(db);
                    _report = res;
                }
                if (application == 0)
                {
                    string res = await this.ValidateDRADEVO(db);
                    _report = res;
                }

            }


            return _report;
        }
        /// <summary>
        /// A yes-or-no readiness check for Codex. It passes only when an info row and a summary row
        /// both exist, the summary's MainQuantity equals the info row's RunOnDbDocumentQuantity,
        /// and the info row's CodexUpdateId does not yet appear in the update trace table.
        /// </summary>
        public async Task<bool> ValidateCodex_NL(Codex365DbContext db)
        {


            // This takes the first info row without filtering on Id 0, unlike the lookups
            // elsewhere in this class.
            Update_CodexInfo? update_record = await db._Update_CodexInformation.FirstOrDefaultAsync();

            if (update_record == null)
            {
                return false;
            }

            CodexSummary? codexsummary = await db._CodexSummary.FirstOrDefaultAsync();

            if (codexsummary == null)
            {
                return false;
            }


            // A null quantity becomes -1, so it cannot equal a real document count and the check
            // fails. Example: summary 1500 and stored 1500 pass; summary 1500 and stored 1200
            // fail.
            int documents = update_record.RunOnDbDocumentQuantity ?? -1;

            if (codexsummary.MainQuantity != documents)
            {
                return false;
            }



            Guid update_guid = update_record.CodexUpdateId;
            // A trace entry carrying this update's id means it was already applied, so the check
            // returns false.
            bool alreadyApplied = await db._CodexUpdateTrace.Where(w => w.UpdateId == update_guid).AnyAsync();

            if (alreadyApplied)
            {
                return false;
            }

            return true;

        }
        /// <summary>
        /// The CGL readiness check. It requires an info row, a summary whose MainQuantity equals
        /// the stored quantity, and no trace entry for the info row's update id.
        /// </summary>
        public async Task<bool> ValidateCGL_NL(Codex365DbContext db)
        {


            Update_CGLInfo? update_record = await db._Update_CGLInformation.FirstOrDefaultAsync();

            if (update_record == null)
            {
                return false;
            }

            CGLSummary? cglsummary = await db._CGLSummary.FirstOrDefaultAsync();

            if (cglsummary == null)
            {
                return false;
            }


            // A null stored quantity becomes -1, which makes the comparison with MainQuantity
            // fail.
            int documents = update_record.RunOnDbDocumentQuantity ?? -1;

            if (cglsummary.MainQuantity != documents)
            {
                return false;
            }



            Guid update_guid = update_record.CodexUpdateId;
            // A matching row in the CGL trace table marks the update as already applied.
            bool alreadyApplied = await db._CGLUpdateTrace.Where(w => w.UpdateId == update_guid).AnyAsync();

            if (alreadyApplied)
            {
                return false;
            }

            return true;

        }
        /// <summary>
        /// The DRADEVO readiness check, with the same three conditions as the Codex and CGL checks.
        /// </summary>
        public async Task<bool> ValidateDRADEVO_NL(Codex365DbContext db)
        {


            Update_DRADEVOInfo? update_record = await db._Update_DRADEVOInformation.FirstOrDefaultAsync();

            if (update_record == null)
            {
                return false;
            }

            DRADEVOSummary? icgsummary = await db._DRADEVOSummary.FirstOrDefaultAsync();

            if (icgsummary == null)
            {
                return false;
            }


            // Once again, a missing quantity maps to -1 and causes a mismatch.
            int documents = update_record.RunOnDbDocumentQuantity ?? -1;

            if (icgsummary.MainQuantity != documents)
            {
                return false;
            }



            Guid update_guid = update_record.CodexUpdateId;
            // The DRADEVO trace table is searched for this update id.
            bool alreadyApplied = await db._DRADEVOUpdateTrace.Where(w => w.UpdateId == update_guid).AnyAsync();

            if (alreadyApplied)
            {
                return false;
            }

            return true;

        }
        /// <summary>
        /// Opens a context and runs the readiness check for the chosen set. An application code
        /// outside 0 to 2 leaves isok at false.
        /// </summary>
        public async Task<bool> ValidateUpdate_NL(int application)
        {

            bool isok = false;

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(this._dbConfiguration))
            {
                if (application == 2)
                {
                    bool res = await this.ValidateCodex_NL(db);
                    isok = res;

                }
                if (application == 1)
                {
                    bool res = await this.ValidateCGL_NL(db);
                    isok = res;
                }
                if (application == 0)
                {
                    bool res = await this.ValidateDRADEVO_NL(db);
                    isok = res;
                }
            }


            return isok;
        }
        /// <summary>
        /// Accepts a save-anyway request only when its verification code matches the CodexUpdateId
        /// text of the set's Id 0 info row. Surrounding whitespace and letter case are ignored on
        /// both sides. Any exception returns false, which WriteToCUF turns into code 5.
        /// </summary>
        private async Task<bool> CheckSaveanyway(int application, CUF365ExportRequest model)
        {
            bool result = false;
            try
            {
                using (var db = Codex365DbContextFactory.GetCodex365DbContext(this._dbConfiguration))
                {

                    // Holds the same values as GetUpdateId: the Guid text, "?" for a missing row,
                    // or "_" for an unknown application code.
                    string verificationCode = "_";

                    if (application == 2)
                    {
                        Update_CodexInfo? record = await db._Update_CodexInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                        if (record == null)
                        {
                            verificationCode = "?";
                        }
                        else
                        {
                            verificationCode = record.CodexUpdateId.ToString();
                        }

                    }
                    if (application == 1)
                    {
                        Update_CGLInfo? record = await db._Update_CGLInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                        if (record == null)
                        {
                            verificationCode = "?";
                        }
                        else
                        {
                            verificationCode = record.CodexUpdateId.ToString();
                        }
                    }
                    else
                    if (application == 0)
                    {
                        Update_DRADEVOInfo? record = await db._Update_DRADEVOInformation.Where(rec => rec.Id == 0).FirstOrDefaultAsync();

                        if (record == null)
                        {
                            verificationCode = "?";
                        }
                        else
                        {
                            verificationCode = record.CodexUpdateId.ToString();
                        }


                    }


                    //---------------
                    if (model.verificationcode.Trim().ToLower() == verificationCode.Trim().ToLower())
                    {
                        // Example: a request code "  ABC" matches a stored "abc " because both
                        // sides are trimmed and lowercased before comparing.
                        return true;
                    }

                }
            }
            catch (Exception ex)
            {

                return false;
            }

            // result is never changed from false, so any mismatch ends here with false.
            return result;
        }
        /// <summary>
        /// Runs a complete export and returns a code. It returns 20 when there are no pending
        /// updates, 4 when an update process is running, 8 for an unknown application and 9 when no
        /// range can be built. It returns 1 when the file exists and overwriting is off, 1021 when
        /// the info row write fails, and the script stage's own code when that fails. Save-anyway
        /// requests with a wrong code get 5, a failed validation gets 55, and the final result is 0
        /// after a successful export or 1023 otherwise.
        /// </summary>
        public async Task<int> WriteToCUF(int application, CUF365ExportRequest model, ILogger logger = null)
        {

            // IsEmpty returns true when the update table has no rows. Despite the variable name,
            // code 20 is therefore returned when there is nothing to export.
            bool hasData = await this.IsEmpty(application);

            if (hasData)
            {
                return 20;
            }

            // A process-wide static flag. No export starts while it reports that an update process
            // is running.
            if (Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateProcessRunning)
            {
                return 4;
            }

            // The export flag is set before the prefix and range checks, so it is already true
            // when those checks return early.
            Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning = true;
            string prefix = this.GetUpdateFilePrefix(application);

            if (prefix == "")
            {
                { return 8; }
            }

            string documentrange = await this.GetDocumentRangeAsync(application);
            if (documentrange == "")
            {
                return 9;
            }

            // Example: prefix CC365 and range "100-103" give "CC365[100-103].cuf365". A
            // save-anyway request gives "CC365[100-103]_unsafe.cuf365" instead.
            string filename = prefix + "[" + documentrange + "].cuf365";
            if (model.saveAnyway)
            {
                filename = prefix + "[" + documentrange + "]_unsafe.cuf365";
            }
            // The file is placed in the folder given by the request's cuf365fullpath.
            string fullfilename = Path.Combine(model.cuf365fullpath, filename);

            // With overwrite equal to 0 an existing file stops the export. Any other value lets
            // CUF365PGIO replace the file.
            if (File.Exists(fullfilename) && model.overwrite == 0)
            {
                return 1;
            }

            // The info row is written before the scripts and the validation. Its new state and
            // quantity therefore stay saved even if a later step returns 5, 7 or 55.
            bool isOkPrePareData = await this.PrepratePreData(application, model);

            if (isOkPrePareData == false)
            {
                return 1021;
            }

            // The script stage runs only when scripts are enabled and at least one side is
            // requested; otherwise it is skipped entirely.
            if (model.isScripts)
            {
                if (model.isPostScripts || model.isPreScripts)
                {
                    int scriptsResult = await this.PreprateScriptsData(application, model);
                    if (scriptsResult != 0)
                    {
                        return scriptsResult;
                    }


                }
            }

            // With saveAnyway the code check below replaces the full validation. A wrong code
            // stops the export with 5 before any file is written.
            bool isSaveAnyway = false;
            if (model.saveAnyway)
            {
                bool isOK = await this.CheckSaveanyway(application, model);

                if (isOK == true)
                {
                    isSaveAnyway = true;
                }
                else
                {
                    return 5;
                }
            }

            // Full validation runs for ordinary exports. Any non-empty report stops the export
            // with 55, and the report text itself is not returned to the caller.
            if (isSaveAnyway == false)
            {
                string validateResult = await this.ValidateUpdate(application);

                if (validateResult != "")
                {
                    return 55;
                }
            }



            // The exporter gets the target path, the application code, a fresh read-write
            // connection string and the caller's logger.
            var pgio = new CUF365PGIO(fullfilename, application, this._dataAccess.GetCodex365_ConnectionString_ReadWrite(), logger);
            // The empty update file is created first, and then the export from the database fills
            // it.
            pgio.CreateEmptyCUF365Update(true);
            bool isExported = pgio.ExportFromDatabaseToCUF365();

            // Only the exporter's success flag decides between 0 and 1023.
            if (isExported)
            {
                return 0;
            }
            else
            {
                return 1023;
            }


        }
        /// <summary>
        /// Imports a `.cuf365` file synchronously. It returns 4 without reading anything while an
        /// update process is running. Otherwise it sets the export/import flag and returns
        /// CUF365PGIO's import result unchanged.
        /// </summary>
        public int ReadFromCUF(int application, CUF365ImportRequest model, ILogger logger = null)
        {

            if (Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateProcessRunning)
            {
                return 4;
            }

            Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning = true;
            // The exporter is given no logger here, so the logger argument of this method has no
            // effect on the import.
            var pgio = new CUF365PGIO(model.cuf365fullpath, application, this._dataAccess.GetCodex365_ConnectionString_ReadWrite(), null);
            int response = pgio.ReadFromCUF365ToDatabase();
            return response;
        }
        /// <summary>
        /// One row of a validation report, built from a main, history or update table by the
        /// projections in the Validate* methods. Its non-nullable fields hold the defaults those
        /// projections substitute, such as a 1900 date or 0, when the database value is null.
        /// </summary>
        internal class ErrorDocumentItem
        {
            /// <summary>
            /// Set to true by the main-document checks and by the Change/Delete history
            /// projections, and to false by the New-history collision checks.
            /// </summary>
            public bool IsMainDocument { set; get; }
            public int Id { set; get; }
            public int HistoryId { set; get; }
            public string Caption { set; get; }
            public DateTime DocumentDate { set; get; }
            public int DocumentAuthorId { set; get; }
            public int DocumentTypeId { set; get; }
            public int DocumentNumber { set; get; }
            public int DocumentStatus { set; get; }
            public int Todo { set; get; }

        }

        #endregion
    }


}
