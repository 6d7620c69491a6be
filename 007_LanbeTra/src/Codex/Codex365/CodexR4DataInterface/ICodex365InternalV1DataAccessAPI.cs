/*
 * Declares operations on the update database: state and size queries, cleanup, attribute edits,
 * copying documents into the update store, searches, and creating, modifying and deleting
 * documents and their history. Calls that work on a whole application take an int app, while
 * document-level calls are split into Codex, CGL and DRADEVO methods instead. Main documents and
 * history documents use separate model types, Codex365UpdateMainDocumentModel and
 * Codex365UpdateHistoryDocumentModel, so most document operations appear twice per data set. All
 * members are asynchronous except GetApplicationName and GetVersion.
 */
using Codex.Codex365.Models;
using CodexDataServices.DataAccess.C365V1.Internals;
using Codex365Domain;
using Calnero.Models;
using LanbeTra.Models;
using DocumentSearchResult365 = VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365;

namespace Codex.Codex365.CodexR4DataInterface
{
    /// <summary>
    /// Data access contract for the update database. Most members come in three parallel sets,
    /// Codex, CGL and DRADEVO, that share the same model types. A change to one set usually needs the
    /// same change in the other two.
    /// </summary>
    public interface ICodex365InternalV1DataAccessAPI
    {
        string GetApplicationName();
        Version GetVersion();
        /// <summary>
        /// Takes an application number, unlike the document calls further down, which choose their
        /// data set by method name.
        /// </summary>
        Task<Codex365AppDBSizeDetails> GetDBSizeDetails(int app);
        Task<Codex365UpdateDatabaseState> GetUpdateDB365StateAsync();
        Task<Codex365UpdateAttributesModel> GetUpdateDBAttributesForAppAsync(int app);
        /// <summary>
        /// Both the parameterless cleanup and the per-app cleanup report a CodexDBOperationStatus,
        /// not an int count.
        /// </summary>
        Task<CodexDBOperationStatus> CleanUpdatePackage();
        Task<CodexDBOperationStatus> CleanUpdateApplication(int app);

        /// <summary>
        /// Attribute edits address a table by its app and attribute numbers and pass the row as
        /// Codex365UpdateAttribureItemModel. Each edit returns an int.
        /// </summary>
        Task<int> AddNewAttribute(int app, int attribute, Codex365UpdateAttribureItemModel model);
        Task<int> CahngeExitingAttribute(int app, int attribute, Codex365UpdateAttribureItemModel model);
        Task<int> DeleteOrMarkAttribute(int app, int attribute, Codex365UpdateAttribureItemModel model);
        /// <summary>
        /// The rescue calls take only identifiers: either a single row by Id, or a whole attribute
        /// table.
        /// </summary>
        Task<int> RescueSingleAttribute(int app, int attribute, int Id);
        Task<int> RescueAttributeTable(int app, int attribute);

        Task Update365ConvertedDocuments(int app, CodexConvertedDocumentModels codex365DocumentModel);
        Task Update365ConvertedHistoryDocuments(int app, CodexConvertedDocumentModels codex365DocumentModel);
        Task<int> CopyDocumentFromMaintoUpdate(int app, int id, int todo);
        Task<int> CopyHistoryDocumentFromMaintoUpdate(int app, int id, int todo);

        /// <summary>
        /// All three searches share Codex365DocumentSearchModel. The using alias at the top fixes
        /// which DocumentSearchResult365 type they return.
        /// </summary>
        Task<DocumentSearchResult365> CodexUpdateDBSearchResult(Codex365DocumentSearchModel model);
        Task<DocumentSearchResult365> CGLUpdateDBSearchResult(Codex365DocumentSearchModel model);
        Task<DocumentSearchResult365> DRADEVOUpdateDBSearchResult(Codex365DocumentSearchModel model);

        Task<Codex365UpdateMainDocumentModel> CodexUpdateOpenDocumentAsync(int Id);
        Task<Codex365UpdateMainDocumentModel> CGLUpdateOpenDocumentAsync(int Id);
        Task<Codex365UpdateMainDocumentModel> DRADEVOUpdateOpenDocumentAsync(int Id);
        /// <summary>
        /// The history openers are named differently from the main-document openers above, so match
        /// methods by model type rather than by name pattern.
        /// </summary>
        Task<Codex365UpdateHistoryDocumentModel> Codex365OpenUpdateHistoryDocumentAsync(int Id);
        Task<Codex365UpdateHistoryDocumentModel> CGL365OpenUpdateHistoryDocumentAsync(int Id);
        Task<Codex365UpdateHistoryDocumentModel> DRADEVO365OpenUpdateHistoryDocumentAsync(int Id);

        /// <summary>
        /// Link searches are not split by data set. Both take the same Codex365LinkQueryModel and
        /// differ only in the type of their result items.
        /// </summary>
        Task<List<Codex365LinkSearchResult>> FindLinkResult(Codex365LinkQueryModel model);
        Task<List<Codex365LinkExtendedSearchResult>> FindLinkExtendedResult(Codex365LinkQueryModel model);

        /// <summary>
        /// Save-new, save-modification and delete form one group for each data set, and delete
        /// takes only the id.
        /// </summary>
        Task<int> CodexUpdateSaveNewDocumentAsync(Codex365UpdateMainDocumentModel model);
        Task<int> CodexUpdateSaveModificationDocumentAsync(Codex365UpdateMainDocumentModel model);
        Task<int> CodexUpdateDeleteDocumentAsync(int id);

        Task<int> CGLUpdateSaveNewDocumentAsync(Codex365UpdateMainDocumentModel model);
        Task<int> CGLUpdateSaveModificationDocumentAsync(Codex365UpdateMainDocumentModel model);
        Task<int> CGLUpdateDeleteDocumentAsync(int id);

        Task<int> DRADEVOUpdateSaveNewDocumentAsync(Codex365UpdateMainDocumentModel model);
        Task<int> DRADEVOUpdateSaveModificationDocumentAsync(Codex365UpdateMainDocumentModel model);
        Task<int> DRADEVOUpdateDeleteDocumentAsync(int id);

        /// <summary>
        /// The history write groups mirror the main-document groups but take
        /// Codex365UpdateHistoryDocumentModel.
        /// </summary>
        Task<int> CodexUpdateSaveNewHistoryDocumentAsync(Codex365UpdateHistoryDocumentModel model);
        Task<int> CodexUpdateSaveModificationHistoryDocumentAsync(Codex365UpdateHistoryDocumentModel model);
        Task<int> CodexUpdateDeleteHistoryDocumentAsync(int id);

        Task<int> CGLUpdateSaveNewHistoryDocumentAsync(Codex365UpdateHistoryDocumentModel model);
        Task<int> CGLUpdateSaveModificationHistoryDocumentAsync(Codex365UpdateHistoryDocumentModel model);
        Task<int> CGLUpdateDeleteHistoryDocumentAsync(int id);

        Task<int> DRADEVOUpdateSaveNewHistoryDocumentAsync(Codex365UpdateHistoryDocumentModel model);
        Task<int> DRADEVOUpdateSaveModificationHistoryDocumentAsync(Codex365UpdateHistoryDocumentModel model);
        Task<int> DRADEVOUpdateDeleteHistoryDocumentAsync(int id);

        /// <summary>
        /// Returns the history items of the document with the given Id, with one method for each
        /// data set.
        /// </summary>
        Task<List<Codex365HistoryItemInUpdateModel>> Codex365UpdateDocumentHistoryListAsync(int Id);
        Task<List<Codex365HistoryItemInUpdateModel>> CGL365UpdateDocumentHistoryListAsync(int Id);
        Task<List<Codex365HistoryItemInUpdateModel>> DRADEVO365UpdateDocumentHistoryListAsync(int Id);
    }
}
