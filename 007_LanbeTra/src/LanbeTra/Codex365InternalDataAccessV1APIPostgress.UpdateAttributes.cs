/*
 * Reads the editable attribute lists of an update database, passes cleanup and attribute edits to
 * helper objects, and writes converted document content back onto a main document record. The two
 * private readers each open a short-lived database context. They load seven attribute tables in
 * display order without change tracking and copy each row into the matching list of one returned
 * model. The public dispatcher picks a reader by app number, the cleanup methods turn the update
 * creator's boolean result into a status code, and the attribute methods pass their arguments to
 * the attribute manager unchanged. Both helpers are kept in fields, built on first use from the
 * shared database configuration and reused by later calls.
 */
using Codex.Codex365.CodexR4DataInterface;
using Codex.Codex365.Models;
using Calnero.Database;
using LanbeTra.DataAccess.C365V1.AttributeManagement;
using LanbeTra.DataAccess.C365V1.CreateNewUpdate;
using CodexDataServices.DataAccess.C365V1.Internals;
using Codex365Db.BaseEntities.Main;
using Codex365Db.Codex.Main;
using Codex365DbUpdate.CGL.Main.Main;
using Codex365DbUpdate.DRADEVO.Main;
using Microsoft.EntityFrameworkCore;
using Serilog.Events;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LanbeTra
{
    public partial class Codex365InternalDataAccessV1APIPostgress : ICodex365InternalV1DataAccessAPI
    {

        #region Get Update Attributes

        /// <summary>
        /// Fills one model with the seven CGL attribute lists. Each list is read from its own
        /// update table and sorted ascending by DisplayOrder, so the lists arrive in display order.
        /// An empty table simply adds nothing to its list.
        /// </summary>
        private async Task<Codex365UpdateAttributesModel> GeUpdateDBAttributesForCGLAsync()
        {
            Codex365UpdateAttributesModel returnModel = new Codex365UpdateAttributesModel();
            // The context lives only for this call. Every query is materialized with ToListAsync
            // before the using block ends and disposes the context, so the returned model holds
            // plain objects no longer tied to the database.
            using (Codex365DbContext _db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {

                // AsNoTracking is used because these rows are only read and converted, never
                // saved, so the context need not keep change-tracking snapshots for them.
                var authorList = await _db._Update_CGLDocumentAttributeAuthor.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in authorList)
                {
                    // ConvertToUpdateAttributeViewModel is called with each table's own entity
                    // type, turning a row from any of the seven tables into the shared item view
                    // model.
                    returnModel.Authors.Add(ConvertToUpdateAttributeViewModel(item));
                }
                var typeList = await _db._Update_CGLDocumentAttributeType.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in typeList)
                {
                    returnModel.Types.Add(ConvertToUpdateAttributeViewModel(item));
                }

                var subjectList = await _db._Update_CGLDocumentAttributeSubject.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in subjectList)
                {
                    returnModel.Subjects.Add(ConvertToUpdateAttributeViewModel(item));
                }
                var wordsList = await _db._Update_CGLDocumentAttributeWords.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in wordsList)
                {
                    returnModel.Words.Add(ConvertToUpdateAttributeViewModel(item));
                }
                var statusList = await _db._Update_CGLDocumentAttributeStatus.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in statusList)
                {
                    returnModel.Status.Add(ConvertToUpdateAttributeViewModel(item));
                }
                var categoryList = await _db._Update_CGLDocumentAttributeCategory.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in categoryList)
                {
                    returnModel.Category.Add(ConvertToUpdateAttributeViewModel(item));
                }
                var reservedList = await _db._Update_CGLDocumentAttributeReserved.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in reservedList)
                {
                    returnModel.Reserved.Add(ConvertToUpdateAttributeViewModel(item));
                }

            }
            return returnModel;
        }

        /// <summary>
        /// This is the DRADEVO counterpart of the CGL reader; it fills the same seven lists from the
        /// DRADEVO update tables in the same order.
        /// </summary>
        private async Task<Codex365UpdateAttributesModel> GetUpdateDBAttributesForDRADEVOAsync()
        {
            Codex365UpdateAttributesModel returnModel = new Codex365UpdateAttributesModel();
            // As in the CGL reader, one context serves all seven reads and is disposed only after
            // each list has been loaded and copied.
            using (Codex365DbContext _db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {

                // The queries are awaited one after another because an Entity Framework context
                // does not support running several operations at the same time.
                var authorList = await _db._Update_DRADEVODocumentAttributeAuthor.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in authorList)
                {
                    returnModel.Authors.Add(ConvertToUpdateAttributeViewModel(item));
                }
                var typeList = await _db._Update_DRADEVODocumentAttributeType.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in typeList)
                {
                    returnModel.Types.Add(ConvertToUpdateAttributeViewModel(item));
                }

                var subjectList = await _db._Update_DRADEVODocumentAttributeSubject.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in subjectList)
                {
                    returnModel.Subjects.Add(ConvertToUpdateAttributeViewModel(item));
                }
                var wordsList = await _db._Update_DRADEVODocumentAttributeWords.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in wordsList)
                {
                    returnModel.Words.Add(ConvertToUpdateAttributeViewModel(item));
                }
                var statusList = await _db._Update_DRADEVODocumentAttributeStatus.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in statusList)
                {
                    returnModel.Status.Add(ConvertToUpdateAttributeViewModel(item));
                }
                var categoryList = await _db._Update_DRADEVODocumentAttributeCategory.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in categoryList)
                {
                    returnModel.Category.Add(ConvertToUpdateAttributeViewModel(item));
                }
                var reservedList = await _db._Update_DRADEVODocumentAttributeReserved.AsNoTracking().OrderBy(o => o.DisplayOrder).ToListAsync();
                foreach (var item in reservedList)
                {
                    returnModel.Reserved.Add(ConvertToUpdateAttributeViewModel(item));
                }
            }
            return returnModel;
        }

        #endregion


        /// <summary>
        /// The app number selects the update database: 0 is DRADEVO, 1 is CGL and 2 is Codex. Any other
        /// value throws NotSupportedException, so this method never returns a null model.
        /// </summary>
        public async Task<Codex365UpdateAttributesModel> GetUpdateDBAttributesForAppAsync(int app)
        {
            // The switch compares against the constants APP_DRADEVO, APP_CGL and APP_CODEX, so
            // which database a number selects depends on their values. A number matching none of
            // them ends in the exception below instead of reaching the return.
            Codex365UpdateAttributesModel returnModel = null;
            switch (app)
            {
                case APP_DRADEVO:
                    // return DRADEVOUpdate Attributes
                    returnModel = await GetUpdateDBAttributesForDRADEVOAsync();
                    break;
                case APP_CGL:
                    // return CGLUpdate Attributes
                   returnModel = await GeUpdateDBAttributesForCGLAsync();
                    break;
                case APP_CODEX:
                    // return Codex Update Attributes
                    returnModel = await GetUpdateDBAttributesForCodexAsync();
                    break;
                default:
                    // The exception carries no message, so a caller passing an unknown app sees
                    // only the exception type.
                    throw new NotSupportedException();
            }
            return returnModel;

        }


        /// <summary>
        /// Returns a fixed display name and does not consult the database configuration.
        /// </summary>
        public string GetApplicationName()
        {
            return "Codex Release 365";
        }

        public Version GetVersion()
        {
            // Only the major and minor parts are given, so Build and Revision stay at -1 and
            // ToString yields "10.2".
            return new Version(10, 2);
        }


        public async Task<CodexDBOperationStatus> CleanUpdatePackage()
        {
            // The update creator is built from the shared database configuration on the first
            // cleanup call and kept in the field, so later calls reuse the same instance.
            if (_newUpdateCreator == null)
                _newUpdateCreator = new Codex365CreateNewUpdate(_dbConfiguration);

            var returnStatus = new CodexDBOperationStatus();
            // Status codes used here are 1 when the cleanup reports it ran, 200 when it reports
            // false, and 500 when it throws. The initial 100 is overwritten on every path, since
            // either the try block or the catch sets a code.
            returnStatus.ResultCode = 100;
            try
            {
                bool isRun = await _newUpdateCreator.CleanUpFullPackage() ;
                if (isRun)
                {
                    returnStatus.ResultCode = 1;
                }
                else
                {
                    returnStatus.ResultCode = 200;
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown. The caller receives code 500 with the exception
                // message, and the same message, without the stack trace, is written to the
                // Serilog log at Error level.
                returnStatus.ResultCode = 500;
                returnStatus.ResultMessage = ex.Message;
                Serilog.Log.Write(LogEventLevel.Error, ex.Message);
            }

            return returnStatus;
        }


        public async Task<CodexDBOperationStatus> CleanUpdateApplication(int app)
        {
            if (_newUpdateCreator == null)
                _newUpdateCreator = new Codex365CreateNewUpdate(_dbConfiguration);

            var returnStatus = new CodexDBOperationStatus();
            returnStatus.ResultCode = 100;
            try
            {
                // This uses the same code scheme as CleanUpdatePackage: the app number goes
                // unchanged to CleanApplicaion, a true result maps to 1, false maps to 200, and an
                // exception maps to 500.
                var isRun = await _newUpdateCreator.CleanApplicaion(app);
                if (isRun)
                {
                    returnStatus.ResultCode = 1;
                }
                else
                {
                    returnStatus.ResultCode = 200;
                }
            }
            catch (Exception ex)
            {
                returnStatus.ResultCode = 500;
                returnStatus.ResultMessage = ex.Message;
                Serilog.Log.Write(LogEventLevel.Error, ex.Message);
            }

            return returnStatus;
        }


        /// <summary>
        /// Attribute edits go to one AttributeManagement instance, created on first use and shared
        /// by this method and the ones below. The app and attribute numbers and the model are
        /// passed on without checks here, and the integer result is returned as is.
        /// </summary>
        public async Task<int> AddNewAttribute(int app, int attribute, Codex365UpdateAttribureItemModel model)
        {
            if (_attributeManagement == null)
                _attributeManagement = new AttributeManagement(_dbConfiguration);

           return await _attributeManagement.AddNewAttribute(app, attribute, model);
        }

        public async Task<int> CahngeExitingAttribute(int app, int attribute, Codex365UpdateAttribureItemModel model)
        {
            if (_attributeManagement == null)
                _attributeManagement = new AttributeManagement(_dbConfiguration);

            return await _attributeManagement.ChangeExistingAttribute(app, attribute, model);
        }



        /// <summary>
        /// The call goes to DeleteExistingAttribute with the same three arguments; whether a row is
        /// removed or only marked is decided inside that method.
        /// </summary>
        public async Task<int> DeleteOrMarkAttribute(int app, int attribute, Codex365UpdateAttribureItemModel model)
        {
            if (_attributeManagement == null)
                _attributeManagement = new AttributeManagement(_dbConfiguration);

            return await _attributeManagement.DeleteExistingAttribute(app , attribute , model);
        }


        /// <summary>
        /// This rescue call names one row by its Id, while RescueAttributeTable below takes only
        /// the app and attribute numbers.
        /// </summary>
        public async Task<int> RescueSingleAttribute(int app, int attribute, int Id)
        {
            if (_attributeManagement == null)
                _attributeManagement = new AttributeManagement(_dbConfiguration);

            return await _attributeManagement.RescueSingleAttribute(app, attribute, Id);
        }

        public async Task<int> RescueAttributeTable(int app, int attribute)
        {
            if (_attributeManagement == null)
                _attributeManagement = new AttributeManagement(_dbConfiguration);

            return await _attributeManagement.RescueAttributeTable(app, attribute);
        }

        #region Private Mthods


        /// <summary>
        /// Copies the ISO, PDF and link content of a converted document onto the main document
        /// whose Id equals DocumentID, including sizes, hashes, format and application ids, and
        /// statuses. The record is loaded with tracking, so the single SaveChangesAsync call writes
        /// the changed columns back.
        /// </summary>
        private async Task CodexUpdateConvertedDocuments(CodexConvertedDocumentModels codex365DocumentModel)
        {
            using (Codex365DbContext _db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // loaded the document
                CodexMainDocument mainRecord = await _db._CodexMainDocuments.Where(d => d.Id == codex365DocumentModel.DocumentID).FirstOrDefaultAsync();
                mainRecord.ISODocument = codex365DocumentModel.ISODocument;
                mainRecord.ISODocument_Size = codex365DocumentModel.ISODocument_Size;
                mainRecord.ISODocument_Hash = codex365DocumentModel.ISODocument_Hash;
                mainRecord.ISODocumentFormatId = codex365DocumentModel.ISODocumentFormatId;
                mainRecord.ISODocumentValidationStatus = codex365DocumentModel.ISODocumentValidationStatus;
                mainRecord.ISODocumentByApplicationId = codex365DocumentModel.ISODocumentByApplicationId;


                mainRecord.PDFDocument = codex365DocumentModel.PDFDocument;
                mainRecord.PDFDocument_Size = codex365DocumentModel.PDFDocument_Size;
                mainRecord.PDFDocument_Hash = codex365DocumentModel.PDFDocument_Hash;
                mainRecord.PDFDocumentFormatId = codex365DocumentModel.PDFDocumentFormatId;
                mainRecord.PDFDocumentByApplicationId = codex365DocumentModel.PDFDocumentByApplicationId;


                mainRecord.Codex365Links = codex365DocumentModel.Codex365Links;
                mainRecord.Codex365Links_Size = codex365DocumentModel.Codex365Links_Size;
                mainRecord.Codex365Links_Hash = codex365DocumentModel.Codex365Links_Hash;
                mainRecord.PrimarySource = codex365DocumentModel.PrimarySource;
                mainRecord.CodexCDSStatus = codex365DocumentModel.CodexCDSStatus;
                // Data_Id gets a fresh Guid on every save, so each update gives the record a new
                // value. ModificationDate takes local server time from DateTime.Now, not UTC.
                mainRecord.Data_Id = Guid.NewGuid();
                mainRecord.ModificationDate = DateTime.Now;

                await _db.SaveChangesAsync();
            }

        }
        #endregion
    }

}
