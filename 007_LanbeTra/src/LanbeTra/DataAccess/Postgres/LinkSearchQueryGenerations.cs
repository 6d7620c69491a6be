/*
 * Turns a Codex365LinkQueryModel into a PostgreSQL SELECT over one document table, looking up
 * either one id or documents by author, type, day and an optional number. VerifyMode runs first. A
 * failed check or an unsupported field combination yields an empty string, which callers can test
 * before executing anything. The appId and indb values pick the table through TableName. Both
 * public builders share the same WHERE logic; the extended one only adds the caption column.
 */
using Calnero.Models;
using System;
using System.Security.AccessControl;

namespace LanbeTra.DataAccess.Postgres
{
    /// <summary>
    /// -6.4.2020
    /// Create the query string for testDB generations/upgrade
    /// </summary>
    public  class LinkSearchQueryGenerations
    {
        /// <summary>
        /// App codes used by TableName. VerifyMode accepts only 0 to 2, which matches these three.
        /// </summary>
        const int APP_CGL = 1;
        const int APP_CODEX = 2;
        const int APP_DRADEVO = 0;
        /// <summary>
        /// indb 1 picks the table in the main schema and indb 0 its update-schema copy with the u_
        /// prefix. Any other pair, including -1 for an absent app or indb, or indb 2, falls back to
        /// update.u_int_main_documents.
        /// </summary>
        private string TableName(int app,int indb)
        {
            string rets = "update.u_int_main_documents";

           if((indb == 1) &&(app == APP_DRADEVO))
                rets = "main.int_main_documents";
            if ((indb == 1) && (app == APP_CGL))
                rets = "main.laws_main_documents";
            if ((indb == 1) && (app == APP_CODEX))
                rets = "main.codex_main_documents";
            if ((indb == 0) && (app == APP_DRADEVO))
                rets = "update.u_int_main_documents";
            if ((indb == 0) && (app == APP_CGL))
                rets = "update.u_laws_main_documents";
            if ((indb == 0) && (app == APP_CODEX))
                rets = "update.u_codex_main_documents";
            return rets;
        }

        /// <summary>
        /// Checks that each present field parses as a non-negative int, with appId limited to 0–2.
        /// A valid docId returns true at once, so author, type, number, indb and date are not
        /// checked for id lookups. Without a docId, date must be present.
        /// </summary>
        private bool VerifyMode(Codex365LinkQueryModel model)
        {
            int testa = -1;
            bool istrue = false;
            if(model.appId !=null)
            {
                istrue = int.TryParse(model.appId.ToString(), out testa);
                if (!istrue || testa < 0 || testa >2)
                    return false;
            }
            if (model.docId != null)
            {
                istrue = int.TryParse(model.docId.ToString(), out testa);
                if (!istrue || testa < 0)
                    return false;
                
                return true;
            }
            if (model.author != null)
            {
                istrue = int.TryParse(model.author.ToString(), out testa);
                if (!istrue || testa < 0)
                    return false;
            }
            
            if (model.type != null)
            {
                istrue = int.TryParse(model.type.ToString(), out testa);
                if (!istrue || testa < 0)
                    return false;
            }
            if (model.number != null)
            {
                istrue = int.TryParse(model.number.ToString(), out testa);
                if (!istrue || testa < 0)
                    return false;
            }
            if (model.indb != null)
            {
                istrue = int.TryParse(model.indb.ToString(), out testa);
                if (!istrue || testa < 0)
                    return false;
            }
            if (model.date == null)
                return false;
            return true;
        }
        public string GenerateQuerySQL(Codex365LinkQueryModel model)
        {
            // An empty string means the model failed validation or matched no supported query
            // shape.
            if(!this.VerifyMode(model))
                return "";
            // VerifyMode has already confirmed these values parse. An absent appId or indb stays
            // -1, and TableName then uses its default table.
            int app = -1;
            if(model.appId != null)
                int.TryParse(model.appId.ToString(), out app);
            int indb = -1;
            if (model.indb != null)
                int.TryParse(model.indb.ToString(), out indb);
            // The text ends with WHERE, so every branch that returns it must first append a
            // condition.
            string returns = $"SELECT id, document_number, document_number_str, document_date, language_id, document_status, document_author_id, document_type_id, document_status_id " +
                $" FROM { this.TableName(app,indb)} WHERE " ;
            // An id lookup wins over every other filter and adds no LIMIT.
            if (model.docId != null)
            {
                int docid = -1;
                int.TryParse(model.docId.ToString(), out docid);
                returns += $"id = {docid}";
                return returns;
            }
            
            if (model.author != null)
            {
                if (model.type != null)
                {
                    // date is never null here because VerifyMode rejects that. Author and type
                    // must both be present, otherwise the method ends with an empty string.
                    if (model.date != null)
                    {
                        int author = -1;
                        int.TryParse(model.author.ToString(), out author);
                        int type = -1;
                        int.TryParse(model.type.ToString(), out type);
                        int number = 0;
                        int.TryParse(model.number.ToString(), out number);
                        DateTime datem = DateTime.Now;
                        DateTime.TryParse(model.date.ToString(), out datem);
                        // The chosen day becomes an inclusive range from 0:0:0 to 23:59:59, with
                        // month 3 and day 5 written as 03 and 05. If the date text does not parse,
                        // TryParse sets DateTime.MinValue, so the range covers year 0001.
                        var dtt = $"( ( document_date >= " +
                            $"'{datem.Year.ToString("0000")}-{datem.Month.ToString("00")}-{datem.Day.ToString("00")} 0:0:0') " +
                            $" AND ( document_date <= " +
                            $"'{datem.Year.ToString("0000")}-{datem.Month.ToString("00")}-{datem.Day.ToString("00")} 23:59:59')  ) " + Environment.NewLine;
                        returns += $"( document_author_id = {author}) AND (document_type_id = {type}) AND {dtt}" ;
                        // A number of 0 means no number filter, so document number 0 cannot be
                        // searched for.
                        if (number != 0)
                            returns += $"AND (document_number = {number} ) ";
                        // LIMIT 100 caps the author, type and date matches. No ORDER BY is added,
                        // so which 100 rows come back is not fixed.
                        returns += $" LIMIT 100 ";
                        return returns;
                    }

                }
            }

            return "";
        }

        /// <summary>
        /// Same validation, table choice and WHERE clauses as GenerateQuerySQL. Only the select
        /// list differs, by the caption column.
        /// </summary>
        public string GenerateExtendedQuerySQL(Codex365LinkQueryModel model)
        {
            if (!this.VerifyMode(model))
                return "";
            int app = -1;
            if (model.appId != null)
                int.TryParse(model.appId.ToString(), out app);
            int indb = -1;
            if (model.indb != null)
                int.TryParse(model.indb.ToString(), out indb);
            string returns = $"SELECT id, document_number, caption, document_number_str, document_date, language_id, document_status, document_author_id, document_type_id, document_status_id " +
                $" FROM { this.TableName(app, indb)} WHERE ";
            if (model.docId != null)
            {
                int docid = -1;
                int.TryParse(model.docId.ToString(), out docid);
                returns += $"id = {docid}";
                return returns;
            }

            if (model.author != null)
            {
                if (model.type != null)
                {
                    if (model.date != null)
                    {
                        int author = -1;
                        int.TryParse(model.author.ToString(), out author);
                        int type = -1;
                        int.TryParse(model.type.ToString(), out type);
                        int number = 0;
                        int.TryParse(model.number.ToString(), out number);
                        DateTime datem = DateTime.Now;
                        DateTime.TryParse(model.date.ToString(), out datem);
                        var dtt = $"( ( document_date >= " +
                            $"'{datem.Year.ToString("0000")}-{datem.Month.ToString("00")}-{datem.Day.ToString("00")} 0:0:0') " +
                            $" AND ( document_date <= " +
                            $"'{datem.Year.ToString("0000")}-{datem.Month.ToString("00")}-{datem.Day.ToString("00")} 23:59:59')  ) " + Environment.NewLine;
                        returns += $"( document_author_id = {author}) AND (document_type_id = {type}) AND {dtt}";
                        if (number != 0)
                            returns += $"AND (document_number = {number} ) ";
                        returns += $" LIMIT 100 ";
                        return returns;
                    }

                }
            }

            return "";
        }


        private string GenerateQueryInMain(Codex365LinkQueryModel model)
        {
            // Returns an empty string for every model.
            return "";
        }



    }
}
