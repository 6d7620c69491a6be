/*
 * Reads staged update documents and link candidates from PostgreSQL, and inserts new staged main
 * documents. The six open methods each use a short-lived context and a no-tracking lookup by Id,
 * one per update table (Codex, CGL and DRADEVO, main or history). The two link searches build SQL
 * with LinkSearchQueryGenerations and run it over raw Npgsql with indb set to 0. Only when that
 * pass returns no rows do they regenerate with indb set to 1 and run again on the same connection.
 * The save method rejects an exact duplicate, then picks the next id above both the update and
 * main tables and inserts inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Text.Json;
using Calnero.Database;
using Codex.Codex365.CodexR4DataInterface;
using Calnero.Models;
using Codex365Domain;
using Npgsql;
using Microsoft.EntityFrameworkCore;
using Serilog;
using Codex365Db.Codex.Main;
using LanbeTra.DataAccess.Postgres;
namespace LanbeTra
{
    public partial class Codex365InternalDataAccessV1APIPostgress : ICodex365InternalV1DataAccessAPI
    {

        /// <summary>
        /// Opens one update main document by primary key without tracking. Returns null when no row
        /// has that id, and otherwise returns the document with RecordSubset set to 0. The CGL and
        /// DRADEVO variants below differ only in the table they read.
        /// </summary>
        public async Task<Codex365UpdateMainDocumentModel> CodexUpdateOpenDocumentAsync(int Id)
        {
            
            Codex365UpdateMainDocumentModel retval = null;
            using (var db=Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
               var doc= await db._Update_CodexMainDocuments.AsNoTracking().Where(w => w.Id == Id).FirstOrDefaultAsync();


                if (doc != null)
                {
                    retval = new Codex365UpdateMainDocumentModel(doc);
                    retval.RecordSubset = 0;
                    // Returning from inside the using block still disposes the context first. The
                    // final return is reached only when no row matched, so it yields null.
                    return retval;

                }
            }
          

            return retval;
        }
        public async Task<Codex365UpdateMainDocumentModel> CGLUpdateOpenDocumentAsync(int Id)
        {

            Codex365UpdateMainDocumentModel retval = null;
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._Update_CGLMainDocuments.AsNoTracking().Where(w => w.Id == Id).FirstOrDefaultAsync();


                if (doc != null)
                {
                    retval = new Codex365UpdateMainDocumentModel(doc);
                    retval.RecordSubset = 0;
                    return retval;

                }
            }


            return retval;
        }
        public async Task<Codex365UpdateMainDocumentModel> DRADEVOUpdateOpenDocumentAsync(int Id)
        {

            Codex365UpdateMainDocumentModel retval = null;
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(w => w.Id == Id).FirstOrDefaultAsync();


                if (doc != null)
                {
                    retval = new Codex365UpdateMainDocumentModel(doc);
                    retval.RecordSubset = 0;
                    return retval;

                }
            }


            return retval;
        }
        /// <summary>
        /// Same lookup as the main-document opens, but it reads the Codex history update table and
        /// wraps the row in a history model with RecordSubset set to 0.
        /// </summary>
        public async Task<Codex365UpdateHistoryDocumentModel> Codex365OpenUpdateHistoryDocumentAsync(int Id)
        {

            Codex365UpdateHistoryDocumentModel retval = null;
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(w => w.Id == Id).FirstOrDefaultAsync();


                if (doc != null)
                {
                    retval = new Codex365UpdateHistoryDocumentModel(doc);
                    retval.RecordSubset = 0;
                    return retval;

                }
            }


            return retval;
        }
        /// <summary>
        /// History lookup against the CGL update history table. It has the same null-or-model
        /// result as the Codex version.
        /// </summary>
        public async Task<Codex365UpdateHistoryDocumentModel> CGL365OpenUpdateHistoryDocumentAsync(int Id)
        {

            Codex365UpdateHistoryDocumentModel retval = null;
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(w => w.Id == Id).FirstOrDefaultAsync();


                if (doc != null)
                {
                    retval = new Codex365UpdateHistoryDocumentModel(doc);
                    retval.RecordSubset = 0;
                    return retval;

                }
            }


            return retval;
        }
        /// <summary>
        /// History lookup against the DRADEVO update history table. It has the same null-or-model
        /// result as the Codex version.
        /// </summary>
        public async Task<Codex365UpdateHistoryDocumentModel> DRADEVO365OpenUpdateHistoryDocumentAsync(int Id)
        {

            Codex365UpdateHistoryDocumentModel retval = null;
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.Id == Id).FirstOrDefaultAsync();


                if (doc != null)
                {
                    retval = new Codex365UpdateHistoryDocumentModel(doc);
                    retval.RecordSubset = 0;
                    return retval;

                }
            }


            return retval;
        }
        /// <summary>
        /// Returns null when either generated query is blank. Returns an empty list when both
        /// passes find nothing. Otherwise it returns rows from exactly one pass, never a mix. The
        /// caller's model is modified: indb is 1 after any call that reaches the second pass.
        /// </summary>
        public async Task<List<Codex365LinkSearchResult?>> FindLinkResult(Codex365LinkQueryModel model)
        {
            List<Codex365LinkSearchResult?> Listresult = new();

                LinkSearchQueryGenerations FindLinks=new LinkSearchQueryGenerations();
                // Set the database for searching to the main database so that it is initially set to "0"
                model.indb = 0;

                // A blank query gives null rather than an empty list, so callers have to handle
                // both.
                string sql = FindLinks.GenerateQuerySQL(model);
                if (sql.Trim() == "")
                {
                    return null;
                }
                // pick up the database connection string from the DBconfiguration file
                string connString = _dbConfiguration.PostgreSQLConnectionString;

            // One connection serves both passes. Each reader is disposed before the next command
            // runs, because an Npgsql connection allows only one open reader at a time.
            using (var cn = new NpgsqlConnection(connString))
            {
                await cn.OpenAsync();
                using (var command = new NpgsqlCommand(sql, cn))
                {
                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            Codex365LinkSearchResult innerSR = new Codex365LinkSearchResult();
                            // model.appId must have a value; .Value throws
                            // InvalidOperationException when it is null, and the ! operator does
                            // not prevent that.
                            innerSR.ApplicationId = model.appId!.Value;
                            innerSR.resultsFromDB = 0;
                            // id, document_author_id and document_type_id are cast directly, so a
                            // NULL in any of them throws InvalidCastException. The columns below
                            // map NULL to defaults: document_number and document_status become 0,
                            // document_status_id and language_id become -1, and document_date
                            // becomes null.
                            innerSR.Id = (int)reader["id"];
                            innerSR.DocumentAuthorId = (int)reader["document_author_id"];
                            innerSR.DocumentTypeId = (int)reader["document_type_id"];
                            innerSR.DocumentNumber = reader.IsDBNull(reader.GetOrdinal("document_number")) ? 0 : (int)reader["document_number"];
                            // ToString on a DBNull value gives an empty string, so a NULL number
                            // string arrives as "" rather than null.
                            innerSR.DocumentNumberStr = reader["document_number_str"].ToString();
                            innerSR.DocumentDate = reader.IsDBNull(reader.GetOrdinal("document_date")) ? null : (DateTime?)reader["document_date"];
                            innerSR.DocumentStatus = reader.IsDBNull(reader.GetOrdinal("document_status")) ? 0 : (int)reader["document_status"];
                            innerSR.DocumentStatusId = reader.IsDBNull(reader.GetOrdinal("document_status_id")) ? -1 : (int)reader["document_status_id"];
                            innerSR.LanguageId = reader.IsDBNull(reader.GetOrdinal("language_id")) ? -1 : (int)reader["language_id"];
                            Listresult.Add(innerSR);

                        }
                    }
                }
                    // Any hit from the main pass ends the search here, so the indb 1 pass runs
                    // only when the first pass was empty.
                    if (Listresult.Count > 0)
                    {
                        return Listresult;
                    }
           
                    // Set the database for searching to the "INDB" database so that it is initially set to "1"
                    model.indb = 1;

                    // The SQL is regenerated because the generator reads model.indb, which has
                    // just changed.
                    sql = FindLinks.GenerateQuerySQL(model);
                    if (sql.Trim() == "")
                    {
                        return null;
                    }


                using (var command = new NpgsqlCommand(sql, cn))
                {
                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            Codex365LinkSearchResult innerSR= new Codex365LinkSearchResult();
                            innerSR.ApplicationId = model.appId!.Value;
                            // resultsFromDB set to 1 tells callers these rows came from the
                            // fallback pass, not the main one.
                            innerSR.resultsFromDB = 1;
                            innerSR.Id = (int)reader["id"];
                            innerSR.DocumentAuthorId = (int)reader["document_author_id"];
                            innerSR.DocumentTypeId = (int)reader["document_type_id"];
                            innerSR.DocumentNumber = reader.IsDBNull(reader.GetOrdinal("document_number")) ? 0:(int)reader["document_number"];
                            innerSR.DocumentNumberStr = reader["document_number_str"].ToString();
                            innerSR.DocumentDate = reader.IsDBNull(reader.GetOrdinal("document_date"))?null: (DateTime?)reader["document_date"];
                            innerSR.DocumentStatus = reader.IsDBNull(reader.GetOrdinal("document_status"))?0 :(int)reader["document_status"];
                            innerSR.DocumentStatusId = reader.IsDBNull(reader.GetOrdinal("document_status_id")) ?-1:(int)reader["document_status_id"];
                            innerSR.LanguageId = reader.IsDBNull(reader.GetOrdinal("language_id")) ? -1 : (int)reader["language_id"];
                            Listresult.Add(innerSR);
                        }
                    }
                }
            }
                // Reached only after the fallback pass. The list may be empty when neither pass
                // matched.
                return Listresult;

        }

        /// <summary>
        /// Same two-pass flow, null rules and side effect on model.indb as FindLinkResult. It uses
        /// GenerateExtendedQuerySQL instead and also reads a caption column into each result.
        /// </summary>
        public async Task<List<Codex365LinkExtendedSearchResult?>> FindLinkExtendedResult(Codex365LinkQueryModel model)
        {
            List<Codex365LinkExtendedSearchResult?> Listresult = new();

            LinkSearchQueryGenerations FindLinks = new LinkSearchQueryGenerations();
            // Set the database for searching to the main database so that it is initially set to "0"
            model.indb = 0;

            string sql = FindLinks.GenerateExtendedQuerySQL(model);
            if (sql.Trim() == "")
            {
                return null;
            }
            // pick up the database connection string from the DBconfiguration file
            string connString = _dbConfiguration.PostgreSQLConnectionString;

            using (var cn = new NpgsqlConnection(connString))
            {
                await cn.OpenAsync();
                using (var command = new NpgsqlCommand(sql, cn))
                {
                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            Codex365LinkExtendedSearchResult innerSR = new Codex365LinkExtendedSearchResult();
                            innerSR.ApplicationId = model.appId!.Value;
                            innerSR.resultsFromDB = 0;
                            innerSR.Id = (int)reader["id"];
                            innerSR.DocumentAuthorId = (int)reader["document_author_id"];
                            innerSR.DocumentTypeId = (int)reader["document_type_id"];
                            innerSR.DocumentNumber = reader.IsDBNull(reader.GetOrdinal("document_number")) ? 0 : (int)reader["document_number"];
                            innerSR.DocumentNumberStr = reader["document_number_str"].ToString();
                            innerSR.DocumentDate = reader.IsDBNull(reader.GetOrdinal("document_date")) ? null : (DateTime?)reader["document_date"];
                            innerSR.DocumentStatus = reader.IsDBNull(reader.GetOrdinal("document_status")) ? 0 : (int)reader["document_status"];
                            innerSR.DocumentStatusId = reader.IsDBNull(reader.GetOrdinal("document_status_id")) ? -1 : (int)reader["document_status_id"];
                            innerSR.LanguageId = reader.IsDBNull(reader.GetOrdinal("language_id")) ? -1 : (int)reader["language_id"];
                            // A NULL caption becomes an empty string through DBNull.ToString. The
                            // query from GenerateExtendedQuerySQL must return a caption column, or
                            // the indexer throws.
                            innerSR.DocumentCaption = reader["caption"].ToString();
                            Listresult.Add(innerSR);

                        }
                    }
                }
                // As in the plain search, fallback results are fetched only when the first pass
                // returned nothing.
                if (Listresult.Count > 0)
                {
                    return Listresult;
                }

                // Set the database for searching to the "INDB" database so that it is initially set to "1"
                model.indb = 1;

                // Regenerated so the extended query reflects indb = 1.
                sql = FindLinks.GenerateExtendedQuerySQL(model);
                if (sql.Trim() == "")
                {
                    return null;
                }


                using (var command = new NpgsqlCommand(sql, cn))
                {
                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            Codex365LinkExtendedSearchResult innerSR = new Codex365LinkExtendedSearchResult();
                            innerSR.ApplicationId = model.appId!.Value;
                            innerSR.resultsFromDB = 1;
                            innerSR.Id = (int)reader["id"];
                            innerSR.DocumentAuthorId = (int)reader["document_author_id"];
                            innerSR.DocumentTypeId = (int)reader["document_type_id"];
                            innerSR.DocumentNumber = reader.IsDBNull(reader.GetOrdinal("document_number")) ? 0 : (int)reader["document_number"];
                            innerSR.DocumentNumberStr = reader["document_number_str"].ToString();
                            innerSR.DocumentDate = reader.IsDBNull(reader.GetOrdinal("document_date")) ? null : (DateTime?)reader["document_date"];
                            innerSR.DocumentStatus = reader.IsDBNull(reader.GetOrdinal("document_status")) ? 0 : (int)reader["document_status"];
                            innerSR.DocumentStatusId = reader.IsDBNull(reader.GetOrdinal("document_status_id")) ? -1 : (int)reader["document_status_id"];
                            innerSR.LanguageId = reader.IsDBNull(reader.GetOrdinal("language_id")) ? -1 : (int)reader["language_id"];
                            // Rows from this pass carry resultsFromDB = 1 alongside their caption.
                            innerSR.DocumentCaption = reader["caption"].ToString();
                            Listresult.Add(innerSR);
                        }
                    }
                }
            }
            return Listresult;
        }
        /// <summary>
        /// Returns a status code rather than the new id. It gives 2 when exactly one matching row
        /// already exists, 1000 when the insert transaction fails, and 0 on success. The new id is
        /// written back into model.Id.
        /// </summary>
        public async Task<int> CodexUpdateSaveNewDocumentAsync(Codex365UpdateMainDocumentModel model)
        {
         

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
              
              
               
                // A duplicate is matched on author, type, number, trimmed number string, trimmed
                // caption, status and calendar day of DocumentDate. The Date comparison ignores
                // time of day. The model's DocumentNumberStr, Caption and DocumentDate are
                // dereferenced here, so they are expected to be set.
                var duplicateCheckQuery = db._Update_CodexMainDocuments
                    .Where(w => w.DocumentAuthorId == model.DocumentAuthorId
                    && w.DocumentTypeId == model.DocumentTypeId
                    && w.DocumentNumber == model.DocumentNumber
                    && w.DocumentNumberStr.Trim() == model.DocumentNumberStr.Trim()
                    && w.Caption.Trim() == model.Caption.Trim()
                    && w.DocumentDate.Value.Year == model.DocumentDate.Value.Year
                    && w.DocumentDate.Value.Month == model.DocumentDate.Value.Month
                    && w.DocumentDate.Value.Date == model.DocumentDate.Value.Date
                    && w.DocumentStatus == model.DocumentStatus);
                var exists = await duplicateCheckQuery.CountAsync();

                // Only a count of exactly 1 gives the duplicate code 2.
                if (exists == 1)
                {

                    return 2;
                }
              

                // The id calculation and the insert share one transaction, so a failure in either
                // rolls back the whole save.
                using (var dbContextTransaction = db.Database.BeginTransaction())
                {
                    try
                    {
                        // this is a bit shonky, using a manual primary key, but it is easier to have a number relating to the origina key, for updating and comparison purposes.
                        var Max1 = await db._Update_CodexMainDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id) ?? 0;
                        // The cast to int? makes MaxAsync return null on an empty table instead of
                        // throwing, and ?? 0 turns that into 0.
                        var Max2 = await db._CodexMainDocuments.AsNoTracking().MaxAsync(w => (int?)w.Id) ?? 0;

                        // The new id sits above both tables. For example, an update max of 40 and
                        // a main max of 55 give 56, and two empty tables give 1.
                        int MaxVal = Math.Max(Max1, Max2);
                        MaxVal++;
                        model.Id = MaxVal;


                        // A fresh Data_Id is copied into Update_Data_Id, so both keys are
                        // identical for a newly created document.
                        model.Data_Id = Guid.NewGuid();
                        model.Update_Data_Id = model.Data_Id;
                        // Local time is used. The two DateTime.Now calls are separate, so creation
                        // and modification times can differ by a few ticks.
                        model.RowModificationDate = DateTime.Now;
                        model.RowCreationDate = DateTime.Now;

                        // The update timestamps copy the row timestamps, so each pair matches
                        // exactly.
                        model.UpdateCreationDate = model.RowCreationDate;
                        model.UpdateModificationDate = model.RowModificationDate;



                        // The converted entity is cast to the update entity type. If the
                        // conversion returns another type, the cast throws inside the try block
                        // and the method returns 1000.
                        db._Update_CodexMainDocuments.Add((Codex365DbUpdate.Codex.Main.Update_CodexMainDocument)model.To_Update_MainDocumentBase(2));
                        await db.SaveChangesAsync();
                        await dbContextTransaction.CommitAsync();

                    }
                    catch (Exception err)
                    {
                        // On any exception the transaction is rolled back and only the exception
                        // message is logged; the stack trace is not kept.
                        await dbContextTransaction.RollbackAsync();
                        Log.Write(Serilog.Events.LogEventLevel.Error, err.Message);
                        return 1000;
                    }

                }
            }

            // Reached only after a successful commit.
            return 0;
        }

      
    }
}
