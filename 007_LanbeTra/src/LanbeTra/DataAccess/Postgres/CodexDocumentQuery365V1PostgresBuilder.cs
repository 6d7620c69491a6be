/*
 * Builds PostgreSQL query text for searching documents by filling named fragments of the inherited
 * _scripts object and joining them in a fixed order. Each fluent method writes one fragment and
 * returns the same builder. A Build method then wraps an inner filtered SELECT on the main
 * documents table in an outer SELECT, which adds the history count. The constructor's update flag
 * switches every table name between the main and update schemas. Fields resets the date range
 * fragment, so it must be called before WhereDateRange.
 */
using LanbeTra.DataAccess.Interface;
using LanbeTra.DataAccess.SQLCommon;
using VELROVIK.Codex365.Strings;
using System;
using System.Text;

namespace LanbeTra.DataAccess.Postgres
{
    public class CodexDocumentQuery365V1PostgresBuilder : CodexDocumentFinderSQLCommon  
    {
        private bool _internalMode = false;
        private bool _inupdateDB = false;
        public CodexDocumentQuery365V1PostgresBuilder(bool internalmode, bool inUpdateDB) {
            _internalMode = internalmode;
            _inupdateDB = inUpdateDB;
        }
        private string  main_documents_table()
        {
            string maintab = "main.codex_main_documents";
            if (_inupdateDB) {
                maintab= "update.u_codex_main_documents";
            }
            return maintab;
        }
        /// <summary>
        /// History rows point back to their main document through motherdocument_id. Both
        /// c_showhistory variants in HigherFields rely on this link.
        /// </summary>
        private string history_documents_table()
        {
            string maintab = "main.codex_history_documents";
            if (_inupdateDB)
            {
                maintab = "update.u_codex_history_documents";
            }
            return maintab;
        }
        /// <summary>
        /// Returns the leading comma as well, so callers can append the result straight after the
        /// last column with no separator logic.
        /// </summary>
        private string updatefieds() {
            string todo = "";
            if (_inupdateDB) {
                todo = ", todo";
            }
            return todo;
        }

       
        /// <summary>
        /// Defines the columns of the outer SELECT. The names must match the aliases produced by
        /// Fields (d_id, in_caption_occurance, has_pdf, totalrows), because the outer query reads
        /// from the aliased subquery sq. This uses the internalmode parameter, not the field set in
        /// the constructor.
        /// </summary>
        public  override ICodexDocumentFindBuilder HigherFields(bool internalmode = false)
        {
            string higherfields = $"d_id, caption, document_author_id, document_subject_id, document_type_id, key_words, document_number, document_date, codex_document_modification_date, codex_document_creatione_date, document_status, encoding_id, plain_text, codex_r4links, totalrows   , in_caption_occurance,has_pdf, has_iso, has_attachmenet, codex_cds_status {updatefieds()}";
            // In normal mode a document with status 1 shows its count of archive_type 0 history
            // rows. Status 0 and every other status give 0.
            string showhistory= $", (CASE     WHEN( document_status) = 0 THEN 0     WHEN( document_status) = 1 THEN  (SELECT COUNT (*) FROM {history_documents_table()} WHERE {history_documents_table()}.motherdocument_id = d_id and {history_documents_table()}.archive_type = 0)   ELSE 0 END) as  c_showhistory " ;
            if (internalmode) {
                // In internal mode the count ignores document_status and adds archive types 0 and
                // 1. For example, 3 rows of type 0 and 2 of type 1 give c_showhistory = 5.
                showhistory = $",   ( " +
                    $" (SELECT COUNT(*) FROM {history_documents_table()} WHERE {history_documents_table()}.motherdocument_id = d_id and {history_documents_table()}.archive_type = 0) + " +
                    $" (SELECT COUNT(*) FROM {history_documents_table()} WHERE {history_documents_table()}.motherdocument_id = d_id and {history_documents_table()}.archive_type = 1)  " +
                "  ) as c_showhistory  ";
            }
            _scripts.HigherFileds = higherfields + showhistory + Environment.NewLine;
            return this;
        }
        /// <summary>
        /// Sets the inner SELECT columns and resets InDateRange to the always-true (1 = 1). A later
        /// WhereDateRange call replaces it, but an earlier one would be lost.
        /// </summary>
        public override ICodexDocumentFindBuilder Fields(string searchString, bool internalmode = false) {
            string inDateRange = " (1 = 1)  " + Environment.NewLine;
            searchString = FilterCodexSearchString(searchString);
            // in_caption_occurance is a boolean per row. The has_* columns are the byte or
            // character length of the stored content, with NULL mapped to 0, so any positive value
            // means present.
            string inCaptionOccurance = $"(caption LIKE '%{searchString}%') as in_caption_occurance,  " +
                $"coalesce(length(pdf_document),0) as has_pdf,  " +
                $"coalesce(length(iso_document),0) as has_iso,  " +
                $"coalesce(length(codex_attachments_links), 0) as has_attachmenet,  " +
                $"codex_cds_status{updatefieds()}";
            // COUNT(*) OVER() is evaluated before LIMIT and OFFSET are applied. Every returned row
            // therefore carries the total number of matching rows, which allows paging without a
            // second query.
            string fields = $"id as d_id, caption, document_author_id, document_subject_id, document_type_id, key_words, document_number, document_date, codex_document_modification_date, codex_document_creatione_date, document_status, encoding_id, plain_text, codex_r4links,  {inCaptionOccurance}, " +
               $"COUNT(*) OVER() AS totalrows ";
            _scripts.Fields = fields + Environment.NewLine;
            _scripts.InDateRange = inDateRange;
          return this;
        }
        /// <summary>
        /// Top only writes Footer. A later Offset call clears Footer, so the two calls are not
        /// meant to be combined.
        /// </summary>
        public override ICodexDocumentFindBuilder Top(int top = 1200)
        {
            _scripts.Footer = $" LIMIT {top} ";
            return this;
        }
        public override ICodexDocumentFindBuilder Offset(int offset,int next)
        {
            // Clears any Top limit so that only one LIMIT appears. For example, Offset(40, 20)
            // gives LIMIT 20 OFFSET 40, which is rows 41 to 60.
            _scripts.Footer = $" ";
            _scripts.Offset = $" LIMIT {next} OFFSET {offset}  ";
            return this;
        }
        public override ICodexDocumentFindBuilder DefineFrom()
        {
            // Ends with WHERE, so the fragment placed directly after it must be a bare condition.
            // InDateRange, InNewsDateRange and InID have no leading AND. The other filters start
            // with AND.
            _scripts.From = $" FROM {main_documents_table()} WHERE " + Environment.NewLine;
            return this;
        }
        
        public override ICodexDocumentFindBuilder WhereDateRange(DateTime date1, DateTime date2)
        {
            // The range is inclusive of both whole days, from midnight of date1 to 23:59:59 of
            // date2. Dates are written with a four-digit year and two-digit month and day, and the
            // time of day of either argument is ignored.
            _scripts.InDateRange = $"( " +
                                    $"( document_date >= " +
                                    $"'{date1.Year.ToString("0000")}-{date1.Month.ToString("00")}-{date1.Day.ToString("00")} 0:0:0') " +
                                    $" AND " +
                                    $"( document_date <= " +
                                    $"'{date2.Year.ToString("0000")}-{date2.Month.ToString("00")}-{date2.Day.ToString("00")} 23:59:59')  " +
                                      $") "+
                                      Environment.NewLine;
            return this;

        }
        public override ICodexDocumentFindBuilder WhereFindCaptionText(string searchString, bool isFullTextSerarch = false, bool useFullTextSerchService = false)
        {
            string test = FilterCodexSearchString(searchString);
            // The default search applies the shared caption analyser to the filtered text.
            _scripts.InSearch = "AND (" + CodexString.CaptionAnaliserSqlite(test, "caption", "'") + ") ";

            if (isFullTextSerarch) {
                // Full-text mode replaces the caption search. The ':*' appended to the phrase
                // query text makes its last lexeme a prefix match. The ILIKE check then also
                // requires the filtered text to appear in plain_text, ignoring case.
                _scripts.InSearch = $"AND ( " +
                                    $"full_text_search_vector @@ (phraseto_tsquery('simple','{test}')::text || ':*')::tsquery " +
                                    $") " +
                                    $"AND (" +
                                    $"plain_text ILIKE '%{test}%'" +
                                    $") ";
            }

            // If the filtered search text is blank, the search condition is dropped completely,
            // whichever mode was chosen.
            if (test.Trim() == "")
            {
                _scripts.InSearch = "";
            }
            else
            {
                _scripts.InSearch = _scripts.InSearch + Environment.NewLine;
            }

            
            return this;
        }

      
        public override ICodexDocumentFindBuilder WhereNumber(string numberString)
        {
            string test = FilterCodexNumber(numberString);
            _scripts.InNumber = "";
            
            // If CodexString.CheckNumStr rejects the filtered number, InNumber stays empty and no
            // number filter is applied.
            if (CodexString.CheckNumStr(test) ) {
                _scripts.InNumber = "AND ( " + CodexString.NumAnaliser(test, "document_number", "'")+") ";
                if (test.Trim() == "")
                {
                    _scripts.InNumber = "";
                }
                else {
                    _scripts.InNumber = _scripts.InNumber + Environment.NewLine;
                }
            }
            return this;
        }
        public override ICodexDocumentFindBuilder WhereAuthors(Models.SelectionSimplePickerModel authors)
        {
            // An empty selection yields a blank condition, and the method then adds no clause
            // rather than an empty AND ( ).
            string test = SetAttributeSimple(authors, "document_author_id");
            string t2 = " AND ( " + test + " ) ";

            if (test.Trim() == "")
            {
                _scripts.InAuthor = "";
            }
            else
            {
                _scripts.InAuthor = t2 + Environment.NewLine;
            }

            return this;

        }
        public override ICodexDocumentFindBuilder WhereTypes(Models.SelectionSimplePickerModel Types)
        {
            string test = SetAttributeSimple(Types, "document_type_id");
            string t2 = " AND ( " + test + " ) ";

            if (test.Trim() == "")
            {
                _scripts.InType = "";
            }
            else
            {
                _scripts.InType = t2 + Environment.NewLine;
            }

            return this;

        }
        public override ICodexDocumentFindBuilder WhereSubjects(Models.SelectionSimplePickerModel Subjects)
        {
            string test = SetAttributeSimple(Subjects, "document_subject_id");
            string t2 = " AND ( " + test + " ) ";

            if (test.Trim() == "")
            {
                t2 = "";
            }
            // Unlike authors and types, this clause and the key word clause are stored without a
            // trailing newline. Only the layout of the generated text differs.
            _scripts.InSubject = t2 ;

            return this;
        }
        public override ICodexDocumentFindBuilder WhereWords(Models.SelectionStringPickerModel Words)
        {
            string test = SetAttributeString_sqlLite(Words, "key_words");
            string t2 = " AND ( " + test + " ) ";

            if (test.Trim() == "")
            {
                t2 = "";
            }
            _scripts.InWords = t2;

            return this;
        }
        /// <summary>
        /// Maps the filter value to a status clause. A value of 1 keeps status 1. A value of 2, and
        /// any other value except 0, keeps status 0. The values 0 and null add no clause.
        /// </summary>
        public override ICodexDocumentFindBuilder WhereStatus(int? StatusFilter)
        {
            _scripts.InStatus = string.Empty;

            if (!StatusFilter.HasValue)
            {
                _scripts.InStatus = string.Empty;
                return this;
            }

            int v = (int)StatusFilter;

            int ss = 0;

            switch (v)
            {

                case 0:
                    ss = 0;
                    break;
                case 1:
                    ss = 1;
                    break;
                case 2:
                    ss = 0;
                    break;
            }

            _scripts.InStatus = " AND (document_status = " + ss.ToString() + " )";

            if (v == 0)
            {
                _scripts.InStatus = string.Empty;
            }

            return this;
        }

        /// <summary>
        /// Sets a creation date window that ends on currentDate, or on the current time when it is
        /// null. For example, Factor 1 (weeks) with Last 2 gives 14 days, and Factor 2 (months)
        /// with Last 3 gives 90 days.
        /// </summary>
        public override ICodexDocumentFindBuilder WhereNewsDateRange(DateTime? currentDate, int Factor, int Last)
        {
            DateTime currDate = DateTime.Now;
            if (currentDate != null)
                currDate = (DateTime)currentDate;
            TimeSpan diff = new TimeSpan(14, 0, 0);
            //0 hoaden, 1 tygodnie , 2 miesiace, 3 kwartały, 4 lata
           int oper=Factor;
            if ( oper<0 || oper >4)
            {
                oper = 1;
            }
            // Last values below 0 or above 500 are replaced by 1, which limits the largest span to
            // 500 units of the chosen length.
            if ( Last<0 || Last >  500)
            {
                Last= 1;
            }

            switch (Factor)
            {
                case 0:
                    diff = new TimeSpan(Last, 0, 0, 0,0);
                        break;
                case 1:
                    diff= new TimeSpan(7* Last, 0, 0, 0, 0);
                        break;
                case 2:
                    diff = new TimeSpan(30 * Last, 0, 0, 0, 0);
                    break;
                case 3:
                    diff = new TimeSpan(92 * Last, 0, 0, 0, 0);
                    break;
                case 4:
                    diff = new TimeSpan(365 * Last, 0, 0, 0, 0);
                    break;
                // A Factor outside 0 to 4 reaches this branch, which uses a fixed 14-day span.
                default:
                    diff = new TimeSpan(14, 0, 0, 0, 0);
                    break;
            }


            DateTime fromDate = currDate- diff;

            // Like WhereDateRange, the bounds cover whole days, from midnight of fromDate to the
            // end of currDate.
            _scripts.InNewsDateRange = $""+
                $"(  codex_document_creatione_date >= " +
                $"'{fromDate.Year.ToString("0000")}-{fromDate.Month.ToString("00")}-{fromDate.Day.ToString("00")} 0:0:0'" +
                $" AND  codex_document_creatione_date <= " +
                $"'{currDate.Year.ToString("0000")}-{currDate.Month.ToString("00")}-{currDate.Day.ToString("00")} 23:59:59'" +
                $"  ) " +
                Environment.NewLine;


            return this;

        }

        public override ICodexDocumentFindBuilder WhereDocumentID(int Id)
        {
            // There is no leading AND because BuildSQLStatmentFindIdStatment places this right
            // after WHERE as the only condition.
            _scripts.InID = " id = " + Id.ToString() ;
            return this;

        }

        public override ICodexDocumentFindBuilder WhereTodo(int todo)
        {
            _scripts.Todo = "AND todo = " + todo.ToString();
            if (todo == 255) {
                _scripts.Todo = "AND (1=1) ";
            }
            return this;
        }
        public override ICodexDocumentFindBuilder WhereEncoding(int Encoding)
        {
            _scripts.Encoding = "AND encoding_id = " + Encoding.ToString() + " ";
            return this;
        }
        public override string BuildSQLStatmentFindStatment()
        {
            if (string.IsNullOrEmpty(_scripts.InDateRange.Trim())) {
                _scripts.InDateRange = " (1=1) " + Environment.NewLine;
            }
            string offset = _scripts.Offset;
            if (string.IsNullOrEmpty(_scripts.OrderBy.Trim()))
            {
                offset = "";
            }
            return " SELECT " + _scripts.HigherFileds + "  FROM (   SELECT " + _scripts.Fields + " " + _scripts.From + " " + _scripts.InDateRange + " " + _scripts.InSearch + _scripts.InNumber + _scripts.InAuthor + _scripts.InType + _scripts.InSubject + _scripts.InWords + _scripts.InStatus + _scripts.Encoding + _scripts.Todo + _scripts.OrderBy + " " + _scripts.Offset + _scripts.Footer + ") AS sq";
        }
        public override string BuildSQLStatmentNews()
        {
            string offset = _scripts.Offset;
            if (string.IsNullOrEmpty(_scripts.OrderBy.Trim()))
            {
                offset = "";
            }
             return " SELECT " + _scripts.HigherFileds + "  FROM (   SELECT " + _scripts.Fields + " " + _scripts.From + " " + _scripts.InNewsDateRange  + _scripts.OrderBy + " " + _scripts.Offset + _scripts.Footer + ") AS sq";
        }
        public override string BuildSQLStatmentNewsWithParameters()
        {
            // Both date fragments default to (1=1) because they are joined by a literal AND. A
            // blank one would otherwise leave WHERE or AND with no condition.
            if (string.IsNullOrEmpty(_scripts.InDateRange.Trim()))
            {
                _scripts.InDateRange = " (1=1) " + Environment.NewLine;
            }
            if (string.IsNullOrEmpty(_scripts.InNewsDateRange.Trim()))
            {
                _scripts.InNewsDateRange = " (1=1) " + Environment.NewLine;
            }
            string offset = _scripts.Offset;
            if (_scripts.OrderBy.Trim() == string.Empty) {
                offset = "";
            }
            
            return " SELECT " + _scripts.HigherFileds + "  FROM (   SELECT " + _scripts.Fields + " " + _scripts.From + " " + _scripts.InDateRange + " " + _scripts.InSearch + _scripts.InNumber + _scripts.InAuthor + _scripts.InType + _scripts.InSubject + _scripts.InWords + _scripts.InStatus + " AND " + _scripts.InNewsDateRange + _scripts.OrderBy + " " + _scripts.Offset + _scripts.Footer + ") AS sq";
        }
        /// <summary>
        /// Selects a single document by id. Only the fields, the table and the InID condition are
        /// used, so WhereDocumentID must be called before this method.
        /// </summary>
        public override string BuildSQLStatmentFindIdStatment() {

            return " SELECT " + _scripts.HigherFileds + "  FROM (   SELECT " + _scripts.Fields + " " + _scripts.From + " " + _scripts.InID + " ) AS sq";
        }
    }
}
