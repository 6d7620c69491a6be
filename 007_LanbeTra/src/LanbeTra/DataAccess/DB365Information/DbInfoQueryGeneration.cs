/*
 * Builds PostgreSQL statements that report row counts and stored byte sizes for the document and
 * attachment tables of three apps, chosen by an int code. Each method maps app 2, 1 and 0 to a
 * codex, laws or int table in the main schema. It returns the SELECT text without running it. Main
 * and history variants differ only in the table they name, so one reader can handle the aliased
 * columns of any of them.
 */
namespace LanbeTra.DataAccess.DB365Information
{
    /// <summary>
    /// -20.2.2024
    /// </summary>
    public class DbInfoQueryGeneration
    {
         
        /// <summary>
        /// -31.1.2024
        /// </summary>
        /// <param name="app"></param>
        public string GetDBMainSize(int app)

        {
            // An app value other than 0, 1 or 2 keeps this initial name. The later ifs overwrite
            // it, and at most one of them can match.
            string database = "main.codex_main_documents";
            if (app == 2)
                database = "main.codex_main_documents";
            if (app == 1)
                database = "main.laws_main_documents";
            if (app == 0)
                database = "main.int_main_documents";

            // pg_column_size gives the stored, possibly compressed, byte size of each value, so
            // the sums report storage use rather than text length. On an empty table count returns
            // 0 while every sum returns NULL, so a reader of the result must accept null sizes.
            // Callers reading by name must use the alias cdslinls as it is spelled.
            string b_org = "SELECT " +
                "count(id) as quantity, " +
                "sum(pg_column_size(codex_cds)) as cdsdocsize, " +
                " sum(pg_column_size(codex_r4links)) as cdslinls, " +
                "sum(pg_column_size(iso_document)) as isodocsize," +
                " sum(pg_column_size(pdf_document)) as pdfdocsize, " +
                "sum(pg_column_size(codex_xml_document)) as xmldocsize," +
                " sum(pg_column_size(plain_text)) as plaintextsize " +
                "FROM " + database + ";";
            return b_org;
        }

        public string GetDBHistorySize(int app)

        {
            // Same mapping as GetDBMainSize, but to the history tables. An unmatched app still
            // leaves the initial main.codex_main_documents.
            string database = "main.codex_main_documents";
            if (app == 2)
                database = "main.codex_history_documents";
            if (app == 1)
                database = "main.laws_history_documents";
            if (app == 0)
                database = "main.int_history_documents";

            // The column list and aliases match GetDBMainSize, so the same reader can parse the
            // result of either query.
            string b_org = "SELECT " +
                "count(id) as quantity, " +
                "sum(pg_column_size(codex_cds)) as cdsdocsize, " +
                " sum(pg_column_size(codex_r4links)) as cdslinls, " +
                "sum(pg_column_size(iso_document)) as isodocsize," +
                " sum(pg_column_size(pdf_document)) as pdfdocsize, " +
                "sum(pg_column_size(codex_xml_document)) as xmldocsize," +
                " sum(pg_column_size(plain_text)) as plaintextsize " +
                "FROM " + database + ";";
            return b_org;
        }

        public string GetMainAttachmentSize(int app)
        {
            // Maps app to the attachment tables. An unmatched code leaves the initial table name
            // in place.
            string database = "main.codex_main_documents";
            if (app == 2)
                database = "main.codex_main_document_attachments";
            if (app == 1)
                database = "main.laws_main_document_attachments";
            if (app == 0)
                database = "main.int_main_document_attachments";

            // bodysize adds the two column sizes of each row before summing. A NULL in either
            // column makes that row's addition NULL, and sum skips NULLs, so such rows add nothing
            // to the total.
            string b = "SELECT " +
               "count(id) as quantity," +
               " sum(pg_column_size(body)+ pg_column_size(plain_text)) as bodysize " +
               
               "FROM " + database + ";";
            return b;
        }

        public string GetHistoryAttachmentSize(int app)
        {
            string database = "main.codex_main_documents";
            if (app == 2)
                database = "main.codex_history_document_attachments";
            if (app == 1)
                database = "main.laws_history_document_attachments";
            if (app == 0)
                database = "main.int_history_document_attachments";
            // Same query as GetMainAttachmentSize, run against the history attachment tables.
            string b = "SELECT " +
                "count(id) as quantity," +
                " sum(pg_column_size(body)+ pg_column_size(plain_text)) as bodysize " +
                "FROM " + database + ";";
            return b;
        }


    }
}
