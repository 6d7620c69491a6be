using System.Net;
using System.Text.Json;
using CodexDataServices.Services.Internal;
using LanbeTra.Models;
using LanbeTra.Services.DBConfiguration;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace LanbeTra.Tests
{
    /// <summary>The database "codex365" (the name the size query reads) with the shared seed rows.</summary>
    public sealed class SeededDatabase
    {
        public TestDatabase Db { get; } = TestDatabase.Create("codex365");

        public SeededDatabase() => Db.RunSqlFile("seed_documents.sql");
    }

    /// <summary>
    /// The client read API, the dashboard and the database information, through real HTTP on the
    /// licensed host, over the seeded database. Ids: Codex 1-3, CGL 101-103, DRADEVO 201-203.
    /// </summary>
    [Collection("host")]
    public class DocumentReadingTests : IClassFixture<SeededDatabase>
    {
        private readonly DataServiceHost _host;
        private readonly SeededDatabase _seeded;

        public static TheoryData<string, int> Collections => new() { { "codex", 0 }, { "cgl", 100 }, { "dradevo", 200 } };

        public DocumentReadingTests(DataServiceHost host, SeededDatabase seeded)
        {
            _host = host;
            _seeded = seeded;
            seeded.Db.UseIn(host).GetAwaiter().GetResult();
        }

        private async Task<JsonElement> Get(string path, HttpStatusCode expected = HttpStatusCode.OK)
        {
            var response = await _host.Client.GetAsync(path);
            string body = await response.Content.ReadAsStringAsync();
            Assert.True(expected == response.StatusCode, $"{path}: {(int)response.StatusCode} {body}");
            return body.Length == 0 ? default : JsonDocument.Parse(body).RootElement.Clone();
        }

        private async Task<string> GetText(string path)
        {
            var response = await _host.Client.GetAsync(path);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>A property of a JSON answer by its C# name, whatever the case the serializer gave it.</summary>
        private static JsonElement P(JsonElement e, string name) =>
            e.EnumerateObject().First(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).Value;

        private async Task<int[]> SearchIds(string app, string query)
        {
            var result = await Get($"api/Codex365/V1/Client/{app}/documentsearch?{query}");
            return result.GetProperty("items").EnumerateArray().Select(i => i.GetProperty("id").GetInt32()).OrderBy(i => i).ToArray();
        }

        [Theory]
        [MemberData(nameof(Collections))]
        public async Task SearchFindsOnlyTheMatchingDocuments(string app, int offset)
        {
            Assert.Equal(new[] { 1 + offset }, await SearchIds(app, "Search=Tax"));
            Assert.Equal(new[] { 1 + offset }, await SearchIds(app, "Search=customs&InText=true"));
            Assert.Equal(new[] { 2 + offset, 3 + offset }, await SearchIds(app, "Authors.SelectedItems=2"));
            Assert.Equal(new[] { 2 + offset }, await SearchIds(app, "BeginDate=2021-01-01&EndDate=2021-12-31"));
            Assert.Equal(new[] { 3 + offset }, await SearchIds(app, "Id=" + (3 + offset)));

            Assert.Equal(100, (await Get("api/Codex365/V1/Client/settings/pagesize")).GetInt32());
            var page = await Get($"api/Codex365/V1/Client/{app}/documentsearch?Authors.SelectedItems=2&Page=0&PageSize=1");
            Assert.Single(page.GetProperty("items").EnumerateArray());
            Assert.Equal(2, page.GetProperty("totals").GetInt32());
            var clamped = await Get($"api/Codex365/V1/Client/{app}/documentsearch?Search=Law&Page=0&PageSize=500");
            Assert.Equal(100, clamped.GetProperty("pageCount").GetInt32());

            var none = await Get($"api/Codex365/V1/Client/{app}/documentsearch?Search=Nowhere");
            Assert.Empty(none.GetProperty("items").EnumerateArray());
            Assert.Equal(JsonValueKind.Null, none.GetProperty("totals").ValueKind);
            await Get($"api/Codex365/V1/Client/{app}/documentsearch?Search=&Number=", HttpStatusCode.BadRequest);
        }

        /// <summary>Each filter adds its own condition; the text search switches from the title to the text.</summary>
        [Fact]
        public async Task EachFilterNarrowsTheSearch()
        {
            Assert.Empty(await SearchIds("codex", "Search=relief"));
            Assert.Equal(new[] { 2 }, await SearchIds("codex", "Search=relief&InText=true"));
            Assert.Equal(new[] { 1, 3 }, await SearchIds("codex", "Number=10, 25-35"));
            Assert.Equal(new[] { 2, 3 }, await SearchIds("codex", "Status=1"));
            Assert.Equal(new[] { 1 }, await SearchIds("codex", "Status=2"));
            Assert.Equal(new[] { 3 }, await SearchIds("codex", "Words.SelectedItems=traffic"));
            // A trailing 0 id is skipped with its OR.
            Assert.Equal(new[] { 2, 3 }, await SearchIds("codex", "Authors.SelectedItems=2&Authors.SelectedItems=0"));
            Assert.Equal(new[] { 1 }, await SearchIds("codex", "Authors.SelectedItems=2&Authors.IsInverseMode=true"));
            Assert.Equal(new[] { 3 }, await SearchIds("codex", "Search=Order&Types.SelectedItems=2&Subjects.SelectedItems=1"));
            // News of the 14 days up to a date, with the other filters.
            Assert.Equal(new[] { 102 }, await SearchIds("cgl", "InNews=true&WithNews=true&NewsDate=2021-06-10"));
        }

        /// <summary>
        /// ServerBehaviour:InternalMode decides whether archive rows (archive access 1) are listed
        /// and counted in the DRADEVO search.
        /// </summary>
        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 2)]
        public async Task InternalModeShowsArchiveRows(bool internalMode, int rows)
        {
            var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ServerBehaviour:InternalMode"] = internalMode.ToString(),
            }).Build();
            var api = new Codex365ClientDataAccessV1APIPostgress(
                new DBCongifurationState(NullLogger<DBCongifurationState>.Instance), new InternalModeService(config));

            Assert.Equal(rows, (await api.Codex365DocumentHistoryListAsync(2)).Count);
            Assert.Equal(rows, (await api.CGL365DocumentHistoryListAsync(102)).Count);
            Assert.Equal(rows, (await api.DRADEVO365DocumentHistoryListAsync(202)).Count);
            var found = await api.DRADEVOSearchResult(new Codex365DocumentSearchModel { Id = 202 });
            Assert.Equal(rows, found.Items.Single().History);
        }

        [Theory]
        [MemberData(nameof(Collections))]
        public async Task OpensDocumentHistoryArchiveAndLinks(string app, int offset)
        {
            string api = $"api/Codex365/V1/Client/{app}/document";
            var document = await Get($"{api}/{2 + offset}");
            Assert.StartsWith("Law on public health", document.GetProperty("caption").GetString());

            // The service runs with InternalMode false: the archive row is not listed.
            var history = await Get($"{api}/{2 + offset}/history/list");
            Assert.Equal(new[] { 1 + offset }, history.EnumerateArray().Select(h => h.GetProperty("historyId").GetInt32()));
            Assert.EndsWith("first wording", (await Get($"{api}/history/{1 + offset}")).GetProperty("caption").GetString());
            Assert.EndsWith("archived wording", (await Get($"{api}/archive/{2 + offset}")).GetProperty("caption").GetString());

            var links = await Get($"{api}/links/{1 + offset}");
            Assert.Equal(new byte[] { 1, 2 }, links.GetProperty("linksR4").GetBytesFromBase64());

            await Get($"{api}/999", HttpStatusCode.NotFound);
            await Get($"{api}/history/999", HttpStatusCode.NotFound);
            await Get($"{api}/links/999", HttpStatusCode.NotFound);
            Assert.Empty((await Get($"{api}/999/history/list")).EnumerateArray());
        }

        [Fact]
        public async Task ListsAttributesAndDatabaseState()
        {
            _seeded.Db.RunSql("UPDATE main.codex_main_document_attribute_authors SET row_status = 7 WHERE id = 2");
            Assert.Equal(7, (await Get("api/Codex365/V1/Client/codex/attributes")).GetProperty("authors")[1].GetProperty("rowStatus").GetInt32());
            foreach (string app in new[] { "codex", "cgl", "dradevo" })
            {
                var attributes = await Get($"api/Codex365/V1/Client/{app}/attributes");
                Assert.Equal(new[] { "Parliament", "Ministry of health" },
                    attributes.GetProperty("authors").EnumerateArray().Select(a => a.GetProperty("caption").GetString()));
                Assert.Equal("Law type 2", attributes.GetProperty("types")[1].GetProperty("caption").GetString());
                foreach (string list in new[] { "subjects", "words", "status", "category", "reserved" })
                    Assert.Equal(2, attributes.GetProperty(list).GetArrayLength());
            }

            var state = await Get("api/Codex365/V1/Client/maindbstate");
            Assert.Equal(3, P(state, "Codex_Main_DocumentCount").GetInt32());
            Assert.Equal(2, P(state, "DRADEVO_History_DocumentCount").GetInt32());
            Assert.StartsWith("2024-05-01T10:00", P(state, "XDataBaseState").GetString());

            var header = await Get("api/Codex365/V1/Client/headermaindbstate");
            Assert.Equal(13, P(header, "CGL_Main_DocumentCount").GetInt32());
            Assert.Equal(23, P(header, "DRADEVO_Main_DocumentCount").GetInt32());
            Assert.StartsWith("2024-05-02T10:00", P(header, "Codex_DataBaseState").GetString());
        }

        [Fact]
        public async Task DashboardShowsTheDatabaseState()
        {
            string page = await _host.Client.GetStringAsync("/");
            Assert.Contains("<strong>Codex Local: </strong> 3 |", page);
            Assert.Contains("2024", page);
            // "Get full update log" answers the update log file, which the service starts with "Update Log".
            var log = await _host.Client.PostAsync("CodexDashboardHome/Download", new FormUrlEncodedContent(new Dictionary<string, string>()));
            Assert.StartsWith("Update Log", await log.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task DatabaseInformationAnswersFromTheServer()
        {
            Assert.Equal(TestDatabase.Port.ToString(), await GetText("information/db/pg/port"));
            Assert.StartsWith("PostgreSQL ", await GetText("information/db/pg/version"));
            Assert.Equal(_seeded.Db.Scalar<string>("SHOW data_directory"), await GetText("information/db/pg/datadir"));
            Assert.Matches(@"^\d+ [kMG]?B\(\d+ Bytes\)$", await GetText("information/db/size"));
            var state = await Get("information/db/querymaindbstate");
            Assert.Equal(3, P(state, "Codex_Main_DocumentCount").GetInt32());

            var response = await _host.Client.GetAsync("information/db");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            string page = await response.Content.ReadAsStringAsync();
            Assert.Contains("id=\"PostgresVersion\"", page);
            Assert.All(EditorialTests.PageReads(page), name => Assert.True(state.TryGetProperty(name, out _), name));
        }
    }
}
