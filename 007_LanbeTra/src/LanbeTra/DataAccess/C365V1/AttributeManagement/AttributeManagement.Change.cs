using Codex.Codex365.Models;
using Calnero.Database;
using Codex365DbUpdate.CGL.Main.Main;
using Codex365DbUpdate.Codex.Main;
using Codex365DbUpdate.DRADEVO.Main;
using Codex365Update.BaseEntities.Main;
using Microsoft.EntityFrameworkCore;
using Serilog;
using Serilog.Events;

namespace LanbeTra.DataAccess.C365V1.AttributeManagement;

public partial class AttributeManagement{

    /// <summary>
    /// Changes the properties of a given attribute.
    /// fet update documents attribute.
    /// </summary>
    /// <param name="app">Codex365 application. 0 DRADEVO, 1 CGL, 2 = codex main.</param>
    /// <param name="attribute">0 Author, 1 Type, 2 Subject, 3 Words, 4 Status, 5 Category 6 reserved.</param>
    /// <param name="model">The attribute to change.</param>
    /// <returns></returns>
    public async Task<int> ChangeExistingAttribute(int app,  int attribute,  Codex365UpdateAttribureItemModel model){

        // Every step, from building the context to saving, sits inside this try, so a failure
        // anywhere becomes a return of 1 instead of an exception reaching the caller; the method
        // only ever returns 0 or 1.
        try{
            // One new Guid per call, placed on the model before any case converts it; two changes
            // to the same row therefore carry different Update_Data_Id values.
            Guid          guid = Guid.NewGuid();
        
            model.TODO                  = 0;
            // DateTime.Now is local time, not UTC, so the stamp follows the time zone of the
            // machine running this code.
            model.UpdateModificationDate = DateTime.Now;
            model.Update_Data_Id        = guid;

            // With using var, the context is disposed when control leaves the try block, on each
            // return path and before the catch runs.
            using var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration);
            // The app number picks the table family: 2 is codex main, 1 is CGL and 0 is DRADEVO, as
            // the parameter comments give.
            if (app == CodexAppEnum.APP_CODEX){

                // Seven attribute values have a case; any other value stages nothing, yet
                // SaveChangesAsync still runs and the method returns 0.
                switch (attribute){

                    case CodexAttributeEnum.ATR_AUTHOR: // Author
                        // AsNoTracking matters here: the row read is not attached to the context,
                        // so the new entity built below with the same Id can be attached by Update
                        // without the context rejecting a second instance with that key.
                        var selAth = db._Update_CodexDocumentAttributeAuthor.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();
                        // Only 1 and -1 carry over from the stored row; any other stored value, 0
                        // included, leaves the 0 set earlier. Example: a stored -1 puts -1 on the
                        // model, while a stored 3 leaves the model at 0.
                        if (selAth.TODO == 1 || selAth.TODO == -1)
                            model.TODO = selAth.TODO;
                        // A fresh entity is built instead of editing the row read above, because
                        // that row is untracked and changes to it would not be saved.
                        var updAth = new Update_CodexDocumentAttributeAuthor();
                        updAth.Assign(FromCodex365UpdateAttribureItemModel(model));
                        // Update attaches an entity whose key is set in the Modified state with
                        // every property marked changed, so the save writes all mapped columns
                        // from the model, not only those that differ from the stored row.
                        db._Update_CodexDocumentAttributeAuthor.Update(updAth);
                        break;
                    case CodexAttributeEnum.ATR_TYPE: // Type
                        var selTyp = db._Update_CodexDocumentAttributeType.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();
                        if (selTyp.TODO == 1 || selTyp.TODO == -1)
                            model.TODO = selTyp.TODO;
                        var updTyp = new Update_CodexDocumentAttributeType();
                        updTyp.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CodexDocumentAttributeType.Update(updTyp);
                        break;
                    case CodexAttributeEnum.ATR_SUBJECT: // Subject
                        var selSbj = db._Update_CodexDocumentAttributeSubject.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();
                        if (selSbj.TODO == 1 || selSbj.TODO == -1)
                            model.TODO = selSbj.TODO;
                        var updSbj = new Update_CodexDocumentAttributeSubject();
                        updSbj.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CodexDocumentAttributeSubject.Update(updSbj);
                        break;
                    case CodexAttributeEnum.ATR_WORD: // Words
                        var selWrd = db._Update_CodexDocumentAttributeWords.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();
                        if (selWrd.TODO == 1 || selWrd.TODO == -1)
                           model.TODO = selWrd.TODO;
                        var updWrd = new Update_CodexDocumentAttributeWords();
                        updWrd.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CodexDocumentAttributeWords.Update(updWrd);
                        break;
                    case CodexAttributeEnum.ATR_CATEGORY: // Category
                        var selCat = db._Update_CodexDocumentAttributeCategory.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();
                        if (selCat.TODO == 1 || selCat.TODO == -1)
                            model.TODO = selCat.TODO;
                        var updCat = new Update_CodexDocumentAttributeCategory();
                        updCat.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CodexDocumentAttributeCategory.Update(updCat);
                        break;
                    case CodexAttributeEnum.ATR_STATUS: // Status
                        var selSts = db._Update_CodexDocumentAttributeStatus.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();
                        if (selSts.TODO == 1 || selSts.TODO == -1)
                            model.TODO = selSts.TODO;
                        var updSts = new Update_CodexDocumentAttributeStatus();
                        updSts.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CodexDocumentAttributeStatus.Update(updSts);
                        break;
                    case CodexAttributeEnum.ATR_RESERVED: // reserved
                        var selRsv = db._Update_CodexDocumentAttributeReserved.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();
                        if (selRsv.TODO == 1 || selRsv.TODO == -1)
                            model.TODO = selRsv.TODO;
                        var updRsv = new Update_CodexDocumentAttributeReserved();
                        updRsv.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CodexDocumentAttributeReserved.Update(updRsv);
                        break;

                }
                // One SaveChangesAsync commits the single entity staged by the case that ran; EF
                // Core wraps this one save in a transaction, so a failure here commits nothing.
                await db.SaveChangesAsync();
                // The row count that SaveChangesAsync reports is discarded; 0 only means the save
                // finished without throwing, and returning here ends the call before any other app
                // branch is tested.
                return 0;
            } // codex main
            // ** SSoT **
            if (app == CodexAppEnum.APP_CGL){
                // Same pattern as the codex main branch, against the CGL tables; the cases are
                // listed in another order, which does not change which case runs for a given
                // attribute.
                switch (attribute){
                
                    case CodexAttributeEnum.ATR_AUTHOR: // Author
                        var selAth = db._Update_CGLDocumentAttributeAuthor.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selAth.TODO == 1 || selAth.TODO == -1)
                            model.TODO = selAth.TODO;

                        var updAth = new Update_CGLDocumentAttributeAuthor();
                        updAth.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CGLDocumentAttributeAuthor.Update(updAth);
                        break;
                    case CodexAttributeEnum.ATR_TYPE: // Type
                        var selTyp = db._Update_CGLDocumentAttributeType.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selTyp.TODO == 1 || selTyp.TODO == -1)
                            model.TODO = selTyp.TODO;

                        var updTyp = new Update_CGLDocumentAttributeType();
                        updTyp.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CGLDocumentAttributeType.Update(updTyp);
                        break;
                    case CodexAttributeEnum.ATR_WORD: // Words
                        var selWrd = db._Update_CGLDocumentAttributeWords.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selWrd.TODO == 1 || selWrd.TODO == -1)
                           model.TODO = selWrd.TODO;

                        var updWrd = new Update_CGLDocumentAttributeWords();
                        updWrd.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CGLDocumentAttributeWords.Update(updWrd);
                        break;
                    case CodexAttributeEnum.ATR_SUBJECT: // Subject
                        var selSbj = db._Update_CGLDocumentAttributeSubject.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selSbj.TODO == 1 || selSbj.TODO == -1)
                            model.TODO = selSbj.TODO;

                        var updSbj = new Update_CGLDocumentAttributeSubject();
                        updSbj.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CGLDocumentAttributeSubject.Update(updSbj);
                        break;
                    case CodexAttributeEnum.ATR_CATEGORY: // Category
                        var selCat = db._Update_CGLDocumentAttributeCategory.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selCat.TODO == 1 || selCat.TODO == -1)
                            model.TODO = selCat.TODO;

                        var updCat = new Update_CGLDocumentAttributeCategory();
                        updCat.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CGLDocumentAttributeCategory.Update(updCat);
                        break;
                    case CodexAttributeEnum.ATR_STATUS: // Status
                        var selSts = db._Update_CGLDocumentAttributeStatus.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selSts.TODO == 1 || selSts.TODO == -1)
                            model.TODO = selSts.TODO;

                        var updSts = new Update_CGLDocumentAttributeStatus();
                        updSts.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CGLDocumentAttributeStatus.Update(updSts);
                        break;
                    case CodexAttributeEnum.ATR_RESERVED: // reserved
                        var selRsv = db._Update_CGLDocumentAttributeReserved.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selRsv.TODO == 1 || selRsv.TODO == -1)
                            model.TODO = selRsv.TODO;

                        var updRsv = new Update_CGLDocumentAttributeReserved();
                        updRsv.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_CGLDocumentAttributeReserved.Update(updRsv);
                        break;

                }
                // Commits the one staged CGL entity; as in the other branches, the count of
                // affected rows is not returned.
                await db.SaveChangesAsync();
                return 0;
            } // CGL
            
               // ** SSoT
            if (app == CodexAppEnum.APP_DRADEVO){
                // Same steps again, against the DRADEVO tables.
                switch (attribute){
                    case CodexAttributeEnum.ATR_AUTHOR: // Author
                        var selAth = db._Update_DRADEVODocumentAttributeAuthor.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selAth.TODO == 1 || selAth.TODO == -1)
                            model.TODO = selAth.TODO;

                        var updAth = new Update_DRADEVODocumentAttributeAuthor();
                        updAth.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_DRADEVODocumentAttributeAuthor.Update(updAth);
                        break;
                    case CodexAttributeEnum.ATR_TYPE: // Type
                        var selTyp = db._Update_DRADEVODocumentAttributeType.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selTyp.TODO == 1 || selTyp.TODO == -1)
                            model.TODO = selTyp.TODO;

                        var updTyp = new Update_DRADEVODocumentAttributeType();
                        updTyp.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_DRADEVODocumentAttributeType.Update(updTyp);
                        break;
                    case CodexAttributeEnum.ATR_WORD: // Words
                        var selWrd = db._Update_DRADEVODocumentAttributeWords.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selWrd.TODO == 1 || selWrd.TODO == -1)
                           model.TODO = selWrd.TODO;

                        var updWrd = new Update_DRADEVODocumentAttributeWords();
                        updWrd.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_DRADEVODocumentAttributeWords.Update(updWrd);
                        break;
                    case CodexAttributeEnum.ATR_SUBJECT: // Subject
                        var selSbj = db._Update_DRADEVODocumentAttributeSubject.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selSbj.TODO == 1 || selSbj.TODO == -1)
                            model.TODO = selSbj.TODO;

                        var updSbj = new Update_DRADEVODocumentAttributeSubject();
                        updSbj.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_DRADEVODocumentAttributeSubject.Update(updSbj);
                        break;
                    case CodexAttributeEnum.ATR_CATEGORY: // Category
                        var selCat = db._Update_DRADEVODocumentAttributeCategory.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selCat.TODO == 1 || selCat.TODO == -1)
                            model.TODO = selCat.TODO;

                        var updCat = new Update_DRADEVODocumentAttributeCategory();
                        updCat.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_DRADEVODocumentAttributeCategory.Update(updCat);
                        break;
                    case CodexAttributeEnum.ATR_STATUS: // Status
                        var selSts = db._Update_DRADEVODocumentAttributeStatus.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selSts.TODO == 1 || selSts.TODO == -1)
                            model.TODO = selSts.TODO;

                        var updSts = new Update_DRADEVODocumentAttributeStatus();
                        updSts.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_DRADEVODocumentAttributeStatus.Update(updSts);
                        break;
                    case CodexAttributeEnum.ATR_RESERVED: // reserved
                        var selRsv = db._Update_DRADEVODocumentAttributeReserved.Where(s =>s.Id == model.Id).AsNoTracking().FirstOrDefault();

                        if (selRsv.TODO == 1 || selRsv.TODO == -1)
                            model.TODO = selRsv.TODO;

                        var updRsv = new Update_DRADEVODocumentAttributeReserved();
                        updRsv.Assign(FromCodex365UpdateAttribureItemModel(model));
                        db._Update_DRADEVODocumentAttributeReserved.Update(updRsv);
                        break;

                }
                // Commits the one staged change for the DRADEVO tables.
                await db.SaveChangesAsync();
                // Returns 0 directly, so the return after the try is reached only when app matched
                // none of the three values.
                return 0; 
            } // DRADEVO
        }
        catch (Exception e){

            // Logs only the exception message at Error level through Serilog's static Log; the app
            // and attribute values of the failing call are not part of the entry.
            Log.Write(LogEventLevel.Error,e.Message);

            // 1 is the only failure code, whatever threw, whether reading the stored row,
            // converting the model or saving.
            return 1;
        }     
        // Reached only when app is none of the three values: nothing is read or written, yet the
        // result is 0, the same value a successful change returns, so callers cannot tell the two
        // apart by the result.
        return 0;
    } // ChangeExistingAttribute DB write
} // class AttributeManagment End
