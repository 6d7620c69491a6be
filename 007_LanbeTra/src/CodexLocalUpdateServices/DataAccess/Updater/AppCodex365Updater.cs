/*
 * Ties one CUF365 file and an application number to the database behind a Codex365DbContext.
 * CheckCUF365File confirms that the file exists and passes the MasterCUFIO validator. PickupCUF365
 * then hands the file, the application number and the context's connection string to CUF365PGIO,
 * which reads the file into the database and returns a numeric status. While that import runs, the
 * shared CodexLUSApplicationState flag isCUFIOProcessRunning is raised, and the import can be
 * refused when isUpdateProcessRunning is already set. A generic helper asks whether a document
 * attribute id is still referenced by main documents.
 */
using Codex365;
using Calnero.Database;
using Codex365Db;
using Microsoft.EntityFrameworkCore;
using Serilog;
using Serilog.Events;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace CodexLocalUpdateServices.DataAccess.Updater
{
    public partial class AppCodex365Updater
    {
        /// <summary>
        /// Builds a separate settings object that holds only the connection string taken from the
        /// passed context, because the file importer takes a raw connection string rather than a
        /// context. The context itself is kept for the query helpers.
        /// </summary>
        public AppCodex365Updater(string cuf365File, int application, Calnero.Database.Codex365DbContext Codex365DbContext)
        {
            _dbConfiguration = new Calnero.Database.Codex365MainDBSettings();
            _dbConfiguration.PostgreSQLConnectionString = Codex365DbContext.Database.GetConnectionString();
            _cuf365File = cuf365File;
            _application = application;
            codex365DbContext = Codex365DbContext;
        }

        public bool CheckCUF365File()
        {
            // A missing file returns false before the validator is created, so the validator is
            // never given a nonexistent path.
            if (!File.Exists(_cuf365File))
            {
                return false;
            }
            MasterCUFIO.MasterCUF.CUF365Validation validation = new MasterCUFIO.MasterCUF.CUF365Validation(_cuf365File);
            return validation.Validation();
        }

        /// <summary>
        /// Returns 4 when asked to check and an update is already marked as running, and 500 when
        /// the import throws. Otherwise it returns whatever ReadFromCUF365ToDatabase reports.
        /// </summary>
        public int PickupCUF365(bool Check_isUpdateProcessRunning = false)
        {
            // The check is opt-in: with the default false, the import starts even while an update
            // process is marked as running.
            if (Check_isUpdateProcessRunning && Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isUpdateProcessRunning)
            {
                return 4;
            }
            int result = 111;
            try
            {
                // The flag is set inside the try, so the finally block clears it on every path
                // that reaches here, including a failed import. The early return above neither
                // sets nor clears it.
                Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning = true;
                MasterCUFIO.Oprations.CUF365PGIO cUF365PGIO = new MasterCUFIO.Oprations.CUF365PGIO(_cuf365File, _application, _dbConfiguration.PostgreSQLConnectionString, null);
                result = cUF365PGIO.ReadFromCUF365ToDatabase();
            }
            catch (Exception ex)
            {
                result = 500;
                // The exception is logged and turned into status 500 rather than rethrown, so
                // callers learn of failures only through the return value.
                Log.Logger.Write(LogEventLevel.Error, "AppCodex365Updater PickupCUF365" + ex.Message);
            }
            finally
            {
                Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isCUFIOProcessRunning = false;
            }
            return result;
        }

        /// <summary>
        /// Answers whether any main document of the matching family references attribute_id in the
        /// column for that attribute kind. Example: with CGLDocumentAttributeStatus and
        /// attribute_id 3, it returns true if any row in _CGLMainDocuments has DocumentStatusId 3.
        /// </summary>
        private async Task<bool> WhitherAttributeUsedIn_MainTables<MainAttribute>(Calnero.Database.Codex365DbContext db, int attribute_id) where MainAttribute : Codex365Db.BaseEntities.Main.MainDocumentAttributeBase
        {
            // Each attribute type maps to one document table (Codex, CGL or DRADEVO) and one foreign
            // key column. Only an exact type match counts, so a subclass of a listed type falls
            // through to the final return.
            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeAuthor))
            {
                // AnyAsync runs as an existence query in the database, so no document rows are
                // loaded into memory.
                return await db._CodexMainDocuments.Where(c => c.DocumentAuthorId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeAuthor))
            {
                return await db._CGLMainDocuments.Where(c => c.DocumentAuthorId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeAuthor))
            {
                return await db._DRADEVOMainDocuments.Where(c => c.DocumentAuthorId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeType))
            {
                return await db._CodexMainDocuments.Where(c => c.DocumentTypeId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeType))
            {
                return await db._CGLMainDocuments.Where(c => c.DocumentTypeId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeType))
            {
                return await db._DRADEVOMainDocuments.Where(c => c.DocumentTypeId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeSubject))
            {
                return await db._CodexMainDocuments.Where(c => c.DocumentSubjectId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeSubject))
            {
                return await db._CGLMainDocuments.Where(c => c.DocumentSubjectId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeSubject))
            {
                return await db._DRADEVOMainDocuments.Where(c => c.DocumentSubjectId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeCategory))
            {
                return await db._CodexMainDocuments.Where(c => c.DocumentCategoryId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeCategory))
            {
                return await db._CGLMainDocuments.Where(c => c.DocumentCategoryId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeCategory))
            {
                return await db._DRADEVOMainDocuments.Where(c => c.DocumentCategoryId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeReserved))
            {
                return await db._CodexMainDocuments.Where(c => c.DocumentReserveId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeReserved))
            {
                return await db._CGLMainDocuments.Where(c => c.DocumentReserveId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeReserved))
            {
                return await db._DRADEVOMainDocuments.Where(c => c.DocumentReserveId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.Codex.Main.CodexDocumentAttributeStatus))
            {
                return await db._CodexMainDocuments.Where(c => c.DocumentStatusId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.CGL.Main.CGLDocumentAttributeStatus))
            {
                return await db._CGLMainDocuments.Where(c => c.DocumentStatusId == attribute_id).AnyAsync();
            }
            if (typeof(MainAttribute) == typeof(Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeStatus))
            {
                return await db._DRADEVOMainDocuments.Where(c => c.DocumentStatusId == attribute_id).AnyAsync();
            }

            // Types with no mapping yield true without any query, which is the same answer as for
            // a referenced attribute.
            return true;
        }

        /// <summary>
        /// Holds only the connection string copied in the constructor; PickupCUF365 reads it from
        /// here.
        /// </summary>
        private Calnero.Database.Codex365MainDBSettings _dbConfiguration;
        private readonly Calnero.Database.Codex365DbContext codex365DbContext;
        private Guid _UpdateId;
        private Guid _LastUpdateBefore;
        private DateTime _PackageDate;
        private DateTime _PackageDate2;
        private string _cuf365File;
        private int _application;
        private const string GUID_0 = "00000000-0000-0000-0000-000000000000";
        private const string GUID_f = "ffffffff-ffff-ffff-ffff-ffffffffffff";
    }
}
