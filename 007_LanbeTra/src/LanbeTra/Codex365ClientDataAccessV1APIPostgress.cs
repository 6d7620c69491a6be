/*
 * Reads documents, attribute lists, history entries and summary counts for three document sets,
 * Codex, CGL and DRADEVO, from a PostgreSQL database behind the ICodex365V1ClientDataAccessAPI
 * interface. Most reads go through an Entity Framework context that is created per call from a
 * read-only connection string. The search and time-zone methods open raw Npgsql connections with
 * that same string. Most public read methods first await ReadPGDatabaseTimeZone, which fills a
 * shared, cached server UTC offset once and leaves it in place for every later call. The
 * internal-mode flag captured at construction limits history lists to entries with ArchiveAccess 0
 * and is passed to the DRADEVO search builder. Each set has a near-identical method for search,
 * history, opening and attributes, so a change to one usually needs the same change in the other
 * two.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Security;
using System.Threading.Tasks;

using CodexDataServices.Services.Internal;
using Microsoft.Extensions.Configuration;
using Microsoft.EntityFrameworkCore;

using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http.Json;

using Npgsql;
using NpgsqlTypes;

using Codex.Codex365.CodexR365DataInterface;
using DocumentSearchResult365 = VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365;
using Codex365DocumentListViewItem = VELROVIK.Codex.Codex365.DataServiceLayer.Models.Codex365DocumentListViewItem;
using Codex.Codex365.Models;

using Calnero.Database;
using Codex365Db.BaseEntities.Main;
using LanbeTra.ApplicationState;
using LanbeTra.DataAccess.Postgres;
using LanbeTra.Models;
using LanbeTra.Services;
using Codex365Db.BaseEntities.History;
using Codex365Db.Codex.History;
using Codex365Db.CGL.History;
using Codex365Db.DRADEVO.History;
using Codex365Domain;
using Codex365Models;

namespace LanbeTra
{
    /// <summary>
    /// Holds no open connection between calls. Each method creates and disposes its own context or
    /// connection, so an instance keeps only the settings object and the mode flag.
    /// </summary>
    public  class Codex365ClientDataAccessV1APIPostgress : ICodex365V1ClientDataAccessAPI
    {
        /// <summary>
        /// Carries only the read-only connection string. It is passed to Codex365DbContextFactory
        /// for every context and read directly for every raw Npgsql connection.
        /// </summary>
        private Codex365MainDBSettings _dbConfiguration;
        private IInternalModeService _internalModeService;

        /// <summary>
        /// The initializer never decides behaviour, because the constructor always overwrites this
        /// value with the service's answer.
        /// </summary>
        private bool _internalMode = true;

        /// <summary>
        /// The internal mode is read once here and kept as a snapshot. Every later query on this
        /// instance uses that value, not a fresh call to the service.
        /// </summary>
        public Codex365ClientDataAccessV1APIPostgress(IDBConfiguration settings,
                                                 IInternalModeService internalModeService)
        {
            _dbConfiguration = new Codex365MainDBSettings();
            _internalMode = internalModeService.IsInternalMode();
            _internalModeService = internalModeService;

            // This read-only connection string from settings is the single source for every
            // context and raw connection this class opens.
            _dbConfiguration.PostgreSQLConnectionString = settings.GetCodex365_ConnectionString_ReadOnly();
        }

        #region SummaryData

        /// <summary>
        /// Counts documents directly, with six full-table COUNT queries run one after another on a
        /// single context. It then reads the summary row with Id 0 for its DbState. EF Core does
        /// not allow concurrent operations on one context, which is why each count is awaited
        /// before the next one starts. Its cost grows with table size, unlike
        /// GetMainDBStateFromHeaderAsync, which reads stored quantities.
        /// </summary>
        public async Task<Codex365MainDatabaseState> GetMainDB365StateAsync()
        {
            var entity = new Codex365MainDatabaseState();
            await ReadPGDatabaseTimeZone();
            //Database date time is always US Pacific

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                {
                    // Each AsNoTracking count is a plain SELECT COUNT that loads no entities, so
                    // no rows are loaded into memory.
                    entity.Codex_Main_DocumentCount = await db._CodexMainDocuments
                                                                .AsNoTracking()
                                                                .CountAsync();
                    entity.CGL_Main_DocumentCount = await db._CGLMainDocuments
                                                                .AsNoTracking()
                                                                .CountAsync();
                    entity.DRADEVO_Main_DocumentCount = await db._DRADEVOMainDocuments
                                                                .AsNoTracking()
                                                                .CountAsync();

                    entity.Codex_History_DocumentCount = await db._CodexHistoryDocuments
                                                                .AsNoTracking()
                                                                .CountAsync();
                    entity.CGL_History_DocumentCount = await db._CGLHistoryDocuments
                                                                .AsNoTracking()
                                                                .CountAsync();
                    entity.DRADEVO_History_DocumentCount = await db._DRADEVOHistoryDocuments
                                                                .AsNoTracking()
                                                                .CountAsync();

                    // Only the summary row with Id 0 is read. If that row is absent,
                    // XDataBaseState keeps its default and the six counts are still returned.
                    var result365 = await db._CodexSummary
                                                .AsNoTracking()
                                                .Where(d => d.Id == 0)
                                                .FirstOrDefaultAsync();

                    if (result365 is not null)
                        entity.XDataBaseState = result365.DbState;
                }
            }
            return entity;
        }
        /// <summary>
        /// Takes the counts from the summary rows with Id 0 of the three sets instead of counting
        /// documents. This costs three single-row reads, but the result reports whatever quantities
        /// and states those rows last stored, which can differ from a live count.
        /// </summary>
        public async Task<Codex365MainDatabaseState> GetMainDBStateFromHeaderAsync()
        {
            var entity = new Codex365MainDatabaseState();
            await ReadPGDatabaseTimeZone();
            //Database date time is always US Pacific

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                {
                    var result365 = await db._CodexSummary
                                                .AsNoTracking()
                                                .Where(d => d.Id == 0)
                                                .FirstOrDefaultAsync();

                    // The Codex summary row feeds two state fields: DbState goes to CDataBaseState
                    // and DbState2 goes to Codex_DataBaseState.
                    if (result365 is not null)
                    {
                        entity.CDataBaseState = result365.DbState;

                        entity.Codex_DataBaseState = result365.DbState2;
                        entity.Codex_Main_DocumentCount = result365.MainQuantity;
                        entity.Codex_History_DocumentCount = result365.HistoryQuantity;
                    }
                }

                // Each summary is checked on its own. A missing CGL or DRADEVO row leaves only
                // that set's state and counts at their defaults, while the other sets are still
                // filled.
                var result_cgl = await db._CGLSummary
                                                .AsNoTracking()
                                                .Where(d => d.Id == 0)
                                                .FirstOrDefaultAsync();
                if (result_cgl is not null)
                {
                    entity.CGL_DataBaseState = result_cgl.DbState2;
                    entity.CGL_Main_DocumentCount = result_cgl.MainQuantity;
                    entity.CGL_History_DocumentCount = result_cgl.HistoryQuantity;
                }

                var result_dradevo = await db._DRADEVOSummary
                                                .AsNoTracking()
                                                .Where(d => d.Id == 0)
                                                .FirstOrDefaultAsync();

                if (result_dradevo is not null)
                {
                    entity.DRADEVO_DataBaseState = result_dradevo.DbState2;
                    entity.DRADEVO_Main_DocumentCount = result_dradevo.MainQuantity;
                    entity.DRADEVO_History_DocumentCount = result_dradevo.HistoryQuantity;
                }
            }
            return entity;
        }


        /// <summary>
        /// Fixed text, returned without any database access.
        /// </summary>
        public string GetApplicationName()
        {
            return "Codex Release 365";
        }

        public Version GetVersion()
        {

            // Version(10, 2) gives Major 10 and Minor 2. Build and Revision stay at -1 because
            // they are not supplied.
            return new Version(10, 2);
        }
        #endregion SummaryData

        #region AttributeData

        /// <summary>
        /// Shared by all three sets. Every attribute entity passed here derives from
        /// MainDocumentAttributeBase, so one mapper serves the author, type, subject, word, status,
        /// category and reserved lists alike.
        /// </summary>
        private Codex365AttribureItemModel ConvertToMainAttributeViewModel(MainDocumentAttributeBase data)
        {
            var viewModel = new Codex365AttribureItemModel();
            viewModel.Id = data.Id;
            viewModel.DisplayOrder = data.DisplayOrder;
            // Caption is the only field that is normalised. Surrounding whitespace is trimmed and
            // a null caption becomes an empty string, so ' Smith ' becomes 'Smith'. All other
            // fields are assigned as they come.
            viewModel.Caption = data.Caption?.Trim() ?? string.Empty;
            viewModel.Text = data.Text;
            viewModel.Type = data.Type;
            viewModel.Level = data.Level;
            viewModel.Parent = data.Parent;
            viewModel.Linked = data.Linked;
            viewModel.Tag = data.Tag;
            viewModel.Image = data.Image;
            viewModel.Links = data.Links;
            viewModel.Data_Id = data.Data_Id;
            viewModel.RowCreationDate = data.RowCreationDate;
            viewModel.RowModificationDate = data.RowModificationDate;
            viewModel.RowTimeStamp = data.RowTimeStamp;
            viewModel.RowAccess = data.RowAccess;
            viewModel.RowStatus = data.RowStatus;
            viewModel.RowVisible = data.RowVisible;
            return viewModel;
        }

        /// <summary>
        /// Fills the seven attribute lists of the Codex set from one context, each list in
        /// ascending DisplayOrder. The queries run one at a time because they share the context.
        /// The model's lists must already exist after construction, because items are added without
        /// creating any list here. An empty table leaves its list empty.
        /// </summary>
        private async Task<Codex365MainDBAttributesModel> GetMainDBAttributesForCodexAsync()
        {
            var viewModel = new Codex365MainDBAttributesModel();

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // OrderBy on DisplayOrder alone gives no fixed order among rows with equal
                // DisplayOrder; the database may return ties in any order.
                var result_authors = await db._CodexDocumentAttributeAuthor
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_authors)
                {
                    viewModel.Authors.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_types = await db._CodexDocumentAttributeType
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_types)
                {
                    viewModel.Types.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_subjects = await db._CodexDocumentAttributeSubject
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_subjects)
                {
                    viewModel.Subjects.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_words = await db._CodexDocumentAttributeWords
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_words)
                {
                    viewModel.Words.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_status = await db._CodexDocumentAttributeStatus
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_status)
                {
                    viewModel.Status.Add(ConvertToMainAttributeViewModel(item));
                }


                // Category and reserved attributes follow the same pattern as the five lists
                // above. Adding a further attribute kind means adding both a query here and a
                // matching list on the model.
                var result_category = await db._CodexDocumentAttributeCategory
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_category)
                {
                    viewModel.Category.Add(ConvertToMainAttributeViewModel(item));
                }




                var result_reserved = await db._CodexDocumentAttributeReserved
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_reserved)
                {
                    viewModel.Reserved.Add(ConvertToMainAttributeViewModel(item));
                }
            }

                // The context is disposed before this return, but the returned model holds only
                // converted view items, not tracked entities.
                return viewModel;
        }

        /// <summary>
        /// Runs the same seven-query sequence as the Codex version, reading the CGL attribute
        /// tables into the same model shape and order.
        /// </summary>
        private async Task<Codex365MainDBAttributesModel> GetMainDBAttributesForCGLAsync()
        {
            var viewModel = new Codex365MainDBAttributesModel();

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var result_authors = await db._CGLDocumentAttributeAuthor
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_authors)
                {
                    viewModel.Authors.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_types = await db._CGLDocumentAttributeType
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_types)
                {
                    viewModel.Types.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_subjects = await db._CGLDocumentAttributeSubject
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_subjects)
                {
                    viewModel.Subjects.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_words = await db._CGLDocumentAttributeWords
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_words)
                {
                    viewModel.Words.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_status = await db._CGLDocumentAttributeStatus
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_status)
                {
                    viewModel.Status.Add(ConvertToMainAttributeViewModel(item));
                }


                var result_category = await db._CGLDocumentAttributeCategory
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_category)
                {
                    viewModel.Category.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_reserved = await db._CGLDocumentAttributeReserved
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_reserved)
                {
                    viewModel.Reserved.Add(ConvertToMainAttributeViewModel(item));
                }
            }

                // As in the Codex version, the result is a fresh model even when every table is
                // empty; it is never null.
                return viewModel;
        }

        /// <summary>
        /// Runs the same seven-query sequence again for the DRADEVO attribute tables, producing the
        /// same model shape as the other two sets.
        /// </summary>
        private async Task<Codex365MainDBAttributesModel> GetMainDBAttributesForDRADEVOAsync()
        {
            var viewModel = new Codex365MainDBAttributesModel();

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var result_authors = await db._DRADEVODocumentAttributeAuthor
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_authors)
                {
                    viewModel.Authors.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_types = await db._DRADEVODocumentAttributeType
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_types)
                {
                    viewModel.Types.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_subjects = await db._DRADEVODocumentAttributeSubject
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_subjects)
                {
                    viewModel.Subjects.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_words = await db._DRADEVODocumentAttributeWords
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_words)
                {
                    viewModel.Words.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_status = await db._DRADEVODocumentAttributeStatus
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_status)
                {
                    viewModel.Status.Add(ConvertToMainAttributeViewModel(item));
                }


                var result_category = await db._DRADEVODocumentAttributeCategory
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_category)
                {
                    viewModel.Category.Add(ConvertToMainAttributeViewModel(item));
                }

                var result_reserved = await db._DRADEVODocumentAttributeReserved
                                            .AsNoTracking()
                                            .OrderBy(o => o.DisplayOrder)
                                            .ToListAsync();
                foreach (var item in result_reserved)
                {
                    viewModel.Reserved.Add(ConvertToMainAttributeViewModel(item));
                }
            }
            return viewModel;
        }

        /// <summary>
        /// Picks the attribute set by number. For example, app 1 reads CGL, 2 reads Codex and 0
        /// reads DRADEVO. The result is never null for these three values, because each helper
        /// returns a new model.
        /// </summary>
        public async Task<Codex365MainDBAttributesModel> GetMainDBAttributesForAppAsync(int app)
        {
            Codex365MainDBAttributesModel result = null;
            switch (app)
            {
                case 1:
                    result = await GetMainDBAttributesForCGLAsync();
                    break;

                case 2:
                    result = await GetMainDBAttributesForCodexAsync();
                    break;

                case 0:
                    result = await GetMainDBAttributesForDRADEVOAsync();
                    break;

                // Any other number, such as 3 or -1, throws NotSupportedException without a
                // message before any database access.
                default:
                    throw new NotSupportedException();
            }

            return result;
        }

        #endregion AttributeData

        #region View Documents

        /// <summary>
        /// Builds the SQL with the Codex finder, runs it on a raw Npgsql connection and maps each
        /// row to a list item. Empty or whitespace-only SQL returns null rather than an empty
        /// result, so callers must handle both. The finder is built with true as its first
        /// argument, regardless of _internalMode.
        /// </summary>
        public async Task<DocumentSearchResult365> CodexSearchResult(Codex365DocumentSearchModel model)
        {
            var result = new DocumentSearchResult365();

            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();

            var finder365 = new Codex365V1DocumentFindPostgres(true, false);

            // The command carries no parameters, so the text from GetFindSQL must be complete SQL
            // on its own.
            string SQL = finder365.GetFindSQL(model);
            if (SQL.Trim() == "") return null;

            string str = _dbConfiguration.PostgreSQLConnectionString;

            // The raw connection bypasses the EF context but uses the same read-only connection
            // string. The using blocks dispose the reader, the command and the connection in
            // reverse order, even if mapping a row throws.
            using (NpgsqlConnection cn = new NpgsqlConnection(str))
            {
                await cn.OpenAsync();
                using (NpgsqlCommand command = new NpgsqlCommand(SQL, cn))
                {
                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            // Each row carries a totalrows column, and each row overwrites Totals,
                            // so the value from the last row is kept; with no rows Totals keeps
                            // its default. The column must arrive as bigint, because unboxing to
                            // long needs the exact type. For example, 1234 is read as long 1234
                            // and narrowed to int 1234.
                            result.Totals = (int)((long)reader["totalrows"]);
                            // Only document_date, the creation and modification dates,
                            // codex_r4links and document_number are checked for NULL. The other
                            // columns must be non-NULL with the exact cast type, since casting
                            // DBNull throws InvalidCastException. A NULL document_number becomes
                            // 0, in_caption_occurance maps true to 1 and false to 0, c_showhistory
                            // is read as bigint and narrowed to int, and Words is always empty.
                            var item = new Codex365DocumentListViewItem()
                            {
                                Id = (int)reader["d_id"],
                                AuthorId = (int)reader["document_author_id"],
                                TypeId = (int)reader["document_type_id"],
                                Caption = reader["caption"].ToString(),
                                CDate = !reader.IsDBNull(reader.GetOrdinal("document_date")) ? (DateTime?)reader["document_date"] : null,
                                CreatedDate = !reader.IsDBNull(reader.GetOrdinal("codex_document_creatione_date")) ? (DateTime?)reader["codex_document_creatione_date"] : null,
                                Links = reader.IsDBNull(reader.GetOrdinal("codex_r4links")) ? null : (Byte[])reader["codex_r4links"],
                                ModifiedDate = !reader.IsDBNull(reader.GetOrdinal("codex_document_modification_date")) ? (DateTime?)reader["codex_document_modification_date"] : null,
                                Number = reader.IsDBNull(reader.GetOrdinal("document_number")) ? 0 : (int)reader["document_number"],
                                PlainText = (string)reader["plain_text"],
                                Status = (int)reader["document_status"],
                                History = (int)(long)reader["c_showhistory"],

                                InCaptionOccurance = (bool)reader["in_caption_occurance"] ? 1 : 0,
                                HasAttachement = (int)reader["has_attachmenet"],
                                HasISO = (int)reader["has_iso"],
                                HasPDF = (int)reader["has_pdf"],

                                CDSStatus = (int)reader["codex_cds_status"],
                                DocEncoding = (int)reader["encoding_id"],

                                Words = ""

                            };
                            // Items keep the row order of the SQL, so any sorting or paging must
                            // come from the finder's query.
                            result.Items.Add(item);
                        }
                    }
                }
            }

            // Page and PageCount echo the request. PageCount receives model.PageSize, so page 3
            // with size 50 yields Page 3 and PageCount 50, not a count of pages.
            result.Page = model.Page;
            result.PageCount = model.PageSize;

            return result;
        }

        /// <summary>
        /// Follows the same flow as CodexSearchResult but uses the CGL finder. The column names and
        /// casts are identical, so the CGL finder must return the same column set with the same
        /// types.
        /// </summary>
        public async Task<DocumentSearchResult365> CGLSearchResult(Codex365DocumentSearchModel model)
        {
            var result = new DocumentSearchResult365();

            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();

            // Like the Codex finder, this one is built with true as its first argument,
            // independent of _internalMode.
            var finder = new CGL365V1DocumentFindPostgres(true, false);
            string SQL = finder.GetFindSQL(model);
            if (SQL.Trim() == "") return null;

            string str = _dbConfiguration.PostgreSQLConnectionString;

            using (NpgsqlConnection cn = new NpgsqlConnection(str))
            {
                await cn.OpenAsync();
                using (NpgsqlCommand command = new NpgsqlCommand(SQL, cn))
                {
                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            // Same rule as in the Codex search: the last row's bigint totalrows
                            // sets Totals, and no rows leaves it at its default.
                            result.Totals = (int)((long)reader["totalrows"]);
                            var item = new Codex365DocumentListViewItem()
                            {
                                Id = (int)reader["d_id"],
                                AuthorId = (int)reader["document_author_id"],
                                TypeId = (int)reader["document_type_id"],
                                Caption = reader["caption"].ToString(),
                                CDate = !reader.IsDBNull(reader.GetOrdinal("document_date")) ? (DateTime?)reader["document_date"] : null,
                                CreatedDate = !reader.IsDBNull(reader.GetOrdinal("codex_document_creatione_date")) ? (DateTime?)reader["codex_document_creatione_date"] : null,
                                Links = reader.IsDBNull(reader.GetOrdinal("codex_r4links")) ? null : (Byte[])reader["codex_r4links"],
                                ModifiedDate = !reader.IsDBNull(reader.GetOrdinal("codex_document_modification_date")) ? (DateTime?)reader["codex_document_modification_date"] : null,
                                Number = reader.IsDBNull(reader.GetOrdinal("document_number")) ? 0 : (int)reader["document_number"],
                                PlainText = (string)reader["plain_text"],
                                Status = (int)reader["document_status"],
                                History = (int)(long)reader["c_showhistory"],

                                Words = "",

                                InCaptionOccurance = (bool)reader["in_caption_occurance"] ? 1 : 0,
                                HasAttachement = (int)reader["has_attachmenet"],
                                HasISO = (int)reader["has_iso"],
                                HasPDF = (int)reader["has_pdf"],

                                CDSStatus = (int)reader["codex_cds_status"],
                                DocEncoding = (int)reader["encoding_id"],


                            };
                            result.Items.Add(item);
                        }
                    }
                }
            }

            result.Page = model.Page;
            result.PageCount = model.PageSize;

            return result;
        }
        #region DRADEVO

        /// <summary>
        /// Follows the same flow a third time with two differences. The DRADEVO finder receives
        /// this instance's _internalMode, and a NULL document_status is tolerated.
        /// </summary>
        public async Task<DocumentSearchResult365> DRADEVOSearchResult(Codex365DocumentSearchModel model)
        {
            var result = new DocumentSearchResult365();
            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();
            // Here the finder's first argument follows the mode captured in the constructor,
            // unlike the Codex and CGL searches, which pass true.
            var finder = new DRADEVO365V1DocumentFindPostgres(_internalMode, false);
            string SQL = finder.GetFindSQL(model);
            if (SQL.Trim() == "") return null;
            string str = _dbConfiguration.PostgreSQLConnectionString;

            using (NpgsqlConnection cn = new NpgsqlConnection(str))
            {
                await cn.OpenAsync();
                using (NpgsqlCommand command = new NpgsqlCommand(SQL, cn))
                {
                    using (var reader = await command.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            result.Totals = (int)((long)reader["totalrows"]);
                            // Unlike the other two searches, a NULL document_status maps to -1
                            // instead of throwing. All other NULL handling matches the Codex
                            // mapping.
                            var item = new Codex365DocumentListViewItem()
                            {
                                Id = (int)reader["d_id"],
                                AuthorId = (int)reader["document_author_id"],
                                TypeId = (int)reader["document_type_id"],
                                Caption = reader["caption"].ToString(),
                                CDate = !reader.IsDBNull(reader.GetOrdinal("document_date")) ? (DateTime?)reader["document_date"] : null,
                                CreatedDate = !reader.IsDBNull(reader.GetOrdinal("codex_document_creatione_date")) ? (DateTime?)reader["codex_document_creatione_date"] : null,
                                Links = reader.IsDBNull(reader.GetOrdinal("codex_r4links")) ? null : (Byte[])reader["codex_r4links"],
                                ModifiedDate = !reader.IsDBNull(reader.GetOrdinal("codex_document_modification_date")) ? (DateTime?)reader["codex_document_modification_date"] : null,
                                Number = reader.IsDBNull(reader.GetOrdinal("document_number")) ? 0 : (int)reader["document_number"],
                                PlainText = (string)reader["plain_text"],
                                Status = reader.IsDBNull(reader.GetOrdinal("document_status")) ? -1 : (int)reader["document_status"],
                                History = (int)(long)reader["c_showhistory"],

                                Words = "",

                                InCaptionOccurance = (bool)reader["in_caption_occurance"] ? 1 : 0,

                                HasAttachement = (int)reader["has_attachmenet"],
                                HasISO = (int)reader["has_iso"],
                                HasPDF = (int)reader["has_pdf"],

                                CDSStatus = (int)reader["codex_cds_status"],
                                DocEncoding = (int)reader["encoding_id"],
                            };
                            result.Items.Add(item);
                        }
                    }
                }
            }
            // As in the other searches, PageCount holds the requested page size, not a computed
            // page count.
            result.Page = model.Page;
            result.PageCount = model.PageSize;
            return result;
        }

        #endregion DRADEVO

        /// <summary>
        /// Lists the history entries whose MotherDocumentIdentificator equals Id. Once the query
        /// completes, the result is a new list, empty when nothing matches; it is never null.
        /// </summary>
        public async Task<List<HistoryItemViewModel>> Codex365DocumentHistoryListAsync(int Id)
        {
            List<HistoryItemViewModel> result = null;
            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var SQLSelectAll = db._CodexHistoryDocuments.AsNoTracking()
                                                            .Where(w => w.MotherDocumentIdentificator == Id);

                // Outside internal mode only entries with ArchiveAccess 0 are returned. In
                // internal mode every entry for the document is listed.
                if (!_internalMode) SQLSelectAll = SQLSelectAll.Where(w => w.ArchiveAccess == 0);
                // No OrderBy is applied, so entries come back in whatever order the database
                // returns them.
                var docs = await SQLSelectAll.AsNoTracking().ToListAsync();

                result = new List<HistoryItemViewModel>();
                foreach (var item in docs)
                {
                    // A missing DataBaseState is shown as 1 January 1900, and a missing
                    // ArchiveType becomes its type's default value, so neither field of the view
                    // item is set from a null.
                    result.Add(new HistoryItemViewModel()
                    {
                        HistoryId = item.Id,
                        SourceId = item.MotherDocumentIdentificator,
                        Access = item.ArchiveAccess,
                        DateTimeCaption = item.DataBaseState ?? new DateTime(1900, 1, 1),
                        DocEncodingId = item.EncodingId,
                        HistoryType = item.ArchiveType.GetValueOrDefault()
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Mirrors the Codex history list over the CGL history table, with the same ArchiveAccess
        /// filter outside internal mode and the same defaults.
        /// </summary>
        public async Task<List<HistoryItemViewModel>> CGL365DocumentHistoryListAsync(int Id)
        {
            List<HistoryItemViewModel> result = null;

            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var SQLSelectAll = db._CGLHistoryDocuments.AsNoTracking().Where(w => w.MotherDocumentIdentificator == Id);

                if (!_internalMode) SQLSelectAll = SQLSelectAll.Where(w => w.ArchiveAccess == 0);
                var docs = await SQLSelectAll.AsNoTracking().ToListAsync();


                result = new List<HistoryItemViewModel>();
                foreach (var item in docs)
                {
                    result.Add(new HistoryItemViewModel()
                    {
                        HistoryId = item.Id,
                        SourceId = item.MotherDocumentIdentificator,
                        Access = item.ArchiveAccess,
                        DateTimeCaption = item.DataBaseState ?? new DateTime(1900, 1, 1),
                        DocEncodingId = item.EncodingId,
                        HistoryType = item.ArchiveType.GetValueOrDefault()
                    });
                }
            }

            return result;
        }
        #region DRADEVO365

        /// <summary>
        /// Mirrors the Codex history list over the DRADEVO history table, with the same filter, the
        /// same defaults and the same unordered result.
        /// </summary>
        public async Task<List<HistoryItemViewModel>> DRADEVO365DocumentHistoryListAsync(int Id)
        {
            List<HistoryItemViewModel> result = null;

            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var SQLSelectAll = db._DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.MotherDocumentIdentificator == Id);

                if (!_internalMode) SQLSelectAll = SQLSelectAll.Where(w => w.ArchiveAccess == 0);

                var docs = await SQLSelectAll.AsNoTracking().ToListAsync();


                result = new List<HistoryItemViewModel>();
                foreach (var item in docs)
                {
                    result.Add(new HistoryItemViewModel()
                    {
                        HistoryId = item.Id,
                        SourceId = item.MotherDocumentIdentificator,
                        Access = item.ArchiveAccess,
                        DateTimeCaption = item.DataBaseState ?? new DateTime(1900, 1, 1),
                        DocEncodingId = item.EncodingId,
                        HistoryType = item.ArchiveType.GetValueOrDefault()
                    });
                }
            }
            return result;
        }

        #endregion DRADEVO365

        /// <summary>
        /// Returns the Codex main document with the given Id, wrapped in Codex365MainDocumentModel,
        /// or null when no row matches. RecordSubset is set to 0 on every model returned.
        /// </summary>
        public async Task<Codex365MainDocumentModel> CodexOpenDocumentAsync(int Id)
        {

            Codex365MainDocumentModel model = null;
            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._CodexMainDocuments.AsNoTracking()
                                                        .Where(w => w.Id == Id)
                                                        .AsNoTracking()
                                                        .FirstOrDefaultAsync();
                if (doc is not null)
                {
                    model = new Codex365MainDocumentModel(doc);
                    model.RecordSubset = 0;
                    // Returning inside the using block still disposes the context. The model is
                    // built before that point, so it must not rely on the context afterwards.
                    return model;
                }
            }

            return model;
        }

        /// <summary>
        /// Performs the same lookup over the CGL main table. The CGL entity goes through the same
        /// Codex365MainDocumentModel constructor, so that constructor must accept each set's main
        /// entity.
        /// </summary>
        public async Task<Codex365MainDocumentModel> CGLOpenDocumentAsync(int Id)
        {
            Codex365MainDocumentModel model = null;
            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._CGLMainDocuments.AsNoTracking()
                                                        .Where(w => w.Id == Id)
                                                        .AsNoTracking()
                                                        .FirstOrDefaultAsync();
                if (doc is not null)
                {
                    model = new Codex365MainDocumentModel(doc);
                    model.RecordSubset = 0;
                    return model;
                }
            }

            return model;
        }

        #region DRADEVO365

        /// <summary>
        /// Performs the same lookup over the DRADEVO main table, returning null when the Id is
        /// absent and RecordSubset 0 otherwise.
        /// </summary>
        public async Task<Codex365MainDocumentModel> DRADEVOOpenDocumentAsync(int Id)
        {
            Codex365MainDocumentModel model = null;
            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._DRADEVOMainDocuments.AsNoTracking()
                                                        .Where(w => w.Id == Id)
                                                        .AsNoTracking()
                                                        .FirstOrDefaultAsync();
                if (doc is not null)
                {
                    model = new Codex365MainDocumentModel(doc);
                    model.RecordSubset = 0;
                    return model;
                }
            }

            return model;
        }
        #endregion DRADEVO365


        /// <summary>
        /// Generic over any MainDocumentBase entity, so one method serves whichever main table the
        /// type argument names; db.Set&lt;MainDocuments&gt;() requires that type to be mapped in
        /// the context. It returns null when no row has the Id. It does not await
        /// ReadPGDatabaseTimeZone and reads no date columns.
        /// </summary>
        public async Task<Codex365DocumentLinksModel> OpenDocumentLinksAsync<MainDocuments>(int Id)
                                                                 where MainDocuments : MainDocumentBase  //CodexMainDocument, CGLMainDocument, DRADEVOMainDocument
        {
            Codex365DocumentLinksModel result = null;

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var entity = await db.Set<MainDocuments>().AsNoTracking()
                                        .Where(w => w.Id == Id)
                                        .AsNoTracking()
                                        .FirstOrDefaultAsync();

                if (entity is not null)
                {
                    result = new Codex365DocumentLinksModel();
                    result.DocumentID = entity.Id;
                    // Each byte array is copied with Clone, so the returned model shares no arrays
                    // with the entity, and a null array stays null. The two size fields are plain
                    // value copies.
                    result.Links365 = entity.Codex365Links is null ? null : (byte[])entity.Codex365Links.Clone();
                    result.Links365Hash = entity.Codex365Links_Hash is null ? null : (byte[])entity.Codex365Links_Hash.Clone();
                    result.Links365Size = entity.Codex365Links_Size;
                    result.LinksR4 = entity.CodexR4Links is null ? null : (byte[])entity.CodexR4Links.Clone();
                    result.LinksR4Hash = entity.CodexR4Links_Hash is null ? null : (byte[])entity.CodexR4Links_Hash.Clone();
                    result.LinksR4Size = entity.CodexR4Links_Size;

                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up one Codex history row by its own Id, not by its mother document, and wraps it
        /// in Codex365HistoryDocumenModel; the result is null when the row is missing. No
        /// internal-mode filter is applied in this lookup.
        /// </summary>
        public async Task<Codex365HistoryDocumenModel> Codex365OpenHistoryDocumentAsync(int Id)
        {
            Codex365HistoryDocumenModel model = null;
            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._CodexHistoryDocuments.AsNoTracking()
                                                        .Where(w => w.Id == Id)
                                                        .FirstOrDefaultAsync();
                if (doc is not null)
                {
                    model = new Codex365HistoryDocumenModel(doc);
                    model.RecordSubset = 0;
                    return model;
                }
            }

            return model;
        }

        /// <summary>
        /// Performs the same history lookup by history Id over the CGL history table, setting
        /// RecordSubset to 0 on a hit.
        /// </summary>
        public async Task<Codex365HistoryDocumenModel> CGL365OpenHistoryDocumentAsync(int Id)
        {
            Codex365HistoryDocumenModel model = null;
            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._CGLHistoryDocuments.AsNoTracking()
                                                        .Where(w => w.Id == Id)
                                                        .FirstOrDefaultAsync();
                if (doc is not null)
                {
                    model = new Codex365HistoryDocumenModel(doc);
                    model.RecordSubset = 0;
                    return model;
                }
            }

            return model;
        }

        /// <summary>
        /// Performs the same history lookup by history Id over the DRADEVO history table, setting
        /// RecordSubset to 0 on a hit.
        /// </summary>
        public async Task<Codex365HistoryDocumenModel> DRADEVO365OpenHistoryDocumentAsync(int Id)
        {
            Codex365HistoryDocumenModel model = null;
            //Database date time is always US Pacific
            await ReadPGDatabaseTimeZone();

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var doc = await db._DRADEVOHistoryDocuments.AsNoTracking()
                                                        .Where(w => w.Id == Id)
                                                        .FirstOrDefaultAsync();
                if (doc is not null)
                {
                    model = new Codex365HistoryDocumenModel(doc);
                    model.RecordSubset = 0;
                    return model;
                }
            }

            return model;
        }

        /// <summary>
        /// Returns the server's UTC offset, taken from the shared cache in CodexTimeZoneState.state
        /// when it is filled. Otherwise it reads pg_timezone_names for the session's TIMEZONE
        /// setting and caches what it finds before returning it.
        /// </summary>
        public async Task<TimeSpan> PGDatabaseGetDefaultTimeZone()
        {
            if (CodexTimeZoneState.state.DbTimeZone is not null)
            {
                return CodexTimeZoneState.state.DbTimeZone.Value;
            }
            // A fallback of minus eight hours, kept when the query returns no row.
            TimeSpan time_span = new TimeSpan(-8, 0, 0);

            // current_setting('TIMEZONE') gives the session's time zone name. Matching it in
            // pg_timezone_names yields that zone's utc_offset interval, which Npgsql returns as a
            // TimeSpan; a zone currently at UTC+02:00 gives 02:00:00.
            string SQL = "SELECT * FROM pg_timezone_names WHERE name = current_setting('TIMEZONE');";
            string str = _dbConfiguration.PostgreSQLConnectionString;

            try
            {
                using (NpgsqlConnection cn = new NpgsqlConnection(str))
                {
                    await cn.OpenAsync();
                    using (NpgsqlCommand command = new NpgsqlCommand(SQL, cn))
                    {
                        using (var reader = await command.ExecuteReaderAsync())
                        {
                            // If several rows matched, the last one would win. With no row, the
                            // fallback stays.
                            while (await reader.ReadAsync())
                            {
                                time_span = (TimeSpan)reader["utc_offset"];
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, from opening the connection to the TimeSpan cast, falls back to
                // minus eight hours instead of propagating to the caller.
                time_span = new TimeSpan(-8, 0, 0);
            }
            // The offset is cached even when it is the fallback, so a failed first read is not
            // retried while the shared state keeps this value.
            CodexTimeZoneState.state.DbTimeZone = time_span;
            return time_span;
        }
        /// <summary>
        /// Fills the same shared cache as PGDatabaseGetDefaultTimeZone without returning the
        /// offset. Read methods await it first, so the cache is filled by the time they return.
        /// Once the cache is set, this method opens no connection.
        /// </summary>
        public async Task ReadPGDatabaseTimeZone()
        {
            // Two calls that both find the cache empty will each run the query, and whichever
            // finishes last writes the cached value.
            if (CodexTimeZoneState.state.DbTimeZone is null)
            {
                TimeSpan time_span = new TimeSpan(-8, 0, 0);
                string SQL = "SELECT * FROM pg_timezone_names WHERE name = current_setting('TIMEZONE');";
                string str = _dbConfiguration.PostgreSQLConnectionString;
                try
                {
                    using (NpgsqlConnection cn = new NpgsqlConnection(str))
                    {
                        await cn.OpenAsync();
                        using (NpgsqlCommand command = new NpgsqlCommand(SQL, cn))
                        {
                            using (var reader = await command.ExecuteReaderAsync())
                            {
                                while (await reader.ReadAsync())
                                {
                                    time_span = (TimeSpan)reader["utc_offset"];
                                }
                            }
                        }
                    }
                }
                catch
                {
                    time_span = new TimeSpan(-8, 0, 0);
                }
                // As in PGDatabaseGetDefaultTimeZone, the fallback is cached too, so later calls
                // skip the query even after a failure.
                CodexTimeZoneState.state.DbTimeZone = time_span;
            }

        }
        #endregion View Documents
    }
}
