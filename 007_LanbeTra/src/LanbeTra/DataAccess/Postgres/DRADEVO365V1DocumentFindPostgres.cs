using LanbeTra.DataAccess.Interface;
using LanbeTra.Models;
using System.Runtime.CompilerServices;

namespace LanbeTra.DataAccess.Postgres
{
    internal class DRADEVO365V1DocumentFindPostgres
    {
        // класс для фабрики множественного поиска для postgres

        // дополнительно
        bool _internalMode;
        /// <summary>
        /// Not read here beyond being handed to every builder this class creates.
        /// </summary>
        bool _updateMode;
        /// <summary>
        /// Set true in the constructor and never changed here, so every caption text filter asks
        /// the builder for the full-text path.
        /// </summary>
        bool _useFullTextSerchService; // говорит о том ищем не только по началу всех слов, но и полнотекстовым но это намного медленее
        /// <summary>
        /// Row cap handed to Top on the inner field selection in both methods.
        /// </summary>
        int _maxresult = 1200; // ограничение на выдачу

        /// <summary>
        /// Stores the two flags used for every builder this instance creates; full-text search is
        /// switched on unconditionally.
        /// </summary>
        public DRADEVO365V1DocumentFindPostgres(bool internalMode,bool updateMode)
        {
            _internalMode = internalMode;
            _updateMode = updateMode;
            _useFullTextSerchService = true;
        }
        //--------------------------------------------
        public string GetFindSQL(Codex365DocumentSearchModel model)
        {
            // A new builder is made per call, so no query state is shared between calls; each
            // chained call's result is cast back to this builder type so the next call can
            // continue the chain.
            DRADEVODocumentQuery365PostgresBuilder q = new DRADEVODocumentQuery365PostgresBuilder(_internalMode, _updateMode);

            // Outer field list and FROM come first, then the inner field list with the row cap,
            // each followed by DefineFrom; both come before any WHERE call.
            q = (DRADEVODocumentQuery365PostgresBuilder)q.HigherFields(_internalMode).DefineFrom();
            q = (DRADEVODocumentQuery365PostgresBuilder)q.Fields(model.Search, _internalMode).Top(_maxresult).DefineFrom();// нижний регистр и top имеет смысл задавать только на первом  // в этой версии нет mybatis

            // обработка поступивших значений
            if (model.BeginDate != null && model.EndDate != null)
            {
                // A missing WithDateRange is written back as true, so the null check on it further
                // down always passes when both dates are present.
                if (model.WithDateRange == null)
                {
                    model.WithDateRange = true;
                }
                // The plain range filter is added whenever both dates are given; the extended form
                // is added on top of it only if WithUnknowDates was set.
                q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereDateRange((DateTime)model.BeginDate, (DateTime)model.EndDate);

                if (model.WithUnknowDates != null)
                {
                    if (model.WithDateRange != null)
                    {
                        q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereDateRangeExtended((DateTime)model.BeginDate,
                                                                                          (DateTime)model.EndDate,
                                                                                          (bool)model.WithDateRange,
                                                                                          (bool)model.WithUnknowDates);
                    }
                }
            }
            // нижний регистр и top имеет смысл задавать только на первом  // в этой версии нет mybatis

            //-----------------------------------------
            if (!String.IsNullOrWhiteSpace(model.Search))
            {
                // The search text is trimmed before filtering, and a null InText counts as false.
                q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereFindCaptionText(model.Search.Trim(), model.InText.GetValueOrDefault(), _useFullTextSerchService);
            }
            //-----------------------------------------
            if (!String.IsNullOrWhiteSpace(model.Number))
            {
                q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereNumber(model.Number);
            }
            //-------------------------------------------
            if (model.Authors != null)
            {
                // An author set with nothing selected adds no filter; types, subjects and words
                // below are passed on whenever they are not null, without such a count check.
                if (model.Authors.SelectedItems.Count > 0)
                {
                    q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereAuthors(model.Authors);
                }
            }
            //-------------------------------------------
            if (model.Types != null)
            {
                q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereTypes(model.Types);
            }
            //-------------------------------------------
            if (model.Subjects != null)
            {
                q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereSubjects(model.Subjects);
            }
            //-------------------------------------------
            if (model.Words != null)
            {
                q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereWords(model.Words);
            }

            //----------------------
            // теперь мы ищем в двух случаях по id и по статусу
            if (model.Id != null)
            {
                // Besides adding the filter, a non-null Id later decides that the id statement is
                // built instead of the search or news statements.
                q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereDocumentID((int)model.Id);
            }

            //--------------------------------------------
            // разбираемся с сортировкой
            if (model.OrderBy != null)
            {
                // ------------------------------------
                // выстраиваем ограничения
                switch (model.OrderBy)
                {
                    // OrderBy codes: 0 date descending, 1 date ascending, 2 author, 3 type; a null
                    // OrderBy gives date descending as well.
                    case 0:// по убыванию даты документа
                        q = (DRADEVODocumentQuery365PostgresBuilder)q.OrderByDate().Dec();
                        break;
                    case 1:// по возрастанию даты документа
                        q = (DRADEVODocumentQuery365PostgresBuilder)q.OrderByDate().Asc();
                        break;
                    case 2:
                        q = (DRADEVODocumentQuery365PostgresBuilder)q.OrderByAuthor();
                        break;
                    case 3:
                        q = (DRADEVODocumentQuery365PostgresBuilder)q.OrderByType();
                        break;
                    default:
                        // Any other code, for example 7, falls back to date descending.
                        q = (DRADEVODocumentQuery365PostgresBuilder)q.OrderByDate().Dec();
                        break;
                }
            }
            // задание по умолчанию 
            else
            {
                q = (DRADEVODocumentQuery365PostgresBuilder)q.OrderByDate().Dec();
            }

            // ----------------------------------
            // с привязкой
            if (model.ThenOrderBy != null)
            {
                // A secondary order is applied only together with an explicit primary one, and its
                // codes are shifted by one from OrderBy: 1 date descending, 2 date ascending, 3
                // author, 4 type; other values add nothing.
                if (model.OrderBy != null)
                {
                    switch (model.ThenOrderBy)
                    {
                        case 1:// по убыванию даты документа
                            // Date as a secondary key only follows a primary code above 1.
                            // Example: OrderBy 2 with ThenOrderBy 1 gives author, then date
                            // descending; OrderBy 0 with ThenOrderBy 1 adds nothing.
                            if (model.OrderBy > 1)
                            {
                                q = (DRADEVODocumentQuery365PostgresBuilder)q.ThenOrderByDateDec();
                            }
                            break;
                        case 2:// по возрастанию даты документа
                            if (model.OrderBy > 1)
                            {
                                q = (DRADEVODocumentQuery365PostgresBuilder)q.ThenOrderByDate();
                            }
                            break;
                        case 3:// по автору
                            // Author after author is skipped, so OrderBy 2 with ThenOrderBy 3
                            // keeps only the author sort.
                            if (model.OrderBy == 2)
                            {
                                break;
                            }
                            q = (DRADEVODocumentQuery365PostgresBuilder)q.ThenOrderByAuthor();
                            break;
                        case 4://по типу документа
                            // Same rule for type: OrderBy 3 with ThenOrderBy 4 adds nothing.
                            if (model.OrderBy != 3)
                            {
                                q = (DRADEVODocumentQuery365PostgresBuilder)q.ThenOrderByType();
                            }
                            break;
                    }
                }
            }

            // пейджинг
            if (model.Page == null)
            {
                // No page means page 0 with 100 rows, and both defaults are written back to the
                // model.
                model.Page = 0;
                model.PageSize = 100;
            }
            if (model.Page != null)
            {
                if (model.PageSize == null)
                {
                    model.PageSize = 100;
                }
            }
            if (model.Page != null)
            {
                if (model.PageSize != null)
                {
                    // размер станички не больше 100 для предступмотрительности
                    if (model.PageSize > 100)
                    {
                        // PageSize is clamped to 1..100, but out-of-range values all become 100:
                        // 250 becomes 100, 0 becomes 100, and 20 stays 20.
                        model.PageSize = 100;
                    }
                    if (model.PageSize < 1)
                    {
                        model.PageSize = 100;
                    }
                    // Because of the defaults above, Page and PageSize are never null here, so
                    // Offset is always applied.
                    q = (DRADEVODocumentQuery365PostgresBuilder)q.Offset((int)model.Page, (int)model.PageSize);
                }
            }
            string query = "";
            // Statement choice: a non-null Id wins over InNews; otherwise InNews decides between
            // the regular search statement and the news statements.
            if (model.Id != null)
            {
                query = q.BuildSQLStatmentFindIdStatment();
                return query;
            }

            // InNews null or false both take the regular search statement.
            if ((model.InNews != true) && (model.Id == null))
            {
                query = q.BuildSQLStatmentFindStatment();
                return query;
            }

            // News with WithNews true uses the parameterised news statement; WithNews null or
            // false uses the plain news statement below.
            if ((model.InNews == true) && (model.WithNews == true) && (model.Id == null))
            {
                query = q.BuildSQLStatmentNewsWithParameters();
                return query;
            }
            //—------------------------------
            if ((model.InNews == true) && (model.WithNews != true) && (model.Id == null))
            {
                query = q.BuildSQLStatmentNews();
                return query;
            }
            return query;
        }
        //--------------------------------------------
        public string GetUpdateFindSQL(Codex365DocumentSearchModel model)
        {
            DRADEVODocumentQuery365PostgresBuilder q = new DRADEVODocumentQuery365PostgresBuilder(_internalMode, _updateMode);

            // Passes true instead of _internalMode, so the field list here does not depend on the
            // constructor flag.
            q = (DRADEVODocumentQuery365PostgresBuilder)q.HigherFields(true).DefineFrom();
            q = (DRADEVODocumentQuery365PostgresBuilder)q.Fields(model.Search, true).Top(_maxresult).DefineFrom();// нижний регистр и top имеет смысл задавать только на первом  // в этой версии нет mybatis


            // обработка поступивших значений
            DateTime mindate = DateTime.MinValue;
            // mindate and maxdate span the whole DateTime range and feed the unconditional range
            // filter added after the optional one below.
            DateTime maxdate = DateTime.MaxValue;

            if (model.BeginDate != null && model.EndDate != null)
            {
                if (model.WithDateRange == null)
                {
                    model.WithDateRange = true;
                }
                // The optional caller range is added before the full-range filter that follows it.
                q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereDateRange((DateTime)model.BeginDate, (DateTime)model.EndDate);
                if (model.WithUnknowDates != null)
                {
                    if (model.WithDateRange != null)
                    {
                        q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereDateRangeExtended((DateTime)model.BeginDate,
                                                                                          (DateTime)model.EndDate,
                                                                                          (bool)model.WithDateRange,
                                                                                          (bool)model.WithUnknowDates);
                    }
                }
            }
            // то что выше никогда не сработает ну и ладно оно не нужно по большому счету
            // основное условие это дата со значением "больше либо равно" и "меньше либо равно"
            // минимального и максимального возможного значения
            q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereDateRange(mindate, maxdate);

            if (model.Todo != null)
            {
                q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereTodo((int)model.Todo);
            }

            if ((model.todowithSearchParams.GetValueOrDefault()) | (model.Todo == null))
            {
                //-----------------------------------------
                if (!String.IsNullOrWhiteSpace(model.Search))
                {
                    q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereFindCaptionText(model.Search.Trim(), model.InText.GetValueOrDefault(), _useFullTextSerchService);
                }
                //-----------------------------------------
                if (!String.IsNullOrWhiteSpace(model.Number))
                {
                    q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereNumber(model.Number);
                }
                //-------------------------------------------
                if (model.Authors != null)
                {
                    if (model.Authors.SelectedItems.Count > 0)
                    {
                        q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereAuthors(model.Authors);
                    }
                }
                //-------------------------------------------
                if (model.Types != null)
                {
                    q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereTypes(model.Types);
                }
                //-------------------------------------------
                if (model.Subjects != null)
                {
                    q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereSubjects(model.Subjects);
                }
                //-------------------------------------------
                if (model.Words != null)
                {
                    q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereWords(model.Words);
                }

                if (model.Todo != null)
                {
                    q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereTodo((int)model.Todo);
                }
            }

            // нижний регистр и top имеет смысл задавать только на первом  // в этой версии нет mybatis

            string query = "";
            // The regular search statement is built first and returned unless an Id is present.
            query = q.BuildSQLStatmentFindStatment();

            if (model.Id != null)
            {
                // With an Id, the id filter is added to the same builder and the id statement
                // replaces the one built above.
                q = (DRADEVODocumentQuery365PostgresBuilder)q.WhereDocumentID((int)model.Id);
                query = q.BuildSQLStatmentFindIdStatment();
                return query;
            }
            return query;
        }
    }
}
