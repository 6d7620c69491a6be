using LanbeTra.DataAccess.Models;

namespace LanbeTra.DataAccess.Interface
{
    /// <summary>
    /// A builder interface for constructing Codex document search queries.
    /// Provides a set of fluent methods to define filters, ordering, and paging for document retrieval.
    /// Implementations are expected to construct a specific query provider, such as PostgreSQL.
    /// </summary>
    public interface ICodexDocumentFindBuilder
    {
        /// <summary>
        /// Configures which fields should be included in the document search query (for example title and body text).
        /// </summary>
        /// <param name="searchString">The search text entered by the user. Assumed to be non-empty.</param>
        /// <param name="internalmode">Specifies whether the search should include restricted content available only in internal mode.</param>
        /// <returns>The current <see cref="ICodexDocumentFindBuilder"/> instance.</returns>
        ICodexDocumentFindBuilder Fields(string searchString, bool internalmode = false);

        /// <summary>
        /// Limits the maximum number of documents returned by the search query.
        /// </summary>
        /// <param name="top">The maximum number of records to return. Assumed to be greater than zero.</param>
        /// <returns>The current <see cref="ICodexDocumentFindBuilder"/> instance.</returns>
        ICodexDocumentFindBuilder Top(int top);

        /// <summary>
        /// Applies pagination to the result set by defining the starting offset and an extended fetch limit.
        /// </summary>
        /// <param name="offset">The number of records to skip from the beginning of the result set. Assumed to be zero or greater.</param>
        /// <param name="next">An additional limit used to fetch extra rows for "has next" detection. Assumed to be zero or greater.</param>
        /// <returns>The current <see cref="ICodexDocumentFindBuilder"/> instance.</returns>
        ICodexDocumentFindBuilder Offset(int offset, int next);

        /// <summary>
        /// Takes no arguments, so the FROM part depends only on the builder's own state.
        /// </summary>
        ICodexDocumentFindBuilder DefineFrom();

        /// <summary>
        /// Adds a date range filter that keeps documents between the two provided dates.
        /// </summary>
        /// <param name="date1">One boundary date for the date range.</param>
        /// <param name="date2">The other boundary date for the date range.</param>
        /// <returns>The current <see cref="ICodexDocumentFindBuilder"/> instance.</returns>
        ICodexDocumentFindBuilder WhereDateRange(DateTime date1, DateTime date2);
        /// <summary>
        /// Same date bounds as WhereDateRange, plus two flags that every caller must pass, as they
        /// have no default.
        /// </summary>
        ICodexDocumentFindBuilder WhereDateRangeExtended(DateTime date1, DateTime date2, bool DateRange, bool UnKnowDates);
        /// <summary>
        /// Both flags must be given on every call, since neither has a default.
        /// </summary>
        ICodexDocumentFindBuilder WhereFindCaptionText(string searchString, bool isFullTextSerarch, bool useFullTextSerchService);
        ICodexDocumentFindBuilder WhereNumber(string numberString);
        ICodexDocumentFindBuilder WhereAuthors(SelectionSimplePickerModel authors);
        ICodexDocumentFindBuilder WhereTypes(SelectionSimplePickerModel Types);
        ICodexDocumentFindBuilder WhereSubjects(SelectionSimplePickerModel Subjects);
        ICodexDocumentFindBuilder WhereCountry(SelectionSimplePickerModel Subjects);
        ICodexDocumentFindBuilder WhereLanguage(int LanguageOptions);
        ICodexDocumentFindBuilder WhereWords(SelectionStringPickerModel Words);
        /// <summary>
        /// StatusFilter is nullable, so callers can pass no status value.
        /// </summary>
        ICodexDocumentFindBuilder WhereStatus(int? StatusFilter);
        /// <summary>
        /// currentDate is nullable, while factor and Last must always be given.
        /// </summary>
        ICodexDocumentFindBuilder WhereNewsDateRange(DateTime? currentDate, int factor, int Last);
        ICodexDocumentFindBuilder WhereDocumentID(int Id);             
        /// <summary>
        /// Asc and Dec take no key, so they only set a direction for the ordering calls.
        /// </summary>
        ICodexDocumentFindBuilder Asc();
        ICodexDocumentFindBuilder Dec();        
        /// <summary>
        /// Named like LINQ's OrderBy and ThenOrderBy. An OrderBy call starts the ordering and
        /// ThenOrderBy calls add further keys after it.
        /// </summary>
        ICodexDocumentFindBuilder OrderByDate();
        ICodexDocumentFindBuilder ThenOrderByDate();
        ICodexDocumentFindBuilder OrderByDateDec();
        ICodexDocumentFindBuilder ThenOrderByDateDec();
        ICodexDocumentFindBuilder OrderByAuthor();
        ICodexDocumentFindBuilder ThenOrderByAuthor();
        ICodexDocumentFindBuilder OrderByType();
        ICodexDocumentFindBuilder ThenOrderByType();
        ICodexDocumentFindBuilder OrderByNumber();
        ICodexDocumentFindBuilder ThenOrderByNumber();
        /// <summary>
        /// There is no OrderByCountry, so through this interface country can only be a secondary
        /// sort key.
        /// </summary>
        ICodexDocumentFindBuilder ThenOrderByCountry();
        ICodexDocumentFindBuilder OrderByStatus();
        ICodexDocumentFindBuilder ThenOrderByStatus();
        /// <summary>
        /// OrderByNewsDate has no ThenOrderBy counterpart, so news date can only be the first key.
        /// </summary>
        ICodexDocumentFindBuilder OrderByNewsDate();
        ICodexDocumentFindBuilder WhereTodo(int todo);
        ICodexDocumentFindBuilder WhereEncoding(int Encoding);
        /// <summary>
        /// Returns void, so it cannot sit inside a fluent chain and must be called on its own.
        /// </summary>
        void Clear();

        /// <summary>
        /// The Build methods return SQL text as a string; nothing here runs the query.
        /// </summary>
        string BuildSQLStatmentFindStatment();
        string BuildSQLStatmentNews();
        string BuildSQLStatmentNewsWithParameters();
        string BuildSQLStatmentFindIdStatment();
    }
}
