using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Codex.Codex365.Models;
using Calnero.Database;
using Codex365Db.Codex.History;
using Codex365DbUpdate.Codex.History;
using Serilog;
using Codex365Db.DRADEVO.Main;
using Codex365DbUpdate.DRADEVO.Main;
using Codex365Db.DRADEVO.History;
using Codex365DbUpdate.DRADEVO.History;
using Codex365Db.CGL.Main;
using Codex365DbUpdate.CGL.Main.Main;
using Codex365Db.CGL.History;
using Codex365DbUpdate.CGL.History;
using Codex365Db.Codex.Main;
using Codex365DbUpdate.Codex.Main;
using Codex365Update.BaseEntities.Main;

namespace LanbeTra.DataAccess.C365V1.AttributeManagement
{
    public partial class AttributeManagement
    {
        /// <summary>
        /// app and attribute are the integer values of ApplicationEnum and AttributeEnum, and
        /// model.Id is the attribute key, except in the keyword checks, which match model.Caption
        /// instead. The method returns 0 when the change was saved or no case matched, a nonzero
        /// blocking code when a document still uses the value, and 700 on any exception. Every
        /// blocking return happens before anything is tracked, so a refused request writes nothing.
        /// </summary>
        public async Task<int> DeleteExistingAttribute(int app, int attribute, Codex365UpdateAttribureItemModel model)
        {
            // Every failure inside this block, whether in a query or the save, is logged
            // and turned into 700. Callers therefore never see the exception itself.
            try
            {
                using Codex365DbContext db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration);

                // The context from the factory lives until the try block ends, so each early
                // return disposes it with nothing saved. Each application case ends in its own
                // SaveChangesAsync and return, which is why no break separates them and control
                // never reaches another application's tables.
                switch (app)
                {
                    //Codex365
                    case (int)ApplicationEnum.Codex365:
                        // Inner switch over AttributeEnum values for Codex365. An attribute value
                        // with no case here tracks nothing, so the save after the switch writes
                        // nothing and 0 still comes back.
                        switch (attribute)
                        {
                            //Author
                            case (int)AttributeEnum.Author:
                                // Four counts guard the change, read in this order: live main
                                // documents, live history documents, then the Update_ main and
                                // Update_ history document tables. AsNoTracking keeps these reads
                                // out of the change tracker, so the later SaveChangesAsync sees
                                // only the attribute row. Each count is its own query, and a later
                                // one runs only when every earlier one found nothing.
                                int checkAuthorCodexMainDocumentCount = await db._CodexMainDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                // Because the method returns at the first hit, a value used in
                                // several tables reports only the earliest table in this order.
                                // Example: author Id 5 referenced by three main documents and one
                                // history document gives count 3 here and returns 1, and the
                                // history table is never queried.
                                if (checkAuthorCodexMainDocumentCount > 0) return 1;

                                // A value found only in history documents still blocks, with 2,
                                // even when no live main document uses it.
                                int checkAuthorCodexHistoryDocumentCount = await db._CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (checkAuthorCodexHistoryDocumentCount > 0) return 2;

                                // Rows in _Update_CodexMainDocuments count as references too, so a
                                // value that only an Update_ main document points to is refused
                                // with 16.
                                int checkAuthorUpdateCodexMainDocumentCount = await db._Update_CodexMainDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (checkAuthorUpdateCodexMainDocumentCount > 0) return 16;

                                // Last guard. With all four counts at 0, no row in these Codex
                                // document tables points at this author Id, and only then does the
                                // method change anything.
                                int checkAuthorUpdateCodexHistoryDocumentCount = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (checkAuthorUpdateCodexHistoryDocumentCount > 0) return 18;

                                // This count only chooses the kind of write and never produces a
                                // return code. It reads the live author attribute table, not the
                                // Update_ one. It lacks AsNoTracking, but a CountAsync
                                // materializes no entity, so the tracker stays empty.
                                int updateAuthorCodexMainDocumentCount = await db._CodexDocumentAttributeAuthor.Where(w => w.Id == model.Id).CountAsync();

                                // When a live author row exists, a fresh Update_ entity is built
                                // and written. When none exists, the else line attaches a stub
                                // holding just Id and marks it deleted, so SaveChangesAsync issues
                                // a delete by key for the pending row. EF Core treats a delete or
                                // modification that affects no row as a concurrency failure, and
                                // the catch turns that into 700.
                                if (updateAuthorCodexMainDocumentCount > 0)
                                {
                                    // The shared converter's fields are copied into the Update_
                                    // entity of this attribute table.
                                    Update_CodexDocumentAttributeAuthor updateDataCodexMainDocument = new Update_CodexDocumentAttributeAuthor();
                                    updateDataCodexMainDocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCodexMainDocument.TODO = -1;
                                    // Update tracks this new instance without loading the stored
                                    // row first, so the values written come from this instance
                                    // alone, not from the database.
                                    db._Update_CodexDocumentAttributeAuthor.Update(updateDataCodexMainDocument);
                                }

                                else db._Update_CodexDocumentAttributeAuthor.Remove(new Update_CodexDocumentAttributeAuthor { Id = model.Id });
                                // The break passes control to the one SaveChangesAsync after the
                                // switch, which commits the single tracked Update or Remove in one
                                // call.
                                break;

                            //DocumentType
                            case (int)AttributeEnum.DocumentType:
                                // Document types go through the same four tables, order and codes
                                // as authors, matched on DocumentTypeId. Example: type Id 3,
                                // unused by live main and history documents but set on one
                                // _Update_CodexMainDocuments row, returns 16 at the third check.
                                int checkDocumentTypeCodexMainDocumentCount = await db._CodexMainDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (checkDocumentTypeCodexMainDocumentCount > 0) return 1;

                                int checkDocumentTypeCodexHistoryDocumentCount = await db._CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (checkDocumentTypeCodexHistoryDocumentCount > 0) return 2;

                                int checkDocumentTypeCodexUpdateMainDocumentCount = await db._Update_CodexMainDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (checkDocumentTypeCodexUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentTypeCodexUpdateHistoryDocumentCount = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (checkDocumentTypeCodexUpdateHistoryDocumentCount > 0) return 18;

                                // The live table _CodexDocumentAttributeType decides the branch,
                                // while the write below targets
                                // _Update_CodexDocumentAttributeType. The two tables are paired
                                // only through the same model.Id.
                                int updateDocumentTypeCodexMainDocumentCount = await db._CodexDocumentAttributeType.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDocumentTypeCodexMainDocumentCount > 0)
                                {
                                    Update_CodexDocumentAttributeType updateDataCodexMainDocument = new Update_CodexDocumentAttributeType();
                                    updateDataCodexMainDocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCodexMainDocument.TODO = -1;
                                    db._Update_CodexDocumentAttributeType.Update(updateDataCodexMainDocument);
                                }

                                else db._Update_CodexDocumentAttributeType.Remove(new Update_CodexDocumentAttributeType { Id = model.Id });
                                break;

                            //DocumentKeyWords
                            case (int)AttributeEnum.DocumentKeyWords:
                                // Keywords are matched by text rather than by Id. String Contains
                                // becomes a substring test in the query, applied to the trimmed
                                // Caption. Example: Caption " tax " trims to "tax", which matches
                                // a KeyWords value of "tax;audit" and also one of "taxation", so
                                // either document returns 1. A null Caption makes Trim throw, and
                                // the catch returns 700.
                                int checkDocumentKeyWordsCodexMainDocumentCount = await db._CodexMainDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsCodexMainDocumentCount > 0) return 1;

                                int checkDocumentKeyWordsCodexHistoryDocumentCount = await db._CodexHistoryDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsCodexHistoryDocumentCount > 0) return 2;

                                // The Update_ document tables are searched with the same substring
                                // test, so matching keyword text in an Update_ main document row
                                // still returns 16.
                                int checkDocumentKeyWordsCodexUpdateMainDocumentCount = await db._Update_CodexMainDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsCodexUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentKeyWordsCodexUpdateHistoryDocumentCount = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsCodexUpdateHistoryDocumentCount > 0) return 18;

                                // The write step switches from Caption back to model.Id. The
                                // checks above matched text, but the live words table and the
                                // pending row are both found by Id.
                                int updateDocumentKeyWordsCodexMainDocumentCount = await db._CodexDocumentAttributeWords.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDocumentKeyWordsCodexMainDocumentCount > 0)
                                {
                                    Update_CodexDocumentAttributeWords updateDataCodexMainDocument = new Update_CodexDocumentAttributeWords();
                                    updateDataCodexMainDocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCodexMainDocument.TODO = -1;
                                    db._Update_CodexDocumentAttributeWords.Update(updateDataCodexMainDocument);
                                }
                                else db._Update_CodexDocumentAttributeWords.Remove(new Update_CodexDocumentAttributeWords { Id = model.Id });
                                break;

                            //DocumentSubject
                            case (int)AttributeEnum.DocumentSubject:
                                // Subjects return to Id matching on DocumentSubjectId. Only the
                                // keyword case in each application compares text.
                                int checkDocumentSubjectCodexMainDocumentCount = await db._CodexMainDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectCodexMainDocumentCount > 0) return 1;

                                int checkDocumentSubjectCodexHistoryDocumentCount = await db._CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectCodexHistoryDocumentCount > 0) return 2;

                                int checkDocumentSubjectCodexUpdateMainDocumentCount = await db._Update_CodexMainDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectCodexUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentSubjectCodexUpdateHistoryDocumentCount = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectCodexUpdateHistoryDocumentCount > 0) return 18;

                                // The live subject table picks the branch. A subject Id absent
                                // from it gets its pending row removed instead of rewritten.
                                int updateDocumentSubjectCodexMainDocumentCount = await db._CodexDocumentAttributeSubject.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDocumentSubjectCodexMainDocumentCount > 0)
                                {
                                    Update_CodexDocumentAttributeSubject updateDataCodexMainDocument = new Update_CodexDocumentAttributeSubject();
                                    updateDataCodexMainDocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCodexMainDocument.TODO = -1;
                                    db._Update_CodexDocumentAttributeSubject.Update(updateDataCodexMainDocument);
                                }
                                else db._Update_CodexDocumentAttributeSubject.Remove(new Update_CodexDocumentAttributeSubject { Id = model.Id });
                                break;

                            //DocumentCategory
                            case (int)AttributeEnum.DocumentCategory:
                                // Categories follow the same guard order on DocumentCategoryId.
                                // Example: category Id 12, referenced only by one
                                // _Update_CodexHistoryDocuments row, passes the first three counts
                                // at 0 and stops at the fourth with 18.
                                int checkDocumentCategoryCodexMainDocumentCount = await db._CodexMainDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryCodexMainDocumentCount > 0) return 1;

                                int checkDocumentCategoryCodexHistoryDocumentCount = await db._CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryCodexHistoryDocumentCount > 0) return 2;

                                int checkDocumentCategoryCodexUpdateMainDocumentCount = await db._Update_CodexMainDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryCodexUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentCategoryCodexUpdateHistoryDocumentCount = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryCodexUpdateHistoryDocumentCount > 0) return 18;

                                // _CodexDocumentAttributeCategory is read only after all four
                                // category counts are 0. Its count, zero or more, picks rewrite
                                // versus removal.
                                int updateDocumentCategoryCodexMainDocumentCount = await db._CodexDocumentAttributeCategory.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDocumentCategoryCodexMainDocumentCount > 0)
                                {
                                    Update_CodexDocumentAttributeCategory updateDataCodexMainDocument = new Update_CodexDocumentAttributeCategory();
                                    updateDataCodexMainDocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCodexMainDocument.TODO = -1;
                                    db._Update_CodexDocumentAttributeCategory.Update(updateDataCodexMainDocument);
                                }
                                else db._Update_CodexDocumentAttributeCategory.Remove(new Update_CodexDocumentAttributeCategory { Id = model.Id });
                                break;

                            //DocumentStatus
                            case (int)AttributeEnum.DocumentStatus:
                                // Status values are guarded on DocumentStatusId across the same
                                // four Codex document tables, and the first table with a hit
                                // decides the code.
                                int checkDocumentStatusCodexMainDocumentCount = await db._CodexMainDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusCodexMainDocumentCount > 0) return 1;

                                int checkDocumentStatusCodexHistoryDocumentCount = await db._CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusCodexHistoryDocumentCount > 0) return 2;

                                int checkDocumentStatusCodexUpdateMainDocumentCount = await db._Update_CodexMainDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusCodexUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentStatusCodexUpdateHistoryDocumentCount = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusCodexUpdateHistoryDocumentCount > 0) return 18;

                                int updateDocumentStatusCodexMainDocumentCount = await db._CodexDocumentAttributeStatus.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDocumentStatusCodexMainDocumentCount > 0)
                                {
                                    Update_CodexDocumentAttributeStatus updateDataCodexMainDocument = new Update_CodexDocumentAttributeStatus();
                                    updateDataCodexMainDocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCodexMainDocument.TODO = -1;
                                    db._Update_CodexDocumentAttributeStatus.Update(updateDataCodexMainDocument);
                                }
                                else db._Update_CodexDocumentAttributeStatus.Remove(new Update_CodexDocumentAttributeStatus { Id = model.Id });
                                break;

                            //DocumentReseve
                            case (int)AttributeEnum.DocumentReseve:
                                // The enum case is spelled DocumentReseve, while the checked
                                // column is DocumentReserveId and the attribute tables end in
                                // Reserved. Each spelling must be kept as written when editing, or
                                // the names will no longer resolve.
                                int checkDocumentReseveCodexMainDocumentCount = await db._CodexMainDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveCodexMainDocumentCount > 0) return 1;

                                int checkDocumentReseveCodexHistoryDocumentCount = await db._CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveCodexHistoryDocumentCount > 0) return 2;

                                int checkDocumentReseveCodexUpdateMainDocumentCount = await db._Update_CodexMainDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveCodexUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentReseveCodexUpdateHistoryDocumentCount = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveCodexUpdateHistoryDocumentCount > 0) return 18;

                                // With the reserve checks passed, this count on
                                // _CodexDocumentAttributeReserved decides between rewriting and
                                // removing the matching _Update_CodexDocumentAttributeReserved
                                // row.
                                int updateDocumentReseveCodexMainDocumentCount = await db._CodexDocumentAttributeReserved.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDocumentReseveCodexMainDocumentCount > 0)
                                {
                                    Update_CodexDocumentAttributeReserved updateDataCodexMainDocument = new Update_CodexDocumentAttributeReserved();
                                    updateDataCodexMainDocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCodexMainDocument.TODO = -1;
                                    db._Update_CodexDocumentAttributeReserved.Update(updateDataCodexMainDocument);
                                }
                                else db._Update_CodexDocumentAttributeReserved.Remove(new Update_CodexDocumentAttributeReserved { Id = model.Id });
                                break;
                        }

                        // This is the only write for Codex365. An error here, such as a delete
                        // that matched no row, jumps to the catch and returns 700 instead of 0.
                        await db.SaveChangesAsync();
                        // 0 here means the pending attribute row was rewritten or removed, or that
                        // the attribute value had no case and nothing was written.
                        return 0;



                    // CGL365
                    case (int)ApplicationEnum.CGl365:
                        // CGl365 mirrors the Codex365 block on the _CGL tables, with the same
                        // guard order and codes. The converter
                        // FromCodex365UpdateAttribureItemModel is shared by all three
                        // applications.
                        switch (attribute)
                        {
                            //Author
                            case (int)AttributeEnum.Author:
                                // Despite the update prefix, these variables hold reference
                                // counts. A CGL main document with this author returns 1 before
                                // any CGL history table is read.
                                int updateAuthorCGLDocumentCount = await db._CGLMainDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (updateAuthorCGLDocumentCount > 0) return 1;

                                int updateAuthorCGLHistoryCount = await db._CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (updateAuthorCGLHistoryCount > 0) return 2;

                                // Authors referenced by an _Update_CGLMainDocuments row return 16,
                                // so the four CGL tables guard the value just as the Codex ones
                                // do.
                                int checkAuthorUpdateCGLMainDocumentCount = await db._Update_CGLMainDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (checkAuthorUpdateCGLMainDocumentCount > 0) return 16;

                                int checkAuthorUpdateCGLHistoryDocumentCount = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (checkAuthorUpdateCGLHistoryDocumentCount > 0) return 18;

                                // The count reads the live CGL author table. Its result only
                                // chooses the write below, which targets
                                // _Update_CGLDocumentAttributeAuthor.
                                int updateCGLAuthorAttributeCount = await db._CGLDocumentAttributeAuthor.Where(w => w.Id == model.Id).CountAsync();
                                if (updateCGLAuthorAttributeCount > 0)
                                {
                                    // The converter's fields are copied into an
                                    // Update_CGLDocumentAttributeAuthor.
                                    Update_CGLDocumentAttributeAuthor updateDataCGLAuthorAttribute = new Update_CGLDocumentAttributeAuthor();
                                    updateDataCGLAuthorAttribute.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCGLAuthorAttribute.TODO = -1;
                                    db._Update_CGLDocumentAttributeAuthor.Update(updateDataCGLAuthorAttribute);
                                }
                                else db._Update_CGLDocumentAttributeAuthor.Remove(new Update_CGLDocumentAttributeAuthor { Id = model.Id });
                                break;

                            //DocumentType
                            case (int)AttributeEnum.DocumentType:
                                // Document types in CGL use the same four-table guard, matched on
                                // DocumentTypeId. Example: type Id 7, used by two CGL history
                                // documents and no main document, returns 2 at the second check.
                                int updateDocumentTypeCGLDocumentCount = await db._CGLMainDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (updateDocumentTypeCGLDocumentCount > 0) return 1;

                                int updateDocumentTypeCGLHistoryDocumentCount = await db._CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (updateDocumentTypeCGLHistoryDocumentCount > 0) return 2;

                                int checkDocumentTypeCGLUpdateDocumentTypeCount = await db._Update_CGLMainDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (checkDocumentTypeCGLUpdateDocumentTypeCount > 0) return 16;

                                int checkDocumentTypeCGLUpdateDocumentTypeHistoryCount = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (checkDocumentTypeCGLUpdateDocumentTypeHistoryCount > 0) return 18;

                                // With a live type row, the pending CGL row is rewritten. With
                                // none, only the Id is needed to delete the pending row, so
                                // _Update_CGLDocumentAttributeType is never read before the
                                // delete.
                                int updateDocumentTypeCGLCount = await db._CGLDocumentAttributeType.Where(w => w.Id == model.Id).CountAsync();
                                if (updateDocumentTypeCGLCount > 0)
                                {
                                    Update_CGLDocumentAttributeType updateDataCGL = new Update_CGLDocumentAttributeType();
                                    updateDataCGL.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCGL.TODO = -1;
                                    db._Update_CGLDocumentAttributeType.Update(updateDataCGL);
                                }
                                else db._Update_CGLDocumentAttributeType.Remove(new Update_CGLDocumentAttributeType { Id = model.Id });
                                break;

                            //DocumentKeyWords
                            case (int)AttributeEnum.DocumentKeyWords:
                                // CGL keywords use the same trimmed-Caption substring test, so a
                                // caption contained anywhere in a CGL main document's KeyWords
                                // text returns 1.
                                int checkDocumentKeyWordsCGLDocumentCount = await db._CGLMainDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsCGLDocumentCount > 0) return 1;

                                int checkDocumentKeyWordsCGLHistoryDocumentCount = await db._CGLHistoryDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsCGLHistoryDocumentCount > 0) return 2;

                                int checkDocumentKeyWordsCGLUpdateMainDocumentCount = await db._Update_CGLMainDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsCGLUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentKeyWordsCGLUpdateDocumentTypeHistoryCount = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsCGLUpdateDocumentTypeHistoryCount > 0) return 18;

                                // As in Codex, the keyword write step keys on model.Id, even
                                // though every CGL guard above compared text.
                                int updateDocumentKeyWordsCGLCount = await db._CGLDocumentAttributeWords.Where(w => w.Id == model.Id).CountAsync();
                                if (updateDocumentKeyWordsCGLCount > 0)
                                {
                                    Update_CGLDocumentAttributeWords updateDataCGL = new Update_CGLDocumentAttributeWords();
                                    updateDataCGL.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCGL.TODO = -1;
                                    db._Update_CGLDocumentAttributeWords.Update(updateDataCGL);
                                }
                                else db._Update_CGLDocumentAttributeWords.Remove(new Update_CGLDocumentAttributeWords { Id = model.Id });
                                break;

                            //DocumentSubject
                            case (int)AttributeEnum.DocumentSubject:
                                // Subjects in CGL are guarded on DocumentSubjectId. A subject used
                                // only by _Update_CGLHistoryDocuments passes three counts and
                                // returns 18 at the fourth.
                                int checkDocumentSubjectCGLDocumentCount = await db._CGLMainDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectCGLDocumentCount > 0) return 1;

                                int checkDocumentSubjectCGLHistoryDocumentCount = await db._CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectCGLHistoryDocumentCount > 0) return 2;

                                int checkDocumentSubjectCGLUpdateMainDocumentCount = await db._Update_CGLMainDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectCGLUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentSubjectCGLUpdateDocumentTypeHistoryCount = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectCGLUpdateDocumentTypeHistoryCount > 0) return 18;

                                // Whether the CGL subject exists in the live table decides if the
                                // pending subject row is rewritten or deleted.
                                int updateDocumentSubjectCGLCount = await db._CGLDocumentAttributeSubject.Where(w => w.Id == model.Id).CountAsync();
                                if (updateDocumentSubjectCGLCount > 0)
                                {
                                    Update_CGLDocumentAttributeSubject updateDataCGL = new Update_CGLDocumentAttributeSubject();
                                    updateDataCGL.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCGL.TODO = -1;
                                    db._Update_CGLDocumentAttributeSubject.Update(updateDataCGL);
                                }
                                else db._Update_CGLDocumentAttributeSubject.Remove(new Update_CGLDocumentAttributeSubject { Id = model.Id });
                                break;

                            //DocumentCategory
                            case (int)AttributeEnum.DocumentCategory:
                                // CGL categories repeat the four guards on DocumentCategoryId,
                                // with codes 1, 2, 16 and 18 in that order.
                                int checkDocumentCategoryCGLDocumentCount = await db._CGLMainDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryCGLDocumentCount > 0) return 1;

                                int checkDocumentCategoryCGLHistoryDocumentCount = await db._CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryCGLHistoryDocumentCount > 0) return 2;

                                int checkDocumentCategoryCGLUpdateMainDocumentCount = await db._Update_CGLMainDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryCGLUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentCategoryCGLUpdateHistoryDocumentCount = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryCGLUpdateHistoryDocumentCount > 0) return 18;

                                int updateDocumentCategoryCGLCount = await db._CGLDocumentAttributeCategory.Where(w => w.Id == model.Id).CountAsync();
                                if (updateDocumentCategoryCGLCount > 0)
                                {
                                    Update_CGLDocumentAttributeCategory updateDataCGL = new Update_CGLDocumentAttributeCategory();
                                    updateDataCGL.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCGL.TODO = -1;
                                    db._Update_CGLDocumentAttributeCategory.Update(updateDataCGL);
                                }
                                else db._Update_CGLDocumentAttributeCategory.Remove(new Update_CGLDocumentAttributeCategory { Id = model.Id });
                                break;

                            //DocumentStatus
                            case (int)AttributeEnum.DocumentStatus:
                                // Status values in CGL are blocked by any of the four CGL document
                                // tables that reference DocumentStatusId.
                                int checkDocumentStatusCGLDocumentCount = await db._CGLMainDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusCGLDocumentCount > 0) return 1;

                                int checkDocumentStatusCGLHistoryDocumentCount = await db._CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusCGLHistoryDocumentCount > 0) return 2;

                                int checkDocumentStatusCGLUpdateMainDocumentCount = await db._Update_CGLMainDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusCGLUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentStatusCGLUpdateHistoryDocumentCount = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusCGLUpdateHistoryDocumentCount > 0) return 18;

                                // The entity below is named updateDataCodexMainDocument, but it is
                                // an Update_CGLDocumentAttributeStatus and goes to the CGL pending
                                // status table.
                                int updateDocumentStatusCGLCount = await db._CGLDocumentAttributeStatus.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDocumentStatusCGLCount > 0)
                                {
                                    Update_CGLDocumentAttributeStatus updateDataCodexMainDocument = new Update_CGLDocumentAttributeStatus();
                                    updateDataCodexMainDocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCodexMainDocument.TODO = -1;
                                    db._Update_CGLDocumentAttributeStatus.Update(updateDataCodexMainDocument);
                                }
                                else db._Update_CGLDocumentAttributeStatus.Remove(new Update_CGLDocumentAttributeStatus { Id = model.Id });
                                break;

                            //DocumentReseve
                            case (int)AttributeEnum.DocumentReseve:
                                // The CGL reserve case matches DocumentReserveId and writes the
                                // CGL Reserved tables, keeping the enum's DocumentReseve spelling
                                // in the case label.
                                int checkDocumentReseveCGLDocumentCount = await db._CGLMainDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveCGLDocumentCount > 0) return 1;

                                int checkDocumentReseveCGLHistoryDocumentCount = await db._CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveCGLHistoryDocumentCount > 0) return 2;

                                int checkDocumentReseveCGLUpdateMainDocumentCount = await db._Update_CGLMainDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveCGLUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentReseveCGLUpdateHistoryDocumentCount = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveCGLUpdateHistoryDocumentCount > 0) return 18;

                                // This live reserve table count picks between rewriting and
                                // deleting the pending CGL reserve row with this Id.
                                int updateDocumentReseveCGLCount = await db._CGLDocumentAttributeReserved.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDocumentReseveCGLCount > 0)
                                {
                                    Update_CGLDocumentAttributeReserved updateDataCGLDocument = new Update_CGLDocumentAttributeReserved();
                                    updateDataCGLDocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataCGLDocument.TODO = -1;
                                    db._Update_CGLDocumentAttributeReserved.Update(updateDataCGLDocument);
                                }
                                else db._Update_CGLDocumentAttributeReserved.Remove(new Update_CGLDocumentAttributeReserved { Id = model.Id });
                                break;
                        }

                        // This is the single save for CGL. Early returns above leave nothing to
                        // commit, and a failing write goes to the catch as 700.
                        await db.SaveChangesAsync();
                        // As in the Codex branch, 0 covers both a saved change and an attribute
                        // value with no CGL case.
                        return 0;



                    //DRADEVO365
                    case (int)ApplicationEnum.DRADEVO365:
                        // The DRADEVO branch uses the same order and codes: 1 for main, 2 for history,
                        // 16 for pending-update main and 18 for pending-update history.
                        switch (attribute)
                        {
                            //Author
                            case (int)AttributeEnum.Author:
                                // Even though the variable name says update, this only counts live
                                // DRADEVO documents that use the author. Any match stops the delete
                                // with 1.
                                int updateAuthorTICGDocumentCount = await db._DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (updateAuthorTICGDocumentCount > 0) return 1;

                                // History documents of DRADEVO block the author with 2, even when
                                // no live DRADEVO document uses it.
                                int updateAuthorTICGHistoryCount = await db._DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (updateAuthorTICGHistoryCount > 0) return 2;

                                // The DRADEVO Update_ main documents are the third guard, so an
                                // author referenced only there returns 16.
                                int checkAuthorUpdateDRADEVOMainDocumentCount = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (checkAuthorUpdateDRADEVOMainDocumentCount > 0) return 16;

                                int checkAuthorUpdateDRADEVOHistoryDocumentCount = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentAuthorId == model.Id).CountAsync();
                                if (checkAuthorUpdateDRADEVOHistoryDocumentCount > 0) return 18;

                                // A match in the live DRADEVO table leads to a marked pending row, and
                                // no match leads to removal of the pending row by Id.
                                int updateDRADEVOAuthorAttributeCount = await db._DRADEVODocumentAttributeAuthor.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDRADEVOAuthorAttributeCount > 0)
                                {
                                    Update_DRADEVODocumentAttributeAuthor updateDataICGDAuthorAttribute = new Update_DRADEVODocumentAttributeAuthor();
                                    // Despite its name, updateDataICGDAuthorAttribute is the
                                    // DRADEVO pending author entity, and it is written to
                                    // _Update_DRADEVODocumentAttributeAuthor.
                                    updateDataICGDAuthorAttribute.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataICGDAuthorAttribute.TODO = -1;
                                    db._Update_DRADEVODocumentAttributeAuthor.Update(updateDataICGDAuthorAttribute);
                                }
                                else db._Update_DRADEVODocumentAttributeAuthor.Remove(new Update_DRADEVODocumentAttributeAuthor { Id = model.Id });
                                break;

                            //DocumentType
                            case (int)AttributeEnum.DocumentType:
                                // DRADEVO types are guarded on DocumentTypeId across
                                // _DRADEVOMainDocuments, _DRADEVOHistoryDocuments and their two
                                // Update_ tables.
                                int updateDocumentTypeDRADEVODocumentCount = await db._DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (updateDocumentTypeDRADEVODocumentCount > 0) return 1;

                                int updateDocumentTypeDRADEVOHistoryDocumentCount = await db._DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (updateDocumentTypeDRADEVOHistoryDocumentCount > 0) return 2;

                                int checkDocumentTypeDRADEVOUpdateDocumentTypeCount = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (checkDocumentTypeDRADEVOUpdateDocumentTypeCount > 0) return 16;

                                int checkDocumentTypeDRADEVOUpdateDocumentTypeHistoryCount = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentTypeId == model.Id).CountAsync();
                                if (checkDocumentTypeDRADEVOUpdateDocumentTypeHistoryCount > 0) return 18;

                                // Example: a type Id missing from _DRADEVODocumentAttributeType
                                // gives count 0, so the else line deletes the pending DRADEVO type
                                // row with that Id rather than rewriting it.
                                int updateDocumentTypeDRADEVOCount = await db._DRADEVODocumentAttributeType.Where(w => w.Id == model.Id).CountAsync();
                                if (updateDocumentTypeDRADEVOCount > 0)
                                {
                                    Update_DRADEVODocumentAttributeType updateDataDRADEVO = new Update_DRADEVODocumentAttributeType();
                                    updateDataDRADEVO.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataDRADEVO.TODO = -1;
                                    db._Update_DRADEVODocumentAttributeType.Update(updateDataDRADEVO);
                                }
                                else db._Update_DRADEVODocumentAttributeType.Remove(new Update_DRADEVODocumentAttributeType { Id = model.Id });
                                break;

                            //DocumentKeyWords
                            case (int)AttributeEnum.DocumentKeyWords:
                                // Keyword text for DRADEVO is matched with the same trimmed
                                // substring test. A null Caption throws here as in the other
                                // branches and yields 700.
                                int checkDocumentKeyWordsDRADEVODocumentCount = await db._DRADEVOMainDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsDRADEVODocumentCount > 0) return 1;

                                int checkDocumentKeyWordsDRADEVOHistoryDocumentCount = await db._DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsDRADEVOHistoryDocumentCount > 0) return 2;

                                int checkDocumentKeyWordsDRADEVOUpdateMainDocumentCount = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsDRADEVOUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentKeyWordsDRADEVOUpdateDocumentTypeHistoryCount = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.KeyWords.Contains(model.Caption.Trim())).CountAsync();
                                if (checkDocumentKeyWordsDRADEVOUpdateDocumentTypeHistoryCount > 0) return 18;

                                // The keyword write step keys on model.Id against the live DRADEVO
                                // words table.
                                int updateDocumentKeyWordsDRADEVOCount = await db._DRADEVODocumentAttributeWords.Where(w => w.Id == model.Id).CountAsync();
                                if (updateDocumentKeyWordsDRADEVOCount > 0)
                                {
                                    Update_DRADEVODocumentAttributeWords updateDataDRADEVO = new Update_DRADEVODocumentAttributeWords();
                                    updateDataDRADEVO.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataDRADEVO.TODO = -1;
                                    db._Update_DRADEVODocumentAttributeWords.Update(updateDataDRADEVO);
                                }
                                else db._Update_DRADEVODocumentAttributeWords.Remove(new Update_DRADEVODocumentAttributeWords { Id = model.Id });
                                break;

                            //DocumentSubject
                            case (int)AttributeEnum.DocumentSubject:
                                // For DRADEVO subjects, a single referencing row in any of the
                                // four tables is enough to block, because each count is compared
                                // only against 0.
                                int checkDocumentSubjectDRADEVODocumentCount = await db._DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectDRADEVODocumentCount > 0) return 1;

                                int checkDocumentSubjectDRADEVOHistoryDocumentCount = await db._DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectDRADEVOHistoryDocumentCount > 0) return 2;

                                int checkDocumentSubjectDRADEVOUpdateMainDocumentCount = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectDRADEVOUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentSubjectDRADEVOUpdateDocumentTypeHistoryCount = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentSubjectId == model.Id).CountAsync();
                                if (checkDocumentSubjectDRADEVOUpdateDocumentTypeHistoryCount > 0) return 18;

                                // Reaching this line means all four DRADEVO subject counts were 0.
                                int updateDocumentSubjectDRADEVOCount = await db._DRADEVODocumentAttributeSubject.Where(w => w.Id == model.Id).CountAsync();
                                if (updateDocumentSubjectDRADEVOCount > 0)
                                {
                                    Update_DRADEVODocumentAttributeSubject updateDataDRADEVO = new Update_DRADEVODocumentAttributeSubject();
                                    updateDataDRADEVO.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataDRADEVO.TODO = -1;
                                    db._Update_DRADEVODocumentAttributeSubject.Update(updateDataDRADEVO);
                                }
                                else db._Update_DRADEVODocumentAttributeSubject.Remove(new Update_DRADEVODocumentAttributeSubject { Id = model.Id });
                                break;

                            //DocumentCategory
                            case (int)AttributeEnum.DocumentCategory:
                                // Example: category Id 9, used by one _DRADEVOMainDocuments row
                                // and one history row, returns 1 here, and the history row is
                                // never counted.
                                int checkDocumentCategoryDRADEVODocumentCount = await db._DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryDRADEVODocumentCount > 0) return 1;

                                int checkDocumentCategoryDRADEVOHistoryDocumentCount = await db._DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryDRADEVOHistoryDocumentCount > 0) return 2;

                                int checkDocumentCategoryDRADEVOUpdateMainDocumentCount = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryDRADEVOUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentCategoryDRADEVOUpdateHistoryDocumentCount = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentCategoryId == model.Id).CountAsync();
                                if (checkDocumentCategoryDRADEVOUpdateHistoryDocumentCount > 0) return 18;

                                int updateDocumentCategoryDRADEVOCount = await db._DRADEVODocumentAttributeCategory.Where(w => w.Id == model.Id).CountAsync();
                                if (updateDocumentCategoryDRADEVOCount > 0)
                                {
                                    Update_DRADEVODocumentAttributeCategory updateDataDRADEVO = new Update_DRADEVODocumentAttributeCategory();
                                    updateDataDRADEVO.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataDRADEVO.TODO = -1;
                                    db._Update_DRADEVODocumentAttributeCategory.Update(updateDataDRADEVO);
                                }
                                else db._Update_DRADEVODocumentAttributeCategory.Remove(new Update_DRADEVODocumentAttributeCategory { Id = model.Id });
                                break;

                            //DocumentStatus
                            case (int)AttributeEnum.DocumentStatus:
                                // DRADEVO statuses are refused when DocumentStatusId matches in
                                // any of the four DRADEVO document tables.
                                int checkDocumentStatusDRADEVODocumentCount = await db._DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusDRADEVODocumentCount > 0) return 1;

                                int checkDocumentStatusDRADEVOHistoryDocumentCount = await db._DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusDRADEVOHistoryDocumentCount > 0) return 2;

                                int checkDocumentStatusDRADEVOUpdateMainDocumentCount = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusDRADEVOUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentStatusDRADEVOUpdateHistoryDocumentCount = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentStatusId == model.Id).CountAsync();
                                if (checkDocumentStatusDRADEVOUpdateHistoryDocumentCount > 0) return 18;

                                // The status write below uses
                                // Update_DRADEVODocumentAttributeStatus and its DbSet, so only
                                // DRADEVO's pending status table changes.
                                int updateDocumentStatusDRADEVOCount = await db._DRADEVODocumentAttributeStatus.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDocumentStatusDRADEVOCount > 0)
                                {
                                    Update_DRADEVODocumentAttributeStatus updateDataDRADEVODocument = new Update_DRADEVODocumentAttributeStatus();
                                    updateDataDRADEVODocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataDRADEVODocument.TODO = -1;
                                    db._Update_DRADEVODocumentAttributeStatus.Update(updateDataDRADEVODocument);
                                }
                                else db._Update_DRADEVODocumentAttributeStatus.Remove(new Update_DRADEVODocumentAttributeStatus { Id = model.Id });
                                break;

                            //DocumentReseve
                            case (int)AttributeEnum.DocumentReseve:
                                // The reserve case for DRADEVO matches DocumentReserveId and
                                // writes the DRADEVO Reserved tables.
                                int checkDocumentReseveDRADEVODocumentCount = await db._DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveDRADEVODocumentCount > 0) return 1;

                                int checkDocumentReseveDRADEVOHistoryDocumentCount = await db._DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveDRADEVOHistoryDocumentCount > 0) return 2;

                                int checkDocumentReseveDRADEVOUpdateMainDocumentCount = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveDRADEVOUpdateMainDocumentCount > 0) return 16;

                                int checkDocumentReseveDRADEVOUpdateHistoryDocumentCount = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(w => w.DocumentReserveId == model.Id).CountAsync();
                                if (checkDocumentReseveDRADEVOUpdateHistoryDocumentCount > 0) return 18;

                                // This is the last live-table count in the method. Its zero or
                                // nonzero result picks the write for the pending DRADEVO reserve
                                // row.
                                int updateDocumentReseveDRADEVOCount = await db._DRADEVODocumentAttributeReserved.Where(w => w.Id == model.Id).CountAsync();

                                if (updateDocumentReseveDRADEVOCount > 0)
                                {
                                    Update_DRADEVODocumentAttributeReserved updateDataDRADEVODocument = new Update_DRADEVODocumentAttributeReserved();
                                    updateDataDRADEVODocument.Assign(FromCodex365UpdateAttribureItemModel(model));
                                    updateDataDRADEVODocument.TODO = -1;
                                    db._Update_DRADEVODocumentAttributeReserved.Update(updateDataDRADEVODocument);
                                }
                                else db._Update_DRADEVODocumentAttributeReserved.Remove(new Update_DRADEVODocumentAttributeReserved { Id = model.Id });
                                break;
                        }

                        // This commits the DRADEVO changes. An application value that matches none of
                        // the three cases skips every save and reaches the final return 0.
                        await db.SaveChangesAsync();
                        // 0 reports the same outcomes as in the other branches: the pending
                        // attribute row was saved or removed, or the attribute value had no
                        // DRADEVO case.
                        return 0;
                }
            }

            catch (Exception e)
            {
                // Only e.Message reaches the static Serilog logger, so the exception type and
                // stack trace are not written, and neither are app, attribute or model.Id.
                Log.Error(e.Message);
                // 700 stands for any failure: a query, the converter, Trim on a null Caption, or
                // the save. A failure before the save writes nothing, since SaveChangesAsync is
                // the only write.
                return 700;
            }

            // By this point the context declared in the try has been disposed, and for an
            // unmatched app no query ran against it.
            return 0;
        }       
    }
}
