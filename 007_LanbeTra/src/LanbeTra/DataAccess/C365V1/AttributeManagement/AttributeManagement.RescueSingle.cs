using Codex;
using Calnero.Database;
using Codex365Db.CGL.Main;
using Codex365Db.Codex.Main;
using Codex365DbUpdate.CGL.Main.Main;
using Codex365DbUpdate.Codex.Main;
using Microsoft.EntityFrameworkCore;
using Serilog;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace LanbeTra.DataAccess.C365V1.AttributeManagement
{
    public partial class AttributeManagement
    {
        public async Task<int> RescueSingleAttribute(int app, int attribute, int Id)
        {
            try
            {
                // One context serves both the read of the source row and the write to the update
                // table. It is disposed when the method leaves this block, including through an
                // early return of -1.
                using (Codex365DbContext DbContext = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
                {
                    if (app == CodexAppEnum.APP_CODEX)
                    {
                        switch (attribute)
                        {
                            // All seven cases follow one pattern. The row is read with
                            // AsNoTracking, so the source entity never enters the change tracker.
                            // Only the new update entity does, which means the save below writes
                            // the update table alone.
                            case CodexAttributeEnum.ATR_AUTHOR:
                                CodexDocumentAttributeAuthor author = await DbContext._CodexDocumentAttributeAuthor
                                  .Where(w => w.Id == Id)
                                   .AsNoTracking().FirstOrDefaultAsync();
                                // Returning here skips the save, so nothing is written for a
                                // missing Id.
                                if (author == null) return -1;

                                Update_CodexDocumentAttributeAuthor updatedAuthor = new Update_CodexDocumentAttributeAuthor();

                                updatedAuthor.Assign(author);
                                // 255 is the flag value this method writes in every case and every
                                // app.
                                updatedAuthor.TODO = 255;
                                // Update, not Add, marks a detached entity with a set key as
                                // Modified, so EF issues an UPDATE against an existing row of the
                                // update table. If the entity's key is unset or has its default
                                // value, EF Core treats it as Added instead and issues an INSERT.
                                DbContext._Update_CodexDocumentAttributeAuthor.Update(updatedAuthor);
                                break;

                            case CodexAttributeEnum.ATR_TYPE:

                                CodexDocumentAttributeType type = await DbContext._CodexDocumentAttributeType
                               .Where(w => w.Id == Id)
                               .AsNoTracking().FirstOrDefaultAsync();

                                if (type == null) return -1;

                                Update_CodexDocumentAttributeType updatedType = new Update_CodexDocumentAttributeType();

                                updatedType.Assign(type);
                                updatedType.TODO = 255;
                                DbContext._Update_CodexDocumentAttributeType.Update(updatedType);
                                break;

                            case CodexAttributeEnum.ATR_WORD:

                                CodexDocumentAttributeWords words = await DbContext._CodexDocumentAttributeWords
                               .Where(w => w.Id == Id)
                               .AsNoTracking().FirstOrDefaultAsync();

                                if (words == null) return -1;

                                Update_CodexDocumentAttributeWords updatedWords = new Update_CodexDocumentAttributeWords();

                                updatedWords.Assign(words);
                                updatedWords.TODO = 255;
                                DbContext._Update_CodexDocumentAttributeWords.Update(updatedWords);

                                break;

                            case CodexAttributeEnum.ATR_SUBJECT:
                                CodexDocumentAttributeSubject subject = await DbContext._CodexDocumentAttributeSubject
                                    .Where(w => w.Id == Id)
                                    .AsNoTracking().FirstOrDefaultAsync();
                                if (subject == null) return -1;
                                Update_CodexDocumentAttributeSubject updatedSubject = new Update_CodexDocumentAttributeSubject();
                                updatedSubject.Assign(subject);
                                updatedSubject.TODO = 255;
                                DbContext._Update_CodexDocumentAttributeSubject.Update(updatedSubject);
                                break;

                            case CodexAttributeEnum.ATR_CATEGORY:
                                CodexDocumentAttributeCategory Category = await DbContext._CodexDocumentAttributeCategory
                                    .Where(w => w.Id == Id)
                                    .AsNoTracking().FirstOrDefaultAsync();
                                if (Category == null) return -1;
                                Update_CodexDocumentAttributeCategory updatedCategory = new Update_CodexDocumentAttributeCategory();
                                updatedCategory.Assign(Category);
                                updatedCategory.TODO = 255;
                                DbContext._Update_CodexDocumentAttributeCategory.Update(updatedCategory);
                                break;

                            case CodexAttributeEnum.ATR_STATUS:

                                CodexDocumentAttributeStatus status = await DbContext._CodexDocumentAttributeStatus
                                .Where(w => w.Id == Id)
                                .AsNoTracking().FirstOrDefaultAsync();

                                if (status == null) return -1;

                                Update_CodexDocumentAttributeStatus updatedStatus = new Update_CodexDocumentAttributeStatus();

                                updatedStatus.Assign(status);
                                updatedStatus.TODO = 255;
                                DbContext._Update_CodexDocumentAttributeStatus.Update(updatedStatus);
                                break;

                            case CodexAttributeEnum.ATR_RESERVED:
                                CodexDocumentAttributeReserved reserved = await DbContext._CodexDocumentAttributeReserved
                                   .Where(w => w.Id == Id)
                                   .AsNoTracking().FirstOrDefaultAsync();
                                if (reserved == null) return -1;
                                Update_CodexDocumentAttributeReserved updatedReserved = new Update_CodexDocumentAttributeReserved();
                                updatedReserved.Assign(reserved);
                                updatedReserved.TODO = 255;
                                DbContext._Update_CodexDocumentAttributeReserved.Update(updatedReserved);
                                break;
                        }
                        // The save runs only when the tracker holds a pending change. An attribute
                        // value outside 0 to 6 leaves the tracker empty, so no save happens and
                        // the method still returns 0. Because of this check, that input looks the
                        // same to the caller as a success.
                        if (DbContext.ChangeTracker.Entries().Any(e => e.State == EntityState.Modified ||
                        e.State == EntityState.Added ||
                        e.State == EntityState.Deleted))
                        {
                            // The save is synchronous even though the method is async. An
                            // exception thrown here, for example when the UPDATE finds no matching
                            // row, is caught below and the method returns 1.
                            DbContext.SaveChanges();
                        }
                        // The return stays inside the using block, so the context is disposed
                        // after the save.
                        return 0;
                    }
                    else if (app == CodexAppEnum.APP_CGL)
                    {
                        switch (attribute)
                        {
                            case CodexAttributeEnum.ATR_AUTHOR:
                                CGLDocumentAttributeAuthor author = await DbContext._CGLDocumentAttributeAuthor
                                  .Where(w => w.Id == Id)
                                   .AsNoTracking().FirstOrDefaultAsync();
                                if (author == null) return -1;

                                Update_CGLDocumentAttributeAuthor updatedAuthor = new Update_CGLDocumentAttributeAuthor();

                                updatedAuthor.Assign(author);
                                updatedAuthor.TODO = 255;
                                DbContext._Update_CGLDocumentAttributeAuthor.Update(updatedAuthor);
                                break;

                            case CodexAttributeEnum.ATR_TYPE:

                                CGLDocumentAttributeType type = await DbContext._CGLDocumentAttributeType
                               .Where(w => w.Id == Id)
                               .AsNoTracking().FirstOrDefaultAsync();

                                if (type == null) return -1;

                                Update_CGLDocumentAttributeType updatedType = new Update_CGLDocumentAttributeType();

                                updatedType.Assign(type);
                                updatedType.TODO = 255;
                                DbContext._Update_CGLDocumentAttributeType.Update(updatedType);
                                break;

                            case CodexAttributeEnum.ATR_WORD:

                                CGLDocumentAttributeWords words = await DbContext._CGLDocumentAttributeWords
                               .Where(w => w.Id == Id)
                               .AsNoTracking().FirstOrDefaultAsync();

                                if (words == null) return -1;

                                Update_CGLDocumentAttributeWords updatedWords = new Update_CGLDocumentAttributeWords();

                                updatedWords.Assign(words);
                                updatedWords.TODO = 255;
                                DbContext._Update_CGLDocumentAttributeWords.Update(updatedWords);

                                break;

                            case CodexAttributeEnum.ATR_SUBJECT:
                                CGLDocumentAttributeSubject subject = await DbContext._CGLDocumentAttributeSubject
                                    .Where(w => w.Id == Id)
                                    .AsNoTracking().FirstOrDefaultAsync();
                                if (subject == null) return -1;
                                Update_CGLDocumentAttributeSubject updatedSubject = new Update_CGLDocumentAttributeSubject();
                                updatedSubject.Assign(subject);
                                updatedSubject.TODO = 255;
                                DbContext._Update_CGLDocumentAttributeSubject.Update(updatedSubject);
                                break;

                            case CodexAttributeEnum.ATR_CATEGORY:
                                CGLDocumentAttributeCategory Category = await DbContext._CGLDocumentAttributeCategory
                                    .Where(w => w.Id == Id)
                                    .AsNoTracking().FirstOrDefaultAsync();
                                if (Category == null) return -1;
                                Update_CGLDocumentAttributeCategory updatedCategory = new Update_CGLDocumentAttributeCategory();
                                updatedCategory.Assign(Category);
                                updatedCategory.TODO = 255;
                                DbContext._Update_CGLDocumentAttributeCategory.Update(updatedCategory);
                                break;

                            case CodexAttributeEnum.ATR_STATUS:

                                CGLDocumentAttributeStatus status = await DbContext._CGLDocumentAttributeStatus
                                .Where(w => w.Id == Id)
                                .AsNoTracking().FirstOrDefaultAsync();

                                if (status == null) return -1;

                                Update_CGLDocumentAttributeStatus updatedStatus = new Update_CGLDocumentAttributeStatus();

                                updatedStatus.Assign(status);
                                updatedStatus.TODO = 255;
                                DbContext._Update_CGLDocumentAttributeStatus.Update(updatedStatus);
                                break;

                            case CodexAttributeEnum.ATR_RESERVED:
                                CGLDocumentAttributeReserved reserved = await DbContext._CGLDocumentAttributeReserved
                                   .Where(w => w.Id == Id)
                                   .AsNoTracking().FirstOrDefaultAsync();
                                if (reserved == null) return -1;
                                Update_CGLDocumentAttributeReserved updatedReserved = new Update_CGLDocumentAttributeReserved();
                                updatedReserved.Assign(reserved);
                                updatedReserved.TODO = 255;
                                DbContext._Update_CGLDocumentAttributeReserved.Update(updatedReserved);
                                break;
                        }
                        // Same guard as in the app 2 branch. An unmatched attribute code saves
                        // nothing and still returns 0.
                        if (DbContext.ChangeTracker.Entries().Any(e => e.State == EntityState.Modified ||
                        e.State == EntityState.Added ||
                        e.State == EntityState.Deleted))
                        {
                            DbContext.SaveChanges();
                        }
                        return 0;
                    }
                    else if (app == CodexAppEnum.APP_DRADEVO)
                    {
                        switch (attribute)
                        {
                            // Author. The pattern is the same as case 0 in the app 2 branch.
                            case CodexAttributeEnum.ATR_AUTHOR:
                                Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeAuthor author = await DbContext._DRADEVODocumentAttributeAuthor
                                  .Where(w => w.Id == Id)
                                   .AsNoTracking().FirstOrDefaultAsync();
                                if (author == null) return -1;

                                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeAuthor updatedAuthor = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeAuthor();

                                updatedAuthor.Assign(author);
                                updatedAuthor.TODO = 255;
                                DbContext._Update_DRADEVODocumentAttributeAuthor.Update(updatedAuthor);
                                break;

                            case CodexAttributeEnum.ATR_TYPE:

                                Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeType type = await DbContext._DRADEVODocumentAttributeType
                               .Where(w => w.Id == Id)
                               .AsNoTracking().FirstOrDefaultAsync();

                                if (type == null) return -1;

                                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeType updatedType = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeType();

                                updatedType.Assign(type);
                                updatedType.TODO = 255;
                                DbContext._Update_DRADEVODocumentAttributeType.Update(updatedType);
                                break;

                            case CodexAttributeEnum.ATR_WORD:

                                Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeWords words = await DbContext._DRADEVODocumentAttributeWords
                               .Where(w => w.Id == Id)
                               .AsNoTracking().FirstOrDefaultAsync();

                                if (words == null) return -1;

                                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeWords updatedWords = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeWords();

                                updatedWords.Assign(words);
                                updatedWords.TODO = 255;
                                DbContext._Update_DRADEVODocumentAttributeWords.Update(updatedWords);

                                break;

                            case CodexAttributeEnum.ATR_SUBJECT:
                                Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeSubject subject = await DbContext._DRADEVODocumentAttributeSubject
                                    .Where(w => w.Id == Id)
                                    .AsNoTracking().FirstOrDefaultAsync();
                                if (subject == null) return -1;
                                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeSubject updatedSubject = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeSubject();
                                updatedSubject.Assign(subject);
                                updatedSubject.TODO = 255;
                                DbContext._Update_DRADEVODocumentAttributeSubject.Update(updatedSubject);
                                break;

                            case CodexAttributeEnum.ATR_CATEGORY:
                                Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeCategory Category = await DbContext._DRADEVODocumentAttributeCategory
                                    .Where(w => w.Id == Id)
                                    .AsNoTracking().FirstOrDefaultAsync();
                                if (Category == null) return -1;
                                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeCategory updatedCategory = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeCategory();
                                updatedCategory.Assign(Category);
                                updatedCategory.TODO = 255;
                                DbContext._Update_DRADEVODocumentAttributeCategory.Update(updatedCategory);
                                break;

                            case CodexAttributeEnum.ATR_STATUS:

                                Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeStatus status = await DbContext._DRADEVODocumentAttributeStatus
                                .Where(w => w.Id == Id)
                                .AsNoTracking().FirstOrDefaultAsync();

                                if (status == null) return -1;

                                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeStatus updatedStatus = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeStatus();

                                updatedStatus.Assign(status);
                                updatedStatus.TODO = 255;
                                DbContext._Update_DRADEVODocumentAttributeStatus.Update(updatedStatus);
                                break;

                            case CodexAttributeEnum.ATR_RESERVED:
                                Codex365Db.DRADEVO.Main.DRADEVODocumentAttributeReserved reserved = await DbContext._DRADEVODocumentAttributeReserved
                                   .Where(w => w.Id == Id)
                                   .AsNoTracking().FirstOrDefaultAsync();
                                if (reserved == null) return -1;
                                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeReserved updatedReserved = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeReserved();
                                updatedReserved.Assign(reserved);
                                updatedReserved.TODO = 255;
                                DbContext._Update_DRADEVODocumentAttributeReserved.Update(updatedReserved);
                                break;
                        }
                        // Same guard as in the other two branches.
                        if (DbContext.ChangeTracker.Entries().Any(e => e.State == EntityState.Modified ||
                        e.State == EntityState.Added ||
                        e.State == EntityState.Deleted))
                        {
                            DbContext.SaveChanges();
                        }
                        return 0;
                    }
                }
                // Reached only when app is not 0, 1 or 2. No lookup or write happens, yet the
                // caller still receives 0, the same value as a success.
                return 0;
            }
            catch (Exception exception)
            {
                // Only the exception message is logged, so the stack trace and any inner exception
                // are lost. The caller sees only the code 1.
                Log.Error(exception.Message);

                return 1;
            }
        }
    }
}
