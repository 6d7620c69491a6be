using LanbeTra.DataAccess.Interface;
using LanbeTra.DataAccess.Models;
using LanbeTra.DataAccess.SQLCommon;
using VELROVIK.Codex365.Strings;
using System.Security.Principal;

namespace LanbeTra.DataAccess.Postgres
{
    public class CGLDocumentQuery365V1PostgresBuilder365 : CodexDocumentFinderSQLCommon
    {
        private bool _internalMode;
        private bool _inupdateDB;
        public CGLDocumentQuery365V1PostgresBuilder365(bool internalmode, bool inUpdateDB)
        {
            _internalMode = internalmode;
            _inupdateDB = inUpdateDB;
        }

        /// <summary>
        /// Only the schema and table prefix differ between modes; the column names used by the
        /// queries are the same for both tables.
        /// </summary>
        private string main_documents_table()
        {
            string result = "main.laws_main_documents";
            if (_inupdateDB) { result = "update.u_laws_main_documents"; }
            return result;
        }

        private string history_documents_table()
        {
            string result = "main.laws_history_documents";
            if (_inupdateDB) { result = "update.u_laws_history_documents"; }
            return result;
        }

        /// <summary>
        /// Returns a leading comma so the result can be appended directly to the end of a column
        /// list, or an empty string in main mode.
        /// </summary>
        private string updatefieds()
        {
            string result = "";
            if (_inupdateDB)
                result = ", todo";
            return result;
        }
        public override ICodexDocumentFindBuilder HigherFields(bool internalmode = false)
        {
            string higherFields = "d_id, caption, document_author_id, document_subject_id, document_type_id, key_words, document_number, document_date, codex_document_modification_date, codex_document_creatione_date, document_status, encoding_id, plain_text, codex_r4links, totalrows   , in_caption_occurance,has_pdf, has_iso, has_attachmenet, codex_cds_status " + updatefieds();
            // In external mode c_showhistory is the count of history rows with archive_type 0 for
            // this document, but only when document_status is 1; status 0 or any other status
            // gives 0.
            string showhistoryExternal = ", (CASE     WHEN( " + $"document_status) = 0 THEN 0 " + $"    WHEN( document_status) = 1 THEN " + $" (SELECT COUNT (*) FROM {history_documents_table()} WHERE {history_documents_table()}.motherdocument_id = d_id and {history_documents_table()}.archive_type = 0)" + "   ELSE 0 END) as  c_showhistory ";
            // Internal mode ignores document_status and adds the counts for archive_type 0 and 1;
            // for example 2 rows of type 0 and 3 of type 1 give c_showhistory = 5.
            string showHistoryInternal = ",   ( ";
                showHistoryInternal += $" (SELECT COUNT(*) FROM {history_documents_table()} WHERE {history_documents_table()}.motherdocument_id = d_id and {history_documents_table()}.archive_type = 0) + ";
                showHistoryInternal += $" (SELECT COUNT(*) FROM {history_documents_table()} WHERE {history_documents_table()}.motherdocument_id = d_id and {history_documents_table()}.archive_type = 1)  ";
                showHistoryInternal += "  ) as c_showhistory  ";
            if (internalmode)
                showhistoryExternal = showHistoryInternal;

            // The outer select reads these columns from the subquery sq, so each name here must
            // match an alias or column of the inner Fields list.
            _scripts.HigherFileds = higherFields + showhistoryExternal + Environment.NewLine;
            return this;
        }
        public override ICodexDocumentFindBuilder Fields(string searchString, bool internalmode = false)
        {
            // The caption is matched with LIKE against the filtered search string to give a
            // boolean, and each large column is reduced to its length with coalesce so a missing
            // value reads as 0 rather than null.
            string higherFields = "id as d_id, caption, document_author_id, document_subject_id, document_type_id, key_words, document_number, document_date, codex_document_modification_date, codex_document_creatione_date, document_status, encoding_id, plain_text, codex_r4links,  (caption LIKE '%" + FilterCodexSearchString(searchString) + "%') as in_caption_occurance,  coalesce(length(pdf_document),0) as has_pdf,  coalesce(length(iso_document),0) as has_iso,  coalesce(length(codex_attachments_links), 0) as has_attachmenet,  codex_cds_status " + updatefieds();
            // In PostgreSQL a window count is evaluated before LIMIT and OFFSET, so totalrows
            // holds the total number of matches even when only one page is returned.
            string fields = ", COUNT(*) OVER() AS totalrows ";
            _scripts.Fields = higherFields + fields + Environment.NewLine;
            // DefineFrom ends with WHERE, so InDateRange is the first condition and must have no
            // leading AND; the always-true default lets the AND-prefixed fragments follow it.
            _scripts.InDateRange = " (1 = 1)  " + Environment.NewLine;
            return this;
        }
        /// <summary>
        /// ОГРАНИЧИВАЕТ КОЛИЧЕТСВО НАЙДЕНННЫХ ДОКУМЕНТОВ
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public override ICodexDocumentFindBuilder Top(int top = 1200)
        {

            // Footer goes at the very end of the inner query, after Offset.
            _scripts.Footer = $" LIMIT {top} ";
            return this;


        }
        /// <summary>
        /// ДЕЛАЕТ ВЫВОД В ВИДЕ СТРАНИЦ
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="next"></param>
        /// <returns></returns>
        public override ICodexDocumentFindBuilder Offset(int offset, int next)
        {

            // Blanks the Footer that Top writes, so Top's LIMIT is not added after this one when
            // Top was called earlier.
            _scripts.Footer = $" ";
            _scripts.Offset = $" LIMIT {next} OFFSET {offset}  ";
            return this;

        }
        /// <summary>
        /// ОПРЕДЕЛЯЕТ ТАБЛИЦУ
        /// </summary>
        /// <returns></returns>
        public override ICodexDocumentFindBuilder DefineFrom()
        {
            // The trailing WHERE requires a condition without AND to follow: InDateRange in the
            // search and news statements, InID in the id statement.
            _scripts.From = $" FROM {main_documents_table()} WHERE " + Environment.NewLine;
            return this;
        }
        /// <summary>
        /// ВЫБОРКА ПО ДИАПАЗОНУ
        /// </summary>
        /// <param name="date1"></param>
        /// <param name="date2"></param>
        /// <returns></returns>
        public override ICodexDocumentFindBuilder WhereDateRange(DateTime date1, DateTime date2)
        {

            // Year is padded to four digits and month and day to two, so each bound reads like
            // '2019-03-05 0:0:0'. The lower bound starts at midnight of date1 and the upper ends
            // at 23:59:59 of date2, so both whole days are included.
            _scripts.InDateRange = "( ( document_date >= " + "'" + date1.Year.ToString("0000") +
                                    "-" + date1.Month.ToString("00") + "-" + date1.Day.ToString("00") +
                                    " 0:0:0') "
                                    + " AND ( document_date <= " + "'" + date2.Year.ToString("0000") +
                                    "-" + date2.Month.ToString("00") + "-" + date2.Day.ToString("00") +
                                    " 23:59:59')  ) " + Environment.NewLine;
            return this;
        }
        /// <summary>
        /// ЗАДАЕТ УСЛОВИЕ ДЛЯ НАЙДЕННОГО ТЕКСТА В ЗАГОЛОВКЕ
        /// </summary>
        public override ICodexDocumentFindBuilder WhereFindCaptionText(string searchString, bool isFullTextSerarch = false, bool useFullTextSerchService = false)
        {

            // The filtered text is used in every branch below, and the blank check at the end is
            // made on it rather than on the raw input.
            string textFilteredNoSpecialChar = FilterCodexSearchString(searchString);
            _scripts.InSearch = "AND (" + CodexString.CaptionAnaliserSqlite(textFilteredNoSpecialChar, "caption", "'") + ") ";
            if (isFullTextSerarch)
            {
                // Full-text mode replaces the caption condition: phraseto_tsquery with the simple
                // config is cast to text, ':*' makes its last lexeme a prefix match, and the
                // result is recast to tsquery, while ILIKE also requires the text in plain_text.
                _scripts.InSearch = $"AND ( full_text_search_vector @@ (phraseto_tsquery('simple','{textFilteredNoSpecialChar}')::text || ':*')::tsquery ) " + $"AND (plain_text ILIKE '%{textFilteredNoSpecialChar}%') ";
            }

            // Text that is blank after filtering drops the condition entirely, so no search
            // constraint is added.
            _scripts.InSearch = (textFilteredNoSpecialChar.Trim() == "") ? "" : _scripts.InSearch + Environment.NewLine;
            return this;
        }
        /// <summary>
        /// УСЛОВИЕ ПО НОМЕРУ
        /// </summary>
        public override ICodexDocumentFindBuilder WhereNumber(string numberString)
        {

            // No condition is produced unless CheckNumStr accepts the filtered number, and a blank
            // number also yields an empty fragment.
            string numberText = FilterCodexNumber(numberString);
            _scripts.InNumber = "";
            if (CodexString.CheckNumStr(numberText))
            {
                _scripts.InNumber = "AND ( " + CodexString.NumAnaliser(numberText, "document_number", "'") + ") ";
                _scripts.InNumber = (numberText.Trim() == "") ? "" : _scripts.InNumber + Environment.NewLine;
            }
            return this;
        }

        /// <summary>
        /// ОГРАНИЧЕНИЕ ПО АВТОРАМ
        /// </summary>
        public override ICodexDocumentFindBuilder WhereAuthors(SelectionSimplePickerModel authors)
        {

            // SetAttributeSimple builds the condition on document_author_id from the picker; a
            // blank result means no author restriction at all, rather than an empty AND ( ).
            string authortext = SetAttributeSimple(authors, "document_author_id");
            string authorText1 = " AND ( " + authortext + " ) ";
            _scripts.InAuthor = (authortext.Trim() == "") ? "" : authorText1 + Environment.NewLine;
            return this;
        }

        /// <summary>
        /// ОГРАНИЧЕНИЕ ПО ТИПАМ ДОКУМЕНТОВ
        /// </summary>
        public override ICodexDocumentFindBuilder WhereTypes(SelectionSimplePickerModel Types)
        {
            string typetext = SetAttributeSimple(Types, "document_type_id");
            string typeText1 = " AND ( " + typetext + " ) ";
            _scripts.InType = (typetext.Trim() == "") ? "" : typeText1 + Environment.NewLine;

            return this;

        }
        /// <summary>
        /// ОГРАНИЧЕНИЕ ПО ТЕМАМ ДОКУМЕНТОВ
        /// </summary>
        public override ICodexDocumentFindBuilder WhereSubjects(SelectionSimplePickerModel Subjects)
        {

            string subjectText = SetAttributeSimple(Subjects, "document_subject_id");
            string subjectText1 = " AND ( " + subjectText + " ) ";
            // Unlike the author and type fragments, this one gets no trailing newline; the SQL is
            // still valid because each fragment starts with a space.
            subjectText1 = (subjectText.Trim() == "") ? "" : subjectText1;
            _scripts.InSubject = subjectText1;
            return this;
        }

        /// <summary>
        /// ОГРАНИЧЕНИЕ ПО КЛЮЧЕВЫМ СЛОВАМ
        /// </summary>
        public override ICodexDocumentFindBuilder WhereWords(SelectionStringPickerModel Words)
        {

            string wordsText = SetAttributeString_sqlLite(Words, "key_words");
            string wordsText1 = " AND ( " + wordsText + " ) ";
            wordsText1 = (wordsText.Trim() == "") ? "" : wordsText1;
            _scripts.InWords = wordsText1;
            return this;
        }

        /// <summary>
        /// ОГРАНИЧЕНИЕ ПО СТАТУСУ ДОКУМЕНТА
        /// ==
        /// 0 - ВСЕ.
        /// 1 - ДОКУМЕНТ УТРАТИЛ СИЛУ.
        /// 2 - ДОКУМЕНТ ДЕЙСТВУЕТ.
        /// null - ВСЕ
        /// </summary>
        public override ICodexDocumentFindBuilder WhereStatus(int? StatusFilter)
        {

            // Traced values: null or 0 give no condition, 1 gives document_status = 1, 2 gives
            // document_status = 0, and any other value keeps statCode at 0 and also gives
            // document_status = 0.
            if (!StatusFilter.HasValue)
            {
                _scripts.InStatus = string.Empty;
            }
            else
            {
                int paramStatCode = StatusFilter.Value;
                int statCode = 0;
                switch (paramStatCode)
                {
                    case 0:
                        statCode = 0;
                        break;

                    case 1:
                        statCode = 1;
                        break;
                    case 2:
                        statCode = 0;
                        break;
                }
                _scripts.InStatus = " AND (document_status = " + statCode.ToString() + " )";
                if (paramStatCode == 0) { _scripts.InStatus = string.Empty; }
            }
            return this;

        }

        /// <summary>
        /// ВЫБОРКА ПО ДАТЕ СОЗДАНИЯ ДОКУМЕНТА (НОВЫЕ ДОКУМЕНТЫ)
        /// </summary>
        /// <param name="currentDate">Конечная дата диапазона, по умолчанию текущая</param>
        /// <param name="Factor">Множитель: 0 - 4</param>
        /// <param name="Last">0 - День, 1 - Неделя, 2 - Месяц, 3 - Квартал, 4 - Год, иначе 14 дней</param>
        /// <returns></returns>
        public override ICodexDocumentFindBuilder WhereNewsDateRange(DateTime? currentDate, int Factor, int Last)
        {
            // The upper bound is the given date or the current local time; only its date part
            // reaches the SQL, as the end of that day.
            DateTime dateMax = DateTime.Now;
            if (currentDate.HasValue) dateMax = currentDate.Value;
            TimeSpan ts = new TimeSpan(14, 0, 0);
            int factorVal = Factor;
            if (factorVal < 0 || factorVal > 4) factorVal = -1;
            if (Last < 0 || Last > 500) factorVal = -1;
            // Last picks a unit of 1, 7, 30, 92 or 365 days, multiplied by Factor; for example
            // Last = 2 and Factor = 3 give 90 days before dateMax. Factor 0 gives a zero span, so
            // only dateMax's day matches, and Last outside 0..4 gives 14 days.
            switch (Last)
            {
                case 0:
                    ts = new TimeSpan(factorVal, 0, 0, 0);
                    break;
                case 1:
                    ts = new TimeSpan(7 * factorVal, 0, 0, 0);
                    break;
                case 2:
                    ts = new TimeSpan(30 * factorVal, 0, 0, 0);
                    break;
                case 3:
                    ts = new TimeSpan(92 * factorVal, 0, 0, 0);
                    break;
                case 4:
                    ts = new TimeSpan(365 * factorVal, 0, 0, 0);
                    break;
                default:
                    ts = new TimeSpan(14, 0, 0, 0);
                    break;
            }
            DateTime dateMin = dateMax - ts;
            // The range filters on codex_document_creatione_date, not document_date, and like
            // WhereDateRange it runs from midnight of dateMin to 23:59:59 of dateMax.
            _scripts.InNewsDateRange = "(  codex_document_creatione_date >= "
                                      + "'" + dateMin.Year.ToString("0000") +
                                    "-" + dateMin.Month.ToString("00") + "-"
                                    + dateMin.Day.ToString("00") + " 0:0:0'"
                                    + " AND  codex_document_creatione_date <= " + "'" + dateMax.Year.ToString("0000") +
                                    "-" + dateMax.Month.ToString("00") + "-" + dateMax.Day.ToString("00") +
                                    " 23:59:59'" +
                                    " ) " + Environment.NewLine;

            return this;
        }

        /// <summary>
        /// УСЛОВИЕ ПО ИДЕНТИФИКАТОРУ
        /// </summary>
        public override ICodexDocumentFindBuilder WhereDocumentID(int Id)
        {

            // Has no leading AND because it is the only condition placed after WHERE in
            // BuildSQLStatmentFindIdStatment.
            _scripts.InID = " id = " + Id.ToString();
            return this;
        }

        /// <summary>
        /// УСЛОВИЕ ПО ПОЛЮ todo (255 - ВСЕ)
        /// </summary>
        public override ICodexDocumentFindBuilder WhereTodo(int todo)
        {

            _scripts.Todo = " AND todo = " + todo.ToString();
            if (todo == 255) _scripts.Todo = "AND (1=1) ";
            return this;
        }

        /// <summary>
        /// ВЫБОРКА ПО КОДИРОВКЕ
        /// </summary>
        public override ICodexDocumentFindBuilder WhereEncoding(int Encoding)
        {

            _scripts.Encoding = " AND encoding_id = " + Encoding.ToString() + " ";
            return this;

        }
        /// <summary>
        /// ПОСТРОИТЬ ЗАПРОС ДЛЯ ПОИСКА
        /// </summary>
        /// <returns></returns>
        public override string BuildSQLStatmentFindStatment()
        {
            // Supplies the first WHERE condition when Fields was not called or InDateRange was
            // emptied, so the AND-prefixed fragments still follow a condition.
            if (string.IsNullOrEmpty(_scripts.InDateRange.Trim()))
                _scripts.InDateRange = " (1=1) " + Environment.NewLine;
            string offsetString = _scripts.Offset;
            if (string.IsNullOrEmpty(_scripts.OrderBy.Trim())) offsetString = "";
            return " SELECT " + _scripts.HigherFileds + "  FROM "
                + "(   SELECT "
                + _scripts.Fields + " " +
                _scripts.From + " " +
                _scripts.InDateRange + " " +
                _scripts.InSearch +
                _scripts.InNumber +
                _scripts.InAuthor +
                _scripts.InType +
                _scripts.InSubject +
                _scripts.InWords +
                _scripts.InStatus +
                _scripts.Encoding +
                _scripts.Todo +

                _scripts.OrderBy + " " +
                _scripts.Offset + _scripts.Footer + ") AS sq"
                ;


        }

        /// <summary>
        /// Unlike the other two builds, this one applies no defaults, so InDateRange and
        /// InNewsDateRange must already hold conditions (Fields and WhereNewsDateRange set them);
        /// otherwise the WHERE is followed directly by AND.
        /// </summary>
        public override string BuildSQLStatmentNews()
        {
            string offsetString = _scripts.Offset;
            if (string.IsNullOrEmpty(_scripts.OrderBy.Trim())) offsetString = "";
            return " SELECT " + _scripts.HigherFileds + "  FROM "
              + "(   SELECT "
              + _scripts.Fields + " " +
              _scripts.From + " " +
              _scripts.InDateRange + "AND " + _scripts.InNewsDateRange +
              _scripts.InSearch +
              _scripts.InNumber +
              _scripts.InAuthor +
              _scripts.InType +
              _scripts.InSubject +
              _scripts.InWords +
              _scripts.InStatus +

              _scripts.OrderBy + " " +
              _scripts.Offset + _scripts.Footer + ") AS sq"
              ;

        }

        /// <summary>
        /// Defaults both date conditions to (1=1), so the joining AND always sits between two
        /// conditions even when neither range was set.
        /// </summary>
        public override string BuildSQLStatmentNewsWithParameters()
        {

            if (string.IsNullOrEmpty(_scripts.InDateRange.Trim()))
                _scripts.InDateRange = " (1=1) " + Environment.NewLine;
            if (string.IsNullOrEmpty(_scripts.InNewsDateRange.Trim()))
                _scripts.InNewsDateRange = " (1=1) " + Environment.NewLine;
            string offsetString = _scripts.Offset;
            if (_scripts.OrderBy.Trim() == string.Empty) offsetString = "";
            return " SELECT " + _scripts.HigherFileds + "  FROM "
             + "(   SELECT "
             + _scripts.Fields + " " +
             _scripts.From + " " +
             _scripts.InDateRange + "AND " +
             _scripts.InNewsDateRange +
             _scripts.InSearch +
             _scripts.InNumber +
             _scripts.InAuthor +
             _scripts.InType +
             _scripts.InSubject +
             _scripts.InWords +
             _scripts.InStatus +

             _scripts.OrderBy +
             _scripts.Offset + _scripts.Footer + ") AS sq"
             ;


        }

        /// <summary>
        /// ПОСТРОИТЬ ЗАПРОС ДЛЯ ПОИСКА ПО ИДЕНТИФИКАТОРУ ДОКУМЕНТА
        /// </summary>
        /// <returns></returns>
        public override string BuildSQLStatmentFindIdStatment()
        {
            // Only InID follows the WHERE from DefineFrom here, so WhereDocumentID, Fields,
            // HigherFields and DefineFrom must all be called first; the other filter fragments are
            // not used.
            return " SELECT " + _scripts.HigherFileds + "  FROM "
                + "(   SELECT "
                + _scripts.Fields + " " +
                _scripts.From + " " + _scripts.InID + " ) AS sq"
                ;

        }
    }
}
