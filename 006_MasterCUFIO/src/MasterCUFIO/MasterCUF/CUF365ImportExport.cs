/*
 * Copies a data set in either direction between a SQLite MasterCUF file and the update database
 * reached through Codex365DbContextFactory. Export reads the update database and writes into the
 * file, inside one SQLite transaction: system tables, document attributes, main and history
 * documents, summary tables, version data and the application number. Import first checks the
 * file's application number and wipes that application's tables, then reverses the copy inside one
 * update-database transaction. The application number picks the reader or writer from each factory
 * and the table list to wipe. Both paths call SaveIfNeeded between steps and clear SQLite
 * connection pools before returning.
 */
using MasterCUFIO.MasterCUF.ReadCUF;
using MasterCUFIO.MasterCUF.WriteCUF;
using Calnero.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

using Microsoft.Extensions.Logging;
using MasterCUF.SQLite;
using Microsoft.Data.Sqlite;
using MasterCUFIO.MasterCUF.Interfaces;

namespace MasterCUFIO.MasterCUF;

class CUF365ImportExport
{
    private string _mastercuf_file;
    /// <summary>
    /// Application number that selects the per-application factories and the CleanUpDatabase list;
    /// the write attribute factory throws NotSupportedException for anything other than 0, 1 or 2.
    /// </summary>
    private int _forApplication;
    private string _updateDbConfigurationConnectionString;
    /// <summary>
    /// SQLite settings built once from the file path in the constructor and reused for every
    /// context opened on the file.
    /// </summary>
    private CUFSqlLiteDbSettings _cufDbConfiguration;
    /// <summary>
    /// Holds null when no logger is passed; both catch blocks test it before logging.
    /// </summary>
    private ILogger _logger;

    public CUF365ImportExport(string mastercuf_file, string updateDbConfigurationConnectionString, int forApplication,
        ILogger? logger = null)
    {
        this._mastercuf_file = mastercuf_file;
        this._updateDbConfigurationConnectionString = updateDbConfigurationConnectionString;
        this._forApplication = forApplication;
        this._cufDbConfiguration = new CUFSqlLiteDbSettings(SQLiteCodexUtil.GenerateSQLiteConnectionString(mastercuf_file), 1200);
        this._logger = logger!;
    }

    /// <summary>
    /// Returns true only when every step ran and the SQLite transaction committed. Any exception is
    /// logged, rolled back and reported as false rather than rethrown, including
    /// NotSupportedException from a factory for an unknown application.
    /// </summary>
    public bool ExportFromDatabaseToCUF365()
    {
        bool isSuccess = false;
        using (var UpdateDB = Codex365DbContextFactory.GetCodex365DbContext(_updateDbConfigurationConnectionString))
        {
            using (var CUFEntityDB = new Codex365MasterCUFContext(_cufDbConfiguration))
            {
                // The transaction covers the file context only, so a rollback undoes every row the
                // steps below wrote to the file.
                using (IDbContextTransaction transaction = CUFEntityDB.Database.BeginTransaction())
                {
                    try
                    {
                        WriteCUF365_SystemTables writeSystem = new WriteCUF365_SystemTables();
                        writeSystem.WriteSystemTables(UpdateDB, CUFEntityDB);
                        // Sends pending rows before the next step adds more; they stay inside the
                        // open transaction until Commit.
                        SaveIfNeeded(CUFEntityDB);

                        var writeAttributes =
                            WriteCUF365_Factory_Attributes.GetWriteCUF365_AttributesFor(this._forApplication);
                        writeAttributes!.Write_Update_DocumentAttributes(UpdateDB, CUFEntityDB);
                        SaveIfNeeded(CUFEntityDB);

                        var writeDocuments = WriteCUF365_Factory_Documents.GetWriteCUF365_DocumentsFor(this._forApplication);
                        writeDocuments!.Write_Update_MainDocument(UpdateDB, CUFEntityDB);
                        writeDocuments!.Write_Update_HistoryDocument(UpdateDB, CUFEntityDB);
                        SaveIfNeeded(CUFEntityDB);

                        var writeSummary = WriteCUF365_Factory_SummaryTables.GetWriteCUF365_SummaryTablesFor(this._forApplication);
                        writeSummary!.Write_Update_Info(UpdateDB, CUFEntityDB);
                        writeSummary!.Write_Update_Scripts(UpdateDB, CUFEntityDB);

                        var writeVersion = new WriteCUF365_VersionFormatInformation();
                        writeVersion.Write_VersionInformation(CUFEntityDB);

                        var writeForApplilcation = new WriteCUF365_ForApplicaiton();
                        writeForApplilcation.Write_ForApplicaiton(CUFEntityDB, this._forApplication);
                        
                        // The summary, version and application steps have no SaveIfNeeded of their
                        // own, so this save is what sends their rows before the commit.
                        CUFEntityDB.SaveChanges();
                        transaction.Commit();
                        // Clears pooled SQLite connections so idle ones do not keep the file open
                        // after this method returns.
                        SqliteConnection.ClearAllPools();
                        
                        isSuccess = true;
                    }
                    catch (Exception e)
                    {
                        if(this._logger != null)
                            this._logger?.LogError("Postgress to CUF365 " + e.Message);
                        transaction.Rollback();
                        SqliteConnection.ClearAllPools();
                        isSuccess = false;
                    }
                }
            }
        }

        return isSuccess;
    }

    /// <summary>
    /// Returns 0 after a committed import. Returns 6 when the file has no application row with Id 0
    /// or that row's application differs from this instance's. Returns 1001 when any step throws,
    /// after the update-database transaction is rolled back.
    /// </summary>
    public int ReadFromCUF365ToDatabase()
    {
        int ret = -1;
        using (var CUFEntityDB = new Codex365MasterCUFContext(this._cufDbConfiguration))
        {
            using (var UpdateDB = Codex365DbContextFactory.GetCodex365DbContext(this._updateDbConfigurationConnectionString))
            {
                using (var transaction = UpdateDB.Database.BeginTransaction())
                {
                    try
                    {
                        // Check that the MasterCUF file is the correct application
                        var forApplication =
                            CUFEntityDB._cufForApplication.Where(w => w.Id == 0).FirstOrDefault();
                        // Returning here leaves the transaction uncommitted and happens before
                        // CleanUpDatabase, so a mismatched file never changes the update database.
                        // Example: a file exported with application 2, which the export passes to
                        // Write_ForApplicaiton, read by an instance built with 1 gives 6.
                        if (forApplication == null)
                            return 6;

                        if (forApplication.Application != this._forApplication)
                            return 6;

                        // The deletes go through UpdateDB and so run inside the open transaction;
                        // a later failure rolls them back together with the imported rows.
                        CleanUpDatabase(UpdateDB);

                        ReadCUF365_SystemTables readSystem = new ReadCUF365_SystemTables();
                        readSystem.ReadSystemTables(CUFEntityDB, UpdateDB);


                        var readAttributes = ReadCUF365_Factory_Attributes.GetReadCUF365_AttributesFor(this._forApplication);

                        SaveIfNeeded(UpdateDB);

                        readAttributes!.Read_Update_DocumentAttributes(CUFEntityDB, UpdateDB);
                        SaveIfNeeded(UpdateDB);

                        var readDocuments = ReadCUF365_Factory_Documents.GetReadCUF365_DocumentsFor(this._forApplication);
                        readDocuments.Read_Update_MainDocument(CUFEntityDB, UpdateDB);
                        SaveIfNeeded(UpdateDB);

                        readDocuments.Read_Update_HistoryDocument(CUFEntityDB, UpdateDB);
                        SaveIfNeeded(UpdateDB);

                        SaveIfNeeded(UpdateDB);

                        var readSummaryTables = ReadCUF365_Factory_SummaryTables.GetReadCUF365_SummaryTablesFor(this._forApplication);
                        readSummaryTables!.Read_Update_Info(CUFEntityDB, UpdateDB);
                        readSummaryTables!.Read_Update_Scripts(CUFEntityDB, UpdateDB);
                        SaveIfNeeded(UpdateDB);

                        transaction.Commit();

                        ret = 0;
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                        if (this._logger != null)
                            this._logger?.LogError("CUF365 to Postgress " + e.Message);
                        ret = 1001;
                    }
                }
            }

            // Pools are cleared inside and after the CUF context's using block, then a collection
            // and pending finalizers are forced, so SQLite connections tied to the file are
            // released before the code is returned.
            SqliteConnection.ClearAllPools();
        }
        SqliteConnection.ClearAllPools();
        GC.Collect();
        GC.WaitForPendingFinalizers();
        return ret;
    }
    
 /// <summary>
 /// Schema-qualified table names that CleanUpDatabase joins into a plain delete statement. Each
 /// entry must stay a valid table name in the update database, or the import fails with 1001.
 /// </summary>
 private string[] GetCGLDatabaseTables()
    {
        return new string[] {"update.u_laws_history_documents", "update.u_laws_main_document_attribute_authors", "update.u_laws_main_document_attribute_category", "update.u_laws_main_document_attribute_reserved", "update.u_laws_main_document_attribute_status", "update.u_laws_main_document_attribute_subjects", "update.u_laws_main_document_attribute_types", "update.u_laws_main_document_attribute_words", "update.u_laws_main_documents", "update.u_laws_update_information", "update.u_laws_update_scripts"};
    }

    private string[] GetCodexDatabaseTables()
    {
        return new string[] {"update.u_codex_history_documents", "update.u_codex_main_document_attribute_authors", "update.u_codex_main_document_attribute_category", "update.u_codex_main_document_attribute_reserved", "update.u_codex_main_document_attribute_status", "update.u_codex_main_document_attribute_subjects", "update.u_codex_main_document_attribute_types", "update.u_codex_main_document_attribute_words", "update.u_codex_main_documents", "update.u_codex_update_information", "update.u_codex_update_scripts"};
    }

    private string[] GetDRADEVODatabaseTables()
    {
        return new string[] {"update.u_int_history_documents", "update.u_int_main_document_attribute_authors", "update.u_int_main_document_attribute_category", "update.u_int_main_document_attribute_reserved", "update.u_int_main_document_attribute_status", "update.u_int_main_document_attribute_subjects", "update.u_int_main_document_attribute_types", "update.u_int_main_document_attribute_words", "update.u_int_main_documents", "update.u_int_update_information", "update.u_int_update_scripts"};
    }

    private string[] GetSYSDatabaseTables()
    {
        return new string[] {"update.u_sys_codex365_applications", "update.u_sys_codex365_configurations", "update.u_sys_codex365_cryptography", "update.u_sys_codex365_document_encodings", "update.u_sys_codex365_document_formats", "update.u_sys_codex365_document_languages", "update.u_sys_database_version_information", "update.u_sys_office_application"};
    }


    /// <summary>
    /// Empties every table in the current application's list: 1 uses the laws tables, 2 the codex
    /// tables and 0 the int tables. Any other number deletes nothing.
    /// </summary>
    private void CleanUpDatabase(Codex365DbContext UpdateDB)
    {
        if(this._forApplication == 1)
        {
            var tables = GetCGLDatabaseTables(); 

            foreach (var table in tables)
            {
                UpdateDB.Database.ExecuteSqlRaw("delete from " + table);
            }
        }
        else 
        if (this._forApplication == 2)
        {
            var tables = GetCodexDatabaseTables();

            foreach (var table in tables)
            {
                UpdateDB.Database.ExecuteSqlRaw("delete from " + table);
            }
        } 
        else
        if (this._forApplication == 0)
        {
            var tables = GetDRADEVODatabaseTables();

            foreach (var table in tables)
            {
                UpdateDB.Database.ExecuteSqlRaw("delete from " + table);
            }
        }


    }

    /// <summary>
    /// Calls SaveChanges only when the change tracker holds an Added, Modified or Deleted entry, so
    /// a step that produced nothing costs no round trip. The overload below does the same for the
    /// MasterCUF context.
    /// </summary>
    private void SaveIfNeeded(Codex365DbContext UpdateDB)
    {
        if (UpdateDB.ChangeTracker.Entries().Any(e =>
                e.State == Microsoft.EntityFrameworkCore.EntityState.Added ||
                e.State == Microsoft.EntityFrameworkCore.EntityState.Modified ||
                e.State == Microsoft.EntityFrameworkCore.EntityState.Deleted))
        {
            UpdateDB.SaveChanges();
        }
    }

    private void SaveIfNeeded(Codex365MasterCUFContext UpdateDB)
    {
        if (UpdateDB.ChangeTracker.Entries().Any(e =>
                e.State == Microsoft.EntityFrameworkCore.EntityState.Added ||
                e.State == Microsoft.EntityFrameworkCore.EntityState.Modified ||
                e.State == Microsoft.EntityFrameworkCore.EntityState.Deleted))
        {
            UpdateDB.SaveChanges();
        }
    }
}
