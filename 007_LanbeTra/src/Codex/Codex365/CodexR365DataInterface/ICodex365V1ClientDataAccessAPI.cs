/*
 * Defines the data-access contract a Codex365 client uses: reading main database state and
 * attributes, searching, listing history, opening current and historical documents, reading
 * document links and the database default time zone. Search, history and open operations come in
 * three parallel variants, one per document family named Codex, CGL and DRADEVO, and each variant
 * takes the same argument types.
 */
using Codex365Db.BaseEntities.Main;
using LanbeTra.Models;
using Codex365Domain;
using Codex365Models;
using System;



namespace Codex.Codex365.CodexR365DataInterface
{

	/// <summary>
	/// The parts are numbered explicitly from 0 to 3, so their integer values stay fixed even if
	/// the members are reordered.
	/// </summary>
	public enum Codex365DbPart
	{
		Main = 0,
		History = 1,
		Archive = 2,
		Update = 3
	}


	public interface ICodex365V1ClientDataAccessAPI
	{


		string GetApplicationName();

		Version GetVersion();

		Task<Codex.Codex365.Models.Codex365MainDatabaseState> GetMainDB365StateAsync();
		Task<Codex.Codex365.Models.Codex365MainDatabaseState> GetMainDBStateFromHeaderAsync();


		Task<Codex.Codex365.Models.Codex365MainDBAttributesModel> GetMainDBAttributesForAppAsync(int app);

		Task<VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365> CodexSearchResult(Codex365DocumentSearchModel model);

		Task<VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365> CGLSearchResult(Codex365DocumentSearchModel model);

		Task<VELROVIK.Codex.Codex365.DataServiceLayer.Models.DocumentSearchResult365> DRADEVOSearchResult(Codex365DocumentSearchModel model);



		Task<List<LanbeTra.Models.HistoryItemViewModel>> Codex365DocumentHistoryListAsync(int Id);
		Task<List<LanbeTra.Models.HistoryItemViewModel>> CGL365DocumentHistoryListAsync(int Id);
		Task<List<LanbeTra.Models.HistoryItemViewModel>> DRADEVO365DocumentHistoryListAsync(int Id);




		Task<Codex365Domain.Codex365MainDocumentModel> CodexOpenDocumentAsync(int Id);

		Task<Codex365Domain.Codex365MainDocumentModel> CGLOpenDocumentAsync(int Id);
		Task<Codex365Domain.Codex365MainDocumentModel> DRADEVOOpenDocumentAsync(int Id);



		Task<Codex365Domain.Codex365HistoryDocumenModel> Codex365OpenHistoryDocumentAsync(int Id);

		Task<Codex365Domain.Codex365HistoryDocumenModel> CGL365OpenHistoryDocumentAsync(int Id);

		Task<Codex365Domain.Codex365HistoryDocumenModel> DRADEVO365OpenHistoryDocumentAsync(int Id);



		/// <summary>
		/// The type parameter must derive from MainDocumentBase and chooses the kind of main
		/// document whose links are read.
		/// </summary>
		Task<Codex365DocumentLinksModel> OpenDocumentLinksAsync<MainDocuments>(int Id) where MainDocuments : MainDocumentBase;



		Task<TimeSpan> PGDatabaseGetDefaultTimeZone();


	}


}
