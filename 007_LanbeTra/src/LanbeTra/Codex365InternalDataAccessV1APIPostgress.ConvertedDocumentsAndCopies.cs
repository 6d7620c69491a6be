/*
 * Writes conversion results (ISO and PDF content with size, hash, format and producing
 * application, plus links, source and status) onto an existing current or history document row,
 * and stages a copy of a current row into a per-application update table. Each public method
 * compares the application code with APP_CGL, APP_CODEX and APP_DRADEVO and hands off to a private
 * method that works on that application's own tables. Every private method opens its own context
 * from the factory with _dbConfiguration, reads one row by Id, changes or adds one entity, and
 * saves before the context is disposed. The copy methods report their outcome as an integer: 0
 * copied, 1 already staged, -1 no current row, -100 unknown application.
 */
using Codex.Codex365.CodexR4DataInterface;
using Calnero.Database;
using CodexDataServices.DataAccess.C365V1.Internals;
using Codex365Db.BaseEntities.Main;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using static Npgsql.PostgresTypes.PostgresCompositeType;

namespace LanbeTra
{
    public partial class Codex365InternalDataAccessV1APIPostgress : ICodex365InternalV1DataAccessAPI
    {

        #region Convert Documents



        /// <summary>
        /// 1 CGL, 2 Codex and 0 as DRADEVO
        /// </summary>
        public async Task Update365ConvertedDocuments(int app , CodexConvertedDocumentModels codex365DocumentModel)
        {

            // The three checks are separate ifs, not else-if, so the code relies on the three
            // constants being distinct; an app value matching none of them returns without
            // touching the database.
            if(app == APP_CGL)
            {
                await CGLUpdateConvertedDocuments(codex365DocumentModel);
            }

            if (app == APP_CODEX)
            {
                await CodexUpdateConvertedDocuments(codex365DocumentModel);   
            }

            if (app == APP_DRADEVO)
            {
                await DRADEVOUpdateConvertedDocuments(codex365DocumentModel);
            }

        }

        /// <summary>
        /// CGL convert info update
        /// </summary>
        private async Task CGLUpdateConvertedDocuments(CodexConvertedDocumentModels codex365DocumentModel)
        {


            // A new context per call means the row read below is tracked only by this context, so
            // SaveChangesAsync sends just the columns changed here.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // The query has no AsNoTracking because the entity must be tracked for the
                // assignments to be saved; DocumentID is expected to match an existing row.
                var cdoc = await db._CGLMainDocuments.Where(d => d.Id == codex365DocumentModel.DocumentID).FirstOrDefaultAsync();

                // The ISO columns are copied as a group, so size, hash and format always come from
                // the same model and stay consistent with the stored content.
                cdoc.ISODocument = codex365DocumentModel.ISODocument;
                cdoc.ISODocument_Size = codex365DocumentModel.ISODocument_Size;
                cdoc.ISODocument_Hash = codex365DocumentModel.ISODocument_Hash;
                cdoc.ISODocumentFormatId = codex365DocumentModel.ISODocumentFormatId;
                cdoc.ISODocumentValidationStatus = codex365DocumentModel.ISODocumentValidationStatus;
                cdoc.ISODocumentByApplicationId = codex365DocumentModel.ISODocumentByApplicationId;

                // The PDF group mirrors the ISO group, but no validation status is copied for it.
                cdoc.PDFDocument = codex365DocumentModel.PDFDocument;
                cdoc.PDFDocument_Size = codex365DocumentModel.PDFDocument_Size;
                cdoc.PDFDocument_Hash = codex365DocumentModel.PDFDocument_Hash;
                cdoc.PDFDocumentFormatId = codex365DocumentModel.PDFDocumentFormatId;
                cdoc.PDFDocumentByApplicationId = codex365DocumentModel.PDFDocumentByApplicationId;

                cdoc.PrimarySource = codex365DocumentModel.PrimarySource;
                cdoc.CodexCDSStatus = codex365DocumentModel.CodexCDSStatus;

                // Links are stored with their own size and hash, copied as a group like the
                // documents.
                cdoc.Codex365Links = codex365DocumentModel.Codex365Links;
                cdoc.Codex365Links_Size = codex365DocumentModel.Codex365Links_Size;
                cdoc.Codex365Links_Hash = codex365DocumentModel.Codex365Links_Hash;

                // A fresh Guid is written on every update, so Data_Id changes even when every
                // copied value equals the stored one; readers can compare it to notice a new
                // write.
                cdoc.Data_Id = Guid.NewGuid();
                // DateTime.Now is server local time, not UTC.
                cdoc.ModificationDate = DateTime.Now;

                // One SaveChangesAsync commits every assignment above together as a single update
                // of this row.
                await db.SaveChangesAsync();
            }

        }

        private async Task DRADEVOUpdateConvertedDocuments(CodexConvertedDocumentModels codex365DocumentModel)
        {


            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Same mapping as the CGL update, applied to the DRADEVO current-record table.
                var cdoc = await db._DRADEVOMainDocuments.Where(d => d.Id == codex365DocumentModel.DocumentID).FirstOrDefaultAsync();

                cdoc.ISODocument = codex365DocumentModel.ISODocument;
                cdoc.ISODocument_Size = codex365DocumentModel.ISODocument_Size;
                cdoc.ISODocument_Hash = codex365DocumentModel.ISODocument_Hash;
                cdoc.ISODocumentFormatId = codex365DocumentModel.ISODocumentFormatId;
                cdoc.ISODocumentValidationStatus = codex365DocumentModel.ISODocumentValidationStatus;
                cdoc.ISODocumentByApplicationId = codex365DocumentModel.ISODocumentByApplicationId;

                cdoc.PDFDocument = codex365DocumentModel.PDFDocument;
                cdoc.PDFDocument_Size = codex365DocumentModel.PDFDocument_Size;
                cdoc.PDFDocument_Hash = codex365DocumentModel.PDFDocument_Hash;
                cdoc.PDFDocumentFormatId = codex365DocumentModel.PDFDocumentFormatId;
                cdoc.PDFDocumentByApplicationId = codex365DocumentModel.PDFDocumentByApplicationId;

                cdoc.Codex365Links = codex365DocumentModel.Codex365Links;
                cdoc.Codex365Links_Size = codex365DocumentModel.Codex365Links_Size;
                cdoc.Codex365Links_Hash = codex365DocumentModel.Codex365Links_Hash;

                cdoc.PrimarySource = codex365DocumentModel.PrimarySource;
                cdoc.CodexCDSStatus = codex365DocumentModel.CodexCDSStatus;

                // As in the other updates, Data_Id and ModificationDate are set last, just before
                // the save.
                cdoc.Data_Id = Guid.NewGuid();
                cdoc.ModificationDate = DateTime.Now;

                await db.SaveChangesAsync();
            }

        }




        /// <summary>
        /// 1 CGL, 2 Codex and 0 as DRADEVO
        /// </summary>
        public async Task Update365ConvertedHistoryDocuments(int app, CodexConvertedDocumentModels codex365DocumentModel)
        {

            // Same dispatch rules as Update365ConvertedDocuments, but targeting history tables; an
            // unmatched code does nothing and raises no error.
            if (app == APP_CGL)
            {
                await CGLUpdateConvertedHistoryDocuments(codex365DocumentModel);
            }

            if (app == APP_CODEX)
            {
                await CodexUpdateConvertedHistoryDocuments(codex365DocumentModel);
            }

            if (app == APP_DRADEVO)
            {
                await DRADEVOUpdateConvertedHistoryDocuments(codex365DocumentModel);
            }
        }

        /// <summary>
        /// CGL convert info update
        /// </summary>
        private async Task CGLUpdateConvertedHistoryDocuments(CodexConvertedDocumentModels codex365DocumentModel)
        {


            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // History rows are looked up by the same DocumentID field, so the caller must pass
                // the history row's Id, not the current row's.
                var cdoc = await db._CGLHistoryDocuments.Where(d => d.Id == codex365DocumentModel.DocumentID).FirstOrDefaultAsync();

                cdoc.ISODocument = codex365DocumentModel.ISODocument;
                cdoc.ISODocument_Size = codex365DocumentModel.ISODocument_Size;
                cdoc.ISODocument_Hash = codex365DocumentModel.ISODocument_Hash;
                cdoc.ISODocumentFormatId = codex365DocumentModel.ISODocumentFormatId;
                cdoc.ISODocumentValidationStatus = codex365DocumentModel.ISODocumentValidationStatus;
                cdoc.ISODocumentByApplicationId = codex365DocumentModel.ISODocumentByApplicationId;

                cdoc.PDFDocument = codex365DocumentModel.PDFDocument;
                cdoc.PDFDocument_Size = codex365DocumentModel.PDFDocument_Size;
                cdoc.PDFDocument_Hash = codex365DocumentModel.PDFDocument_Hash;
                cdoc.PDFDocumentFormatId = codex365DocumentModel.PDFDocumentFormatId;
                cdoc.PDFDocumentByApplicationId = codex365DocumentModel.PDFDocumentByApplicationId;

                cdoc.Codex365Links = codex365DocumentModel.Codex365Links;
                cdoc.Codex365Links_Size = codex365DocumentModel.Codex365Links_Size;
                cdoc.Codex365Links_Hash = codex365DocumentModel.Codex365Links_Hash;

                cdoc.PrimarySource = codex365DocumentModel.PrimarySource;
                cdoc.CodexCDSStatus = codex365DocumentModel.CodexCDSStatus;


                // Every save stamps a new Data_Id and local time here as well, so history rows
                // carry their own change marker.
                cdoc.Data_Id = Guid.NewGuid();
                cdoc.ModificationDate = DateTime.Now;

                await db.SaveChangesAsync();
            }

        }

        private async Task DRADEVOUpdateConvertedHistoryDocuments(CodexConvertedDocumentModels codex365DocumentModel)
        {


            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Same field mapping as the current-record update, applied to the DRADEVO history
                // table.
                var cdoc = await db._DRADEVOHistoryDocuments.Where(d => d.Id == codex365DocumentModel.DocumentID).FirstOrDefaultAsync();

                cdoc.ISODocument = codex365DocumentModel.ISODocument;
                cdoc.ISODocument_Size = codex365DocumentModel.ISODocument_Size;
                cdoc.ISODocument_Hash = codex365DocumentModel.ISODocument_Hash;
                cdoc.ISODocumentFormatId = codex365DocumentModel.ISODocumentFormatId;
                cdoc.ISODocumentValidationStatus = codex365DocumentModel.ISODocumentValidationStatus;
                cdoc.ISODocumentByApplicationId = codex365DocumentModel.ISODocumentByApplicationId;

                cdoc.PDFDocument = codex365DocumentModel.PDFDocument;
                cdoc.PDFDocument_Size = codex365DocumentModel.PDFDocument_Size;
                cdoc.PDFDocument_Hash = codex365DocumentModel.PDFDocument_Hash;
                cdoc.PDFDocumentFormatId = codex365DocumentModel.PDFDocumentFormatId;
                cdoc.PDFDocumentByApplicationId = codex365DocumentModel.PDFDocumentByApplicationId;

                cdoc.PrimarySource = codex365DocumentModel.PrimarySource;
                cdoc.CodexCDSStatus = codex365DocumentModel.CodexCDSStatus;


                cdoc.Codex365Links = codex365DocumentModel.Codex365Links;
                cdoc.Codex365Links_Size = codex365DocumentModel.Codex365Links_Size;
                cdoc.Codex365Links_Hash = codex365DocumentModel.Codex365Links_Hash;


                // The field order differs from the CGL method, but the same set of fields is
                // copied, so the stored result is identical.
                cdoc.Data_Id = Guid.NewGuid();
                cdoc.ModificationDate = DateTime.Now;

                await db.SaveChangesAsync();
            }

        }

        /// <summary>
        /// Codex history variant of the same mapping, reached from
        /// Update365ConvertedHistoryDocuments when app equals APP_CODEX.
        /// </summary>
        private async Task CodexUpdateConvertedHistoryDocuments(CodexConvertedDocumentModels codex365DocumentModel)
        {


            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                var cdoc = await db._CodexHistoryDocuments.Where(d => d.Id == codex365DocumentModel.DocumentID).FirstOrDefaultAsync();

                cdoc.ISODocument = codex365DocumentModel.ISODocument;
                cdoc.ISODocument_Size = codex365DocumentModel.ISODocument_Size;
                cdoc.ISODocument_Hash = codex365DocumentModel.ISODocument_Hash;
                cdoc.ISODocumentFormatId = codex365DocumentModel.ISODocumentFormatId;
                cdoc.ISODocumentValidationStatus = codex365DocumentModel.ISODocumentValidationStatus;
                cdoc.ISODocumentByApplicationId = codex365DocumentModel.ISODocumentByApplicationId;

                cdoc.PDFDocument = codex365DocumentModel.PDFDocument;
                cdoc.PDFDocument_Size = codex365DocumentModel.PDFDocument_Size;
                cdoc.PDFDocument_Hash = codex365DocumentModel.PDFDocument_Hash;
                cdoc.PDFDocumentFormatId = codex365DocumentModel.PDFDocumentFormatId;
                cdoc.PDFDocumentByApplicationId = codex365DocumentModel.PDFDocumentByApplicationId;

                cdoc.PrimarySource = codex365DocumentModel.PrimarySource;
                cdoc.CodexCDSStatus = codex365DocumentModel.CodexCDSStatus;



                cdoc.Codex365Links = codex365DocumentModel.Codex365Links;
                cdoc.Codex365Links_Size = codex365DocumentModel.Codex365Links_Size;
                cdoc.Codex365Links_Hash = codex365DocumentModel.Codex365Links_Hash;

                // Same stamping as the other updates before the single save below.
                cdoc.Data_Id = Guid.NewGuid();
                cdoc.ModificationDate = DateTime.Now;

                await db.SaveChangesAsync();
            }

        }

        /// <summary>
        /// 1 CGL, 2 Codex and 0 as DRADEVO
        /// </summary>
        public async Task<int> CopyDocumentFromMaintoUpdate(int app, int id, int todo)
        {

            // Unlike the update dispatchers, each match returns at once, so at most one copy
            // method runs per call.
            if (app == APP_CGL)
            {
                return await CGLCopyDocumentFromMaintoUpdate(id, todo);
            }

            if (app == APP_CODEX)
            {
                return await CodexCopyDocumentFromMaintoUpdate(id, todo);
            }

            if (app == APP_DRADEVO)
            {
                return await DRADEVOCopyDocumentFromMaintoUpdate(id, todo);
            }


            // Reached only when app matches no known code; -100 is kept apart from the -1 and 1
            // results of the copy methods.
            return -100;
        }

        private async Task<int> CodexCopyDocumentFromMaintoUpdate(int id, int todo)
        {

            // The check, the read and the insert all share this one context.
            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {

                // Counting rows in the update table with this Id tells whether a copy is already
                // staged; AsNoTracking since nothing read here is changed.
                var cc = await db._Update_CodexMainDocuments.Where(d => d.Id == id).AsNoTracking().CountAsync();

                // Any existing staged row stops the copy, so a document has at most one pending
                // entry from this method. Example: a first call for id 42 returns 0, a second call
                // returns 1 and writes nothing.
                if (cc > 0)
                {
                    return 1;
                }

                // The current row is read untracked because it is only a source of values; nothing
                // on it is changed or saved.
                var cdoc = await db._CodexMainDocuments.Where(d => d.Id == id).AsNoTracking().FirstOrDefaultAsync();

                // -1 tells the caller that no current row has this Id; the update table is left
                // unchanged.
                if (cdoc == null)
                {
                    return -1;
                }

                // The staged entity is a separate type from the current-row entity, filled by one
                // of the two copy methods below.
                Codex365DbUpdate.Codex.Main.Update_CodexMainDocument ccdoc = new Codex365DbUpdate.Codex.Main.Update_CodexMainDocument();

                if (todo == -1)
                {
                    ccdoc.CopyForDelete(cdoc);
                }
                else
                {
                    ccdoc.CopyForChange(cdoc);
                }


                // Adding marks the new entity for insert; the current row is not changed by this
                // method.
                db._Update_CodexMainDocuments.Add(ccdoc);

                await db.SaveChangesAsync();

            }

            // 0 means a new row was staged in this call.
            return 0;
        }

        private async Task<int> CGLCopyDocumentFromMaintoUpdate(int id, int todo)
        {

            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {

                // CGL uses its own update table, so a staged Codex or DRADEVO row with the same Id
                // does not block this copy.
                var cc = await db._Update_CGLMainDocuments.Where(d => d.Id == id).AsNoTracking().CountAsync();

                if (cc > 0)
                {
                    return 1;
                }

                // Source row comes from the CGL current table, read untracked as in the Codex
                // copy.
                var cdoc = await db._CGLMainDocuments.Where(d => d.Id == id).AsNoTracking().FirstOrDefaultAsync();

                if (cdoc == null)
                {
                    return -1;
                }

                Codex365DbUpdate.CGL.Main.Update_CGLMainDocument ccdoc = new Codex365DbUpdate.CGL.Main.Update_CGLMainDocument();

                // Same choice as the Codex copy: -1 stages for delete, anything else stages for
                // change.
                if (todo == -1)
                {
                    ccdoc.CopyForDelete(cdoc);
                }
                else
                {
                    ccdoc.CopyForChange(cdoc);
                }


                db._Update_CGLMainDocuments.Add(ccdoc);

                await db.SaveChangesAsync();

            }

            // Same result codes as the Codex copy: 0 staged, 1 already staged, -1 no current row.
            return 0;
        }

        private async Task<int> DRADEVOCopyDocumentFromMaintoUpdate(int id, int todo)
        {

            using (var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {

                // Same rule as the Codex copy: an existing pending DRADEVO row returns 1 before the
                // current record is looked up.
                var cc = await db._Update_DRADEVOMainDocuments.Where(d => d.Id == id).AsNoTracking().CountAsync();

                if (cc > 0)
                {
                    return 1;
                }

                // Reached only when nothing is staged yet; a missing current row then gives -1.
                var cdoc = await db._DRADEVOMainDocuments.Where(d => d.Id == id).AsNoTracking().FirstOrDefaultAsync();

                if (cdoc == null)
                {
                    return -1;
                }

                // The DRADEVO staged type is filled from the DRADEVO current row by one of its two
                // copy methods.
                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument ccdoc = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument();

                if (todo == -1)
                {
                    ccdoc.CopyForDelete(cdoc);
                }
                else
                {
                    ccdoc.CopyForChange(cdoc);
                }


                // Insert into the DRADEVO update table, committed by the single save that follows.
                db._Update_DRADEVOMainDocuments.Add(ccdoc);

                await db.SaveChangesAsync();

            }

            // 0 is returned only after the save has finished.
            return 0;
        }

        #endregion

    }
}
