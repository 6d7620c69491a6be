using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Codex365UpdateFile.Models;
using CodexLocalUpdateServices.ApplicationState;
using Ionic.Zip;
using VELROVIK.Codex.Codex365;
using VELROVIK.Codex.Cryptography;
using Xunit;

namespace LanbeTra.Tests
{
    /// <summary>
    /// Applying update packages through api/codex365/v1/update/commands on the licensed host. Each
    /// test seeds its own database (Codex documents 1-3, summary main_quantity 3), writes update rows
    /// into the update schema, exports them to a CUF file with CUF365PGIO, empties the update schema
    /// and packs the file with the header, id, .sel/.mel/.rel entries and the integrity hashes the
    /// package reader checks.
    /// </summary>
    [Collection("host")]
    public class UpdatePackageTests
    {
        private const string GUID_0 = "00000000-0000-0000-0000-000000000000";
        internal const string Password = "package-password";
        private readonly DataServiceHost _host;

        public UpdatePackageTests(DataServiceHost host) => _host = host;

        private async Task<TestDatabase> SeededDatabase()
        {
            var db = TestDatabase.Create();
            db.RunSqlFile("seed_documents.sql");
            await db.UseIn(_host);
            return db;
        }

        /// <summary>The update information row and a new Codex document (id 4) of an update.</summary>
        internal static void SeedUpdate(TestDatabase db, Guid updateId, string runOnUpdateId = GUID_0, int runOnQuantity = 3)
        {
            db.RunSql(@"INSERT INTO update.u_codex_update_information (data_id, row_creation_date, row_modification_date, row_access,
                    row_status, row_visible, id, codex_update_id, run_on_codex_update_id, run_on_db_document_quantity, db_state, db_state2)
                VALUES (gen_random_uuid(), now(), now(), 0, 0, 1, 0, @u, @runon, @qty, timestamp '2025-02-01 08:00', timestamp '2025-02-02 08:00');
                INSERT INTO update.u_codex_main_documents (id, data_id, row_creation_date, row_modification_date, row_access, row_status,
                    row_visible, caption, document_status, publication_status, language_id, plain_text, hash_crypto_information_id,
                    encoding_id, primary_source, codex_cds_size, codex_r4links_size, iso_document_size, pdf_document_size,
                    codex365links_size, codex_xml_document_size, codex_attachments_links_size, update_data_id, todo)
                VALUES (4, gen_random_uuid(), now(), now(), 0, 0, 1, 'Law on fisheries', 1, 0, 1, 'Fishing seasons and quotas.', 0, 1,
                    0, 0, 0, 0, 0, 0, 0, 0, gen_random_uuid(), 1);",
                ("u", updateId), ("runon", Guid.Parse(runOnUpdateId)), ("qty", runOnQuantity));
        }

        private static Guid LastUpdate(TestDatabase db) => db.Scalar<Guid>("SELECT last_update FROM main.codex_summary WHERE id = 0");

        private static string Caption(TestDatabase db, string table, int id) =>
            db.Scalar<object>($"SELECT caption FROM main.{table} WHERE id = {id}") as string;

        private static string Hash(string s) => CodexHashCalculation.ComputeSha512Hash(s);

        /// <summary>
        /// Exports the update schema of the database to a CUF file, empties the update schema and
        /// builds the package around the file. With tamper, the .mel entry differs from the one the
        /// hashes were computed over.
        /// </summary>
        internal static string BuildPackage(TestDatabase db, Guid updateId, bool tamper = false, string runOnDbId = GUID_0, int updateOnQuantity = 3)
        {
            string dir = Directory.CreateTempSubdirectory("codex-package").FullName;
            string cuf = Path.Combine(dir, "CC[3-4].cuf365");
            var io = new MasterCUFIO.Oprations.CUF365PGIO(cuf, 2, db.ConnectionString);
            io.CreateEmptyCUF365Update(true);
            Assert.True(io.ExportFromDatabaseToCUF365());
            db.RunSql(@"DO $$ DECLARE t text; BEGIN
                FOR t IN SELECT tablename FROM pg_tables WHERE schemaname = 'update' LOOP EXECUTE 'TRUNCATE update.' || quote_ident(t); END LOOP;
                END $$;");

            var updates = new List<Codex365UpdateChangeItem>
            {
                new Codex365UpdateChangeItem
                {
                    applicationId = 2, DisplayText = "", FileName = Path.GetFileName(cuf), FileSize = new FileInfo(cuf).Length,
                    UpdateDate = new DateTime(2025, 2, 1), UpdateId = updateId.ToString(), UpdateOnQuantity = updateOnQuantity, EndDocumentQuantity = 4,
                    RunOnDbId = runOnDbId, Order = 1, DefId1 = Guid.NewGuid().ToString(), DefId2 = Guid.NewGuid().ToString(), DefId3 = Guid.NewGuid().ToString(),
                },
            };
            string sel = "{\"sels\":[]}", mel = "{\"mels\":[]}", rel = "{\"rels\":[]}";
            var options = new JsonSerializerOptions { WriteIndented = true, PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
            string u = Hash(JsonSerializer.Serialize(updates, options)), s = Hash(sel), m = Hash(mel), r = Hash(rel);
            string x1 = Hash(u + s + m + r), x2 = Hash(u + s + m + r + u + m), x3 = Hash(s + s + u + r + s + r + r);
            var data = new Codex365UpdateData { updates = updates, DefId1 = x1 + x2 + x3, DefId2 = Hash(x1) + Hash(x2) + Hash(x3), DefId3 = "" };
            var header = new Codex365UpdatePackageFormatHeader
            {
                Id = "d9bc9bcc-592e-4140-bbee-a3158e5a37be", Application = "Codex 365 Update Package", Version = new Codex365UpdateVersion { Major = 1, Minor = 1 },
            };

            string package = Path.Combine(dir, "C365[3-4].codex365update");
            using (var zip = new ZipFile())
            {
                zip.AddEntry("codex.header", JsonSerializer.Serialize(header, options));
                zip.AddEntry("codex.update", JsonSerializer.Serialize(data, options));
                zip.AddEntry("package.id", JsonSerializer.Serialize(new Codex365UpdatePackageId { id = Guid.NewGuid().ToString() }));
                zip.AddEntry("data/data.sel", sel);
                zip.AddEntry("data/data.mel", tamper ? "{\"mels\":[{\"h1\":\"x\"}]}" : mel);
                zip.AddEntry("data/data.rel", rel);
                zip.Password = Password;
                zip.AddFile(cuf, "db");
                zip.Save(package);
            }
            File.Delete(cuf);
            return package;
        }

        private async Task<int> Post(string command, string package, string password = Password)
        {
            var response = await _host.Client.PostAsJsonAsync("api/codex365/v1/update/commands/" + command,
                new { updateFile = package, usekey = 0, password });
            string body = await response.Content.ReadAsStringAsync();
            Assert.True(response.StatusCode == HttpStatusCode.OK, $"{command}: {(int)response.StatusCode} {body}");
            return int.Parse(body);
        }

        private async Task<string> Get(string command) =>
            await _host.Client.GetStringAsync("api/codex365/v1/update/commands/" + command);

        /// <summary>LastUpdate and MainQuantity of the Codex summary, trace rows, document 4.</summary>
        internal static (string LastUpdate, int Quantity, long Traces, long NewDocs) State(TestDatabase db) =>
            (db.Scalar<Guid>("SELECT last_update FROM main.codex_summary WHERE id = 0").ToString(),
             db.Scalar<int>("SELECT main_quantity FROM main.codex_summary WHERE id = 0"),
             db.Scalar<long>("SELECT count(*) FROM main.codex_update_trace"),
             db.Scalar<long>("SELECT count(*) FROM main.codex_main_documents WHERE id = 4"));

        [Fact]
        public async Task ProcessManual_applies_a_package_to_the_main_tables()
        {
            var db = await SeededDatabase();
            var updateId = Guid.NewGuid();
            SeedUpdate(db, updateId);
            string package = BuildPackage(db, updateId);

            Assert.Equal(0, await Post("processManual", package));

            Assert.Equal((updateId.ToString(), 4, 1L, 1L), State(db));
            Assert.Equal(updateId, db.Scalar<Guid>("SELECT update_id FROM main.codex_update_trace"));
            Assert.Equal("Law on fisheries", db.Scalar<string>("SELECT caption FROM main.codex_main_documents WHERE id = 4"));
            // The package's database state (read into the update schema) dates the new document.
            Assert.Equal(db.Scalar<DateTime>("SELECT db_state FROM update.u_codex_update_information WHERE id = 0"),
                db.Scalar<DateTime>("SELECT legacy_r_date1 FROM main.codex_main_documents WHERE id = 4"));
            Assert.Equal(1L, db.Scalar<long>("SELECT count(*) FROM main.codex_main_documents WHERE id = 4 AND full_text_search_vector @@ to_tsquery('simple', 'fishing')"));
            Assert.Equal("0", await Get("status"));
            Assert.NotEqual("111", await Get("updatestatus"));
            Assert.Contains("C365[3-4].codex365update Processing Done", await Get("currentlog"));

            // The same package again: every update is traced already.
            Assert.Equal(1, await Post("processManual", package));
        }

        [Fact]
        public async Task ProcessSingleUpdate_queues_a_package_from_the_update_directory_until_it_is_applied()
        {
            var db = await SeededDatabase();
            var updateId = Guid.NewGuid();
            SeedUpdate(db, updateId);
            string built = BuildPackage(db, updateId);
            string package = Path.Combine(DirectoryConfiguration.Instance.Codex365UpdateDirectory, Path.GetFileName(built));
            File.Move(built, package, true);
            try
            {
                Assert.Contains(package, JsonSerializer.Deserialize<List<string>>(await Get("UpdateList")));

                Assert.Equal(0, await Post("processSingleUpdate", package));

                var queued = Assert.Single(Codex365UpdatesQue.state.GetUpdateQue());
                Assert.Equal(package, queued.updatePackageFileName);
                Assert.Equal(Password, queued.updatePackagePassword);
                Assert.True(Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isSpecialRequest);

                // Applied, the package leaves the queue (the queue holds it by its full path).
                Assert.Equal(0, await Post("processManual", package));
                Assert.Empty(Codex365UpdatesQue.state.GetUpdateQue());
            }
            finally
            {
                Codex365UpdatesQue.state.ClearUpdateQue();
                Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isSpecialRequest = false;
                File.Delete(package);
            }
        }

        [Fact]
        public async Task A_damaged_package_or_another_file_is_refused_and_changes_nothing()
        {
            var db = await SeededDatabase();
            var updateId = Guid.NewGuid();
            SeedUpdate(db, updateId);
            string damaged = BuildPackage(db, updateId, tamper: true);
            string other = Path.Combine(Path.GetDirectoryName(damaged), "notes.codex365update");
            File.WriteAllText(other, "not a package");
            var before = State(db);

            Assert.Equal(-1001, await Post("processManual", damaged));
            Assert.Equal(-1000, await Post("processManual", other));

            Assert.Equal(before, State(db));
            Assert.Contains("Not a valid Codex365Update package or file is damaged", await Get("currentlog"));
        }
    

        [Theory]
        [InlineData(true, 0, 0, true)]     // required state, checks pass: both scripts run
        [InlineData(true, 1, 0, false)]    // required state, checks answer 1: the update runs without the scripts
        [InlineData(false, 0, -10, false)] // another state: refused, rolled back
        public async Task Scripts_run_before_and_after_the_merge_on_the_state_they_require(bool requiredState, int check, int expected, bool scriptsRun)
        {
            var db = await SeededDatabase();
            var updateId = Guid.NewGuid();
            var before = State(db);
            SeedUpdate(db, updateId);
            db.RunSql(@"INSERT INTO update.u_codex_update_scripts (data_id, row_creation_date, row_modification_date, row_access, row_status,
                    row_visible, id, on_codex_update_id, minimal_confitionfor_run, requre_update_id, is_checks_before_execution,
                    checks_before_execution, is_checks_after_execution, checks_after_execution, is_before_execution, before_execution,
                    is_after_execution, after_execution)
                VALUES (gen_random_uuid(), now(), now(), 0, 0, 1, 0, @u, 0, @req, true, @check, true, @check,
                    true, 'UPDATE main.codex_main_documents SET caption = ''Before'' WHERE id = 1',
                    true, 'UPDATE main.codex_main_documents SET caption = caption || '' after'' WHERE id IN (1, 4)')",
                ("u", updateId), ("req", requiredState ? LastUpdate(db) : Guid.NewGuid()), ("check", $"SELECT {check} AS result"));

            Assert.Equal(expected, await Post("processManual", BuildPackage(db, updateId)));

            Assert.Equal(expected == 0 ? (updateId.ToString(), 4, 1L, 1L) : before, State(db));
            Assert.Equal(scriptsRun ? "Before after" : "Tax code of the republic", Caption(db, "codex_main_documents", 1));
            if (expected == 0)
                Assert.Equal(scriptsRun ? "Law on fisheries after" : "Law on fisheries", Caption(db, "codex_main_documents", 4));
        }

        [Theory]
        [InlineData("last", 3, 3, 0)]      // built on this database's last update and document count
        [InlineData("other", 3, 3, 6601)]  // built on another update: order error
        [InlineData(GUID_0, 4, 3, 1111)]   // earlier updates are missing
        [InlineData(GUID_0, 3, 5, -10)]    // the update file expects another document count: rolled back
        public async Task A_package_runs_only_on_the_database_state_it_was_built_for(string runOn, int onQuantity, int documents, int expected)
        {
            var db = await SeededDatabase();
            var updateId = Guid.NewGuid();
            var before = State(db);
            string runOnId = runOn == "last" ? LastUpdate(db).ToString() : runOn == "other" ? Guid.NewGuid().ToString() : runOn;
            SeedUpdate(db, updateId, GUID_0, documents);

            Assert.Equal(expected, await Post("processManual", BuildPackage(db, updateId, runOnDbId: runOnId, updateOnQuantity: onQuantity)));

            Assert.Equal(expected == 0 ? (updateId.ToString(), 4, 1L, 1L) : before, State(db));
        }

        [Theory]
        [InlineData(1, false, 0)]   // author 1 changed, author 3 added, author 2 deleted although main documents 2 and 3 name it
        [InlineData(1, true, 0)]    // the same, but history documents name author 2: it is kept
        [InlineData(99, false, -10)] // a change of an author that does not exist refuses the whole package
        public async Task Attribute_rows_are_changed_added_and_deleted(int changedAuthor, bool historyNamesAuthor2, int expected)
        {
            var db = await SeededDatabase();
            if (!historyNamesAuthor2)
                db.RunSql("UPDATE main.codex_history_documents SET document_author_id = 1");
            var updateId = Guid.NewGuid();
            SeedUpdate(db, updateId);
            db.RunSql(@"INSERT INTO update.u_codex_main_document_attribute_authors (data_id, row_creation_date, row_modification_date,
                    row_access, row_status, row_visible, id, caption, type, level, parent, linked, update_data_id, todo)
                SELECT gen_random_uuid(), now(), now(), 0, 0, 1, v.id, v.caption, 0, 0, 0, 0, gen_random_uuid(), v.todo
                FROM (VALUES (@changed, 'Parliament of the republic', 0), (3, 'Ministry of fisheries', 1), (2, 'Ministry of health', -1))
                    AS v(id, caption, todo);
                -- A deletion names the row by the data id it has in the main table.
                UPDATE update.u_codex_main_document_attribute_authors SET data_id =
                    (SELECT data_id FROM main.codex_main_document_attribute_authors WHERE id = 2) WHERE id = 2", ("changed", changedAuthor));

            Assert.Equal(expected, await Post("processManual", BuildPackage(db, updateId)));

            string[] authors = expected == 0
                ? new[] { "Parliament of the republic", historyNamesAuthor2 ? "Ministry of health" : null, "Ministry of fisheries" }
                : new[] { "Parliament", "Ministry of health", null };
            Assert.Equal(authors, new[] { 1, 2, 3 }.Select(id => Caption(db, "codex_main_document_attribute_authors", id)));
        }
    }
}
