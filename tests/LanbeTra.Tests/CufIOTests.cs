using System.Net.Http.Json;
using Calnero.Database;
using Codex.Codex365.ApplicationState;
using Codex365DbUpdate.Codex.History;
using Codex365DbUpdate.Codex.Main;
using Codex365DbUpdate.Codex.Update;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LanbeTra.Tests
{
    /// <summary>
    /// Update-file (CUF) export and import through the service's HTTP routes, on a seeded database.
    /// </summary>
    [Collection("host")]
    public class CufIOTests
    {
        private const string Update = "api/codex365/v1/update/";
        /// <summary>
        /// Static, so the whole class shares one id. Each test still seeds it into its own fresh
        /// database.
        /// </summary>
        private static readonly Guid UpdateId = Guid.NewGuid();
        private readonly DataServiceHost _host;
        private readonly TestDatabase _db;
        /// <summary>
        /// xUnit builds a new instance per test, so each test exports into its own folder.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("cuf").FullName;

        /// <summary>A fresh database, which the service is pointed at.</summary>
        public CufIOTests(DataServiceHost host)
        {
            _host = host;
            // A fresh database per test keeps Seed's fixed ids from colliding.
            _db = TestDatabase.Create();
            _db.UseIn(host).GetAwaiter().GetResult();
            // The connection check of CodexPortal/Information/test reads these keys (updateservices.json).
            var configuration = host.Services.GetRequiredService<IConfiguration>();
            // The shared host's configuration is overwritten on each construction, so it always
            // names the current test's database.
            configuration["Codex365PostgressSettings:Codex365_RO_ConnectionString"] = _db.ConnectionString;
            configuration["Codex365PostgressSettings:Codex365_RW_ConnectionString"] = _db.ConnectionString;
        }

        /// <summary>Two new main documents, a history document, an author and the info row of the Codex collection.</summary>
        private void Seed()
        {
            using var db = new Codex365PostgresDbContext(_db.ConnectionString);
            db._Update_CodexMainDocuments.Add(new Update_CodexMainDocument { Id = 11, Caption = "Doc eleven", TODO = 1, Data_Id = Guid.NewGuid() });
            db._Update_CodexMainDocuments.Add(new Update_CodexMainDocument { Id = 12, Caption = "Doc twelve", TODO = 1, Data_Id = Guid.NewGuid() });
            db._Update_CodexHistoryDocuments.Add(new Update_CodexHistoryDocument { Id = 21, Caption = "History 21", UpdateInformation = "", ArchiveType = 0, TODO = 1 });
            db._Update_CodexDocumentAttributeAuthor.Add(new Update_CodexDocumentAttributeAuthor { Id = 31, Caption = "Author 31" });
            // Id 0 carries UpdateId, which the updateid route returns and the verification code of
            // an unsafe export must match.
            db._Update_CodexInformation.Add(new Update_CodexInfo { Id = 0, CodexUpdateId = UpdateId });
            db.SaveChanges();
        }

        /// <summary>
        /// The default request sets overwrite to 1, so repeated exports replace the file.
        /// </summary>
        private Task<HttpResponseMessage> Write(int app, object request = null) =>
            _host.Client.PostAsJsonAsync($"{Update}cuf365/write/{app}/token", request ?? new
            {
                applicationId = app, cuf365fullpath = _dir, overwrite = 1, updateDateTime = new DateTime(2024, 5, 1),
            });

        private async Task<string> Read(int app, string file) =>
            await (await _host.Client.PostAsJsonAsync($"{Update}cuf365/read/{app}/token",
                new { applicationId = app, cuf365fullpath = file })).Content.ReadAsStringAsync();

        private List<string> Query(string file, string sql)
        {
            // Pooling is off so that every query releases the file. A pooled connection would keep
            // it open while the service rewrites it.
            using var connection = new SqliteConnection($"Data Source={file};Pooling=false");
            connection.Open();
            using var reader = new SqliteCommand(sql, connection).ExecuteReader();
            var rows = new List<string>();
            while (reader.Read())
                rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
            return rows;
        }

        private string Documents()
        {
            using var db = new Codex365PostgresDbContext(_db.ConnectionString);
            // The four tables are separated by ";", so an empty database gives ";;;".
            return string.Join(",", db._Update_CodexMainDocuments.OrderBy(d => d.Id).Select(d => d.Id + ":" + d.Caption)) + ";"
                + string.Join(",", db._Update_CodexHistoryDocuments.Select(d => d.Id)) + ";"
                + string.Join(",", db._Update_CodexDocumentAttributeAuthor.Select(d => d.Caption)) + ";"
                + string.Join(",", db._Update_CodexInformation.Select(d => d.CodexUpdateId));
        }

        [Fact]
        public async Task ExportWritesTheCollectionsUpdateRowsIntoANewFile()
        {
            Seed();
            Assert.Equal("0", await (await Write(2)).Content.ReadAsStringAsync());

            // For application 2 the first export is named CC365[0-2].cuf365.
            string file = Path.Combine(_dir, "CC365[0-2].cuf365");
            Assert.Equal(new[] { "11|Doc eleven", "12|Doc twelve" }, Query(file, "select Id, Caption from main_documents order by Id"));
            Assert.Equal(new[] { "21|History 21" }, Query(file, "select Id, Caption from history_documents"));
            Assert.Equal(new[] { "31|Author 31" }, Query(file, "select Id, Caption from main_document_attribute_authors"));
            // Lower-cased so the comparison does not depend on how SQLite returns the Guid text.
            Assert.Equal(new[] { UpdateId.ToString() }, Query(file, "select CodexUpdateId from update_infrormation").Select(s => s.ToLower()));
            Assert.Single(Query(file, "select Major from cuf_version_information"));
            Assert.Equal(new[] { "0|2" }, Query(file, "select Id, Application from cuf_forapplication"));
        }

        [Fact]
        public async Task ImportRestoresTheRowsAndRefusesOtherFiles()
        {
            Seed();
            Assert.Equal("0", await (await Write(2)).Content.ReadAsStringAsync());
            string file = Path.Combine(_dir, "CC365[0-2].cuf365");
            string seeded = Documents();
            // The update tables are emptied so that only the import can bring the rows back.
            using (var db = new Codex365PostgresDbContext(_db.ConnectionString))
                db.Database.ExecuteSqlRaw("delete from update.u_codex_main_documents; delete from update.u_codex_history_documents; "
                    + "delete from update.u_codex_main_document_attribute_authors; delete from update.u_codex_update_information");
            Assert.Equal(";;;", Documents());

            Assert.Equal("0", await Read(2, file));
            Assert.Equal(seeded, Documents());

            // A file written for application 2 read as application 1 answers 6. A file that is not
            // an update file answers 1001. Neither changes the database.
            Assert.Equal("6", await Read(1, file));
            string text = Path.Combine(_dir, "notes.cuf365");
            File.WriteAllText(text, "not an update file");
            Assert.Equal("1001", await Read(2, text));
            Assert.Equal(seeded, Documents());
        }

        [Fact]
        public async Task UpdateIdVerificationFileAndStatusAnswer()
        {
            Seed();
            Assert.Equal(UpdateId.ToString(), await _host.Client.GetStringAsync($"{Update}cuf365/updateid/2/token"));
            // Without the cuf365 segment the route answers "?".
            Assert.Equal("?", await _host.Client.GetStringAsync($"{Update}updateid/1/token"));
            Assert.Equal("", await _host.Client.GetStringAsync($"{Update}cuf365/verification/2/token"));

            Assert.Equal("false", await _host.Client.GetStringAsync($"{Update}fileexists?filename={Uri.EscapeDataString(Path.Combine(_dir, "CC365[0-2].cuf365"))}"));
            await Write(2);
            Assert.Equal("true", await _host.Client.GetStringAsync($"{Update}fileexists?filename={Uri.EscapeDataString(Path.Combine(_dir, "CC365[0-2].cuf365"))}"));

            Assert.Equal("0", await _host.Client.GetStringAsync($"{Update}status"));
            // Status reads this shared flag. resetstatus must clear it, or the flag would stay set
            // for later tests.
            CodexLUSApplicationState.state.isCUFIOProcessRunning = true;
            Assert.Equal("1", await _host.Client.GetStringAsync($"{Update}status"));
            Assert.Equal("0", await (await _host.Client.PostAsync($"{Update}system/resetstatus/token/code", null)).Content.ReadAsStringAsync());
            Assert.Equal("0", await _host.Client.GetStringAsync($"{Update}status"));
        }

        [Fact]
        public async Task PortalInformationAnswers()
        {
            Assert.Equal("\"1.0\"", await _host.Client.GetStringAsync("CodexPortal/Information/Version"));
            Assert.Equal("[\"Codex 365\"]", await _host.Client.GetStringAsync("CodexGateway/Information/apis"));
            Assert.Equal("true", await _host.Client.GetStringAsync("CodexPortal/Information/test"));
            string db = await _host.Client.GetStringAsync("CodexPortal/Information/db");
            Assert.Contains("Connection String RW: ", db);
            Assert.Contains("Port=" + new Npgsql.NpgsqlConnectionStringBuilder(_db.ConnectionString).Port, db);
        }

        /// <summary>The checks WriteToCUF makes before it writes a file, each with its own code.</summary>
        [Fact]
        public async Task ExportRefusesWithTheCodesOfItsChecks()
        {
            // With nothing seeded there is nothing to export, which answers 20.
            Assert.Equal("20", await (await Write(2)).Content.ReadAsStringAsync());

            Seed();
            Assert.Equal("0", await (await Write(2)).Content.ReadAsStringAsync());
            var keep = new { applicationId = 2, cuf365fullpath = _dir, overwrite = 0, updateDateTime = DateTime.Now };
            // overwrite 0 while the file exists answers 1.
            Assert.Equal("1", await (await Write(2, keep)).Content.ReadAsStringAsync());

            var unsafeWrongCode = new { applicationId = 2, cuf365fullpath = _dir, overwrite = 1, updateDateTime = DateTime.Now, saveAnyway = true, verificationcode = "wrong" };
            // saveAnyway with a code that differs from UpdateId answers 5.
            Assert.Equal("5", await (await Write(2, unsafeWrongCode)).Content.ReadAsStringAsync());

            using (var db = new Codex365PostgresDbContext(_db.ConnectionString))
            {
                // A published main document with the same Id 11 as an update row makes
                // verification report "id:11" and a normal export answer 55.
                db._CodexMainDocuments.Add(new Codex365Db.Codex.Main.CodexMainDocument { Id = 11, Caption = "Already published", Data_Id = Guid.NewGuid() });
                db.SaveChanges();
            }
            Assert.Contains("id:11", await _host.Client.GetStringAsync($"{Update}cuf365/verification/2/token"));
            Assert.Equal("55", await (await Write(2)).Content.ReadAsStringAsync());

            // The code is UpdateId in upper case and is accepted. The file then gets the _unsafe
            // suffix.
            var unsafeRightCode = new { applicationId = 2, cuf365fullpath = _dir, overwrite = 1, updateDateTime = DateTime.Now, saveAnyway = true, verificationcode = UpdateId.ToString().ToUpper() };
            Assert.Equal("0", await (await Write(2, unsafeRightCode)).Content.ReadAsStringAsync());
            Assert.True(File.Exists(Path.Combine(_dir, "CC365[1-3]_unsafe.cuf365")));
        }
    }
}
