using LanbeTra.DataAccess.Interface;
using LanbeTra.DataAccess.SQLCommon;
using LanbeTra.DataAccess.Postgres;
using LanbeTra.Models;
using System;
using System.Data;
using System.Linq;

namespace LanbeTra.DataAccess.Postgres
{
    /// <summary>
    /// Holds no per-query state, so one instance can build any number of statements; all query
    /// state lives in a fresh builder created per call.
    /// </summary>
    internal class Codex365V1DocumentFindPostgres
    {
        private bool _internalMode;
        private bool _updateMode;
        /// <summary>
        /// Set to true in the constructor and passed as the last argument of every
        /// WhereFindCaptionText call.
        /// </summary>
        private bool _useFullTextSerchService;
        /// <summary>
        /// Row cap passed to Top in both methods; the constructor fixes it at 1200.
        /// </summary>
        private int _maxresult;

        /// <summary>
        /// internalMode reaches the builder constructor in both methods and the field selection in
        /// GetFindSQL; updateMode is only stored.
        /// </summary>
        public Codex365V1DocumentFindPostgres(bool internalMode, bool updateMode)
        {
            _internalMode = internalMode;
            _updateMode = updateMode;
            _useFullTextSerchService = true;
            _maxresult = 1200;
        }

        public string GetFindSQL(Codex365DocumentSearchModel model)
        {
            // The second constructor argument is false here and true in GetUpdateFindSQL, which is
            // what separates the two kinds of statement.
            CodexDocumentQuery365V1PostgresBuilder buider = new CodexDocumentQuery365V1PostgresBuilder(_internalMode,false);
            buider = (CodexDocumentQuery365V1PostgresBuilder) buider.HigherFields(_internalMode).DefineFrom();
            // Fields receives the raw search text, so the selected columns may depend on it; Top
            // limits the result to _maxresult rows.
            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.Fields(model.Search,_internalMode).Top(_maxresult).DefineFrom() ;

            // The date filter is added only when both bounds are present; a single bound on its
            // own is ignored.
            if (model.BeginDate != null && model.EndDate != null)
            {
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereDateRange((DateTime)model.BeginDate, (DateTime)model.EndDate);
            }
           
            if (! string.IsNullOrWhiteSpace(model.Search))
            {
                // Comparing InText with true turns a null flag into false.
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereFindCaptionText
                    (model.Search.Trim(), model.InText == true, _useFullTextSerchService);
            }
            if (!string.IsNullOrWhiteSpace(model.Number))
            {
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereNumber(model.Number);
            }

            // A non-null collection is passed on even when it is empty; what an empty list filters
            // is left to the builder.
            if (model.Authors != null )
            {
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereAuthors(model.Authors);
            }
            if (model.Types != null )
            {
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereTypes(model.Types);
            }
            if (model.Subjects != null)
            {
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereSubjects(model.Subjects);
            }

            if (model.Words != null)
            {
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereWords(model.Words);
            }
            if(model.Status != null){
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereStatus((int)model.Status);
            }
            if(model.Id != null)
            {
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereDocumentID((int)model.Id);
            }
            if(model.InNews != null)
            {
                // News filtering needs InNews to be true, and a null NewsMeasure defaults to 1 and
                // a null NewsLast to 14. NewsDate is passed on even if null.
                if ((bool)model.InNews)
                {
                    buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereNewsDateRange(model.NewsDate, (int)(model.NewsMeasure == null ? 1 : model.NewsMeasure), (int)(model.NewsLast==null?14:model.NewsLast));
                }
            }

            if (model.OrderBy != null)
            {
                if (model.OrderBy != null)
                {
                    // A null or unlisted OrderBy falls back to date descending. For example,
                    // OrderBy 7 sorts by date descending, the same as 0.
                    switch ((int)model.OrderBy)
                    {
                        case 0:
                            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.OrderByDate().Dec();
                            break;
                        case 1:
                            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.OrderByDate().Asc();
                            break;
                        case 2:
                            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.OrderByAuthor();
                            break;
                        case 3:
                            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.OrderByType();
                            break;
                        case 4:
                            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.OrderByNumber();
                            break;
                        case 5:
                            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.OrderByStatus();
                            break;
                        default:
                            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.OrderByDate().Dec();
                            break;
                    }
                }
                else
                {
                    buider = (CodexDocumentQuery365V1PostgresBuilder)buider.OrderByDate().Dec();
                }
            }
            else
            {
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.OrderByDate().Dec();
            }

            // The secondary sort is added only when both values are set, and its codes are one
            // higher than the matching primary codes, so 3 is author here but 2 above. A secondary
            // key equal to the primary is skipped: with OrderBy 2 (author), ThenOrderBy 3 adds
            // nothing. The date options 1 and 2 need OrderBy above 1, so that the date is not
            // already the primary key. Values outside 1 to 6 add nothing.
            if ( model.ThenOrderBy != null && model.OrderBy != null)
            {
                
                if ( model.ThenOrderBy != null)
                {
                    switch ((int)model.ThenOrderBy)
                    {
                        case 1:
                            if (model.OrderBy > 1)
                            {
                                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.ThenOrderByDateDec();
                            }
                            break;
                        case 2:
                            if (model.OrderBy > 1)
                            {
                                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.ThenOrderByDate();
                            }
                            break;
                        case 3:
                            if (model.OrderBy != 2)
                            {
                                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.ThenOrderByAuthor();
                            }
                            break;
                        case 4:
                            if (model.OrderBy != 3)
                            {
                                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.ThenOrderByType();
                            }
                            break;
                        case 5:
                            if (model.OrderBy != 4)
                            {
                                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.ThenOrderByNumber();
                            }
                            break;
                        case 6:
                            if (model.OrderBy != 5)
                            {
                                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.ThenOrderByStatus();
                            }
                            break;
                    }
                }
              
            }
          
              

            // Paging always ends up set, and the model is changed in place. A null Page becomes
            // page 0 with size 100, and a missing size becomes 100. A size above 100 or below 1 is
            // also reset to 100, so 250 or 0 both become 100.
            if (model.Page == null)
            {
                model.Page = 0;
                model.PageSize = 100;
            }
            if (model.Page != null && model.PageSize == null)
            {
                model.PageSize = 100;
            }
            if (model.Page != null && model.PageSize != null)
            {
                if (model.PageSize == null)
                {
                    model.PageSize = 100;
                }
                if (model.PageSize > 100)
                {
                    model.PageSize = 100;
                }
                if (model.PageSize < 1)
                {
                    model.PageSize = 100;
                }

                // Page is never null at this point, because the first check fills it in.
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.Offset((int)model.Page, (int)model.PageSize);
            }

            string sql = "";
            // An Id takes precedence over every news flag. Without an Id, InNews decides between
            // the plain find statement and a news statement. WithNews then chooses between the
            // news form with parameters and the one without.
            if (model.Id != null)
            {
                sql = buider.BuildSQLStatmentFindIdStatment();
            }
            else if (model.InNews != true && model.Id == null)
            {
                sql = buider.BuildSQLStatmentFindStatment();
            }
            
             else if (model.InNews == true && model.WithNews == true && model.Id == null)
            {
                sql = buider.BuildSQLStatmentNewsWithParameters();
            }
            else if (model.InNews == true && model.WithNews != true && model.Id == null)
            {
                sql = buider.BuildSQLStatmentNews();
            }
            
            return sql;
        }
        /// <summary>
        /// Builds the update-side search without ordering, paging or news filtering. The field
        /// selection always passes true, whatever _internalMode holds.
        /// </summary>
        public string GetUpdateFindSQL(LanbeTra.Models.Codex365DocumentSearchModel model) {
            CodexDocumentQuery365V1PostgresBuilder buider = new CodexDocumentQuery365V1PostgresBuilder(_internalMode, true);
            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.HigherFields(true).DefineFrom();
            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.Fields(model.Search, true).Top(_maxresult).DefineFrom();
            // With no complete date pair, the range spans from DateTime.MinValue to
            // DateTime.MaxValue, so WhereDateRange is still applied on every call.
            DateTime date1 = DateTime.MinValue;
            DateTime date2= DateTime.MaxValue;

            if (model.BeginDate != null && model.EndDate != null)
            {
                date1= (DateTime)model.BeginDate;
                date2 = (DateTime)model.EndDate;
            }
            buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereDateRange(date1,date2) ;
            if (model.Todo != null)
            {
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereTodo((int)model.Todo);
            }
            if (model.todowithSearchParams == true || model.Todo == null)
            {
                if (!string.IsNullOrWhiteSpace(model.Search))
                {
                    buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereFindCaptionText
                        (model.Search.Trim(), model.InText == true, _useFullTextSerchService);
                }
                if (!string.IsNullOrWhiteSpace(model.Number))
                {
                    buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereNumber(model.Number);
                }

                if (model.Authors != null)
                {
                    buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereAuthors(model.Authors);
                }
                if (model.Types != null)
                {
                    buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereTypes(model.Types);
                }
                if (model.Subjects != null)
                {
                    buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereSubjects(model.Subjects);
                }

                if (model.Words != null)
                {
                    buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereWords(model.Words);
                }
                if (model.Status != null)
                {
                    buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereStatus((int)model.Status);
                }
                if (model.Todo != null)
                {
                    buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereTodo((int)model.Todo);
                }
            }
            string sql = "";
            // The find statement is built first; when an Id is given, the Id filter is added and
            // the Id statement replaces it.
            sql = buider.BuildSQLStatmentFindStatment();
            if (model.Id != null)
            {
                buider = (CodexDocumentQuery365V1PostgresBuilder)buider.WhereDocumentID((int)model.Id);
                sql = buider.BuildSQLStatmentFindIdStatment();
            }
            return sql;
        }


    }
}
