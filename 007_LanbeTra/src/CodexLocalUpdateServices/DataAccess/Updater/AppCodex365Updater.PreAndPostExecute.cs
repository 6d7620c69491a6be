using Calnero.Database;
using Codex365Db.BaseEntities.History;
using Codex365Db.BaseEntities.Main;
using Codex365DbUpdate.Codex365BaseEntities.Update.Package;
using Codex365Update.BaseEntities.Main;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace CodexLocalUpdateServices.DataAccess.Updater
{
    public partial class AppCodex365Updater
    {
        /// <summary>
        /// Runs the package's optional pre-update check and setup scripts. Returns 0 when there is
        /// nothing to run or on success, -100 with no summary row, -1 on version mismatch, -10 or
        /// -11 when a flagged script is blank, and -2 on any exception.
        /// </summary>
        private async Task<int> CheckPreExecute<PreScriptTable, SummaryTable>(
            Codex365DbContext db)
            where PreScriptTable : Update_Scripts
            where SummaryTable : SummaryBase
        {
            try
            {
                // Only the row with Id 0 is read; packages hold their single script record there.
                var request_data = await db.Set<PreScriptTable>()
                    .AsNoTracking().FirstOrDefaultAsync(w => w.Id == 0);

                if (request_data is null)
                    return 0;

                SummaryTable? table = await db.Set<SummaryTable>()
                    .AsNoTracking().FirstOrDefaultAsync(w => w.Id == 0);

                if (table is null)
                    return -100;

                // The package applies only to the database state it was built for: the summary
                // row's LastUpdate must match RequreUpdateId, compared case-insensitively as text.
                if (table.LastUpdate.ToString().ToLower() != request_data.RequreUpdateId.ToString().ToLower())
                    return -1;

                if (request_data.IsBeforeExecution is true)
                {
                    if (request_data.IsChecksBeforeExecution is true)
                        if (string.IsNullOrWhiteSpace(request_data.ChecksBeforeExecution))
                            return -10;
                        else
                        {
                            string script_check = request_data.ChecksBeforeExecution.ToString();

                            var codexPramiter = new NpgsqlParameter()
                            {
                                ParameterName = "result",
                                DbType = DbType.Int32,
                                Direction = ParameterDirection.Output,
                            };

                            // The check script must assign the output parameter named "result"; an
                            // unset or DBNull value makes the int cast throw, which the catch
                            // turns into -2.
                            var status = await db.Database.ExecuteSqlRawAsync(script_check, codexPramiter);
                            if (codexPramiter != null)
                            {
                                // A result of 0 means the check passed and the setup script runs;
                                // any other value skips it and the method still returns 0.
                                if (((int)codexPramiter.Value) == 0)
                                {
                                    if (string.IsNullOrWhiteSpace(request_data.BeforeExecution))
                                        return -11;

                                    string script_command = request_data.BeforeExecution.ToString();
                                    await db.Database.ExecuteSqlRawAsync(script_command);
                                }
                            }

                            codexPramiter = null;
                        }

                }
                return 0;
            }
            catch (Exception)
            {
                return -2;
            }
        }

        /// <summary>
        /// Mirror of CheckPreExecute for the post-update scripts, with the same return codes.
        /// </summary>
        private async Task<int> CheckPostExecute<PostScriptTable, SummaryTable>(
            Codex365DbContext db)
            where PostScriptTable : Update_Scripts
            where SummaryTable : SummaryBase
        {
            try
            {
                var request_data = await db.Set<PostScriptTable>()
                    .AsNoTracking().FirstOrDefaultAsync(w => w.Id == 0);

                if (request_data is null)
                    return 0;

                SummaryTable? table = await db.Set<SummaryTable>()
                   .AsNoTracking().FirstOrDefaultAsync(w => w.Id == 0);

                if (table is null)
                    return -100;

                // Compared against the same LastUpdate value as before the update (kept by CheckDbVersion,
                // since the summary row already names this update).
                if (_LastUpdateBefore.ToString().ToLower() != request_data.RequreUpdateId.ToString().ToLower())
                    return -1;

                if (request_data.IsAfterExecution is true)
                {
                    if (request_data.IsChecksAfterExecution is true)
                        if (string.IsNullOrWhiteSpace(request_data.ChecksAfterExecution))
                            return -10;
                        else
                        {
                            string script_check = request_data.ChecksAfterExecution.ToString();

                            var codexPramiter = new NpgsqlParameter()
                            {
                                ParameterName = "result",
                                DbType = DbType.Int32,
                                Direction = ParameterDirection.Output,
                            };

                            var status = await db.Database.ExecuteSqlRawAsync(script_check, codexPramiter);

                            if (codexPramiter != null)
                            {
                                if (((int)codexPramiter.Value) == 0)
                                {
                                    if (string.IsNullOrWhiteSpace(request_data.AfterExecution))
                                        return -11;

                                    string script_command = request_data.AfterExecution.ToString();
                                    await db.Database.ExecuteSqlRawAsync(script_command);
                                }
                            }

                            codexPramiter = null;
                        }
                }

                return 0;
            }
            catch (Exception)
            {
                return -2;
            }

        }

        /// <summary>
        /// Copies the package's update id and database-state values into the updater's fields.
        /// Leaves them unchanged and still returns 0 when either row with Id 0 is absent; -2 only
        /// on an exception.
        /// </summary>
        private async Task<int> CheckDbVersion<Update_InforomationTable, Main_InforomationTable>(
            Codex365DbContext db)
            where Update_InforomationTable : Update_InformationBase
            where Main_InforomationTable : SummaryBase
        {
            try
            {

                var request_data =
                    await db.Set<Update_InforomationTable>()
                    .AsNoTracking()
                    .FirstOrDefaultAsync(w => w.Id == 0);

                var db_table =
                   await db.Set<Main_InforomationTable>()
                   .AsNoTracking()
                   .FirstOrDefaultAsync(w => w.Id == 0);

                if (request_data is null)
                    return 0;

                if (db_table is null)
                    return 0;

                _LastUpdateBefore = db_table.LastUpdate;
                _UpdateId = request_data.CodexUpdateId;
                _PackageDate = request_data.DbState;
                _PackageDate2 = request_data.DbState2;

                return 0;
            }
            catch (Exception)
            {
                return -2;
            }
        }


        // Out of the build: written for entities with CodexCode, CodexInfo, IsDisabled, RowOperation... that this
        // data model lacks; nothing calls it.
#if CODEX_DOCUMENT_MODEL_V1
        /// <summary>
        /// Merges every enabled package document into the main table by CodexCode, writing a Create
        /// or Update history row for each, then disables the package row so a rerun skips it.
        /// Returns 0 on success, -4 if a change is not returned, and -1 on any exception.
        /// </summary>
        public async Task<int> LoadDataUpdate<MainDocuments, HistoryDocuments, UpdateMainDocuments>(
            Codex365DbContext db)
            where MainDocuments : Codex365Db.BaseEntities.Main.MainDocumentBase, new()
            where HistoryDocuments : Codex365Db.BaseEntities.History.HistoryDocumentBase, new()
            where UpdateMainDocuments : Update_MainDocumentBase
        {
            try
            {
                // Ids are collected first and each row is reread inside the loop, so a row
                // disabled since the list was built is skipped.
                var query =
                    await db.Set<UpdateMainDocuments>()
                    .AsNoTracking()
                    .Where(w => w.IsDisabled == false)
                    .Select(s => s.Id)
                    .ToListAsync();


                if (query is null)
                    return 0;

                foreach (var item in query)
                {
                    var request_element =
                    await db.Set<UpdateMainDocuments>()
                    .AsNoTracking()
                    .FirstOrDefaultAsync(w => w.Id == item && w.IsDisabled == false);

                    if (request_element is null)
                        continue;


                    // The match is on CodexCode among enabled main rows only; a disabled main row
                    // with the same code does not count and a new row is created.
                    var main_element =
                         await db.Set<MainDocuments>()
                        .AsTracking()
                        .FirstOrDefaultAsync(w => w.CodexCode == request_element.CodexCode && w.IsDisabled == false);

                    if (main_element is null)
                    {

                        #region Process 1 DDL
                        MainDocuments new_element = new()
                        {
                            CodexCode = request_element.CodexCode,
                            CodexInfo = request_element.CodexInfo,
                            CodexRefrance = request_element.CodexRefrance,
                            IsDisabled = false
                        };

                        var save_new_element =
                            await db.Set<MainDocuments>()
                            .AddAsync(new_element);

                        // Saved before the history row is built so that new_element.Id holds the
                        // generated key used for MainDocumentRefrance.
                        await db.SaveChangesAsync();
                        #endregion

                        if (save_new_element is not null)
                        {
                            HistoryDocuments history = new()
                            {
                                CodexCode = new_element.CodexCode,
                                CodexInfo = new_element.CodexInfo,
                                CodexRefrance = new_element.CodexRefrance,
                                IsDisabled = false,
                                MainDocumentRefrance = new_element.Id,
                                RowOperation = RowOperation.Create
                            };

                            await db.Set<HistoryDocuments>()
                            .AddAsync(history);

                            await db.SaveChangesAsync();

                            // Each document commits in three separate saves; a failure after the
                            // main or history save leaves the package row enabled, so a rerun
                            // takes the update path and adds another history row.
                            request_element.IsDisabled = true;
                            // The row was read without tracking, so Update attaches it and marks
                            // every column modified.
                            db.Set<UpdateMainDocuments>().Update(request_element);
                            await db.SaveChangesAsync();
                        }
                        else
                        {
                            return -4;

                        }
                    }
                    else
                    {
                        #region Process 2nd DDL

                        // Only CodexInfo is copied on update; CodexRefrance of the existing row is
                        // kept.
                        main_element.CodexInfo = request_element.CodexInfo;

                        var exceute_main_element =
                            db.Set<MainDocuments>()
                            .Update(main_element);

                        await db.SaveChangesAsync();

                        #endregion

                        if (exceute_main_element is not null)
                        {
                            HistoryDocuments history = new()
                            {
                                CodexCode = main_element.CodexCode,
                                CodexInfo = main_element.CodexInfo,
                                CodexRefrance = main_element.CodexRefrance,
                                IsDisabled = false,
                                MainDocumentRefrance = main_element.Id,
                                RowOperation = RowOperation.Update
                            };

                            await db.Set<HistoryDocuments>()
                            .AddAsync(history);

                            await db.SaveChangesAsync();

                            request_element.IsDisabled = true;
                            db.Set<UpdateMainDocuments>().Update(request_element);
                            await db.SaveChangesAsync();
                        }
                        else
                        {
                            return -4;
                        }
                    }

                }

                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }
#endif


    }
}
