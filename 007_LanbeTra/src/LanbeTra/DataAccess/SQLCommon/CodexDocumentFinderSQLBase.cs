/*
 * Shared helpers for the SQL search builders. Text filters strip characters and keywords from user
 * input, and generators turn picker selections into WHERE fragments. The Set* methods return an
 * empty string when nothing usable was selected, so callers can leave that clause out. Numeric
 * selections are written straight into the SQL as equality tests. String selections become LIKE
 * '%…%' patterns with single quotes doubled. CodexDocumentFinderSQLCommon derives from this class
 * and inherits all of these as protected members.
 */
using LanbeTra.DataAccess.Interface;
using LanbeTra.DataAccess.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace LanbeTra.DataAccess.SQLCommon
{
    public class CodexDocumentFinderSQLBase
    {
        protected string FilterCodexSearchString(string InputString)
        {
            // Replace potentially risky characters/keywords with an empty string
            string filteredString = InputString.Replace(";", string.Empty); // Remove semicolons
            // Characters are removed before keywords, so a keyword split by them, as in dr--op, is
            // rejoined first and then removed by the keyword loop.
            filteredString = filteredString.Replace("'", string.Empty); // Remove single quotes
            filteredString = filteredString.Replace("--", string.Empty); // Remove double dashes
            filteredString = filteredString.Replace("/*", string.Empty); // Remove comment start
            filteredString = filteredString.Replace("*/", string.Empty); // Remove comment end
            filteredString = filteredString.Replace("@", string.Empty); // Remove at sign

            // Remove common SQL keywords related to DDL and DML
            string[] keywordsToRemove = new string[]
            {
                 "xp_",
                    "EXEC",
                    "EXECUTESQL",
                    "EXECUTE",
                    "alter",
                    "create",
                    "drop",
                    "delete",
                    "truncate",
                    "insert",
                    "UNION ALL",
                    "select",
                    "sys",
                    "sysobjects",
                    "syscolumns",
                    "table",
                    "HAVING",
                    "GROUP BY"
            };

            foreach (string keyword in keywordsToRemove)
            {
                // Each keyword is used as a regex pattern and removed wherever it occurs, ignoring
                // case, even inside longer words: Timetable becomes Time and selection becomes
                // ion. Removal follows array order, so EXECUTESQL loses EXEC first and ends as
                // UTESQL, and sysobjects loses sys before its own entry is tried.
                filteredString = Regex.Replace(filteredString, keyword, "", RegexOptions.IgnoreCase);
            }
            return filteredString;
        }

        protected List<string> GetBadWords()
        {
            // Convert the array to a list
            var strings = new string[]
            {
                ";","'","--","/*","*/",
                "@","xp_", "EXEC", "EXECUTESQL", "EXECUTE", "alter", "create", "drop", "delete",
                              "truncate", "insert", "UNION ALL", "select", "sys", "sysobjects", "syscolumns", "table",
                              "HAVING"
            };
            // Builds a new list on each call, so a caller may change the result without affecting
            // later calls.
            return strings.ToList();
        }

        protected string FilterCodexSearchStringSqlInjection(string InputString)
        {
            // Splits on single spaces only and drops tokens exactly equal to a bad word, compared
            // case-sensitively and as whole tokens. So drop table x gives x, while DROP or drop;
            // stay. Runs of spaces produce empty tokens, which are kept, so the original spacing
            // survives the rejoin.
            var words = InputString.Split(' ').ToList();
            var badWords = GetBadWords();

            // Remove bad words from the sentence
            words.RemoveAll(word => badWords.Contains(word));

            // Join the remaining words back into a sentence
            string sentenceWithoutBadWords = string.Join(" ", words);

            return sentenceWithoutBadWords;
        }

        protected string FilterCodexNumber(string InputerString)
        {
            // Keeps only digits, space, hyphen and comma, in their original order. For example,
            // No. 12/3-a gives " 123-". The filter runs over the untrimmed input, so leading and
            // trailing spaces remain.
            var allowedChars = new List<char> { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ' ', '-', ',' };
            var filteredChars = new List<char>();
            filteredChars.AddRange(InputerString.Trim());
            // Filter out unwanted characters
            var result = new string(InputerString.Where(c =>
           allowedChars.Contains(c)).ToArray());

            return result;
        }


        
        /// <summary>
        /// Builds an equality test for each nonzero id, joined by OR, or inequality tests joined by
        /// AND in inverse mode. Zero ids count as no selection. For [3, 0, 5] the result is " ( f =
        /// 3 )  OR  ( f = 5 ) ", and in inverse mode " ( f &lt;&gt; 3 ) AND  ( f &lt;&gt; 5 )". The
        /// fragment carries no outer parentheses.
        /// </summary>
        protected string SetAttributeSimple(SelectionSimplePickerModel attributes, string fieldName)
        {
            string sql = "";
            if (attributes.SelectedItems.Count == 0)
            {
                sql = "";
                return sql;
            }
            else if (attributes.SelectedItems.Count == 1)
            {
                // A single zero id yields an empty fragment, the same as an empty list.
                if (attributes.SelectedItems[0] != 0)
                {
                    int val = attributes.SelectedItems[0];
                    if (!attributes.IsInverseMode)
                    {
                        sql = $" ( {fieldName} = {val} )";
                    }
                    else
                    {
                        sql = $" ( {fieldName} <> {val} )";
                    }
                }
                else
                {
                    sql = "";
                }
            }
            else if (attributes.SelectedItems.Count > 1)
            {
                for (int i = 0; i < attributes.SelectedItems.Count; i++)
                {
                    if (attributes.SelectedItems[i] != 0)
                    {
                        int val = attributes.SelectedItems[i];
                        if (!attributes.IsInverseMode)
                        {
                            sql += $" ( {fieldName} = {val} ) ";
                            // The separator is added only when a later nonzero id follows.
                            if (attributes.SelectedItems.Skip(i + 1).Any(x => x != 0))
                            {
                                sql += " OR ";
                            }
                        }
                        else
                        {
                            sql += $" ( {fieldName} <> {val} )";
                            if (attributes.SelectedItems.Skip(i + 1).Any(x => x != 0))
                            {
                                sql += " AND ";
                            }
                        }
                    }//end if
                }
            }
            return sql;
        }

        /// <summary>
        /// -30.1.2025
        /// create SQL/Sqlite/Postgresql compabile sql code
        /// </summary>
        /// <param name="attributes"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        protected string SetAttributeString_sqlLite(SelectionStringPickerModel attributes, string fieldName)
        {
            // Its output is identical to SetAttributeString for every input. For example, inverse
            // mode with ["tax", " ", "fee"] gives " ( f NOT LIKE  '%tax%' ) AND  ( f NOT LIKE
            // '%fee%' )", because the blank item is skipped.
            string sql = "";
            if (attributes.SelectedItems.Count == 0)
            {
                sql = "";
                return sql;
            }
            else if (attributes.SelectedItems.Count == 1)
            {
                if (attributes.SelectedItems[0].Trim() != "")
                {
                    // Items are trimmed and each single quote is doubled, so the value stays
                    // inside its SQL literal: it's becomes it''s.
                    string val = attributes.SelectedItems[0].Trim().Replace("'", "''");
                    if (!attributes.IsInverseMode)
                    {
                        sql = $" ( {fieldName} LIKE  '%{val}%' )";
                    }
                    else
                    {
                        sql = $" ( {fieldName} NOT LIKE  '%{val}%' )";
                    }
                }
            }
            // This is a plain if rather than else-if, but the count cannot be both 1 and above 1,
            // so only one branch runs.
            if (attributes.SelectedItems.Count > 1)
            {
                for (int i = 0; i < attributes.SelectedItems.Count; i++)
                {
                    if (attributes.SelectedItems[i].Trim() != "")
                    {
                        string val = attributes.SelectedItems[i].Trim().Replace("'", "''");
                        if (!attributes.IsInverseMode)
                        {
                            sql += $" ( {fieldName} LIKE  '%{val}%' ) ";
                            if (attributes.SelectedItems.Skip(i + 1).Any(x => x.Trim() != ""))
                            {
                                sql += " OR ";
                            }
                        }
                        else
                        {
                            sql += $" ( {fieldName} NOT LIKE  '%{val}%' )";
                            if (attributes.SelectedItems.Skip(i + 1).Any(x => x.Trim() != ""))
                            {
                                sql += " AND ";
                            }
                        }
                    }//end if
                }
            }
            return sql;
        }


        /// <summary>
        /// Substring match per item, e.g. ["tax", "fee"] gives "( f LIKE '%tax%' ) OR ( f LIKE
        /// '%fee%' )". Blank items are skipped, as in SetAttributeSimple.
        /// </summary>
        protected string SetAttributeString(SelectionStringPickerModel attributes, string fieldName)
        {
            // An empty list, or a single blank item, returns an empty string, which callers can
            // test before joining clauses.
            string sql = "";
            if (attributes.SelectedItems.Count == 0)
            {
                sql = "";
                return sql;
            }
            else if (attributes.SelectedItems.Count == 1)
            {
                if (attributes.SelectedItems[0].Trim() != "")
                {
                    string val = attributes.SelectedItems[0].Trim().Replace("'", "''");
                    if (!attributes.IsInverseMode)
                    {
                        sql = $" ( {fieldName} LIKE  '%{val}%' )";
                    }
                    else
                    {
                        sql = $" ( {fieldName} NOT LIKE  '%{val}%' )";
                    }
                }
            }
            // A blank item between two values leaves no dangling OR or AND, because the separator
            // is added only when a later non-blank item exists.
            if (attributes.SelectedItems.Count > 1)
            {
                for (int i = 0; i < attributes.SelectedItems.Count; i++)
                {
                    if (attributes.SelectedItems[i].Trim() != "")
                    {
                        string val = attributes.SelectedItems[i].Trim().Replace("'", "''");
                        if (!attributes.IsInverseMode)
                        {
                            sql += $" ( {fieldName} LIKE  '%{val}%' ) ";
                            if (attributes.SelectedItems.Skip(i + 1).Any(x => x.Trim() != ""))
                            {
                                sql += " OR ";
                            }
                        }
                        else
                        {
                            // Inverse mode excludes every term, so a row must match none of the
                            // patterns.
                            sql += $" ( {fieldName} NOT LIKE  '%{val}%' )";
                            if (attributes.SelectedItems.Skip(i + 1).Any(x => x.Trim() != ""))
                            {
                                sql += " AND ";
                            }
                        }
                    }//end if
                }
            }
            return sql;
        }
    }
}
