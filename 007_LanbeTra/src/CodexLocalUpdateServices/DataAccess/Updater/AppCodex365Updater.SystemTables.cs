#nullable disable

using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace CodexLocalUpdateServices.DataAccess.Updater;

public partial class AppCodex365Updater
{


    private async System.Threading.Tasks.Task<int> UpdateSystemTable_DocumentEncoding(Calnero.Database.Codex365DbContext db)
    {
        // AsNoTracking keeps the staging rows out of the change tracker, so the SaveChangesAsync
        // calls below write only the live entities.
        var listUpdate = await db._update_codex365DocumentEncoding.AsNoTracking().ToListAsync();

        foreach (var update_item in listUpdate)
        {
            // For NONE the live row must already exist, and it is rewritten only when its Data_Id
            // changed.
            if (update_item.TODO == (int)Codex365DbUpdate.ProcessUpdate.UpdateActions_e.NONE)
            {
                // The live row is loaded with tracking, so whatever the assign call changes on it
                // is picked up by SaveChangesAsync.
                var t = await db._codex365DocumentEncoding
                    .Where(w => w.DocumentEncodingId == update_item.DocumentEncodingId)
                    .FirstOrDefaultAsync();

                if (t == null)
                    return -1;

                // Compares the lowercase text of both Data_Id values, so values that differ only
                // in letter case, such as ABC and abc, count as equal and nothing is written.
                if (t.Data_Id.ToString().ToLower() != update_item.Data_Id.ToString().ToLower())
                {
                    t.AssignUpdateCodex365DocumentEncoding(update_item, false);
                    await db.SaveChangesAsync();
                }
            }

            // For INSERT the key must be absent. A count of 1 or more stops the whole method with
            // -2 rather than overwriting the existing row.
            if (update_item.TODO == (int)Codex365DbUpdate.ProcessUpdate.UpdateActions_e.INSERT)
            {
                var count = await db._codex365DocumentEncoding
                    .Where(w => w.DocumentEncodingId == update_item.DocumentEncodingId)
                    .CountAsync();

                if (count != 0)
                    return -2;

                var new_t = new Codex365Db.System.Codex365DocumentEncoding();

                new_t.AssignUpdateCodex365DocumentEncoding(update_item, true);
                // Set after the assign call, so this value is the one saved whatever the assign
                // call left there. DateTime.Now is the local time of the machine running the
                // update, not UTC.
                new_t.RowCreationDate = DateTime.Now;

                await db._codex365DocumentEncoding.AddAsync(new_t);
                await db.SaveChangesAsync();
            }
        }

        // Reached only after every staged row was handled; an empty staging table also yields 0.
        return 0;
    }



    /// <summary>
    /// Same steps and return codes as UpdateSystemTable_DocumentEncoding, applied to document
    /// formats keyed by DocumentFormatId.
    /// </summary>
    private async System.Threading.Tasks.Task<int> UpdateSystemTable_DocumentFormats(Calnero.Database.Codex365DbContext db)
    {
        var listUpdate = await db._update_codex365DocumentFormats.AsNoTracking().ToListAsync();

        foreach (var update_item in listUpdate)
        {
            if (update_item.TODO == (int)Codex365DbUpdate.ProcessUpdate.UpdateActions_e.NONE)
            {
                var t = await db._codex365DocumentFormats
                    .Where(w => w.DocumentFormatId == update_item.DocumentFormatId)
                    .FirstOrDefaultAsync();

                if (t == null)
                    return -1;

                if (t.Data_Id.ToString().ToLower() != update_item.Data_Id.ToString().ToLower())
                {
                    t.AssignUpdateCodex365DocumentFormat(update_item, false);
                    await db.SaveChangesAsync();
                }
            }

            if (update_item.TODO == (int)Codex365DbUpdate.ProcessUpdate.UpdateActions_e.INSERT)
            {
                var count = await db._codex365DocumentFormats
                    .Where(w => w.DocumentFormatId == update_item.DocumentFormatId)
                    .CountAsync();

                if (count != 0)
                    return -2;

                var new_t = new Codex365Db.System.Codex365DocumentFormat();

                new_t.AssignUpdateCodex365DocumentFormat(update_item, true);
                new_t.RowCreationDate = DateTime.Now;

                await db._codex365DocumentFormats.AddAsync(new_t);
                await db.SaveChangesAsync();
            }
        }

        return 0;
    }



    /// <summary>
    /// Same steps and return codes as UpdateSystemTable_DocumentEncoding, applied to languages
    /// keyed by LanguageId.
    /// </summary>
    private async System.Threading.Tasks.Task<int> UpdateSystemTable_Languages(Calnero.Database.Codex365DbContext db)
    {
        var listUpdate = await db._update_codex365Languages.AsNoTracking().ToListAsync();

        foreach (var update_item in listUpdate)
        {
            if (update_item.TODO == (int)Codex365DbUpdate.ProcessUpdate.UpdateActions_e.NONE)
            {
                var t = await db._codex365Languages
                    .Where(w => w.LanguageId == update_item.LanguageId)
                    .FirstOrDefaultAsync();

                if (t == null)
                    return -1;

                if (t.Data_Id.ToString().ToLower() != update_item.Data_Id.ToString().ToLower())
                {
                    t.AssignUpdateCodex365Language(update_item, false);
                    await db.SaveChangesAsync();
                }
            }

            if (update_item.TODO == (int)Codex365DbUpdate.ProcessUpdate.UpdateActions_e.INSERT)
            {
                var count = await db._codex365Languages
                    .Where(w => w.LanguageId == update_item.LanguageId)
                    .CountAsync();

                if (count != 0)
                    return -2;

                var new_t = new Codex365Db.System.Codex365Language();

                new_t.AssignUpdateCodex365Language(update_item, true);
                new_t.RowCreationDate = DateTime.Now;

                await db._codex365Languages.AddAsync(new_t);
                await db.SaveChangesAsync();
            }
        }

        return 0;
    }



    /// <summary>
    /// Same steps and return codes as UpdateSystemTable_DocumentEncoding, applied to office
    /// applications keyed by OfficeId.
    /// </summary>
    private async System.Threading.Tasks.Task<int> UpdateSystemTable_OfficeApp(Calnero.Database.Codex365DbContext db)
    {
        var listUpdate = await db._update_officeApplication.AsNoTracking().ToListAsync();

        foreach (var update_item in listUpdate)
        {
            if (update_item.TODO == (int)Codex365DbUpdate.ProcessUpdate.UpdateActions_e.NONE)
            {
                var t = await db._officeApplication
                    .Where(w => w.OfficeId == update_item.OfficeId)
                    .FirstOrDefaultAsync();

                if (t == null)
                    return -1;

                if (t.Data_Id.ToString().ToLower() != update_item.Data_Id.ToString().ToLower())
                {
                    t.AssignUpdateOfficeApplication(update_item, false);
                    await db.SaveChangesAsync();
                }
            }

            if (update_item.TODO == (int)Codex365DbUpdate.ProcessUpdate.UpdateActions_e.INSERT)
            {
                var count = await db._officeApplication
                    .Where(w => w.OfficeId == update_item.OfficeId)
                    .CountAsync();

                if (count != 0)
                    return -2;

                var new_t = new Codex365Db.System.OfficeApplications();

                new_t.AssignUpdateOfficeApplication(update_item, true);
                new_t.RowCreationDate = DateTime.Now;

                await db._officeApplication.AddAsync(new_t);
                await db.SaveChangesAsync();
            }
        }

        return 0;
    }



    /// <summary>
    /// Same steps and return codes as UpdateSystemTable_DocumentEncoding, applied to the version
    /// information rows keyed by Id.
    /// </summary>
    private async System.Threading.Tasks.Task<int> UpdateSystemTable_DbInformation(Calnero.Database.Codex365DbContext db)
    {
        var listUpdate = await db._update_codex365Information.AsNoTracking().ToListAsync();

        foreach (var update_item in listUpdate)
        {
            if (update_item.TODO == (int)Codex365DbUpdate.ProcessUpdate.UpdateActions_e.NONE)
            {
                var t = await db._codex365Information
                    .Where(w => w.Id == update_item.Id)
                    .FirstOrDefaultAsync();

                if (t == null)
                    return -1;

                if (t.Data_Id.ToString().ToLower() != update_item.Data_Id.ToString().ToLower())
                {
                    t.AssignUpdateCodex365DBVersionInformation(update_item, false);
                    await db.SaveChangesAsync();
                }
            }

            if (update_item.TODO == (int)Codex365DbUpdate.ProcessUpdate.UpdateActions_e.INSERT)
            {
                var count = await db._codex365Information
                    .Where(w => w.Id == update_item.Id)
                    .CountAsync();

                if (count != 0)
                    return -2;

                var new_t = new Codex365Db.System.Codex365DBVersionInformation();

                new_t.AssignUpdateCodex365DBVersionInformation(update_item, true);
                new_t.RowCreationDate = DateTime.Now;

                await db._codex365Information.AddAsync(new_t);
                await db.SaveChangesAsync();
            }
        }

        return 0;
    }


    /// <summary>
    /// Maps _application to the schema-qualified main documents table used in raw SQL. A value of 2
    /// gives the codex table, 1 the laws table, 0 the int table, and any other value an empty
    /// string.
    /// </summary>
    private string tlb_main_documents()
    {
        if (_application == 2)
            return "main.codex_main_documents";

        if (_application == 1)
            return "main.laws_main_documents";

        if (_application == 0)
            return "main.int_main_documents";

        return "";
    }

    /// <summary>
    /// Uses the same _application mapping as tlb_main_documents, but returns the matching table in
    /// the update schema, so the two names always point at the same application.
    /// </summary>
    private string tlb_update_main_documents()
    {
        if (_application == 2)
            return "update.u_codex_main_documents";

        if (_application == 1)
            return "update.u_laws_main_documents";

        if (_application == 0)
            return "update.u_int_main_documents";

        return "";
    }



    /// <summary>
    /// Recomputes full_text_search_vector only for main documents whose id appears in the staging
    /// table, in one UPDATE run through ExecuteSqlRawAsync, which does not go through the change
    /// tracker. The PostgreSQL simple configuration lowercases words without stemming or stop-word
    /// removal.
    /// </summary>
    private async System.Threading.Tasks.Task UpdateFullTextIndexses(Calnero.Database.Codex365DbContext db)
    {
        // substring caps how much of plain_text is passed to to_tsvector, which bounds the work
        // done for very long documents.
        var sqlFullTextIndex = "UPDATE " +
            tlb_main_documents() +
            " SET full_text_search_vector = to_tsvector('pg_catalog.simple', substring(plain_text, 0, 1048574)) " +
            "WHERE id in (SELECT id FROM " +
            tlb_update_main_documents() +
            "); ";

        // Runs on the same context, after the earlier steps of ProcessCodex have already called
        // SaveChangesAsync.
        await db.Database.ExecuteSqlRawAsync(sqlFullTextIndex);
    }

    /// <summary>
    /// Returns 0 on success, 1024 when CheckIfUpdateShouldRun reports non-zero, -2 for any
    /// exception, and otherwise the first non-zero code from a later step. Any step that fails
    /// stops every step after it, including the full-text rebuild.
    /// </summary>
    private async System.Threading.Tasks.Task<int> ProcessCodex(Calnero.Database.Codex365DbContext db)
    {
        try
        {
            int ret_code = -1;


            // Any non-zero result here becomes 1024, so callers see one code whatever
            // CheckIfUpdateShouldRun returned, and no table is touched.
            ret_code = await CheckIfUpdateShouldRun
                <Codex365Db.Codex.Main.CodexMainDocument, Codex365Db.Codex.Main.CodexSummary, Codex365DbUpdate.Codex.Update.Update_CodexInfo, Codex365Db.Codex.Main.CodexUpdateTrace>(db);

            if (ret_code != 0)
                return 1024;


            // The pre-execute scripts are checked before any data step. CheckPostExecute, with the
            // same script type, runs only after the summary step returns 0.
            ret_code = await CheckPreExecute<Codex365DbUpdate.Codex.Update.Update_CodexScripts, Codex365Db.Codex.Main.CodexSummary>(db);

            if (ret_code != 0)
                return ret_code;


            // The version check's non-zero code is passed through unchanged, unlike the first
            // check.
            ret_code = await CheckDbVersion<Codex365DbUpdate.Codex.Update.Update_CodexInfo, Codex365Db.Codex.Main.CodexSummary>(db);

            if (ret_code != 0)
                return ret_code;



            // The order matters. System lookup tables come first, then attribute tables, then
            // history documents, then main documents. Main documents are applied after history,
            // and UpdateBinding is also given the history document type.
            ret_code = await UpdateSystemTable_Applications(db);

            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateSystemTable_Configuration(db);

            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateSystemTable_Cryptography(db);

            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateSystemTable_DocumentEncoding(db);

            if (ret_code != 0)
                return ret_code;


            ret_code = await UpdateSystemTable_DocumentFormats(db);

            if (ret_code != 0)
                return ret_code;


            ret_code = await UpdateSystemTable_Languages(db);

            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateSystemTable_OfficeApp(db);

            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateSystemTable_DbInformation(db);

            if (ret_code != 0)
                return ret_code;


            // The generic attribute method is shared, so the live type, the staging type and the
            // SystemTables_e value passed together are what select the table; the three must
            // match.
            ret_code = await UpdateAttributeTable<Codex365Db.Codex.Main.CodexDocumentAttributeAuthor, Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeAuthor>(
                    db,
                    (int)Codex365.ApplicationState.SystemTables_e.Author);
            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateAttributeTable<Codex365Db.Codex.Main.CodexDocumentAttributeType, Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeType>(
                    db,
                    (int)Codex365.ApplicationState.SystemTables_e.DocumentType);
            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateAttributeTable<Codex365Db.Codex.Main.CodexDocumentAttributeSubject, Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeSubject>(
                    db,
                    (int)Codex365.ApplicationState.SystemTables_e.Subject);
            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateAttributeTable<Codex365Db.Codex.Main.CodexDocumentAttributeWords, Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeWords>(
                    db,
                    (int)Codex365.ApplicationState.SystemTables_e.Words);
            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateAttributeTable<Codex365Db.Codex.Main.CodexDocumentAttributeStatus, Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeStatus>(
                db,
                (int)Codex365.ApplicationState.SystemTables_e.DocStatus);

            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateAttributeTable<Codex365Db.Codex.Main.CodexDocumentAttributeCategory, Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeCategory>(
                db,
                (int)Codex365.ApplicationState.SystemTables_e.Category);

            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateAttributeTable<Codex365Db.Codex.Main.CodexDocumentAttributeReserved, Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeReserved>(
                db,
                (int)Codex365.ApplicationState.SystemTables_e.Reserved);

            if (ret_code != 0)
                return ret_code;


            ret_code = await UpdateHistoryDocuments<Codex365Db.Codex.History.CodexHistoryDocument, Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument>(db);

            if (ret_code != 0)
                return ret_code;

            ret_code = await UpdateBinding<Codex365Db.Codex.Main.CodexMainDocument, Codex365Db.Codex.History.CodexHistoryDocument, Codex365DbUpdate.Codex.Main.Update_CodexMainDocument>(db);

            if (ret_code != 0)
                return ret_code;




            // The summary step receives both document types and the info staging type, and runs
            // only when every table update above returned 0.
            ret_code = await UpdateMainDocumentsSummaryAfterSuccessUpdate<Codex365Db.Codex.Main.CodexSummary, Codex365DbUpdate.Codex.Update.Update_CodexInfo, Codex365Db.Codex.Main.CodexMainDocument, Codex365Db.Codex.History.CodexHistoryDocument>(db);

            if (ret_code != 0)
                return ret_code;




            ret_code = await CheckPostExecute<Codex365DbUpdate.Codex.Update.Update_CodexScripts, Codex365Db.Codex.Main.CodexSummary>(db);

            if (ret_code != 0)
                return ret_code;


            ret_code = await InsertUpdateTraceUpdate_Information<Codex365DbUpdate.Codex.Update.Update_CodexInfo, Codex365Db.Codex.Main.CodexUpdateTrace>(db);

            // Runs even when InsertUpdateTraceUpdate_Information returned non-zero, because that result is never
            // checked before the index rebuild and the method still returns 0.
            await UpdateFullTextIndexses(db);
        }
        catch (Exception ex)
        {
            // The message joins the exception text with its inner exception's text and is written
            // to both Serilog and the application logger before returning.
            var strerr = "Codex 365 Update [Codex]: " + ex.Message;

            if (ex.InnerException != null)
                strerr += " " + ex.InnerException?.Message;

            Serilog.Log.Error(strerr);
            Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(strerr, 0, true);

            // -2 is also the code the system-table methods return for an existing key on INSERT,
            // so the value alone does not tell the two cases apart.
            return -2;
        }
        return 0;
    }


}
