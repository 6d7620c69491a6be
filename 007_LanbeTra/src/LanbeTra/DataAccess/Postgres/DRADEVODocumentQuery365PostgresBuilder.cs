using LanbeTra.DataAccess.Interface;
using LanbeTra.DataAccess.Models;
using LanbeTra.DataAccess.SQLCommon;
using VELROVIK.Codex365.Strings;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Runtime.CompilerServices;

namespace LanbeTra.DataAccess.Postgres
{
    /// <summary>
    /// Postgres variant of CodexDocumentFinderSQLCommon; all state lives in the _scripts fragments,
    /// and a fragment left by an earlier call stays in place until a later call overwrites it.
    /// </summary>
    public class DRADEVODocumentQuery365PostgresBuilder : CodexDocumentFinderSQLCommon
    {
        // дополнительно
        private bool _internalMode;
        private bool _inupdateDB;
        //---------------------------------------------------
        // конструктор
        public DRADEVODocumentQuery365PostgresBuilder(bool internalmode, bool inUpdateDB)
        {
            // присваеваем полям фиктивные
            _internalMode = internalmode;
            _inupdateDB = inUpdateDB;

        }

        //--------------------------------------------
        private string main_documents_table()
        {
            // The table name is plain text placed into FROM; both choices share one column layout,
            // so the rest of the query does not change.
            string main_docs_table = "main.int_main_documents";
            if (_inupdateDB)
            {
                // в базе для обновления отдельная таблица соответсвюющая структуре основных документов
                main_docs_table = "update.u_int_main_documents";
            }
            return main_docs_table;
        }
        //--------------------------------------------
        private string history_documents_table()
        {
            // Read only by the admin branch of HigherFields; the public branch names the
            // main-schema history table directly.
            string history_documents = "main.int_history_documents";
            if (_inupdateDB)
            {
                // в базе для обновления отдельная таблица соответсвюющая структуре документов архива тоже
                history_documents = "update.u_int_history_documents";
            }
            return history_documents;
        }
        //--------------------------------------------
        private string updatefieds()
        {
            string result = "";
            if (_inupdateDB)
            {
                result = ", todo ";
            }
            return result;
        }
        //--------------------------------------------

        public override ICodexDocumentFindBuilder HigherFields(bool internalmode = false)
        {
            // Outer column list; every name here must match a column or alias produced by Fields,
            // because the outer query only sees subquery sq, for example totalrows and has_pdf are
            // aliases defined there.
            string higher_fileds = $"d_id, caption, document_author_id, document_subject_id, document_type_id, key_words, document_number, document_date, codex_document_modification_date, codex_document_creatione_date, document_status, encoding_id, plain_text, codex_r4links, " +
                $"totalrows   , in_caption_occurance,has_pdf, has_iso, has_attachmenet, codex_cds_status "+ updatefieds();

            // Public history flag: for status 1 it counts archive_type 0 history rows whose
            // motherdocument_id equals the inner alias d_id; for status 0 or any other status it
            // is 0.
            string showhistory = ", (CASE " +
                               $"    WHEN( document_status) = 0 THEN 0 " +
                               $"    WHEN( document_status) = 1 THEN " +
                               " (SELECT COUNT (*) FROM main.int_history_documents WHERE main.int_history_documents.motherdocument_id = d_id and main.int_history_documents.archive_type = 0) " +
                               "  ELSE 0 END) as  c_showhistory ";

            // для админки наделяем соответсвующими полями
            if (internalmode)
            {
                // The admin view counts history rows of both archive types 0 and 1 regardless of
                // status, in the table chosen by the update flag; two rows of type 0 plus one of
                // type 1 give c_showhistory 3.
                showhistory = $",   ( " +
                              $" (SELECT COUNT(*) FROM {history_documents_table()} WHERE {history_documents_table()}.motherdocument_id = d_id and {history_documents_table()}.archive_type = 0) " +
                              $"+ " +
                              $" (SELECT COUNT(*) FROM {history_documents_table()} WHERE {history_documents_table()}.motherdocument_id = d_id and {history_documents_table()}.archive_type = 1)  " +
                              $"  ) as c_showhistory  ";
            }

            // This fragment ends the outer SELECT list, which the Build methods follow with the
            // from keyword.
            _scripts.HigherFileds = higher_fileds + showhistory + Environment.NewLine;
            return this;
        }
        //--------------------------------------------
        public override ICodexDocumentFindBuilder Fields(string searchString, bool internalmode = false)
        {
            // id is renamed d_id for the outer query and the history subqueries; the LIKE yields a
            // boolean telling whether the filtered search string occurs in the caption, and each
            // coalesce(length(...),0) gives 0 for a null column, so any nonzero value means the
            // item is present.
            string fileds = $"id as d_id, caption, document_author_id, document_subject_id, document_type_id, key_words, document_number, document_date, codex_document_modification_date, " +
                            $"codex_document_creatione_date, document_status, encoding_id, plain_text, codex_r4links, " +
                            $" (caption LIKE '%{FilterCodexSearchString(searchString)}%') as in_caption_occurance, " +
                            $" coalesce(length(pdf_document),0) as has_pdf, " +
                            $" coalesce(length(iso_document),0) as has_iso, " +
                            $" coalesce(length(codex_attachments_links), 0) as has_attachmenet, " +
                            $" codex_cds_status{updatefieds()}" +
                            $", COUNT(*) OVER() AS totalrows ";
            // The window count is computed before LIMIT and OFFSET apply, so totalrows on every
            // returned row holds the size of the whole match set.
            _scripts.Fields = fileds + Environment.NewLine;

            // Resets the date fragment to an always-true condition so the WHERE opened by
            // DefineFrom is never left empty; a date method called before this is overwritten.
            _scripts.InDateRange = $" (1 = 1)  " + Environment.NewLine;

            return this;
        }
        //--------------------------------------------
        public override ICodexDocumentFindBuilder Top(int top = 1200)
        {
            // The Build methods append Footer after Offset, so this LIMIT is the only limit only
            // while Offset has not been used.
            _scripts.Footer = $" LIMIT {top} ";
            return this;
        }

        //--------------------------------------------
        public override ICodexDocumentFindBuilder Offset(int offset, int next)
        {
            // Clears any LIMIT left by Top so the query does not end with two limits; calling Top
            // afterward would add one again after the OFFSET clause.
            _scripts.Footer = $" ";
            //--------------------------------------------
            _scripts.Offset = $" LIMIT {next} OFFSET {offset}  ";
            // With offset 40 and next 20, the query returns rows 41 to 60 of the chosen order.
            return this;
        }
        //--------------------------------------------
        public override ICodexDocumentFindBuilder DefineFrom()
        {
            // Ends with WHERE, so the next fragment in every Build method must be a bare
            // condition: the date range or the ID, never one starting with AND.
            _scripts.From = $" FROM {main_documents_table()} WHERE {Environment.NewLine}";
            return this;
        }
        //--------------------------------------------
        public override ICodexDocumentFindBuilder WhereDateRange(DateTime date1, DateTime date2)
        {
            // Only year, month and day are used, and the bounds 0:0:0 and 23:59:59 make both days
            // fully inclusive; a date1 taken in the afternoon still matches documents from that
            // morning.
            _scripts.InDateRange = $"( ( document_date >= " +
                                 $"'{date1.Year.ToString("0000")}-{date1.Month.ToString("00")}-{date1.Day.ToString("00")} 0:0:0') " +
                                 $" AND ( document_date <= " +
                                 $"'{date2.Year.ToString("0000")}-{date2.Month.ToString("00")}-{date2.Day.ToString("00")} 23:59:59')  ) " +
                                 $"{Environment.NewLine}";
            return this;
        }
        //--------------------------------------------
        public override ICodexDocumentFindBuilder WhereDateRangeExtended(DateTime date1,
                                                                         DateTime date2,
                                                                         bool DateRange = true,
                                                                         bool UnKnowDates = true)
        {
            // Documents with an unknown date are stored under one of two fixed sentinel days or as
            // null, and this clause matches any of them.
            string UnknownDateRange = @" (   ( (document_date >= '1975-12-12 0:0:0') AND (document_date <= '1975-12-12 23:59:59' ) ) " +
                                             " OR" +
                                             " ((document_date >= '1800-01-01 0:0:0') and (document_date <= '1800-01-01 23:59:59' )) " +
                                             " OR" +  // типичный значит  null 
                                             " ( document_date IS NULL) " +
                                             "  )";

            if (!UnKnowDates)
            {
                UnknownDateRange = "";
            }

            string datarange = $"( ( document_date >= '{date1.Year.ToString("0000")}-{date1.Month.ToString("00")}-{date1.Day.ToString("00")} 0:0:0') " +
                               $" AND ( document_date <= '{date2.Year.ToString("0000")}-{date2.Month.ToString("00")}-{date2.Day.ToString("00")} 23:59:59')  ) " +
                               $"{Environment.NewLine}";

            // Both flags true gives the known range OR the unknown dates; range only gives just
            // the range; unknown only gives just the sentinel clause.
            if ((DateRange == true) && (UnKnowDates == true))
            {
                _scripts.InDateRange = $"( {datarange} OR {UnknownDateRange} )";
                return this;
            }

            if ((DateRange == true) && (UnKnowDates == false))
            {
                _scripts.InDateRange = $"( {datarange} )";
                return this;
            }

            if ((DateRange == false) && (UnKnowDates == true))
            {
                _scripts.InDateRange = $"( {UnknownDateRange} )";
                return this;
            }

            // With both flags false nothing is written, and the fragment set earlier, such as the
            // always-true one from Fields, stays in force.
            return this;
        }
        //--------------------------------------------
        public override ICodexDocumentFindBuilder WhereFindCaptionText(string searchString,
                                                                       bool isFullTextSerarch = false,
                                                                       bool useFullTextSerchService = false)
        {
            // The string is filtered once, and that result feeds every branch, including the
            // emptiness check at the end.
            string codexFilteredSearchStrin = FilterCodexSearchString(searchString);
            // The caption condition comes from CaptionAnaliserSqlite with a single quote as the
            // literal delimiter, and it starts with AND because it follows the date fragment.
            string escpaprefix = "'";
            // необходимо уйти от сырца установим прособратных слешей
            // и тогда подстановки
            _scripts.InSearch = "AND (" +
                        CodexString.CaptionAnaliserSqlite(codexFilteredSearchStrin, "caption", escpaprefix) +
                        ") ";

            // When full-text search is asked for, the service flag is forced on, so the tsquery
            // branch below replaces the caption condition.
            if (isFullTextSerarch)
            {
                // мы переключаем этот режим с приходящей модели
                // параметр useFullTextSerchService его можно не задавать
                useFullTextSerchService = true;
                //----------------------------------------------------

                string useLike = $"AND (( plain_text LIKE '%{CodexString.GeoUnitoGeo8(codexFilteredSearchStrin)}%') or " +
                                 $"   ( plain_text LIKE '%{codexFilteredSearchStrin}%'))";

                // полнотекстовый не используем
                if (useFullTextSerchService == false)
                {
                    _scripts.InSearch = useLike;
                }
                if (useFullTextSerchService == true)
                {
                    // The phrase query is cast to text and ':*' is appended, which makes its last
                    // lexeme a prefix match; the ILIKE on plain_text then keeps only rows that
                    // contain the whole string, ignoring case.
                    _scripts.InSearch = $"AND ( full_text_search_vector @@ (phraseto_tsquery('simple','{codexFilteredSearchStrin}')::text || ':*')::tsquery ) " +
                                        $"AND (plain_text ILIKE '%{codexFilteredSearchStrin}%') ";
                }
            }
            // если строка пустая то мы не можем добавить и сделать выражение в споске найти тольько в начале
            if (codexFilteredSearchStrin.Trim() == "")
            {
                // A blank filtered string drops the text filter entirely in every mode, since
                // there is nothing to match.
                _scripts.InSearch = "";
            }
            else
            {
                _scripts.InSearch = _scripts.InSearch + Environment.NewLine;
            }
            return this;
        }
        //--------------------------------------------
        public override ICodexDocumentFindBuilder WhereNumber(string numberString)
        {
            // FilterCodexNumber cleans the input before CheckNumStr validates it and NumAnaliser
            // uses it.
            string filteredSearchString = FilterCodexNumber(numberString);
            // Cleared first, so a number that fails CheckNumStr removes a number filter set by an
            // earlier call instead of keeping it.
            _scripts.InNumber = "";
            if (CodexString.CheckNumStr(filteredSearchString))
            {
                // NumAnaliser builds the condition on document_number using single-quote literals.
                _scripts.InNumber = "AND ( " +
                            CodexString.NumAnaliser(filteredSearchString, "document_number", "'") +
                            ") ";
                if (filteredSearchString.Trim() == "")
                {
                    _scripts.InNumber = "";
                }
                else
                {
                    _scripts.InNumber = _scripts.InNumber + Environment.NewLine;
                }
            }
            return this;
        }
        //--------------------------------------------
        public override ICodexDocumentFindBuilder WhereAuthors(SelectionSimplePickerModel authors)
        {
            // SetAttributeSimple turns the picker selection into a condition on
            // document_author_id; an empty result means nothing is selected and adds no clause.
            string selectionstring = SetAttributeSimple(authors, "document_author_id");

            string SelectionPart = " AND ( " + selectionstring + " ) ";

            if (selectionstring.Trim() == "")
            {
                _scripts.InAuthor = "";
            }
            else
            {
                _scripts.InAuthor = SelectionPart + Environment.NewLine;
            }
            return this;

        }
        //--------------------------------------------
        public override ICodexDocumentFindBuilder WhereTypes(SelectionSimplePickerModel Types)
        {
            // Same pattern as WhereAuthors, applied to document_type_id.
            string selectionstring = SetAttributeSimple(Types, "document_type_id");

            string SelectionPart = " AND ( " + selectionstring + " ) ";
            if (selectionstring.Trim() == "")
            {
                _scripts.InType = "";
            }
            else
            {
                _scripts.InType = SelectionPart + Environment.NewLine;
            }
            return this;

        }
        //--------------------------------------------
        public override ICodexDocumentFindBuilder WhereSubjects(SelectionSimplePickerModel Subjects)
        {
            // Same pattern for subjects, but without the trailing newline.
            string selectionstring = SetAttributeSimple(Subjects, "document_subject_id");
            string SelectionPart = " AND ( " + selectionstring + " ) ";
            if (selectionstring.Trim() == "")
            {
                SelectionPart = "";
            }

            _scripts.InSubject = SelectionPart;
            return this;
        }
        //--------------------------------------------

        public override ICodexDocumentFindBuilder WhereWords(SelectionStringPickerModel Words)
        {

            // Key words use the string variant of the helper, because key_words holds text rather
            // than ids.
            string selectionstring = SetAttributeString_sqlLite(Words, "key_words");
            string SelectionPart = " AND ( " + selectionstring + " ) ";

            if (selectionstring.Trim() == "")
            {
                SelectionPart = "";
            }

            _scripts.InWords = SelectionPart;
            return this;
        }
        //--------------------------------------------

        public override ICodexDocumentFindBuilder WhereStatus(int? StatusFilter)
        {
            return this;
        }
        //--------------------------------------------

        public override ICodexDocumentFindBuilder WhereNewsDateRange(DateTime? currentDate, int Factor, int Last)
        {
            // Falls back to the current local time when no reference date is given.
            DateTime datenow = DateTime.Now;
            if (currentDate.HasValue)
            {
                datenow = currentDate.Value;
            }
            // можно ставить различный интервал
            TimeSpan oneDay = new TimeSpan(14, 0, 0);

            // задаем ограития
            int factor = Factor;

            // от 0 до 4
            if (factor < 0 || factor> 4)
            {
                // A factor outside 0 to 4 becomes -1, which makes the span negative.
                factor = -1;
            }

            if (Last < 0 || Last > 500)
            {
                // A Last outside 0 to 500 also forces factor -1; values 5 to 500 pass this check
                // but reach the default case.
                factor = -1;
            }

            // Last picks the unit and factor the count: 0 is days, 1 weeks, 2 thirty-day months, 3
            // ninety-two-day quarters, 4 years of 365 days; Last 1 with factor 2 gives 14 days.
            switch (Last)
            {
                case 0:
                    oneDay = new TimeSpan(factor, 0, 0, 0, 0);
                    break;
                case 1:
                    oneDay = new TimeSpan(7 * factor, 0, 0, 0, 0);
                    break;
                case 2:
                    oneDay = new TimeSpan(30 * factor, 0, 0, 0, 0);
                    break;
                case 3:
                    oneDay = new TimeSpan(92 * factor, 0, 0, 0, 0);
                    break;
                case 4:
                    oneDay = new TimeSpan(365 * factor, 0, 0, 0, 0);
                    break;
                default:
                    // The default case ignores factor and always uses 14 days.
                    oneDay = new TimeSpan(14, 0, 0, 0, 0);
                    break;
            }
            // With factor -1 the span is negative, so the start lands after datenow; Last 2 puts
            // it 30 days later.
            DateTime beginNewsDate = datenow - oneDay;

            // Filters on creation date, not document date, over whole days from the start day
            // through the end of the reference day.
            _scripts.InNewsDateRange = $"( ( codex_document_creatione_date >= " +
                                       $"'{beginNewsDate.Year.ToString("0000")}-{beginNewsDate.Month.ToString("00")}-{beginNewsDate.Day.ToString("00")} 0:0:0')" +
                                       $" and ( codex_document_creatione_date <= " +
                                       $"'{datenow.Year.ToString("0000")}-{datenow.Month.ToString("00")}-{datenow.Day.ToString("00")} 23:59:59')" +
                                       $" ) {Environment.NewLine}";
            return this;
        }
        //--------------------------------------------


        public override ICodexDocumentFindBuilder WhereDocumentID(int Id)
        {
            // Has no leading AND because it follows the WHERE from DefineFrom directly; only
            // BuildSQLStatmentFindIdStatment uses it.
            _scripts.InID = " id = " + Id.ToString();
            return this;
        }
        //------------------
        public override ICodexDocumentFindBuilder WhereTodo(int todo)
        {
            _scripts.Todo = "AND todo = " + todo.ToString();
            if (todo == 255)
            {
                _scripts.Todo = "AND (1=1) ";
            }
            return this;
        }
        //------------------
        public override ICodexDocumentFindBuilder WhereEncoding(int Encoding)
        {
            // Only BuildSQLStatmentFindStatment includes this fragment; the news builders leave it
            // out.
            _scripts.Encoding = "AND encoding_id = " + Encoding.ToString() + " ";

            return this;
        }

        // конечная реализация строит sql можно переадресовать в частную 
        public override string BuildSQLStatmentFindStatment()
        {
            // An empty date fragment would leave WHERE followed directly by AND, so it is replaced
            // with an always-true condition.
            if (String.IsNullOrEmpty(_scripts.InDateRange.Trim()))
            {
                _scripts.InDateRange = " (1=1) " + Environment.NewLine;
            }

            // The inner query runs fields, FROM ... WHERE, the date condition, the AND-prefixed
            // filters, ORDER BY, then Offset and Footer; the outer SELECT picks HigherFileds from
            // alias sq.
            return " SELECT " + _scripts.HigherFileds +
                   "  from (   SELECT " + _scripts.Fields +
                                   " " + _scripts.From +
                                   " " + _scripts.InDateRange +
                                   " " + _scripts.InSearch +
                                   _scripts.InNumber +
                                   _scripts.InAuthor +
                                   _scripts.InType +
                                   _scripts.InSubject +
                                   _scripts.InWords +
                                   _scripts.InStatus +
                                   _scripts.Encoding +
                                   _scripts.Todo +
                                   _scripts.OrderBy +
                                   " " + _scripts.Offset + _scripts.Footer + ") AS sq";
        }

        // конечная реализация строит sql можно переадресовать в частную 
        public override string BuildSQLStatmentNews()
        {

            return " SELECT " + _scripts.HigherFileds +
                   "  from (   SELECT " + _scripts.Fields +
                                   " " + _scripts.From +
                                   " " + _scripts.InDateRange + "AND " + _scripts.InNewsDateRange +
                                   _scripts.InSearch +
                                   _scripts.InNumber +
                                   _scripts.InAuthor +
                                   _scripts.InType +
                                   _scripts.InSubject +
                                   _scripts.InWords +
                                   _scripts.InStatus +
                                   _scripts.OrderBy +
                                   " " + _scripts.Offset + _scripts.Footer + ") AS sq";
        }

        // конечная реализация строит sql можно переадресовать в частную 
        public override string BuildSQLStatmentNewsWithParameters()
        {
            // если даты нет  то мы не можем его добавить
            if (String.IsNullOrEmpty(_scripts.InDateRange.Trim()))
            {
                // Both fragments get an always-true default, so this variant still builds valid
                // text when either date method was skipped.
                _scripts.InDateRange = " (1=1) " + Environment.NewLine;
            }

            if (String.IsNullOrEmpty(_scripts.InNewsDateRange.Trim()))
            {
                _scripts.InNewsDateRange = " (1=1) " + Environment.NewLine;
            }

            return " SELECT " + _scripts.HigherFileds +
                   "  from (   SELECT " + _scripts.Fields +
                                   " " + _scripts.From +
                                   " " + _scripts.InDateRange +
                                   "AND " + _scripts.InNewsDateRange +
                                   _scripts.InSearch +
                                   _scripts.InNumber +
                                   _scripts.InAuthor +
                                   _scripts.InType +
                                   _scripts.InSubject +
                                   _scripts.InWords +
                                   _scripts.InStatus +
                                   _scripts.OrderBy +
                                   _scripts.Offset + _scripts.Footer + ") AS sq";
        }

        // конечная реализация строит sql можно переадресовать в частную 
        public override string BuildSQLStatmentFindIdStatment()
        {
            // Uses only the fields and the ID condition; search, paging and the other filters
            // stored on the builder are ignored.
            return " SELECT " + _scripts.HigherFileds +
                   "  FROM (   SELECT " + _scripts.Fields +
                                   " " + _scripts.From +
                                   " " + _scripts.InID + " ) AS sq";
        }
    }
}
