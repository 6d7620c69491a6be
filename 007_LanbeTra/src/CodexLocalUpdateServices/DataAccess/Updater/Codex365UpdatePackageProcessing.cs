/*
 * Validates an encrypted update package, checks the caller's key and password rights, and then
 * applies its Codex, CGL and DRADEVO database updates to the local PostgreSQL database in a strict
 * sequence. Process is the entry point: it calls AllKindOfChecks, which also creates and caches
 * the package object the other members read from, then loads the current summary state, extracts
 * the package to a per-instance temporary folder, checks that each application's updates follow on
 * from the stored last-update id, and applies them in one transaction. Results are integer codes:
 * 0 on commit, other values for each kind of failure. Dispose removes the extraction folder.
 */
using Codex;
using Codex365Db.Codex.Main;
using VELROVIK.Codex.Codex365.AppStateManagement;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Hosting;
using Serilog;
using Codex365UpdateFile.Models;
using Codex365UpdateFilePublic;
using System.Data;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Stream = System.IO.Stream;
using Calnero.Database;
using Microsoft.EntityFrameworkCore;

namespace CodexLocalUpdateServices.DataAccess.Updater
{
    /// <summary>
    /// Meant to be used once per package file and then disposed. Process must run before Dispose,
    /// because Dispose deletes the folder that Process extracts into.
    /// </summary>
    public class Codex365UpdatePackageProcessing : IDisposable
    {
        string _packagefile;
        protected string _TemporaryDirectory;
        /// <summary>
        /// Either value may be replaced inside AllKindOfChecks: null becomes empty, and in offline
        /// mode an empty password can be filled in from the package.
        /// </summary>
        string _password;
        string _key;
        /// <summary>
        /// Null until CheckIntegrityCodex365Package creates it. Every other reader of the package,
        /// including the small key helpers below and Process, depends on that call having run
        /// first.
        /// </summary>
        Codex365UpdatePackagePublic _Codex365UpdatePackagePublic;
        Codex365MainDBSettings _dbConfiguration;
        /// <summary>
        /// Each holds the LastUpdate id of the matching summary row, as lower-case trimmed text, so
        /// it can be compared with the lowered RunOnDbId of a package item. ReadDBState sets all
        /// three. Process may swap a GUID_0 value for GUID_f and refreshes each one after every
        /// applied update.
        /// </summary>
        private string _last_updateCodex = "";
        private string _last_updateCGL = "";
        private string _last_updateDRADEVO = "";

        /// <summary>
        /// Both are written in lower case because every RunOnDbId and stored id is lowered before
        /// it is compared with them.
        /// </summary>
        private const string GUID_0 = "00000000-0000-0000-0000-000000000000";
        private const string GUID_f = "ffffffff-ffff-ffff-ffff-ffffffffffff";

        public Codex365UpdatePackageProcessing(LanbeTra.Services.IDBConfiguration dBConfiguration, string packagefile, string password, string key)
        {
            _packagefile = packagefile;
            _password = password;
            _key = key;
            _dbConfiguration = new Codex365MainDBSettings();
            _dbConfiguration.PostgreSQLConnectionString = dBConfiguration.GetCodex365_ConnectionString_ReadWrite();
            // DateTime.Now.Ticks gives each instance its own extraction folder, for example
            // "<temp>/638400000000000000/". Dispose deletes this whole folder recursively, so
            // nothing else should be placed there.
            _TemporaryDirectory = Path.Combine(Path.GetTempPath(), DateTime.Now.Ticks.ToString()) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Uses a throwaway instance only to test the file format; it does not set the cached
        /// _Codex365UpdatePackagePublic.
        /// </summary>
        private bool CheckCodex365Package()
        {
            var tmppack = new Codex365UpdatePackagePublic(_packagefile);
            return tmppack.IsCodex365UpdatePackage();
        }

        /// <summary>
        /// Creates the cached package instance on first use, so every later key, password and data
        /// lookup reuses the same object.
        /// </summary>
        private bool CheckIntegrityCodex365Package()
        {
            if (_Codex365UpdatePackagePublic == null)
            {
                _Codex365UpdatePackagePublic = new Codex365UpdatePackagePublic(_packagefile);
            }
            return _Codex365UpdatePackagePublic.CheckIntegrity();
        }

        /// <summary>
        /// Like the three helpers after it, this dereferences the cached package, so it only works
        /// after CheckIntegrityCodex365Package has run.
        /// </summary>
        private int IsAllowed()
        {
           return _Codex365UpdatePackagePublic.GetMyStatus(_key); 
        }

        private bool IsOfflineUpdate()
        {
            return _Codex365UpdatePackagePublic.GetOfflineRight(_key);
        }

        private string IsGetPassword()
        {
            return _Codex365UpdatePackagePublic.GetPassword(_key);
        }

        private string GetMessage()
        {
            return _Codex365UpdatePackagePublic.GetMessage(_key);
        }

        /// <summary>
        /// Returns 0 when the package may be processed; otherwise, in check order: -1000 not a
        /// package, -1001 failed integrity, -4001 key status 255 or higher, -4000 plus the status
        /// for any other status except 2, and -5000 when no usable password can be found. For
        /// example, status 1 gives -3999.
        /// </summary>
        public int AllKindOfChecks()
        {
            if (!CheckCodex365Package())
            {
                return -1000;
            }

            if (!CheckIntegrityCodex365Package())
            {
                return -1001;
            }

            // A blank key skips the status checks entirely; only the password rules below still
            // apply to it.
            if (_key.Trim() != "")
            {
                int rt = _Codex365UpdatePackagePublic.GetMyStatus(_key);
                // Both rejection branches record the package message, or a default text when it is
                // blank, in the application state and the log before returning.
                if (rt >= 255)
                {
                    string rtm = _Codex365UpdatePackagePublic.GetMessage(_key);
                    if (rtm.Trim() == "")
                    {
                        rtm = "Your key is disabled or Has no update right";
                    }
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.DisableUpdateStatus(15, rtm);
                    Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(rtm, 1, true);
                    return -4001;
                }
                else
                {
                    // Status 2 is the only value below 255 that passes. A status of 0 therefore
                    // returns -4000.
                    if (rt != 2)
                    {
                        string rtm = _Codex365UpdatePackagePublic.GetMessage(_key);
                        if (rtm.Trim() == "")
                        {
                            rtm = "Your key is disabled or Has no update right";
                        }
                        Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.DisableUpdateStatus(15, rtm);
                        Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(rtm, 1, true);
                        return -4000 + rt;
                    }
                }

            }
            // From here on both strings are non-null, so the Trim calls below are well defined.
            if (_password == null)
            {
                _password = "";
            }
            if (_key == null)
            {
                _key = "";
            }

            // In offline mode with no password supplied, the password is taken from the package
            // for this key. A blank result stops with -5000, and a found one replaces _password
            // and is later used for extraction.
            if (Codex365ActivationLicenseState.state.OfflineRight == true && _password.Trim() == "")
            {
                string upd_pass = _Codex365UpdatePackagePublic.GetPassword(_key);
                if (upd_pass.Trim() == "")
                {
                    return -5000;
                }
                _password = upd_pass;
            }


            // A key without any password is rejected, whereas no key and no password passes and
            // returns 0.
            if (_password.Trim() == "" && _key.Trim() != "")
            {
                return -5000;
            }

            return 0;
        }

        /// <summary>
        /// Loads LastUpdate from the Id 0 row of each summary table. A missing row stops the load
        /// at once: 8002 for Codex, 8001 for CGL, 8000 for DRADEVO. Any fields not yet read keep their
        /// earlier values.
        /// </summary>
        private async Task<int> ReadDBState()
        {
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                CodexSummary? CodexSummaryrow = await db._CodexSummary.Where(d => d.Id == 0).FirstOrDefaultAsync();
                if (CodexSummaryrow == null)
                {
                    return (8002);
                }
                // LastUpdate is turned into lower-case trimmed text so it can be compared directly
                // with a package item's lowered RunOnDbId.
                _last_updateCodex = CodexSummaryrow.LastUpdate.ToString().ToLower().Trim();

                Codex365Db.Codex.Main.CGLSummary? CGLSummaryrow = await db._CGLSummary.Where(d => d.Id == 0).FirstOrDefaultAsync();
                if (CGLSummaryrow == null)
                {
                    return (8001);
                }
                _last_updateCGL = CGLSummaryrow.LastUpdate.ToString().ToLower().Trim();

                Codex365Db.Codex.Main.DRADEVOSummary? DRADEVOSummaryrow = await db._DRADEVOSummary.Where(d => d.Id == 0).FirstOrDefaultAsync();
                if (DRADEVOSummaryrow == null)
                {
                    return (8000);
                }
                _last_updateDRADEVO = DRADEVOSummaryrow.LastUpdate.ToString().ToLower().Trim();

            }
            return (0);
        }

        /// <summary>
        /// Return codes: check codes from AllKindOfChecks, 8000 to 8002 from ReadDBState, 9000
        /// extraction failure, 6601, 6602 or 6604 order failure, 404 or 505 when an update file
        /// cannot be picked up or checked, -10 when runs were rolled back, 1 when nothing needed to
        /// run, 1111 for a gap in the sequence, and 0 after a commit.
        /// </summary>
        public async Task<int> Process()
        {
            int rt = AllKindOfChecks();
            // Both integrity codes get an extra plain-language log line; every non-zero code is
            // then logged with the file name and returned unchanged.
            if (rt != 0)
            {
                if (rt == -1000 || rt == -1001)
                {
                    string msz = "Not a valid Codex365Update package or file is damaged";
                    Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(msz, 1, true);
                }
                var mszz = " " + Path.GetFileName(_packagefile) + " (Error Code): "+ rt.ToString() +" ";
                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(mszz, 1, true);
                return rt;
            }

            // Safe to read here because AllKindOfChecks returned 0, which means
            // CheckIntegrityCodex365Package created the cached package.
            Codex365UpdateData updateData = _Codex365UpdatePackagePublic.GetCodex365UpdateData();

            // applicationId selects the target: 2 is Codex, 1 is CGL and 0 is DRADEVO. The same
            // numbers are passed to AppCodex365Updater further down.
            List<Codex365UpdateChangeItem> codexupdates = updateData.updates.Where(w => w.applicationId == 2).ToList();
            List<Codex365UpdateChangeItem> cglupdates = updateData.updates.Where(w => w.applicationId == 1).ToList();
            List<Codex365UpdateChangeItem> icgupdates = updateData.updates.Where(w => w.applicationId == 0).ToList();

            // Read Current DB State
            rt = await ReadDBState();
            // Nothing has been extracted or written yet, so a missing summary row leaves no files
            // and no database changes behind.
            if (rt != 0)
            {
                var mszz = " " + Path.GetFileName(_packagefile) + " (DB State Error Code): " + rt;
                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(mszz, 1, true);
                return rt;
            }
            try
            {
                // The password may have come from the package itself in AllKindOfChecks. The apply
                // phase later reads each update file from the "db" subfolder of this directory.
                _Codex365UpdatePackagePublic.ExtractAll(_TemporaryDirectory, _password);
            }
            catch (Exception exp)
            {
                var mszz = " " + Path.GetFileName(_packagefile) + " (Extraction): " + exp.Message.ToString();
                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(mszz, 1, true);
                return 9000; // Extraction Error
            }

			Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog("Package: " + Path.GetFileName(_packagefile) + " Contains:", 0, true);
			foreach (var item in updateData.updates)
			{
				Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog($"Update: {item.FileName} Size: {item.FileSize}", 0, true);
			}
			// The package is accepted for Codex if any item's RunOnDbId is one of the two
			// sentinels, or if it equals the stored last-update id. For example, with stored id
			// "a1..." the package passes if any item names "a1..."; if no item names it and none
			// carries a sentinel, 6601 is returned before any database write.
			if (codexupdates.Count > 0)
            {
                bool isok = false;
                // A stored GUID_0 is swapped for GUID_f. After the swap, a GUID_f item matches the
                // stored id in the apply phase, while real ids still need an exact match.
                if (_last_updateCodex == GUID_0)
                {
                    _last_updateCodex = GUID_f;
                }
                foreach (Codex365UpdateChangeItem rtm in codexupdates.OrderBy(r => r.UpdateOnQuantity).ToList())
                {
                    // A sentinel item sets isok but does not break, so the loop keeps scanning; a
                    // match on the stored id ends it at once.
                    if ((rtm.RunOnDbId.ToLower().Trim() == GUID_0 || rtm.RunOnDbId.ToLower().Trim() == GUID_f))
                    {
                        isok = true;
                    }
                    else
                    {
                        if (rtm.RunOnDbId.ToLower().Trim() == _last_updateCodex && _last_updateCodex != GUID_0 && _last_updateCodex != GUID_f)
                        {
                            isok = true;
                            break;
                        }
                    }
                }
                // A failed order check returns before the transaction is opened, so nothing has
                // been applied.
                if (isok == false)
                {
                    string msz = " Codex Update Order Error";
                    Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(msz, 1, true);
                    return 6601;
                }
            }

            // Same check as for Codex, but against the stored CGL id, returning 6602.
            if (cglupdates.Count > 0)
            {
                bool isok = false;
                if (_last_updateCGL == GUID_0)
                {
                    _last_updateCGL = GUID_f;
                }
                foreach (Codex365UpdateChangeItem rtm in cglupdates.OrderBy(r => r.UpdateOnQuantity).ToList())
                {
                    if ((rtm.RunOnDbId.ToLower().Trim() == GUID_0 || rtm.RunOnDbId.ToLower().Trim() == GUID_f))
                    {
                        isok = true;
                    }
                    else
                    {
                        if (rtm.RunOnDbId.ToLower().Trim() == _last_updateCGL && _last_updateCGL != GUID_0 && _last_updateCGL != GUID_f)
                        {
                            isok = true;
                            break;
                        }
                    }
                }
                if (isok == false)
                {
                    string msz = " CGL Update Order Error";
                    Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(msz, 1, true);
                    return 6602;
                }
            }

            // Same order check, for DRADEVO. It fails with 6604, not 6603.
            if (icgupdates.Count > 0)
            {
                bool isok = false;
                if (_last_updateDRADEVO == GUID_0)
                {
                    _last_updateDRADEVO = GUID_f;
                }
                foreach (Codex365UpdateChangeItem rtm in icgupdates.OrderBy(r => r.UpdateOnQuantity).ToList())
                {
                    if ((rtm.RunOnDbId.ToLower().Trim() == GUID_0 || rtm.RunOnDbId.ToLower().Trim() == GUID_f))
                    {
                        isok = true;
                    }
                    else
                    {
                        if (rtm.RunOnDbId.ToLower().Trim() == _last_updateDRADEVO && _last_updateDRADEVO != GUID_0 && _last_updateDRADEVO != GUID_f)
                        {
                            isok = true;
                            break;
                        }
                    }
                }
                if (isok == false)
                {
                    string msz = " DRADEVO Update Order Error";
                    Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(msz, 1, true);
                    return 6604;
                }
            }

            Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(" " + Path.GetFileName(_packagefile) + " Processing ...", 1, true);
            // ifAnyActualRuns records whether any update file was started; MissingUpdates records
            // a gap between the stored quantity and an item's UpdateOnQuantity. Together with
            // continuchain they choose between commit and the different rollback codes below.
            bool ifAnyActualRuns = false;
            bool MissingUpdates = false;

            // Everything from here runs in one transaction that spans all three groups. Codex, CGL
            // and DRADEVO changes are committed together or not at all.
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {

                // Every AppCodex365Updater below receives this same context, so all of its writes
                // fall inside this one transaction.
                using (IDbContextTransaction transactionThree = db.Database.BeginTransaction())
                {

                    // Becomes false when a summary row is missing or an update's Process returns
                    // non-zero; later groups then do not start. A missing-update gap does not
                    // clear it, so later groups still run, but the gap alone forces a rollback at
                    // the end.
                    bool continuchain = true;

                    if (codexupdates.Count > 0)
                    {
                        if (continuchain == true)
                        {
                            // Ids of updates already applied, lowered, so items already in the
                            // database are skipped instead of being run twice.
                            List<string> trace = await db._CodexUpdateTrace.Select(tr => tr.UpdateId.ToString().ToLower()).ToListAsync();
                            foreach (Codex365UpdateChangeItem updates in codexupdates.OrderBy(r => r.UpdateOnQuantity).ToList())
                            {

                                if (trace.Contains(updates.UpdateId.ToLower()) == false)
                                {
                                    // The summary row is read again for every item, so the
                                    // quantity test uses the row as it stands after any earlier
                                    // item in this loop.
                                    CodexSummary? srow = await db._CodexSummary.Where(rw => rw.Id == 0).FirstOrDefaultAsync();
                                    if (srow == null)
                                    {
                                        continuchain = false;
                                        break;
                                    }
                                    // Only an item whose UpdateOnQuantity equals the current
                                    // MainQuantity can run. An item below it that is not in the
                                    // trace matches neither test and is passed over quietly.
                                    if (updates.UpdateOnQuantity == srow.MainQuantity)
                                    {
                                        // The item must also start from the current last-update
                                        // id, or carry GUID_0. An item that fails this test is
                                        // skipped without an error.
                                        if (updates.RunOnDbId.ToLower().Trim() == _last_updateCodex || updates.RunOnDbId.ToLower().Trim() == GUID_0)
                                        {
                                            Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(" " + updates.FileName + " Processing ...", 0, true);
                                            // Files come from the "db" subfolder of the extraction
                                            // directory; 2 selects Codex, matching the
                                            // applicationId split above.
                                            AppCodex365Updater cufp = new AppCodex365Updater(Path.Combine(_TemporaryDirectory, "db", updates.FileName), 2, db);
                                            // Returning here leaves both using blocks without
                                            // reaching Commit, so nothing written so far in this
                                            // transaction is committed.
                                            if (cufp.PickupCUF365(false) != 0)
                                            {
                                                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog("Pickup CUF Erorr", 0, true);
                                                return (404);
                                            }

                                            if (!cufp.CheckCUF365File())
                                            {
                                                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog("Pickup CUF Erorr 505", 0, true);
                                                return (505);
                                            }

                                            // Set before Process runs, so a failed run still
                                            // counts as an actual run and ends in a rollback that
                                            // returns -10.
                                            ifAnyActualRuns = true;
                                            int result = await cufp.Process();
                                            if (result != 0)
                                            {
                                                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog($"Process Error code {result}", 0, true);
                                                continuchain = false;
                                                break;
                                            }
                                            CodexSummary CodexSummaryrow = await db._CodexSummary.Where(d => d.Id == 0).FirstOrDefaultAsync();
                                            // Refreshing the stored id lets the next item in the
                                            // sorted list chain onto the update that was just
                                            // applied.
                                            _last_updateCodex = CodexSummaryrow.LastUpdate.ToString().ToLower().Trim();
                                        }
                                    }

                                    // Example: MainQuantity 5 and an item at 7 means the updates
                                    // in between are not here. The message logs "5-7", the flag is
                                    // set and this group stops.
                                    if (updates.UpdateOnQuantity > srow.MainQuantity)
                                    {
                                        Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog($" Missing Updates Codex {srow.MainQuantity}-{updates.UpdateOnQuantity} ", 0, true);
                                        MissingUpdates = true;
                                        break;
                                    }

                                }
                            }
                        }
                    }

                    // CGL pass: same rules as the Codex pass, using applicationId 1 and the CGL
                    // trace and summary tables, and it also logs a line once each file is done.
                    if (cglupdates.Count > 0)
                    {
                        if (continuchain == true)
                        {
                            List<string> trace = await db._CGLUpdateTrace.Select(tr => tr.UpdateId.ToString().ToLower()).ToListAsync();
                            foreach (Codex365UpdateChangeItem updates in cglupdates.OrderBy(r => r.UpdateOnQuantity).ToList())
                            {

                                if (trace.Contains(updates.UpdateId.ToLower()) == false)
                                {
                                    Codex365Db.Codex.Main.CGLSummary? srow = await db._CGLSummary.Where(rw => rw.Id == 0).FirstOrDefaultAsync();
                                    if (srow == null)
                                    {
                                        continuchain = false;
                                        break;
                                    }
                                    if (updates.UpdateOnQuantity == srow.MainQuantity)
                                    {
                                        if (updates.RunOnDbId.ToLower().Trim() == _last_updateCGL || updates.RunOnDbId.ToLower().Trim() == GUID_0)
                                        {
                                            string msz = " " + updates.FileName + " Processing ...";
                                            Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(msz, 0, true);
                                            AppCodex365Updater cufp = new AppCodex365Updater(Path.Combine(_TemporaryDirectory, "db", updates.FileName), 1, db);
                                            if (cufp.PickupCUF365(false) != 0)
                                            {
                                                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog("Pickup CUF Erorr", 0, true);
                                                return (404);
                                            }

                                            if (!cufp.CheckCUF365File())
                                            {
                                                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog("Pickup CUF Erorr 505", 0, true);
                                                return (505);
                                            }

                                            ifAnyActualRuns = true;
                                            int result = await cufp.Process();
                                            if (result != 0)
                                            {
                                                continuchain = false;
                                                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog($"Process Error code {result}", 0, true);
                                                break;
                                            }
                                            Codex365Db.Codex.Main.CGLSummary CGLSummaryrow = await db._CGLSummary.Where(d => d.Id == 0).FirstOrDefaultAsync();
                                            _last_updateCGL = CGLSummaryrow.LastUpdate.ToString().ToLower().Trim();
                                            msz = $" {updates.FileName} Processing done with code {result}";
                                            Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(msz, 0, true);
                                        }

                                    }

                                    if (updates.UpdateOnQuantity > srow.MainQuantity)
                                    {
                                        Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog($" Missing Updates CGL {srow.MainQuantity}-{updates.UpdateOnQuantity} ", 0, true);
                                        MissingUpdates = true;
                                        break;
                                    }

                                }
                            }
                        }
                    }

                    // The DRADEVO pass has the same rules, using applicationId 0.
                    if (icgupdates.Count > 0)
                    {
                        if (continuchain == true)
                        {
                            // Items already listed in the DRADEVO trace are skipped, just as in
                            // the two passes before.
                            List<string> trace = await db._DRADEVOUpdateTrace.Select(tr => tr.UpdateId.ToString().ToLower()).ToListAsync();
                            foreach (Codex365UpdateChangeItem updates in icgupdates.OrderBy(r => r.UpdateOnQuantity).ToList())
                            {

                                if (trace.Contains(updates.UpdateId.ToLower()) == false)
                                {
                                    Codex365Db.Codex.Main.DRADEVOSummary? srow = await db._DRADEVOSummary.Where(rw => rw.Id == 0).FirstOrDefaultAsync();
                                    if (srow == null)
                                    {
                                        continuchain = false;
                                        break;
                                    }
                                    if (updates.UpdateOnQuantity == srow.MainQuantity)
                                    {
                                        if (updates.RunOnDbId.ToLower().Trim() == _last_updateDRADEVO || updates.RunOnDbId.ToLower().Trim() == GUID_0)
                                        {
                                            string msz = " " + updates.FileName + " Processing ...";
                                            Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(msz, 0, true);
                                            AppCodex365Updater cufp = new AppCodex365Updater(Path.Combine(_TemporaryDirectory, "db", updates.FileName), 0, db);
                                            if (cufp.PickupCUF365(false) != 0)
                                            {
                                                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog("Pickup CUF Erorr", 0, true);
                                                return (404);
                                            }
                                            if (!cufp.CheckCUF365File())
                                            {
                                                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog("Pickup CUF Erorr 505", 0, true);
                                                return (505);
                                            }

                                            ifAnyActualRuns = true;
                                            int result = await cufp.Process();
                                            if (result != 0)
                                            {
                                                continuchain = false;
                                                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog($"Process Error code {result}", 0, true);
                                                break;
                                            }
                                            Codex365Db.Codex.Main.DRADEVOSummary DRADEVOSummaryrow = await db._DRADEVOSummary.Where(d => d.Id == 0).FirstOrDefaultAsync();
                                            _last_updateDRADEVO = DRADEVOSummaryrow.LastUpdate.ToString().ToLower().Trim();
                                            msz = $" {updates.FileName} Processing done with code {result}";
                                            Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(msz, 0, true);
                                        }
                                    }

                                    if (updates.UpdateOnQuantity > srow.MainQuantity)
                                    {
                                        Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog($" Missing Updates DRADEVO {srow.MainQuantity}-{updates.UpdateOnQuantity} ", 0, true);
                                        MissingUpdates = true;
                                        break;
                                    }

                                }
                            }
                        }
                    }

                    // A commit needs every group to have finished without a failure, at least one
                    // file to have actually run, and no gap in the sequence.
                    if (continuchain == true && ifAnyActualRuns == true && MissingUpdates == false)
                    {
                        transactionThree.Commit();
                        Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(" " + Path.GetFileName(_packagefile) + " Processing Done", 1, true);
				        // The package leaves the update queue only here, after a commit; every
				        // rollback path leaves it where it is.
				        CodexLocalUpdateServices.ApplicationState.Codex365UpdatesQue.state.Remove(_packagefile);
			        }
                    else
                    {
                        // Rollback codes: -10 whenever any file ran, otherwise 1 when there was no
                        // gap and 1111 when there was one.
                        transactionThree.Rollback();
                        if (ifAnyActualRuns == true)
                        {
                            Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(" " + Path.GetFileName(_packagefile) + " Update Rollbacked !!!", 1, true);
                            return (-10);
                        }
                        else
                        {
                            // With no runs and no gap, every item was already in the trace or was
                            // skipped, so the package is reported as already present.
                            if (ifAnyActualRuns == false && MissingUpdates == false)
                            {
                                Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(" " + Path.GetFileName(_packagefile) + " Already in DB", 1, true);
                                return (1);
                            }
                            else
                            {
                                if (MissingUpdates == true)
                                {
                                    Codex.Codex365.ApplicationState.CodexLUSApplicationLogger.logger.WriteInLog(" " + Path.GetFileName(_packagefile) + " Not In Update Order ", 1, true);
                                    return (1111);
                                }
                            }
                        }

                    }
                }
            }

            // Reached only after a commit, because every rollback branch above returns its own
            // code.
            return (0);
        }

        /// <summary>
        /// Removes the whole per-instance extraction folder. An error, such as the folder never
        /// having been created because extraction did not run, is logged through Serilog and not
        /// rethrown.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // The recursive flag also deletes the "db" subfolder and every extracted update
                // file.
                System.IO.Directory.Delete(_TemporaryDirectory, true);
            }
            catch (Exception ex)
            {
                Log.Write(Serilog.Events.LogEventLevel.Error, "Codex 365 Update Dispose Folder : " + ex.Message);
            }
        }
    }

}
