/*
 * Copies history documents from the main tables into the update tables for three document
 * collections, and runs update-table searches for the same three collections. The copy path goes
 * through CopyHistoryDocumentFromMaintoUpdate, which uses the app number to pick one
 * per-collection method. Each of those methods opens its own database context. It checks that the
 * row is not already copied, that the source exists, and that its mother document is already in
 * the update main table, then inserts a copy marked for delete or change. The search methods get
 * SQL text from a collection-specific finder, run it over a new Npgsql connection and map each row
 * into a list item. Both paths read _dbConfiguration, and the CGL and DRADEVO searches also read
 * _internalMode.
 */
using Codex.Codex365.CodexR4DataInterface;


using Codex365Domain.Codex365BaseEntities.Update._BaseEntities;

using Codex365Db.BaseEntities.History;
using Codex365Db.BaseEntities.Main;



using LanbeTra.DataAccess.Postgres;


using System.Text.Json;

using LanbeTra.Models;

using Calnero.Database;

using Microsoft.EntityFrameworkCore;

namespace LanbeTra
{

    public partial class Codex365InternalDataAccessV1APIPostgress : ICodex365InternalV1DataAccessAPI
    {

        /// <summary>
        /// Returns 1 when the history row is already in the update table, -1 when it is missing
        /// from the main history table, -2 when its mother document is not in the update main
        /// table, and 0 after inserting the copy. Example: id 42 with MotherDocumentIdentificator 7
        /// and no update main row 7 returns -2 and writes nothing, so the main document has to be
        /// copied first.
        /// </summary>
        async Task<int> CodexCopyHistoryDocumentFromMaintoUpdate(int id, int todo)
        {
            using (Calnero.Database.Codex365DbContext db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // This runs before the source lookup. A row already copied therefore returns 1
                // even if it has since left the main history table, and a repeated call inserts no
                // second copy.
                int number1 = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(d => d.Id == id).CountAsync();

                if (number1 > 0)
                {
                    return 1;
                }

                // AsNoTracking keeps the source entity out of the change tracker, so
                // SaveChangesAsync sees no changes on it and writes only the new update row.
                var document = await db._CodexHistoryDocuments.AsNoTracking().Where(d => d.Id == id).FirstOrDefaultAsync();

                if (document == null)
                {
                    return -1;
                }

                long number2 = await db._Update_CodexMainDocuments.AsNoTracking().Where(d => d.Id == document.MotherDocumentIdentificator).CountAsync();

                if (number2 == 0)
                {
                    return -2;
                }

                var doc = new Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument();

                if (todo == -1)
                {
                    doc.CopyForDelete(document);
                }
                else
                {
                    doc.CopyForChange(document);
                }

                db._Update_CodexHistoryDocuments.Add(doc);

                // Nothing is written before this call, so each early return above leaves the
                // database unchanged.
                await db.SaveChangesAsync();

                return 0;

            }
        }


        /// <summary>
        /// Uses the same checks, order and return codes as the Codex method, against the CGL main,
        /// history and update tables.
        /// </summary>
        async Task<int> CGLCopyHistoryDocumentFromMaintoUpdate(int id, int todo)
        {
            using (Calnero.Database.Codex365DbContext db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                int number1 = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(d => d.Id == id).CountAsync();

                if (number1 > 0)
                {
                    return 1;
                }

                var document = await db._CGLHistoryDocuments.AsNoTracking().Where(d => d.Id == id).FirstOrDefaultAsync();

                if (document == null)
                {
                    return -1;
                }

                // The mother check reads the CGL update main table, so a main-document copy is a
                // precondition only for history rows of its own collection.
                long number2 = await db._Update_CGLMainDocuments.AsNoTracking().Where(d => d.Id == document.MotherDocumentIdentificator).CountAsync();

                if (number2 == 0)
                {
                    return -2;
                }

                var doc = new Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument();

                if (todo == -1)
                {
                    doc.CopyForDelete(document);
                }
                else
                {
                    doc.CopyForChange(document);
                }

                db._Update_CGLHistoryDocuments.Add(doc);

                await db.SaveChangesAsync();

                return 0;

            }
        }



        /// <summary>
        /// Same rules and return codes as the Codex version, applied to the DRADEVO tables.
        /// </summary>
        async Task<int> DRADEVOCopyHistoryDocumentFromMaintoUpdate(int id, int todo)
        {
            using (Calnero.Database.Codex365DbContext db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                int number1 = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(d => d.Id == id).CountAsync();

                if (number1 > 0)
                {
                    return 1;
                }

                var document = await db._DRADEVOHistoryDocuments.AsNoTracking().Where(d => d.Id == id).FirstOrDefaultAsync();

                if (document == null)
                {
                    return -1;
                }

                long number2 = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(d => d.Id == document.MotherDocumentIdentificator).CountAsync();

                if (number2 == 0)
                {
                    return -2;
                }

                var doc = new Codex365DbUpdate.DRADEVO.History.Update_DRADEVOHistoryDocument();

                if (todo == -1)
                {
                    doc.CopyForDelete(document);
                }
                else
                {
                    doc.CopyForChange(document);
                }

                // The new row is added in the same context that ran the checks, and that context
                // is disposed when the using block ends, even if saving throws.
                db._Update_DRADEVOHistoryDocuments.Add(doc);

                await db.SaveChangesAsync();

                return 0;

            }
        }








        /// <summary>
        /// Chooses the collection by app number: 0 is DRADEVO, 1 is CGL, and 2 is Codex. Any other
        /// value returns -100, which cannot clash with the 1, 0, -1 and -2 codes of the
        /// per-collection methods.
        /// </summary>
        public async Task<int> CopyHistoryDocumentFromMaintoUpdate(int app, int id,  int todo)
        {

            if (app == APP_CGL)
            {
                return await CGLCopyHistoryDocumentFromMaintoUpdate(id,  todo);
            }
            else if (app == APP_CODEX)
            {
                return await CodexCopyHistoryDocumentFromMaintoUpdate(id,  todo);
            }
            else if (app == APP_DRADEVO)
            {
                return await DRADEVOCopyHistoryDocumentFromMaintoUpdate(id,  todo);
            }
           
            
            else
            {
                return -100;
            };

        }



        /// <summary>
        /// Returns null, not an empty result, when the finder yields blank SQL. Otherwise it
        /// returns every row the SQL produces as items, in reader order, with the paging fields
        /// taken from the model.
        /// </summary>
        public async Task<VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365> CodexUpdateDBSearchResult(Codex365DocumentSearchModel model)
        {
            
            VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365 result = new VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365();

            // The Codex search is built with both flags fixed at true, while the CGL and DRADEVO
            // searches take the first flag from _internalMode.
            Codex365V1DocumentFindPostgres codex365V1DocumentFindPostgres = new Codex365V1DocumentFindPostgres(true, true);       
            string sql = codex365V1DocumentFindPostgres.GetUpdateFindSQL(model);

            // Trim means that SQL made only of whitespace also counts as blank and skips the
            // database entirely.
            if (sql.Trim() == "")
            {             
                return null;
            }


            // The query runs on its own Npgsql connection built from the connection string,
            // separate from the EF contexts used by the copy methods. The nested using blocks
            // close the reader, command and connection on exit, including when an exception is
            // thrown.
            string connstring = _dbConfiguration.PostgreSQLConnectionString;

            using (Npgsql.NpgsqlConnection cn = new Npgsql.NpgsqlConnection(connstring))
            {
                await cn.OpenAsync();

                using (var command = new Npgsql.NpgsqlCommand(sql, cn))
                {
                    using (Npgsql.NpgsqlDataReader dr = await command.ExecuteReaderAsync())
                    {
                        while (await dr.ReadAsync())
                        {
                            // Totals is reassigned on every row, so it ends as the last row's
                            // totalrows. The column arrives as a boxed long, which must be unboxed
                            // as long before it is narrowed; a direct int cast on the object would
                            // throw InvalidCastException.
                            result.Totals = (int)(long)dr["totalrows"];

                            VELROVIK.Codex.Codex365.DataServiceLayer.Models.Codex365DocumentListViewItem item = new VELROVIK.Codex.Codex365.DataServiceLayer.Models.Codex365DocumentListViewItem();

                            // These columns are read without a DBNull check, so a NULL in any of
                            // them makes the cast throw and ends the whole search.
                            item.Id = (int)dr["d_id"];
                            item.AuthorId = (int)dr["document_author_id"];
                            item.TypeId = (int)dr["document_type_id"];

                            // Missing text becomes a single space rather than an empty string,
                            // missing dates and links become null, and a missing number becomes 0.
                            item.Caption = dr.IsDBNull(dr.GetOrdinal("caption")) ? " " : (string)dr["caption"];
                            item.CDate = dr.IsDBNull(dr.GetOrdinal("document_date")) ? null : (DateTime)dr["document_date"];
                            item.CreatedDate = dr.IsDBNull(dr.GetOrdinal("codex_document_creatione_date")) ? null : (DateTime)dr["codex_document_creatione_date"];
                            item.Links = dr.IsDBNull(dr.GetOrdinal("codex_r4links")) ? null : (byte[])dr["codex_r4links"];
                            item.ModifiedDate = dr.IsDBNull(dr.GetOrdinal("codex_document_modification_date")) ? null : (DateTime)dr["codex_document_modification_date"];
                            item.Number = dr.IsDBNull(dr.GetOrdinal("document_number")) ? 0 : (int)dr["document_number"];
                            item.PlainText = dr.IsDBNull(dr.GetOrdinal("plain_text")) ? " " : (string)dr["plain_text"];
                            item.Status = (int)dr["document_status"];
                            // Like totalrows, c_showhistory is unboxed as a long and then narrowed
                            // to int.
                            item.History = (int)(long)dr["c_showhistory"];

                            item.Words = "";
                            // The boolean column is stored as 1 for true and 0 for false.
                            item.InCaptionOccurance = ((bool)dr["in_caption_occurance"] == true ? 1 : 0);
                            item.HasAttachement = (int)dr["has_attachmenet"];
                            item.HasISO = (int)dr["has_iso"];
                            item.HasPDF = (int)dr["has_pdf"];
                            // A NULL CDS status maps to 255, so the item value alone cannot tell
                            // NULL from a stored 255.
                            item.CDSStatus = (dr.IsDBNull(dr.GetOrdinal("codex_cds_status")) ? 255 : (int)dr["codex_cds_status"]);
                            item.DocEncoding = (int)dr["encoding_id"];
                            item.Todo = (int)dr["todo"];


                            result.Items.Add(item);

                        }

                    }

                }

            }

            // Page and PageCount echo model.Page and model.PageSize back unchanged and are not
            // read from the query.
            result.Page = model.Page;
            result.PageCount = model.PageSize;
            return result;
        }




        /// <summary>
        /// Uses the same SQL flow, null rules and row mapping as the Codex search. The finder here
        /// is CGL365V1DocumentFindPostgres, with _internalMode as its first flag.
        /// </summary>
        public async Task<VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365> CGLUpdateDBSearchResult(Codex365DocumentSearchModel model)
        {

            VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365 result = new VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365();

            CGL365V1DocumentFindPostgres codex365V1DocumentFindPostgres = new CGL365V1DocumentFindPostgres(_internalMode, true);
            string sql = codex365V1DocumentFindPostgres.GetUpdateFindSQL(model);

            if (sql.Trim() == "")
            {
                return null;
            }


            string connstring = _dbConfiguration.PostgreSQLConnectionString;

            using (Npgsql.NpgsqlConnection cn = new Npgsql.NpgsqlConnection(connstring))
            {
                await cn.OpenAsync();

                using (var command = new Npgsql.NpgsqlCommand(sql, cn))
                {
                    using (Npgsql.NpgsqlDataReader dr = await command.ExecuteReaderAsync())
                    {
                        while (await dr.ReadAsync())
                        {
                            // The same long-then-int unboxing applies here; with no rows, Totals
                            // is never assigned by this loop.
                            result.Totals = (int)(long)dr["totalrows"];

                            VELROVIK.Codex.Codex365.DataServiceLayer.Models.Codex365DocumentListViewItem item = new VELROVIK.Codex.Codex365.DataServiceLayer.Models.Codex365DocumentListViewItem();

                            item.Id = (int)dr["d_id"];
                            item.AuthorId = (int)dr["document_author_id"];
                            item.TypeId = (int)dr["document_type_id"];

                            item.Caption = dr.IsDBNull(dr.GetOrdinal("caption")) ? " " : (string)dr["caption"];
                            item.CDate = dr.IsDBNull(dr.GetOrdinal("document_date")) ? null : (DateTime)dr["document_date"];
                            item.CreatedDate = dr.IsDBNull(dr.GetOrdinal("codex_document_creatione_date")) ? null : (DateTime)dr["codex_document_creatione_date"];
                            item.Links = dr.IsDBNull(dr.GetOrdinal("codex_r4links")) ? null : (byte[])dr["codex_r4links"];
                            item.ModifiedDate = dr.IsDBNull(dr.GetOrdinal("codex_document_modification_date")) ? null : (DateTime)dr["codex_document_modification_date"];                          
                            item.Number = dr.IsDBNull(dr.GetOrdinal("document_number")) ? 0 : (int)dr["document_number"];
                            item.PlainText = dr.IsDBNull(dr.GetOrdinal("plain_text")) ? " " : (string)dr["plain_text"];
                            item.Status = (int)dr["document_status"];
                            item.History = (int)(long)dr["c_showhistory"];

                            item.Words = "";
                            item.InCaptionOccurance = ((bool)dr["in_caption_occurance"] == true ? 1 : 0);
                            item.HasAttachement = (int)dr["has_attachmenet"];
                            item.HasISO = (int)dr["has_iso"];
                            item.HasPDF = (int)dr["has_pdf"];
                            item.CDSStatus = (dr.IsDBNull(dr.GetOrdinal("codex_cds_status")) ? 255 : (int)dr["codex_cds_status"]);
                            item.DocEncoding = (int)dr["encoding_id"];
                            item.Todo = (int)dr["todo"];


                            result.Items.Add(item);

                        }

                    }

                }

            }

            // Paging values are set even when the reader returned no rows, in which case no items
            // were added.
            result.Page = model.Page;
            result.PageCount = model.PageSize;
            return result;
        }


        /// <summary>
        /// Works like the CGL search with the DRADEVO finder. Its one mapping difference is that
        /// document_status is null-checked.
        /// </summary>
        public async Task<VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365> DRADEVOUpdateDBSearchResult(Codex365DocumentSearchModel model)
        {

            VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365 result = new VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365();

            DRADEVO365V1DocumentFindPostgres codex365V1DocumentFindPostgres = new DRADEVO365V1DocumentFindPostgres(_internalMode, true);
            string sql = codex365V1DocumentFindPostgres.GetUpdateFindSQL(model);

            if (sql.Trim() == "")
            {
                return null;
            }


            string connstring = _dbConfiguration.PostgreSQLConnectionString;

            using (Npgsql.NpgsqlConnection cn = new Npgsql.NpgsqlConnection(connstring))
            {
                await cn.OpenAsync();

                using (var command = new Npgsql.NpgsqlCommand(sql, cn))
                {
                    using (Npgsql.NpgsqlDataReader dr = await command.ExecuteReaderAsync())
                    {
                        while (await dr.ReadAsync())
                        {
                            // Reassigned on each row, so it ends as the last row's totalrows.
                            result.Totals = (int)(long)dr["totalrows"];

                            VELROVIK.Codex.Codex365.DataServiceLayer.Models.Codex365DocumentListViewItem item = new VELROVIK.Codex.Codex365.DataServiceLayer.Models.Codex365DocumentListViewItem();

                            item.Id = (int)dr["d_id"];
                            item.AuthorId = (int)dr["document_author_id"];
                            item.TypeId = (int)dr["document_type_id"];

                            item.Caption = dr.IsDBNull(dr.GetOrdinal("caption")) ? " " : (string)dr["caption"];
                            item.CDate = dr.IsDBNull(dr.GetOrdinal("document_date")) ? null : (DateTime)dr["document_date"];
                            item.CreatedDate = dr.IsDBNull(dr.GetOrdinal("codex_document_creatione_date")) ? null : (DateTime)dr["codex_document_creatione_date"];
                            item.Links = dr.IsDBNull(dr.GetOrdinal("codex_r4links")) ? null : (byte[])dr["codex_r4links"];
                            item.ModifiedDate = dr.IsDBNull(dr.GetOrdinal("codex_document_modification_date")) ? null : (DateTime)dr["codex_document_modification_date"];                           
                            item.Number = dr.IsDBNull(dr.GetOrdinal("document_number")) ? 0 : (int)dr["document_number"];
                            item.PlainText = dr.IsDBNull(dr.GetOrdinal("plain_text")) ? " " : (string)dr["plain_text"];
                            // -1 is used only in the DRADEVO mapping. Callers that compare Status
                            // across collections should allow for it.
                            item.Status = (dr.IsDBNull(dr.GetOrdinal("document_status")) ? -1 : (int)dr["document_status"]);
                            item.History = (int)(long)dr["c_showhistory"];
                            item.Words = "";
                            item.InCaptionOccurance = ((bool)dr["in_caption_occurance"] == true ? 1 : 0);
                            item.HasAttachement = (int)dr["has_attachmenet"];
                            item.HasISO = (int)dr["has_iso"];
                            item.HasPDF = (int)dr["has_pdf"];
                            item.CDSStatus = (dr.IsDBNull(dr.GetOrdinal("codex_cds_status")) ? 255 : (int)dr["codex_cds_status"]);
                            item.DocEncoding = (int)dr["encoding_id"];
                            item.Todo = (int)dr["todo"];


                            result.Items.Add(item);

                        }

                    }

                }

            }

            // As in the other searches, the paging fields are copied from the model after the
            // connection has been closed.
            result.Page = model.Page;
            result.PageCount = model.PageSize;
            return result;
        }







    }
}
