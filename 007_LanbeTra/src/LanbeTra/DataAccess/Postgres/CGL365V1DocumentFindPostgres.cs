using LanbeTra.DataAccess.Models;
using LanbeTra.Models;

using Npgsql;
using VELROVIK.Codex365.Strings;
using LanbeTra.DataAccess.Interface;
using System.Data.SqlTypes;


namespace LanbeTra.DataAccess.Postgres
{
    /// <summary>
    /// ПОИСКОВИК ДЛЯ МОДЕЛИ Документ Kодекс.
    /// </summary>
    internal class CGL365V1DocumentFindPostgres
    {

        #region =============================================== НАСТРОЙКИ ==============================================

        /// <summary>
        /// Passed to the builder constructor and to HigherFields and Fields in GetFindSQL only;
        /// GetUpdateFindSQL always passes true instead.
        /// </summary>
        private bool _internalMode;
        private bool _updateMode;
        /// <summary>
        /// Set to true in the constructor and never changed, so every caption/text search passes
        /// true to WhereFindCaptionText.
        /// </summary>
        private bool _useFullTextSerchService;
        /// <summary>
        /// Cap handed to Top in both methods; fixed at 1200 by the constructor.
        /// </summary>
        private int _maxresult;
        /// <summary>
        /// Only the two mode flags come from the caller; the full-text flag and the 1200 cap are
        /// fixed here.
        /// </summary>
        public CGL365V1DocumentFindPostgres(bool internalMode, bool updateMode)
        {
            this._internalMode = internalMode;
            this._updateMode = updateMode;
            _useFullTextSerchService = true;
            _maxresult = 1200;
        }
        #endregion
        #region =============================================== ЗАПРОСЫ ================================================

        /// <summary>
        /// Returns the query text and may change model.Page and model.PageSize as a side effect, so
        /// the caller sees the normalised paging values afterwards.
        /// </summary>
        public string GetFindSQL(Codex365DocumentSearchModel model)
        {
            var CGLDCQB = new CGLDocumentQuery365V1PostgresBuilder365(_internalMode, _updateMode);
            // Two DefineFrom calls are made, one after the higher-level fields and one after
            // Fields plus Top, so the search text reaches Fields before any filter is added.
            CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.HigherFields(_internalMode).DefineFrom();
            CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.Fields(model.Search, _internalMode).Top(_maxresult).DefineFrom();

            // The date range is applied only when both ends are set; a single BeginDate or EndDate
            // is ignored here.
            if ((model.BeginDate) != null)
            {
                if ((model.EndDate) != null)
                {
                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereDateRange(model.BeginDate.Value, model.EndDate.Value);
                }
            }
            // Whitespace-only search text adds no filter; other text is trimmed and InText
            // defaults to false.
            if (!string.IsNullOrWhiteSpace(model.Search))
                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereFindCaptionText(model.Search.Trim(),
                    model.InText.GetValueOrDefault(), _useFullTextSerchService);
            if (!string.IsNullOrWhiteSpace(model.Number))
                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereNumber(model.Number);
            if (model.Authors != null)
            {
                // An Authors object with no selected items adds no author filter, unlike
                // GetUpdateFindSQL, which passes any non-null Authors through.
                if (model.Authors.SelectedItems.Count > 0)
                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereAuthors(model.Authors);
            }
            if (model.Types != null)
            {
                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereTypes(model.Types);
            }
            if (model.Subjects != null)
            {
                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereSubjects(model.Subjects);
            }
            if (model.Words != null)
            {
                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereWords(model.Words);
            }

            if (model.Status != null)
            {
                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereStatus(model.Status.Value);
            }
            if (model.Id != null)
            {
                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereDocumentID(model.Id.Value);
            }


            if (model.InNews != null)
            {
                // The news window defaults to NewsMeasure 1 and NewsLast 14 when they are unset;
                // NewsDate is passed as is.
                if (model.InNews.GetValueOrDefault())
                {

                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereNewsDateRange(model.NewsDate,
                        model.NewsMeasure.GetValueOrDefault(1), model.NewsLast.GetValueOrDefault(14));
                }
            }


            // Primary order codes are 0 date descending, 1 date ascending, 2 author, 3 type, 4
            // number, 5 status; null or any other value falls back to date descending.
            if (model.OrderBy != null)
            {
                switch (model.OrderBy)
                {
                    case 0:
                        CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.OrderByDate().Dec();
                        break;
                    case 1:
                        CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.OrderByDate().Asc();
                        break;
                    case 2:
                        CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.OrderByAuthor();
                        break;
                    case 3:
                        CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.OrderByType();
                        break;
                    case 4:
                        CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.OrderByNumber();
                        break;
                    case 5:
                        CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.OrderByStatus();
                        break;

                    default:
                        CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.OrderByDate().Dec();
                        break;
                }
            }
            else { CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.OrderByDate().Dec(); }



            // Secondary codes are shifted by one against the primary ones (1 date descending, 2
            // date ascending, 3 author … 6 status), and they are used only when OrderBy is set; 0
            // or unknown values add nothing.
            if (model.ThenOrderBy != null)
            {
                if (model.OrderBy != null)
                    switch (model.ThenOrderBy)
                    {
                        case 1:
                            // Date is skipped as a secondary key when the primary order is already
                            // by date (OrderBy 0 or 1); for example, OrderBy 0 with ThenOrderBy 1
                            // leaves only the primary date order.
                            if (model.OrderBy > 1)
                                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.ThenOrderByDateDec();
                            break;

                        case 2:
                            if (model.OrderBy > 1)
                                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.ThenOrderByDate();
                            break;

                        case 3:
                            // Each remaining case skips a key that repeats the primary one; for
                            // example, OrderBy 2 (author) with ThenOrderBy 3 (author) adds
                            // nothing.
                            if (model.OrderBy != 2)
                                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.ThenOrderByAuthor();
                            break;

                        case 4:
                            if (model.OrderBy != 3)
                                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.ThenOrderByType();
                            break;
                        case 5:
                            if (model.OrderBy != 4)
                                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.ThenOrderByNumber();
                            break;
                        case 6:
                            if (model.OrderBy != 5)
                                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.ThenOrderByStatus();
                            break;

                        default:
                            break;
                    }
            }

            //фильтр страниц - Указываем страницу после задания ПОРЯДКА ЕСЛИ нужен пейджинг - СТРАНИЦЫ
            //1. задаем страницу
            if (model.Page == null) { model.Page = 0; model.PageSize = 100; }
            // After the defaults, Page is never null, so paging is always applied; for example, an
            // unset Page gives Offset(0, 100).
            if (model.Page != null && model.PageSize == null) { model.PageSize = 100; }

            if (model.Page != null && model.PageSize != null)
            {
                // PageSize is clamped by replacing out-of-range values with 100, not with the
                // nearest bound: 250 becomes 100 and 0 becomes 100, while 40 stays 40.
                if (model.PageSize > 100) model.PageSize = 100;
                if (model.PageSize < 1) model.PageSize = 100;
                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.Offset(model.Page.Value, model.PageSize.Value);
            }//конец if (model.Page.HasValue)
            //================================================

            string result = string.Empty;
            // Exactly one statement is chosen: an Id selects the id statement, even if InNews is
            // set. Without an Id, InNews false gives the plain find, and InNews true gives the
            // news statement with or without parameters according to WithNews.
            if (model.Id != null) { result = CGLDCQB.BuildSQLStatmentFindIdStatment(); }
            if ((!model.InNews.GetValueOrDefault()) & (model.Id == null)) { result = CGLDCQB.BuildSQLStatmentFindStatment(); }
            if (model.InNews.GetValueOrDefault() && model.WithNews.GetValueOrDefault() && (model.Id == null)) 
            { result = CGLDCQB.BuildSQLStatmentNewsWithParameters(); }
            if (model.InNews.GetValueOrDefault() && (model.WithNews.GetValueOrDefault() == false) && (model.Id == null)) 
            { result = CGLDCQB.BuildSQLStatmentNews(); }
            return result;
        }
        #endregion



        #region Обновление строк БД PostgreSQL

        /// <summary>
        /// ФИЛЬТРЫ - ЗАДАЮТСЯ ЗДЕСЬ ! 
        /// </summary>
        public string GetUpdateFindSQL(Codex365DocumentSearchModel model)
        {
            // Internal and update mode are forced on here, whatever the instance was built with.
            var CGLDCQB = new CGLDocumentQuery365V1PostgresBuilder365(true, true);

            CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.HigherFields(true).DefineFrom();
            CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.Fields(model.Search, true).Top(_maxresult).DefineFrom();
            
            // When either date is missing, the range becomes DateTime.MinValue to
            // DateTime.MaxValue, so WhereDateRange is still called and is effectively unbounded.
            var dateMin = DateTime.MinValue;
            var dateMax = DateTime.MaxValue;
            if ((model.BeginDate) != null)
            {
                if ((model.EndDate) != null)
                {
                    dateMin =  model.BeginDate.Value;
                    dateMax =  model.EndDate.Value;
                }
            }
           CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereDateRange(dateMin, dateMax);
            if (model.Todo != null)
            {
                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereTodo(model.Todo.Value);
            }
            if ((model.todowithSearchParams.GetValueOrDefault()==true) || (model.Todo == null))
            {

                if (!string.IsNullOrWhiteSpace(model.Search))
                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereFindCaptionText(model.Search.Trim(),
                        model.InText.GetValueOrDefault(), _useFullTextSerchService);
                if (!string.IsNullOrWhiteSpace(model.Number))
                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereNumber(model.Number);
                if (model.Authors != null)
                {
                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereAuthors(model.Authors);
                }
                if (model.Types != null)
                {
                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereTypes(model.Types);
                }
                if (model.Subjects != null)
                {
                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereSubjects(model.Subjects);
                }
                if (model.Words != null)
                {
                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereWords(model.Words);
                }
                if (model.Status != null)
                {
                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereStatus(model.Status.Value);
                }
                if (model.Todo != null)
                {
                    CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereTodo(model.Todo.Value);
                }
            }

            if (model.Id != null)
            {
                CGLDCQB = (CGLDocumentQuery365V1PostgresBuilder365)CGLDCQB.WhereDocumentID(model.Id.Value);
            }

            string result = string.Empty;
            // The plain find statement is built first and is replaced by the id statement when Id
            // is set; no ordering, paging or news statement is used on this path.
            result = CGLDCQB.BuildSQLStatmentFindStatment(); ;
            if (model.Id!=null) result = CGLDCQB.BuildSQLStatmentFindIdStatment(); 

            return result;
        }

        #endregion
    }
}
