using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace LanbeTra.Tests
{
    /// <summary>
    /// The editorial API over the update schema (api/Codex365/V1/Internal) through real HTTP on the
    /// licensed host; each test on a fresh database with the shared seed rows (Codex 1-3, CGL
    /// 101-103, DRADEVO 201-203; history 1-2 of document 2 and its copies).
    /// </summary>
    [Collection("host")]
    public class EditorialTests
    {
        private const string Api = "api/Codex365/V1/Internal/";
        private readonly DataServiceHost _host;
        private readonly TestDatabase _db;

        public EditorialTests(DataServiceHost host)
        {
            _host = host;
            _db = TestDatabase.Create("codex_editorial");
            _db.RunSqlFile("seed_documents.sql");
            _db.UseIn(host).GetAwaiter().GetResult();
        }

        private async Task<JsonElement> Send(HttpMethod method, string path, object body = null)
        {
            var request = new HttpRequestMessage(method, Api + path);
            if (body != null)
                request.Content = JsonContent.Create(body);
            var response = await _host.Client.SendAsync(request);
            string text = await response.Content.ReadAsStringAsync();
            Assert.True(response.StatusCode == HttpStatusCode.OK, $"{path}: {(int)response.StatusCode} {text}");
            return JsonDocument.Parse(text).RootElement.Clone();
        }

        private Task<JsonElement> Get(string path) => Send(HttpMethod.Get, path);

        private async Task<int> Post(string path, object body) => (await Send(HttpMethod.Post, path, body)).GetInt32();

        private static JsonElement P(JsonElement e, string name) =>
            e.EnumerateObject().First(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)).Value;

        private long Count(string table, string where = "true") => _db.Scalar<long>($"SELECT count(*) FROM {table} WHERE {where}");

        private string Text(string sql) => _db.Scalar<string>(sql);

        /// <summary>The names a page's script reads from its API's answers (result.name), commented lines left out.</summary>
        internal static IEnumerable<string> PageReads(string page) => page.Split('\n').Where(l => !l.TrimStart().StartsWith("//"))
            .SelectMany(l => Regex.Matches(l, @"\bresult\.(\w+)").Select(m => m.Groups[1].Value)).Distinct();

        public static TheoryData<string, string, int> Collections => new()
        {
            { "codex", "codex", 0 }, { "cgl", "laws", 100 }, { "dradevo", "int", 200 }
        };

        [Fact]
        public async Task DatabaseSizePerCollectionAndSizePage()
        {
            _db.RunSql("UPDATE main.codex_main_documents SET codex_attachments_links = '\\x01' WHERE id = 1");
            string page = await _host.Client.GetStringAsync("sizeinformation/db");
            Assert.Contains("api/Codex365/V1/Internal/db/info/size/dradevo", page);
            foreach (string app in new[] { "codex", "cgl", "dradevo" })
            {
                var size = await Get("db/info/size/" + app);
                Assert.Equal(3, P(size, "MainDBDocumentQuantity").GetInt32());
                Assert.Equal(2, P(size, "HistoryDBDocumentQuantity").GetInt32());
                Assert.True(P(size, "Document365LinksSize").GetInt64() > 0, app);
                Assert.Equal(0, P(size, "DocumentPDFSize").GetInt64());
                Assert.Equal(app == "codex" ? 1 : 0, P(size, "AtachmentsDBDocumentQuantity").GetInt32());
                Assert.All(PageReads(page), name => Assert.True(size.TryGetProperty(name, out _), name));
            }
        }

        [Fact]
        public async Task ConfigurationManualPagesShowTheSettingsFolder()
        {
            string settings = System.Text.Encodings.Web.HtmlEncoder.Default.Encode(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365PrivateSettingsDir);
            Assert.Contains($"<dd id=\"configurationpath\">{settings}</dd>", await _host.Client.GetStringAsync("information/configs/Index"));
            Assert.Contains("codex365_dns_update_policy.json", await _host.Client.GetStringAsync("information/configs/dns"));
        }

        [Fact]
        public async Task UpdateDatabaseStateAndAttributeListsPerCollection()
        {
            Assert.Equal(0, (await Get("operation/maintoupdate/codex/1/0")).GetInt32());
            Assert.Equal(0, (await Get("operation/maintoupdate/codex/2/-1")).GetInt32());
            Assert.Equal(0, (await Get("operation/maintoupdate/cgl/101/0")).GetInt32());
            var state = await Get("updatedbstate");
            Assert.Equal(2, P(state, "Codex_Document_Quantity").GetInt32());
            Assert.Equal(1, P(state, "Codex_Change_Document_Quantity").GetInt32());
            Assert.Equal(1, P(state, "Codex_Del_Document_Quantity").GetInt32());
            Assert.Equal(1, P(state, "CGL_Change_Document_Quantity").GetInt32());
            Assert.Equal(0, P(state, "DRADEVO_Document_Quantity").GetInt32());

            Assert.Equal(0, (await Get("attributes/update/rescueattributetable/cgl/type")).GetInt32());
            var cgl = await Get("cgl/update/attributes");
            Assert.Equal(new[] { "Law type 1", "Law type 2" }, P(cgl, "Types").EnumerateArray().Select(t => P(t, "Caption").GetString()));
            Assert.Equal(255, P(P(cgl, "Types")[0], "TODO").GetInt32());
            _db.RunSql("UPDATE update.u_laws_main_document_attribute_types SET row_status = 7 WHERE id = 2");
            Assert.Equal(7, P(P(await Get("cgl/update/attributes"), "Types")[1], "RowStatus").GetInt32());
            Assert.Empty(P(cgl, "Authors").EnumerateArray());
            Assert.Empty(P(await Get("dradevo/update/attributes"), "Types").EnumerateArray());
        }

        [Fact]
        public async Task NewUpdateEmptiesTheCollectionAndFillsSystemAndInfoTables()
        {
            _db.RunSql("INSERT INTO main.sys_codex365_applications (data_id, row_creation_date, row_modification_date, row_time_stamp, row_access, " +
                "row_status, row_visible, codex_application_id, application_type, display_order) VALUES (gen_random_uuid(), now(), now(), '\\x00', 0, 0, 1, 7, 1, 1)");
            await Get("operation/maintoupdate/codex/1/0");
            await Get("operation/maintoupdate/cgl/101/0");

            Assert.Equal(100, P(await Get("cleanup/update/app/codex/valid"), "ResultCode").GetInt32());
            Assert.Equal(888, P(await Get("cleanup/update/package/valid"), "ResultCode").GetInt32());
            Assert.Equal(1, Count("update.u_codex_main_documents"));

            Assert.Equal(1, P(await Get("cleanup/update/app/codex/" + DataServiceHost.CleanupToken), "ResultCode").GetInt32());
            Assert.Equal(0, Count("update.u_codex_main_documents"));
            Assert.Equal(1, Count("update.u_laws_main_documents"));
            Assert.Equal(2, Count("update.u_codex_main_document_attribute_authors", "todo = 255"));
            Assert.Equal(1, Count("update.u_sys_codex365_applications", "codex_application_id = 7 AND todo = 255"));
            Assert.Equal(1, Count("update.u_codex_update_information", "id = 0 AND run_on_db_document_quantity = 3 AND " +
                "run_on_codex_update_id = (SELECT last_update FROM main.codex_summary WHERE id = 0)"));
        }

        [Fact]
        public async Task AttributesAreAddedChangedDeletedAndRescuedInTheUpdateTables()
        {
            const string authors = "update.u_codex_main_document_attribute_authors", subjects = "update.u_codex_main_document_attribute_subjects";
            await Get("cleanup/update/app/codex/" + DataServiceHost.CleanupToken);
            // The CGL update authors are empty: the first one added gets id 1.
            Assert.Equal(0, await Post("attributes/update/add/cgl/author", new { caption = "Court", displayOrder = 1 }));
            Assert.Equal("Court", Text("SELECT caption FROM update.u_laws_main_document_attribute_authors WHERE id = 1"));

            Assert.Equal(0, await Post("attributes/update/add/codex/author", new { caption = "Court", displayOrder = 3 }));
            Assert.Equal("Court", Text($"SELECT caption FROM {authors} WHERE id = 3 AND todo = 1"));

            Assert.Equal(0, await Post("attributes/update/change/codex/author", new { id = 1, caption = "Parliament, renamed" }));
            Assert.Equal("Parliament, renamed", Text($"SELECT caption FROM {authors} WHERE id = 1 AND todo = 0"));

            // Author 1 is used by a main document: refused, the row stays.
            Assert.Equal(1, await Post("attributes/update/delete/codex/author", new { id = 1, caption = "Parliament" }));
            Assert.Equal(1, Count(authors, "id = 1"));
            // Author 3 exists only in the update: removed. Subject 2 is published and unused: marked -1.
            Assert.Equal(0, await Post("attributes/update/delete/codex/author", new { id = 3, caption = "Court" }));
            Assert.Equal(0, Count(authors, "id = 3"));
            Assert.Equal(0, await Post("attributes/update/delete/codex/subject", new { id = 2, caption = "Ministry of health" }));
            Assert.Equal(1, Count(subjects, "id = 2 AND todo = -1"));

            Assert.Equal(0, (await Get("attributes/update/rescuesingeattribute/codex/subject/2")).GetInt32());
            Assert.Equal(1, Count(subjects, "id = 2 AND todo = 255"));
            Assert.Equal(-1, (await Get("attributes/update/rescuesingeattribute/codex/subject/9")).GetInt32());

            _db.RunSql($"DELETE FROM {subjects}; UPDATE {authors} SET caption = 'x'");
            Assert.Equal(0, (await Get("attributes/update/rescueattributetable/codex/subject")).GetInt32());
            Assert.Equal(0, (await Get("attributes/update/rescueattributetable/codex/author")).GetInt32());
            Assert.Equal(2, Count(subjects, "todo = 255"));
            Assert.Equal("Parliament", Text($"SELECT caption FROM {authors} WHERE id = 1 AND todo = 255"));
        }

        [Fact]
        public async Task DeletingAnAttributeInUseNamesTheFirstTableThatUsesIt()
        {
            // Author 2 is used by main documents 2-3 and by history row 1 of document 2.
            await Get("cleanup/update/app/codex/" + DataServiceHost.CleanupToken);
            await Get("operation/maintoupdate/codex/2/0");
            await Get("operation/historytoupdate/codex/1/0");
            var author = new { id = 2, caption = "Ministry of health" };
            Assert.Equal(1, await Post("attributes/update/delete/codex/author", author));
            _db.RunSql("UPDATE main.codex_main_documents SET document_author_id = 1");
            Assert.Equal(2, await Post("attributes/update/delete/codex/author", author));
            _db.RunSql("UPDATE main.codex_history_documents SET document_author_id = 1");
            Assert.Equal(16, await Post("attributes/update/delete/codex/author", author));
            _db.RunSql("UPDATE update.u_codex_main_documents SET document_author_id = 1");
            Assert.Equal(18, await Post("attributes/update/delete/codex/author", author));
            Assert.Equal(1, Count("update.u_codex_main_document_attribute_authors", "id = 2 AND todo = 255"));
            _db.RunSql("UPDATE update.u_codex_history_documents SET document_author_id = 1");
            Assert.Equal(0, await Post("attributes/update/delete/codex/author", author));
            Assert.Equal(1, Count("update.u_codex_main_document_attribute_authors", "id = 2 AND todo = -1"));
        }

        [Fact]
        public async Task MainDocumentAndHistoryAreCopiedIntoTheUpdateAndConversionsSaved()
        {
            Assert.Equal(0, (await Get("operation/maintoupdate/codex/2/0")).GetInt32());
            Assert.Equal(1, (await Get("operation/maintoupdate/codex/2/0")).GetInt32());
            Assert.Equal(-1, (await Get("operation/maintoupdate/codex/99/0")).GetInt32());
            Assert.Equal("Law on public health", Text("SELECT caption FROM update.u_codex_main_documents WHERE id = 2 AND todo = 0"));
            Assert.Equal(0, (await Get("operation/historytoupdate/codex/1/0")).GetInt32());
            Assert.Equal(1, Count("update.u_codex_history_documents", "id = 1 AND motherdocument_id = 2"));

            var converted = new { documentID = 3, pdfDocument = new byte[] { 1, 2, 3 }, pdfDocument_Size = 3, codex365Links = new byte[] { 9 }, codex365Links_Size = 1 };
            Assert.Equal(0, await Post("convert/main/codex/3", converted));
            Assert.Equal(3, _db.Scalar<int>("SELECT pdf_document_size FROM main.codex_main_documents WHERE id = 3"));
            Assert.Equal(505, await Post("convert/main/codex/2", converted));
            Assert.Equal(0, await Post("convert/history/codex/1", new { documentID = 1, pdfDocument = new byte[] { 1, 2 }, pdfDocument_Size = 2 }));
            Assert.Equal(2, _db.Scalar<int>("SELECT pdf_document_size FROM main.codex_history_documents WHERE id = 1"));
        }

        [Theory]
        [MemberData(nameof(Collections))]
        public async Task UpdateDocumentsAreSearchedOpenedCreatedModifiedAndDeleted(string app, string table, int offset)
        {
            string search = app == "dradevo" ? "icg" : app;
            int doc = offset + 2, history = offset + 1;
            await Get($"operation/maintoupdate/{app}/{doc}/0");
            await Get($"operation/historytoupdate/{app}/{history}/0");

            var found = await Get($"{search}update/documentsearch?Search=health");
            Assert.Contains(doc, P(found, "Items").EnumerateArray().Select(i => P(i, "Id").GetInt32()));
            var byId = await Get($"{search}update/documentsearch?Search=health&Id={doc}");
            Assert.Equal(doc, P(P(byId, "Items").EnumerateArray().Single(), "Id").GetInt32());
            // 1200 copies more: the search lists its first 1200 rows and counts them all.
            _db.RunSql($@"INSERT INTO update.u_{table}_main_documents SELECT (jsonb_populate_record(NULL::update.u_{table}_main_documents,
                to_jsonb(d) || jsonb_build_object('id', 1000 + g, 'data_id', gen_random_uuid()))).* FROM update.u_{table}_main_documents d,
                generate_series(1, 1200) g WHERE d.id = {doc}");
            var limited = await Get($"{search}update/documentsearch?Search=health");
            Assert.Equal((1200, 1201), (P(limited, "Items").GetArrayLength(), P(limited, "Totals").GetInt32()));
            _db.RunSql($"DELETE FROM update.u_{table}_main_documents WHERE id > 1000");
            var opened = await Get($"{app}/update/document/{doc}");
            Assert.StartsWith("Law on public health", P(opened, "Caption").GetString());
            var list = await Get($"update/{app}/document/{doc}/history/list");
            Assert.Equal(history, P(list[0], "HistoryId").GetInt32());
            var openedHistory = await Get($"{app}/update/document/history/{history}");
            Assert.Equal("Law on public health, first wording", P(openedHistory, "Caption").GetString());

            var document = JsonSerializer.Deserialize<Dictionary<string, object>>(opened.GetRawText());
            document["caption"] = "Edited caption";
            Assert.Equal(0, await Post($"modifydocument/update/{app}", document));
            Assert.Equal(1, Count($"update.u_{table}_main_documents", $"id = {doc} AND caption = 'Edited caption'"));
            document["caption"] = "A new document";
            document["documentNumberStr"] = "20";
            Assert.Equal(0, await Post($"newdocument/update/{app}", document));
            Assert.Equal(2, await Post($"newdocument/update/{app}", document));
            Assert.Equal(1, Count($"update.u_{table}_main_documents", $"id = {offset + 4} AND caption = 'A new document'"));

            var historyRow = JsonSerializer.Deserialize<Dictionary<string, object>>(openedHistory.GetRawText());
            historyRow["caption"] = "Second wording";
            Assert.Equal(0, await Post($"history/newdocument/update/{app}", historyRow));
            Assert.Equal(1, Count($"update.u_{table}_history_documents", $"caption = 'Second wording' AND todo = 1 AND motherdocument_id = {doc}"));
            historyRow["caption"] = "First wording, edited";
            Assert.Equal(0, await Post($"history/modifydocument/update/{app}", historyRow));
            Assert.Equal(1, Count($"update.u_{table}_history_documents", $"id = {history} AND caption = 'First wording, edited'"));

            Assert.Equal(2, await Post($"deletedocument/update/{app}/{doc}", new { }));
            foreach (int id in new[] { history, offset + 3 })
                Assert.Equal(0, await Post($"history/deletedocument/update/{app}/{id}", new { }));
            Assert.Equal(0, await Post($"deletedocument/update/{app}/{doc}", new { }));
            Assert.Equal(0, Count($"update.u_{table}_main_documents", $"id = {doc}"));
        }

        [Fact]
        public async Task LinkSearchLooksInTheUpdateFirstThenInTheMainDatabase()
        {
            var fromMain = await Get("update/linksearch?appId=2&docId=2");
            Assert.Equal(1, P(fromMain[0], "resultsFromDB").GetInt32());
            await Get("operation/maintoupdate/codex/2/0");
            var fromUpdate = await Get("update/linksearch?appId=2&docId=2");
            Assert.Equal(0, P(fromUpdate[0], "resultsFromDB").GetInt32());

            var extended = await Get("update/linksearchextended?appId=1&author=2&type=2&date=2022-09-30&number=30");
            Assert.Equal("Order on road traffic (CGL)", P(extended.EnumerateArray().Single(), "DocumentCaption").GetString());
            Assert.Empty((await Get("update/linksearchextended?appId=1&author=2&type=2&date=2022-09-29&number=0")).EnumerateArray());
        }
    }
}
