/*
 * Empties an update package in place, leaving only a fixed version row. The version table is
 * rewritten through EF, so SaveChanges stores the row with Id 0. Raw SQL deletes then clear every
 * other listed table, and the version table is cleared except for Id 0. VACUUM runs only after the
 * context is disposed, so the file gets compacted once nothing else holds it open.
 */
using Calnero.Database;
using Codex365DbCUF.Update;
using MasterCUF.SQLite;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;


namespace MasterCUFIO.MasterCUF;

public class CUF365CleanUp
{
    private string _mastercuf_file;

    public CUF365CleanUp(string mastercuf_file)
    {
        _mastercuf_file = mastercuf_file;
    }

    /// <summary>
    /// Builds the version row every cleaned package ends up with: Id 0, version 8.0.0.1000.
    /// </summary>
    private CUF_VersionInformation GetCurrentVersion()
    {
            var newrow = new CUF_VersionInformation()
            {
                Id = 0,
                Major = 8,
                Minor = 0,
                Revision = 0,
                Build = 1000
            };
            return newrow;
    }
    
    public void CleanUp()
    {
        var connectionStringBuilder = new SqliteConnectionStringBuilder();
        connectionStringBuilder.DataSource = _mastercuf_file;

        var cufDbConfiguration =
            new CUFSqlLiteDbSettings(connectionStringBuilder.ConnectionString, 1200);

        using (var cufdb = new Codex365MasterCUFContext(cufDbConfiguration))
         {

             // Marks each existing version row as deleted and then adds the fixed row, so the
             // single SaveChanges call writes both changes.
             foreach (CUF_VersionInformation item in cufdb._cufVersionInformation)
                 cufdb._cufVersionInformation.Remove(item);
            
             cufdb._cufVersionInformation.Add(GetCurrentVersion());
             
             cufdb.SaveChanges();
            
             // Each ExecuteSqlRaw runs as its own statement with no surrounding transaction, so a
             // failure partway through leaves the earlier tables already emptied.
             cufdb.Database.ExecuteSqlRaw("delete from sys_codex365_applications");
             cufdb.Database.ExecuteSqlRaw("delete from sys_codex365_configurations");
             cufdb.Database.ExecuteSqlRaw("delete from sys_database_version_information");
             cufdb.Database.ExecuteSqlRaw("delete from sys_codex365_cryptography");
             cufdb.Database.ExecuteSqlRaw("delete from sys_codex365_document_encodings");
             cufdb.Database.ExecuteSqlRaw("delete from sys_codex365_document_formats");
             cufdb.Database.ExecuteSqlRaw("delete from sys_codex365_document_languages");
             cufdb.Database.ExecuteSqlRaw("delete from sys_office_application");


             
             // Attribute tables for main and history documents are cleared before the summaries
             // and the document tables themselves.
             cufdb.Database.ExecuteSqlRaw("delete from main_document_attribute_authors");
             cufdb.Database.ExecuteSqlRaw("delete from main_document_attribute_types");
             cufdb.Database.ExecuteSqlRaw("delete from main_document_attribute_subjects");
             cufdb.Database.ExecuteSqlRaw("delete from main_document_attribute_words");
             cufdb.Database.ExecuteSqlRaw("delete from main_document_attribute_reserved");
             cufdb.Database.ExecuteSqlRaw("delete from main_document_attribute_status");
             cufdb.Database.ExecuteSqlRaw("delete from main_document_attribute_category");

             cufdb.Database.ExecuteSqlRaw("delete from history_document_attribute_authors");
             cufdb.Database.ExecuteSqlRaw("delete from history_document_attribute_types");
             cufdb.Database.ExecuteSqlRaw("delete from history_document_attribute_subjects");
             cufdb.Database.ExecuteSqlRaw("delete from history_document_attribute_words");
             cufdb.Database.ExecuteSqlRaw("delete from history_document_attribute_reserved");
             cufdb.Database.ExecuteSqlRaw("delete from history_document_attribute_status");
             cufdb.Database.ExecuteSqlRaw("delete from history_document_attribute_category");



             cufdb.Database.ExecuteSqlRaw("delete from history_documents_summary");
             cufdb.Database.ExecuteSqlRaw("delete from main_documents_summary"); 
             
             // Attachments and links are deleted before history_documents and main_documents;
             // update_info, which holds the Id 0 row that CUF365Information and
             // CUF365UpdateFileInformation read, goes next to last.
             cufdb.Database.ExecuteSqlRaw("delete from update_scripts"); 
             cufdb.Database.ExecuteSqlRaw("delete from history_document_attachments");
             cufdb.Database.ExecuteSqlRaw("delete from history_documents");
             cufdb.Database.ExecuteSqlRaw("delete from main_document_attachments");
             cufdb.Database.ExecuteSqlRaw("delete from document_links");
             cufdb.Database.ExecuteSqlRaw("delete from main_documents");
             cufdb.Database.ExecuteSqlRaw("delete from update_info");

             // The version row written by the save above (Id 0) stays.
             cufdb.Database.ExecuteSqlRaw("delete from cuf_version_information where id <> 0");

         }
        // Runs after the using block closes, so the EF connection is released before VACUUM opens
        // its own connection on the same file.
        SQLiteCodexUtil.VacumSQLite(_mastercuf_file);
    }
    /// <summary>
    /// Builds a throwaway instance for the given path and runs the instance CleanUp on it.
    /// </summary>
    private static void CleanUp(string mastercuf_file)
    {
        var cuf365cleanUp = new CUF365CleanUp(mastercuf_file);
        cuf365cleanUp.CleanUp();
    }
}
