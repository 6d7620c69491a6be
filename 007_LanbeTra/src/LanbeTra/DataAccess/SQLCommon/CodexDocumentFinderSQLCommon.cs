/*
 * Base of a fluent search builder. Every method returns the builder so calls chain, and clauses
 * collect in the shared _scripts parameters until a derived class renders them with a Build*
 * method. ORDER BY is handled here: OrderBy* methods replace the clause, while Asc, Dec and
 * ThenOrderBy* append to it only when one is already set, so an OrderBy* call must come first. The
 * filter, field, source and paging methods do nothing in this class and return the builder,
 * leaving derived classes to override what they support. Clear resets the collected state so one
 * instance can build another query.
 */
using LanbeTra.DataAccess.Interface;
using LanbeTra.DataAccess.Models;
using System;
using System.Linq;
using System.Text;

namespace LanbeTra.DataAccess.SQLCommon
{
    /// <summary>
    /// -18.6.2021
    /// -15.12.2021
    /// </summary>
    public abstract class CodexDocumentFinderSQLCommon : CodexDocumentFinderSQLBase,   ICodexDocumentFindBuilder  
    {

        /// <summary>
        /// -4.11.2022
        /// </summary>
        protected CodexDocumentFindParameters _scripts = new CodexDocumentFindParameters();
      
        /// <summary>
        /// Replaces the whole parameters object rather than single fields, so every clause, ORDER
        /// BY included, returns to the defaults of a new CodexDocumentFindParameters.
        /// </summary>
        public void Clear()
        {

            _scripts = new CodexDocumentFindParameters();

        }

        /// <summary>
        /// For example, OrderByDate().Asc().ThenOrderByNumber() leaves " ORDER BY document_date
        /// ASC  , document_number ".
        /// </summary>
        public ICodexDocumentFindBuilder Asc()
        {
            // Without an earlier OrderBy* call the trimmed clause is empty and nothing is added,
            // so a bare ASC never reaches the SQL.
            if (_scripts.OrderBy.Trim() != string.Empty)
            {
                _scripts.OrderBy += " ASC ";
            }
            return this;
        }

        /// <summary>
        /// Appends DESC to whatever the clause ends with. After a ThenOrderBy* call it therefore
        /// applies only to the last column.
        /// </summary>
        public ICodexDocumentFindBuilder Dec()
        {
            if (_scripts.OrderBy.Trim() != string.Empty)
            {
                _scripts.OrderBy += " DESC  ";
            }
            return this;
        }

        
        




        #region Where subfontition
        /// <summary>
        /// -15.12.2021
        /// </summary>
        /// <param name="model"></param>
        /// <param name="useFullTextSerchService"></param>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder WhereFindText(SearchWordQueryModel2 model, bool useFullTextSerchService)
        {
            // Does nothing in this class, so the text model is ignored unless a derived builder
            // overrides the method.
            return this;
        }

        /// <summary>
        /// -15.12.2021
        /// </summary>
        /// <param name="searchString"></param>
        /// <param name="isFullTextSerarch"></param>
        /// <param name="useFullTextSerchService"></param>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder WhereFindCaptionText(string searchString, bool isFullTextSerarch, bool useFullTextSerchService)
        {
            return this;
        }

        public virtual ICodexDocumentFindBuilder WhereAuthors(SelectionSimplePickerModel authors)
        {
            // Ignored here. A SelectionSimplePickerModel can be turned into a fragment with
            // SetAttributeSimple from the base class.
            return this;
        }
        /// <summary>
        /// -15.12.2021
        /// Set the date range for document search
        /// </summary>
        /// <param name="date1"></param>
        /// <param name="date2"></param>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder WhereDateRange(DateTime date1, DateTime date2)
        {
            // No range is applied here, whatever the order of date1 and date2.
            return this;
        }

        /// <summary>
        /// -15.12.2021
        /// </summary>
        /// <param name="Words"></param>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder WhereWords(SelectionStringPickerModel Words)
        {
            // Word pickers fit SetAttributeString from the base class, which builds LIKE terms.
            return this;
        }

        /// <summary>
        /// -15.12.2021
        /// </summary>
        /// <param name="Subjects"></param>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder WhereSubjects(SelectionSimplePickerModel Subjects)
        {
            return this;
        }

        public virtual ICodexDocumentFindBuilder WhereLanguage(int LanguageOptions)
        {
            return this;
        }

        public virtual ICodexDocumentFindBuilder WhereCountry(SelectionSimplePickerModel Subjects)
        {
            return this;
        }

        public virtual ICodexDocumentFindBuilder WhereTypes(SelectionSimplePickerModel Types)
        {
            return this;
        }

        /// <summary>
        /// -9.11.2021
        /// upgrade to search auto by editor
        /// </summary>
        /// <param name="numberString"></param>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder WhereNumber(string numberString)
        {
            // numberString is ignored here. FilterCodexNumber in the base class reduces such input
            // to digits, spaces, hyphens and commas.
            return this;
        }

        public virtual ICodexDocumentFindBuilder WhereStatus(int? StatusFilter)
        {
            return this;
        }

        public virtual ICodexDocumentFindBuilder WhereDocumentID(int Id)
        {
            
            return this;
        }

        public virtual ICodexDocumentFindBuilder WhereNewsDateRange(DateTime? currentDate, int factor, int Last)
        {
            // currentDate, factor and Last have no effect in this class.
            return this;
        }

        #endregion Where subfontition
        /// <summary>
        /// -15.12.2021
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder Offset(int offset, int next)
        {
            // By default no OFFSET or row count is added to the query.
            return this;
        }
        /// <summary>
        /// -15.12.2021
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder Top(int top)
        {
            return this;
        }

        /// <summary>
        /// Derived classes render the collected _scripts into the final statement for the regular
        /// search. The two methods below do the same for the news listings.
        /// </summary>
        public abstract string BuildSQLStatmentFindStatment();

        public abstract string BuildSQLStatmentNews();

        public abstract string BuildSQLStatmentNewsWithParameters();
        #region nop
        /// <summary>
        /// Adds a descending date tiebreak after the existing ordering. For example, after
        /// OrderByNumber it gives " ORDER BY document_number  , document_date DESC ".
        /// </summary>
        public ICodexDocumentFindBuilder ThenOrderByDateDec()
        {
            if (_scripts.OrderBy.Trim() != string.Empty)
            {
                _scripts.OrderBy += " , document_date DESC ";
            }
            return this;
        }
        /// <summary>
        /// Sorts on codex_document_creatione_date, spelled as shown, instead of document_date.
        /// </summary>
        public ICodexDocumentFindBuilder OrderByNewsDate()
        {
            this._scripts.OrderBy = " ORDER BY codex_document_creatione_date ";
            return this;
        }
        /// <summary>
        /// OrderByDateDec and OrderByDateDesc write the same clause.
        /// </summary>
        public ICodexDocumentFindBuilder OrderByDateDec()
        {
            this._scripts.OrderBy = " ORDER BY document_date DESC";
            return this;
        }

        /// <summary>
        /// Assigning rather than appending discards any earlier ordering, including Asc, Dec or
        /// ThenOrderBy* additions.
        /// </summary>
        public ICodexDocumentFindBuilder OrderByDate()
        {
            this._scripts.OrderBy = " ORDER BY document_date ";
            return this;
        }
        
      

        public ICodexDocumentFindBuilder OrderByNumber()
        {
            this._scripts.OrderBy = " ORDER BY document_number ";
            return this;
        }
        public ICodexDocumentFindBuilder OrderByStatus()
        {
            
            this._scripts.OrderBy = " ORDER BY document_status  ";
            return this;
        }
        public ICodexDocumentFindBuilder OrderByDateDesc()
        {
            this._scripts.OrderBy = " ORDER BY document_date DESC";
            return this;
        }

        public ICodexDocumentFindBuilder OrderByAuthor()
        {
            this._scripts.OrderBy = " ORDER BY document_author_id";
            return this;
        }
        public ICodexDocumentFindBuilder OrderByType()
        {
            this._scripts.OrderBy = " ORDER BY document_type_id";
            return this;
        }

        /// <summary>
        /// Ignored when no OrderBy* call came first, since a bare ", column" is not valid SQL after
        /// the WHERE part.
        /// </summary>
        public ICodexDocumentFindBuilder ThenOrderByDate()
        {
            if (_scripts.OrderBy.Trim() != string.Empty)
            {
                _scripts.OrderBy += " , document_date  ";
            }
            return this;
        }

        public ICodexDocumentFindBuilder ThenOrderByAuthor()
        {
            if (_scripts.OrderBy.Trim() != string.Empty)
            {
                _scripts.OrderBy += " , document_author_id  ";
            }
            return this;
        }
        public ICodexDocumentFindBuilder ThenOrderByType()
        {
            if (_scripts.OrderBy.Trim() != string.Empty)
            {
                _scripts.OrderBy += " , document_type_id  ";
            }
            return this;
        }
        public ICodexDocumentFindBuilder ThenOrderByNumber()
        {
            if (_scripts.OrderBy.Trim() != string.Empty)
            {
                _scripts.OrderBy += " , document_number ";
            }
            return this;
        }
        /// <summary>
        /// -11.1.2023
        /// </summary>
        /// <returns></returns>

        public ICodexDocumentFindBuilder ThenOrderByCountry()
        {
            if (_scripts.OrderBy.Trim() != string.Empty)
            {
                _scripts.OrderBy += " , document_author_id  ";
            }
            return this;
        }

        public ICodexDocumentFindBuilder ThenOrderByStatus()
        {
            if (_scripts.OrderBy.Trim() != string.Empty)
            {
                _scripts.OrderBy += " , document_status  ";
            }
            return this;
        }

        
        #endregion

        #region template syntax
        /// <summary>
        /// -15.12.2021
        /// define from wich list to work
        /// </summary>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder DefineFrom()
        {
            // Adds no FROM source in this class; derived builders name the table.
            return this;
        }
        /// <summary>
        /// -15.12.2021
        /// </summary>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder HigherFields(bool internalmode = false)
        {
            // internalmode has no effect in this class.
            return this;
        }

        

        /// <summary>
        /// -15.12.2021
        /// add fields in queru
        /// define in this case intterinal picker since refrence to 
        /// Subject and expect Subject.subject  as a id 
        /// that not the case with external picker that Subjects expeceted
        /// </summary> 
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder Fields(string searchString, bool internalmode = false)
        {

            // searchString and internalmode are both ignored here.
            return this;
        }

        /// <summary>
        /// -18.6.2021
        /// -15.12.2021
        /// </summary>
        /// <param name="date1"></param>
        /// <param name="date2"></param>
        /// <param name="DateRange"></param>
        /// <param name="UnKnowDates"></param>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder WhereDateRangeExtended(DateTime date1, DateTime date2, bool DateRange, bool UnKnowDates)
        {
            // Both dates and the DateRange and UnKnowDates flags are ignored in this class.
            return this;
        }

        #endregion

        public virtual ICodexDocumentFindBuilder WhereTodo(int todo)
        {
            return this;
        }

        /// <summary>
        /// -13.11.2022
        /// view2/codex 
        /// </summary>
        /// <param name="Encoding"></param>
        /// <returns></returns>
        public virtual ICodexDocumentFindBuilder WhereEncoding(int Encoding)
        {
            // The Encoding value is ignored here.
            return this;
        }

        /// <summary>
        /// Like the other Build* methods, this must be implemented by each concrete builder.
        /// </summary>
        public abstract string BuildSQLStatmentFindIdStatment();
    }
}
