/*
 * Applies a package update to the local Codex 365 database for the selected application module.
 * Process picks a pipeline from _application. The CGL and DRADEVO pipelines call the same generic
 * steps in the same order and differ only in the entity types they pass. Each step returns a
 * nullable int where 0 means continue; the first non-zero value ends the run and is returned, with
 * null mapped to -1. The run passes a gate check, pre-execute scripts and a version check,
 * refreshes system and attribute tables, updates history and main documents, then the summary and
 * post-execute scripts, and ends with the update trace and full-text indexes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Codex.Codex365.ApplicationState;
using Calnero.Database;
using Codex365Db.BaseEntities.Main;
using Codex365Db.Codex.Main;
using Codex365Domain.Codex365BaseEntities.Update._BaseEntities;
using Codex365Update.BaseEntities.Main;
using CodexLocalUpdateServices.DataAccess.Updater;
using Codex365DbUpdate.CGL.History;
using Codex365DbUpdate.CGL.Main;
using Codex365DbUpdate.CGL.Main.Main;
using Codex365DbUpdate.CGL.Update;
using Codex365DbUpdate.DRADEVO.History;
using Codex365DbUpdate.DRADEVO.Main;
using Codex365DbUpdate.DRADEVO.Update;
using Codex365Db.CGL.History;
using Codex365Db.CGL.Main;
using Codex365Db.DRADEVO.History;
using Codex365Db.DRADEVO.Main;
using Serilog.Events;
using Codex365Data.Enums;
using Microsoft.EntityFrameworkCore;

namespace CodexLocalUpdateServices.DataAccess.Updater
{
    public partial class AppCodex365Updater
    {
        /// <summary>
        /// Returns 0 after the whole pipeline, 1024 when the gate check rejects the package, -2 on
        /// any exception, or else the first non-zero code returned by a later step.
        /// </summary>
        private async Task<int> ProcessCGL(Codex365DbContext db)
        {
            try
            {
                // The initial -1 is never read, because the first awaited call overwrites it.
                int? res = -1;

                res = await CheckIfUpdateShouldRun<CGLMainDocument, CGLSummary, Update_CGLInfo, CGLUpdateTrace>(db).ConfigureAwait(false);
                // Every non-zero gate result collapses into 1024, including -2 for an already
                // traced package. Callers therefore cannot tell a missing info row from a package
                // that already ran.
                if (res != 0) { return 1024; } //changes are not available, no need for any changes

                res = await CheckPreExecute<Update_CGLScripts, CGLSummary>(db).ConfigureAwait(false);
                // This guard follows every step: a null code becomes -1 through the
                // null-coalescing operator, so null gives -1 and 7 gives 7.
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await CheckDbVersion<Update_CGLInfo, CGLSummary>(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                // update system tables
                res = await UpdateSystemTable_Applications(db).ConfigureAwait(false);
                // System tables are refreshed before any attribute table, and attribute tables
                // before history and main documents, so the later document steps run only after
                // all of these returned 0.
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_Configuration(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_Cryptography(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_DocumentEncoding(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_DocumentFormats(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_Languages(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_OfficeApp(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_DbInformation(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                //attribute tables
                res = await UpdateAttributeTable<CGLDocumentAttributeAuthor, Update_CGLDocumentAttributeAuthor>(db, (int)DocumentAttribute.Authors).ConfigureAwait(false);
                // Each attribute call pairs the local entity with its Update_ source type and
                // passes the DocumentAttribute value, cast to int, as the attribute kind.
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateAttributeTable<CGLDocumentAttributeType, Update_CGLDocumentAttributeType>(db, (int)DocumentAttribute.Type).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await UpdateAttributeTable<CGLDocumentAttributeSubject, Update_CGLDocumentAttributeSubject>(db, (int)DocumentAttribute.Subject).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await UpdateAttributeTable<CGLDocumentAttributeWords, Update_CGLDocumentAttributeWords>(db, (int)DocumentAttribute.Words).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await UpdateAttributeTable<CGLDocumentAttributeStatus, Update_CGLDocumentAttributeStatus>(db, (int)DocumentAttribute.Status).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await UpdateAttributeTable<CGLDocumentAttributeCategory, Update_CGLDocumentAttributeCategory>(db, (int)DocumentAttribute.Category).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateAttributeTable<CGLDocumentAttributeReserved, Update_CGLDocumentAttributeReserved>(db, (int)DocumentAttribute.Reserved).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);



                //**** we have all we need to process main documents

                //processing Main Document History
                res = await UpdateHistoryDocuments<CGLHistoryDocument, Update_CGLHistoryDocument>(db).ConfigureAwait(false);
                // History documents are updated before UpdateBinding, which takes the history type
                // as a type argument next to the main document type.
                if (res != 0) return Convert.ToInt32(res ?? -1);

                //updating data finally

                //&& Main Documents all fields
                res = await UpdateBinding<CGLMainDocument, CGLHistoryDocument, Update_CGLMainDocument>(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                // The summary step is reached only after UpdateBinding returned 0.
                res = await UpdateMainDocumentsSummaryAfterSuccessUpdate<CGLSummary, Update_CGLInfo, CGLMainDocument, CGLHistoryDocument>(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await CheckPostExecute<Update_CGLScripts, CGLSummary>(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                // The trace is written last. CheckIfUpdateShouldRun returns -2 when a trace with
                // the package's CodexUpdateId exists, so a run that stops at any earlier step
                // leaves no trace, and the same package passes that check again next time. The
                // code returned here does not affect the method's result.
                res = await InsertUpdateTraceUpdate_Information<Update_CGLInfo, CGLUpdateTrace>(db).ConfigureAwait(false);

                // An exception thrown here still lands in the catch and yields -2, even though the
                // trace step has already run.
                await UpdateFullTextIndexses(db);
            }
            catch (Exception e)
            {
                // The module tag in brackets separates CGL entries from DRADEVO entries in both
                // logs. Only one level of inner exception message is appended.
                string message = "Codex 365 Update [CGL] : " + e.Message;
                if (e.InnerException != null)
                {
                    message = message + " " + e.InnerException?.Message;
                }

                Serilog.Log.Write(LogEventLevel.Error, message);
                CodexLUSApplicationLogger.logger.WriteInLog(message, 0, true);

                // Callers never see the gate check's own -2 because it becomes 1024, so -2 from
                // this method always means an exception.
                return -2;
            }
            
            return (0);
        }

        /// <summary>
        /// Does the same steps in the same order as ProcessCGL, using the DRADEVO entity types. The
        /// same return codes apply.
        /// </summary>
        private async Task<int> ProcessDRADEVO(Codex365DbContext db)
        {
            // res sits outside the try here, unlike in ProcessCGL; the catch still returns -2
            // without reading it.
            int? res = -1;
            try
            {
                res = await CheckIfUpdateShouldRun<DRADEVOMainDocument, DRADEVOSummary, Update_DRADEVOInfo, DRADEVOUpdateTrace>(db).ConfigureAwait(false);
                // As in ProcessCGL, any non-zero gate result, including -2 for an already traced
                // package, becomes 1024.
                if (res != 0) { return 1024; } //changes are not available, no need for any changes

                res = await CheckPreExecute<Update_DRADEVOScripts, DRADEVOSummary>(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await CheckDbVersion<Update_DRADEVOInfo, DRADEVOSummary>(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                // update system tables
                res = await UpdateSystemTable_Applications(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_Configuration(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_Cryptography(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_DocumentEncoding(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_DocumentFormats(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_Languages(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_OfficeApp(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateSystemTable_DbInformation(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                //attribute tables
                res = await UpdateAttributeTable<DRADEVODocumentAttributeAuthor, Update_DRADEVODocumentAttributeAuthor>(db, (int)DocumentAttribute.Authors).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateAttributeTable<DRADEVODocumentAttributeType, Update_DRADEVODocumentAttributeType>(db, (int)DocumentAttribute.Type).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await UpdateAttributeTable<DRADEVODocumentAttributeSubject, Update_DRADEVODocumentAttributeSubject>(db, (int)DocumentAttribute.Subject).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await UpdateAttributeTable<DRADEVODocumentAttributeWords, Update_DRADEVODocumentAttributeWords>(db, (int)DocumentAttribute.Words).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await UpdateAttributeTable<DRADEVODocumentAttributeStatus, Update_DRADEVODocumentAttributeStatus>(db, (int)DocumentAttribute.Status).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await UpdateAttributeTable<DRADEVODocumentAttributeCategory, Update_DRADEVODocumentAttributeCategory>(db, (int)DocumentAttribute.Category).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateAttributeTable<DRADEVODocumentAttributeReserved, Update_DRADEVODocumentAttributeReserved>(db, (int)DocumentAttribute.Reserved).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);



                //**** we have all we need to process main documents

                //processing Main Document History

                res = await UpdateHistoryDocuments<DRADEVOHistoryDocument, Update_DRADEVOHistoryDocument>(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                //updating data finally

                //&& Main Documents all fields
                res = await UpdateBinding<DRADEVOMainDocument, DRADEVOHistoryDocument, Update_DRADEVOMainDocument>(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);

                res = await UpdateMainDocumentsSummaryAfterSuccessUpdate<DRADEVOSummary, Update_DRADEVOInfo, DRADEVOMainDocument, DRADEVOHistoryDocument>(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await CheckPostExecute<Update_DRADEVOScripts, DRADEVOSummary>(db).ConfigureAwait(false);
                if (res != 0) return Convert.ToInt32(res ?? -1);


                res = await InsertUpdateTraceUpdate_Information<Update_DRADEVOInfo, DRADEVOUpdateTrace>(db).ConfigureAwait(false);

                await UpdateFullTextIndexses(db);
            }
            catch (Exception e)
            {
                string message = "Codex 365 Update [DRADEVO] : " + e.Message;
                if (e.InnerException != null)
                {
                    message = message + " " + e.InnerException?.Message;
                }

                Serilog.Log.Write(LogEventLevel.Error, message);
                CodexLUSApplicationLogger.logger.WriteInLog(message, 0, true);

                // The same -2 exception code as ProcessCGL, after logging with the DRADEVO tag.
                return -2;
            }

            return (0);
        }

        /// <summary>
        /// Dispatches on _application. Any value other than Codeks365, CGL or DRADEVO returns -255
        /// without touching the database.
        /// </summary>
        public async Task<int> Process()
        {
            // The checks are separate ifs that each return, so only the first matching module
            // runs, always with the shared codex365DbContext field.
            if (_application == (int)ApplicationModules.Codeks365) // codex package update
            {
                return await ProcessCodex(codex365DbContext).ConfigureAwait(false);
                
            }

            if (_application == (int)ApplicationModules.CGL) // CGL package update
            {
                return await ProcessCGL(codex365DbContext).ConfigureAwait(false);
            }


            if (_application == (int)ApplicationModules.DRADEVO) // DRADEVO package update
            {
                return await ProcessDRADEVO(codex365DbContext).ConfigureAwait(false);

            }

            // -255 is distinct from every pipeline code, so callers can spot an unsupported module
            // value.
            return -255;
        }


        /// <summary>
        /// Gate check: returns 0 when the package fits this database, -1 when it does not or when
        /// required rows are missing, and -2 when a trace for the package already exists.
        /// </summary>
        private async Task<int> CheckIfUpdateShouldRun<MainDocumentTable, MainSummaryTable, UpdateInfoTable, UpdateTraceTable>(Codex365DbContext db)
             where MainDocumentTable : MainDocumentBase
             where MainSummaryTable : SummaryBase
             where UpdateInfoTable : Codex365DbUpdate.Codex365BaseEntities.Update.Package.Update_InformationBase
             where UpdateTraceTable : UpdateTraceBase
        {

            //checking if package was not processed before - if exist and defined DocumanetNumber was processed
            var zrow = await db.Set<UpdateInfoTable>().AsNoTracking().Where(w => w.Id == 0).FirstOrDefaultAsync();
            // Both control rows are the ones with Id 0; the package info row is read without
            // tracking, the summary row with tracking.
            if (zrow == null) return -1;

            var row_summary = await db.Set<MainSummaryTable>().Where(w => w.Id == 0).FirstOrDefaultAsync();
            if (row_summary == null) return -1;

            //checking if trace exists if not package was partial processed - reprocess 
            if (await db.Set<UpdateTraceTable>().Where(w => w.UpdateId.ToString().ToLower() == zrow.CodexUpdateId.ToString().ToLower()).CountAsync() != 0) return -2;

            // Reaching here means no trace matched CodexUpdateId, compared as lowercase strings. A
            // null or zero expected document count rejects the package outright.
            if (zrow.RunOnDbDocumentQuantity == null || zrow.RunOnDbDocumentQuantity == 0) return -1;

            // Example: RunOnDbDocumentQuantity 500 against 499 main document rows returns -1, and
            // the caller then returns 1024.
            if (await db.Set<MainDocumentTable>().CountAsync() != zrow.RunOnDbDocumentQuantity) return -1;

            // RunOnCodexUpdateId is compared as a trimmed lowercase string with GUID_f and GUID_0;
            // either match accepts the package whatever the summary's LastUpdate holds.
            if (zrow.RunOnCodexUpdateId.ToString().Trim().ToLower()  == GUID_f || zrow.RunOnCodexUpdateId.ToString().Trim().ToLower()  == GUID_0) // run on everything
            {
                return 0;
            }

            // A summary LastUpdate equal to GUID_f or GUID_0 also accepts the package, whatever
            // RunOnCodexUpdateId holds.
            if (row_summary.LastUpdate.ToString().Trim().ToLower()  == GUID_f || row_summary.LastUpdate.ToString().Trim().ToLower()  == GUID_0)
            {
                return 0;
            }

            // Otherwise the package applies only when the summary's LastUpdate equals the
            // package's RunOnCodexUpdateId, ignoring case and surrounding whitespace.
            if (row_summary.LastUpdate.ToString().ToLower().Trim() == zrow.RunOnCodexUpdateId.ToString().ToLower().Trim())
            {
                return 0;
            }

            // Any other pairing of LastUpdate and RunOnCodexUpdateId rejects the package with -1.
            return -1;
        }

#pragma warning restore CS1591

    }
}
