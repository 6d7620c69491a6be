/*
 * Reports how much storage one application's documents use in a PostgreSQL database, and loads the
 * attribute lookup lists used for document updates. The constructor stores the read-only
 * connection string from IDBConfiguration in a settings object that every later call depends on.
 * GetDBSizeDetails asks GetDBDocSize for two aggregate SQL strings, one for main and one for
 * history tables, and runs both on a single Npgsql connection into one result object.
 * GetUpdateDBAttributesForCodexAsync reads seven attribute tables through a database context built
 * from the same settings and converts each row with ConvertToUpdateAttributeViewModel.
 */
using Codex.Codex365;
using Codex.Codex365.CodexR4DataInterface;
using Codex.Codex365.Models;
using Calnero.Database;
using Calnero.Models; 
using LanbeTra.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System;
using System.Buffers;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using static System.Runtime.InteropServices.JavaScript.JSType;

using c365Main = Codex365Db.BaseEntities.Main;
using static System.Net.Mime.MediaTypeNames;
using static Microsoft.EntityFrameworkCore.DbLoggerCategory;
using CodexDataServices.Services.Internal;
using CodexDataServices.Services;
using Codex365Db.BaseEntities;
using System.Diagnostics.Contracts;


namespace LanbeTra
{
    public partial class Codex365InternalDataAccessV1APIPostgress : ICodex365InternalV1DataAccessAPI
    {

        /// <summary>
        /// Created in the constructor and holding only the connection string; it feeds both
        /// Codex365DbContextFactory and the raw Npgsql connection, so it must be set before any
        /// query method runs.
        /// </summary>
        private Codex365MainDBSettings? _dbConfiguration = null;

        private CodexDataServices.Services.Internal.IInternalModeService _internalModeService;

        private LanbeTra.DataAccess.C365V1.CreateNewUpdate.Codex365CreateNewUpdate _newUpdateCreator = null;
        private LanbeTra.DataAccess.C365V1.AttributeManagement.AttributeManagement _attributeManagement = null;

        /// <summary>
        /// Application codes that GetDBDocSize uses to choose the table family; any other number
        /// falls through to the codex tables.
        /// </summary>
        public const int APP_CODEX = 2;
        public const int APP_CGL = 1;
        public const int APP_DRADEVO = 0;


        /// <summary>
        /// Taken once from the service at construction, so a later change reported by the service
        /// does not reach this field.
        /// </summary>
        private bool _internalMode = true;

        /// <summary>
        /// The settings object is created first because the following assignment writes the
        /// connection string into it.
        /// </summary>
        public Codex365InternalDataAccessV1APIPostgress(
            IDBConfiguration settings, CodexDataServices.Services.Internal.IInternalModeService internalModeService)
        {
            _dbConfiguration = new Codex365MainDBSettings();

            _internalMode = internalModeService.IsInternalMode();

            _internalModeService = internalModeService;

            // Only the read-only connection string is used, which fits the aggregate reads and
            // attribute loads the query methods perform.
            _dbConfiguration.PostgreSQLConnectionString = settings.GetCodex365_ConnectionString_ReadOnly();

        }

        /// <summary>
        /// Builds, but does not run, a storage-size query for one application's document table. Any
        /// app value other than APP_CGL or APP_DRADEVO falls back to the codex tables.
        /// </summary>
        public string GetDBDocSize(int app, bool isHistory = false)
        {
            // The codex table is the default, so an unknown app value such as 5 still produces a
            // valid query.
            string appMainTable = "main.codex_main_documents";
            if (app == APP_CODEX) { appMainTable = "main.codex_main_documents"; }
            if (app == APP_CGL) { appMainTable = "main.laws_main_documents"; }
            if (app == APP_DRADEVO) { appMainTable = "main.int_main_documents"; }
            // The history flag replaces the whole table choice. For example, app 1 with isHistory
            // true ends on main.laws_history_documents, and app 5 ends on
            // main.codex_history_documents.
            if (isHistory) {
                appMainTable = "main.codex_history_documents";
                if (app == APP_CODEX) { appMainTable = "main.codex_history_documents"; }
                if (app == APP_CGL) { appMainTable = "main.laws_history_documents"; }
                if (app == APP_DRADEVO) { appMainTable = "main.int_history_documents"; }
            }

            // The table name is concatenated into the text, but it can only be one of the fixed
            // literals chosen above. Without GROUP BY the query returns exactly one row, count
            // yields 0 on an empty table, and each sum of pg_column_size, the stored byte size of
            // a value, yields NULL when the table is empty or the column is all NULL.
            string query = "" +
                "SELECT count(id) as quantity, " +
                "sum(pg_column_size(codex_cds)) as cdsdocsize, " +
                " sum(pg_column_size(codex_r4links)) as cdslinls, " +
                " sum(pg_column_size(codex365links)) as c365linkize, " +
                " sum(pg_column_size(iso_document)) as isodocsize, " +
                " sum(pg_column_size(pdf_document)) as pdfdocsize, " +
                " sum(pg_column_size(codex_xml_document)) as xmldocsize, " +
                " sum(pg_column_size(codex_attachments_links)) as attachementssize, " +
                " count(codex_attachments_links) as attachementsquantity, " +
                " sum(pg_column_size(plain_text)) as plaintextsize " +
                " FROM " + appMainTable + ";";

            return query;

        }



        /// <summary>
        /// Runs the main and history aggregate queries in turn on one connection and copies their
        /// single rows into main and history fields of the same result; any field a query does not
        /// set keeps its default.
        /// </summary>
        public async Task<Codex365AppDBSizeDetails> GetDBSizeDetails(int app)
        {
            Codex365AppDBSizeDetails returnValue = new Codex365AppDBSizeDetails();
            // Despite its name, this variable holds the connection string, not SQL.
            string sqlquery = _dbConfiguration.PostgreSQLConnectionString;
            using (Calnero.Database.Codex365DbContext db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Both query strings are built up front, so the only difference between the two
                // reads below is the table name.
                string pgquerymain = GetDBDocSize(app, false);
                string pgqueryhist = GetDBDocSize(app, true);

                using (NpgsqlConnection cn = new NpgsqlConnection(sqlquery))
                {
                    await cn.OpenAsync();

                    NpgsqlCommand command = new NpgsqlCommand(pgquerymain, cn);
                    using (command)
                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        // The aggregate returns one row, so this loop body runs once per query.
                        while (await reader.ReadAsync())
                        {
                            // PostgreSQL count returns bigint, which arrives as long and is
                            // narrowed to int; no NULL check is needed because count never returns
                            // NULL.
                            returnValue.MainDBDocumentQuantity = (int)((long)reader["quantity"]);
                            // Each sum is checked for NULL and mapped to 0, so an empty table
                            // reports zero sizes instead of failing on the cast.
                            returnValue.DocumentCDFSize = reader.IsDBNull(reader.GetOrdinal("cdsdocsize")) ? 0 : (long)reader["cdsdocsize"];
                            returnValue.DocumentISOSize = reader.IsDBNull(reader.GetOrdinal("isodocsize")) ? 0 : (long)reader["isodocsize"];
                            returnValue.DocumentPDFSize = reader.IsDBNull(reader.GetOrdinal("pdfdocsize")) ? 0 : (long)reader["pdfdocsize"];
                            returnValue.DocumentXMLSize = reader.IsDBNull(reader.GetOrdinal("xmldocsize")) ? 0 : (long)reader["xmldocsize"];
                            returnValue.DocumentLinksSize = reader.IsDBNull(reader.GetOrdinal("cdslinls")) ? 0 : (long)reader["cdslinls"];
                            returnValue.DocumentPlainTextSize = reader.IsDBNull(reader.GetOrdinal("plaintextsize")) ? 0 : (long)reader["plaintextsize"];
                            returnValue.Document365LinksSize = reader.IsDBNull(reader.GetOrdinal("c365linkize")) ? 0 : (long)reader["c365linkize"];
                            returnValue.DocumentAtachmentsSize = reader.IsDBNull(reader.GetOrdinal("attachementssize")) ? 0 : (long)reader["attachementssize"];
                            // count of a column counts only its non-null values, so this can be
                            // lower than the document quantity above.
                            returnValue.AtachmentsDBDocumentQuantity = (int)((long)reader["attachementsquantity"]);
                        }
                    }

                    // The first reader has already been disposed by its using block, which lets
                    // the same connection run a second command, since an Npgsql connection serves
                    // one open reader at a time.
                    command = new NpgsqlCommand(pgqueryhist, cn);
                    using (command)
                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            // The same column aliases as the main query are read, because both
                            // strings come from GetDBDocSize, and the values go into the history
                            // fields.
                            returnValue.HistoryDBDocumentQuantity = (int)((long)reader["quantity"]);
                            returnValue.HistoryDocumentCDFSize = reader.IsDBNull(reader.GetOrdinal("cdsdocsize")) ? 0 : (long)reader["cdsdocsize"];
                            returnValue.HistoryDocumentISOSize = reader.IsDBNull(reader.GetOrdinal("isodocsize")) ? 0 : (long)reader["isodocsize"];
                            returnValue.HistoryDocumentPDFSize = reader.IsDBNull(reader.GetOrdinal("pdfdocsize")) ? 0 : (long)reader["pdfdocsize"];
                            returnValue.HistoryDocumentXMLSize = reader.IsDBNull(reader.GetOrdinal("xmldocsize")) ? 0 : (long)reader["xmldocsize"];
                            returnValue.HistoryLinksSize = reader.IsDBNull(reader.GetOrdinal("cdslinls")) ? 0 : (long)reader["cdslinls"];
                            returnValue.HistoryLinks365Size = reader.IsDBNull(reader.GetOrdinal("c365linkize")) ? 0 : (long)reader["c365linkize"];
                            returnValue.DocumentAtachmentsHistorySize = reader.IsDBNull(reader.GetOrdinal("attachementssize")) ? 0 : (long)reader["attachementssize"];
                            returnValue.AtachmentsHistoryDBDocumentQuantity = (int)((long)reader["attachementsquantity"]);
                        }
                    }
                }



                // Both readers and the connection are closed by their using blocks before the
                // filled result is returned.
                return returnValue;
            }
        }

        /// <summary>
        /// Copies one attribute row field by field into the model returned to callers. Only Caption
        /// is changed: it is trimmed, and a null caption becomes an empty string. All seven
        /// attribute tables pass their rows here, so their entities must all be usable as this base
        /// type.
        /// </summary>
        private Codex365UpdateAttribureItemModel ConvertToUpdateAttributeViewModel(Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate data)
        {
            Codex365UpdateAttribureItemModel auda = new Codex365UpdateAttribureItemModel();
            auda.Id = data.Id;

            auda.DisplayOrder = data.DisplayOrder;
            auda.Caption = data.Caption?.Trim() ?? string.Empty;
            auda.Text = data.Text;
            auda.Type = data.Type;
            auda.Level = data.Level;

            auda.Parent = data.Parent;
            auda.Linked = data.Linked;
            auda.Tag = data.Tag;
            auda.Image = data.Image;
            auda.Links = data.Links;
            auda.Data_Id = data.Data_Id;

            auda.RowCreationDate = data.RowCreationDate;
            auda.RowModificationDate = data.RowModificationDate;
            auda.RowTimeStamp = data.RowTimeStamp;
            auda.RowAccess = data.RowAccess;
            auda.RowStatus = data.RowStatus;
            auda.RowVisible = data.RowVisible;

            auda.Update_Data_Id = data.Update_Data_Id;
            auda.TODO = data.TODO;
            auda.Correction = data.Correction;
            auda.UpdatePortion = data.UpdatePortion;
            auda.TODODetail = data.TODODetail;
            auda.StatusInUpdate = data.StatusInUpdate;

            auda.UpdateStatusDate = data.UpdateStatusDate;
            auda.UpdateLastAccess = data.UpdateLastAccess;
            auda.UpdateAccess = data.UpdateAccess;
            auda.UpdateModificationDate = data.UpdateModificationDate;
            auda.UpdateCreationDate = data.UpdateCreationDate;
            auda.UpdateTag = data.UpdateTag;

            return auda;
        }

        /// <summary>
        /// Builds one model holding seven lists (authors, types, subjects, words, status, category,
        /// reserved), each ordered by DisplayOrder. The tables are read one after another on a
        /// single context, because an EF Core context does not allow overlapping queries.
        /// </summary>
        private async Task<Codex365UpdateAttributesModel> GetUpdateDBAttributesForCodexAsync()
        {
            using (Calnero.Database.Codex365DbContext db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                Codex365UpdateAttributesModel vm = new Codex365UpdateAttributesModel();

                // AsNoTracking keeps these read-only rows out of the change tracker, since they
                // are only converted and never saved.
                var odt1 = await db._Update_CodexDocumentAttributeAuthor.OrderBy(o => o.DisplayOrder).AsNoTracking()
                    .ToListAsync();

                foreach (var odt in odt1)
                {
                    vm.Authors.Add(ConvertToUpdateAttributeViewModel(odt));
                }

                var odt2 = await db._Update_CodexDocumentAttributeType.OrderBy(o => o.DisplayOrder).AsNoTracking()
                      .ToListAsync();

                foreach (var odt in odt2)
                {
                    vm.Types.Add(ConvertToUpdateAttributeViewModel(odt));
                }

                var odt3 = await db._Update_CodexDocumentAttributeSubject.OrderBy(o => o.DisplayOrder).AsNoTracking()
                      .ToListAsync();

                foreach (var odt in odt3)
                {
                    vm.Subjects.Add(ConvertToUpdateAttributeViewModel(odt));
                }

                var odt4 = await db._Update_CodexDocumentAttributeWords.OrderBy(o => o.DisplayOrder).AsNoTracking()
                      .ToListAsync();

                foreach (var odt in odt4)
                {
                    vm.Words.Add(ConvertToUpdateAttributeViewModel(odt));
                }

                var odt5 = await db._Update_CodexDocumentAttributeStatus.OrderBy(o => o.DisplayOrder).AsNoTracking()
                      .ToListAsync();

                foreach (var odt in odt5)
                {
                    vm.Status.Add(ConvertToUpdateAttributeViewModel(odt));
                }

                var odt6 = await db._Update_CodexDocumentAttributeCategory.OrderBy(o => o.DisplayOrder).AsNoTracking()
                      .ToListAsync();

                foreach (var odt in odt6)
                {
                    vm.Category.Add(ConvertToUpdateAttributeViewModel(odt));
                }

                var odt7 = await db._Update_CodexDocumentAttributeReserved.OrderBy(o => o.DisplayOrder).AsNoTracking()
                      .ToListAsync();

                foreach (var odt in odt7)
                {
                    vm.Reserved.Add(ConvertToUpdateAttributeViewModel(odt));
                }

                // Each list keeps its table's DisplayOrder ordering; an empty table leaves its
                // list empty.
                return vm;
            }
        }

    }
}
