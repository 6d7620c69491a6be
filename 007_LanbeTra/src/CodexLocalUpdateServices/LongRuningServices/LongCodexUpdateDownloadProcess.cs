/*
 * Runs as a hosted background loop that keeps a local Codex365 database up to date from update
 * packages. Each round first waits for activation and license reading, then either collects
 * package files already placed in the update directory (offline right) or asks the update server
 * for a package list, downloads each package through a chain of regional mirrors and checks its
 * size and SHA-256/SHA-512 hashes. Every ready package goes into the shared Codex365UpdatesQue
 * with its password or key, and do_Update_Sequence processes the queue in order, moving applied
 * files to the bin directory. Progress is written to the application log and pushed to all SignalR
 * hub clients, while shared flags in CodexLUSApplicationState mark when downloading or processing
 * is running.
 */
using CodexLocalUpdateServices.ApplicationState;
using CodexLocalUpdateServices.DataAccess.Updater;
using Codex.Codex365.ApplicationState;
using VELROVIK.Codex.Codex365.AppStateManagement;
using VELROVIK.Codex.Codex365.CodexServer.WebClient;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Hosting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.Intrinsics.X86;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using CodexLocalUpdateServices.LongRuningServices.Hub;
using VELROVIK.Codex.Codex365;
using LanbeTra.License;
using LanbeTra.Services;
using LanbeTra.Network;
using Calnero.Database;


namespace CodexLocalUpdateServices.LongRuningServices
{
    /// <summary>
    /// A single long-lived service instance owns one HttpClient and one private temporary folder
    /// for partial downloads, and keeps the last fetched package list in a field between rounds.
    /// </summary>
    public class LongCodexUpdateDownloadProcess : BackgroundService
    {
        /// <summary>
        /// Tells ExecuteAsync how to go on after a download pass: continuation means wait
        /// DELAY_NextTry and start a new round without processing; none means fall through and
        /// process whatever is queued.
        /// </summary>
        private enum do_DownloadUpdatesResult
        {
            continuation,
            none
        }

        /// <summary>
        /// Shared by every download; ExecuteAsync disposes it and builds a new one with a fresh
        /// handler when a DNS refresh is forced.
        /// </summary>
        private HttpClient client;
        /// <summary>
        /// Per-instance scratch folder for files while they download, always ending with a
        /// backslash.
        /// </summary>
        protected string _TemporaryDirectory;
        readonly IHubContext<CodexUpdateProcessHub, ICodexUpdateProcessHub> _codeUpdateProcessHub;

        readonly IDBConfiguration _dbConfiguration;
        /// <summary>
        /// Package list from the last server reply, sorted by Begin before it is walked.
        /// </summary>
        List<Codex365PublicUpdateInfo> _update_list;
        DateTime _dns_refresh_couner;

        /// <summary>
        /// Sets up the HTTP client, the hub context used for status broadcasts and a new temporary
        /// folder under the system temp path.
        /// </summary>
        public LongCodexUpdateDownloadProcess(IHubContext<CodexUpdateProcessHub, ICodexUpdateProcessHub> codeUpdateProcessHub, 
            IDBConfiguration dbConfiguration)
        {
            client = new HttpClient(Codex365SocketsHttpHandler.GetHadler());
            _codeUpdateProcessHub = codeUpdateProcessHub;

            // Builds the folder as temp path, then the current tick count, then a backslash; a
            // temp path of C:\Temp\ and a tick count of 100 give C:\Temp\100\, so two instances
            // started at different moments never share a folder.
            _TemporaryDirectory = System.IO.Path.GetTempPath();
            if (!_TemporaryDirectory.EndsWith("\\")) _TemporaryDirectory += "\\";
            _TemporaryDirectory = _TemporaryDirectory + DateTime.Now.Ticks.ToString() + "\\";
            // Created right away so FileDownload can write into it without checking again.
            if (!Directory.Exists(_TemporaryDirectory)) Directory.CreateDirectory(_TemporaryDirectory);

            _dbConfiguration = dbConfiguration;

        }


        /// <summary>
        /// Hashes the whole file and returns the digest as upper-case hexadecimal with the dashes
        /// from BitConverter removed, so a SHA-256 digest gives 64 characters.
        /// </summary>
        private string CalcualteHash256(string filename)
        {
            using (var sha256 = SHA256.Create())
            {
                using (var stream = File.OpenRead(filename))
                {
                    var hash = sha256.ComputeHash(stream);
                    return BitConverter.ToString(hash).Replace("-", "");
                }
            }
        }

        /// <summary>
        /// Same as the SHA-256 helper but with SHA-512, giving 128 hexadecimal characters; both are
        /// read from disk again in full for each check.
        /// </summary>
        private string CalcualteHash512(string filename)
        {
            using (var sha512 = SHA512.Create())
            {
                using (var stream = File.OpenRead(filename))
                {
                    var hash = sha512.ComputeHash(stream);
                    return BitConverter.ToString(hash).Replace("-", "");
                }
            }
        }



        /// <summary>
        /// Downloads a link into the temporary folder and returns the local path, or an empty
        /// string when the name is not a package name or the transfer throws.
        /// </summary>
        private async Task<string> FileDownload(string hreflink)
        {
            string _filename = "";
            Uri uri = new Uri(hreflink);
            // File links take the name from the local path and web links from the URL path, so
            // query strings never end up in the file name.
            if (uri.IsFile)
            {
                _filename = Path.GetFileName(uri.LocalPath);
            }
            else
            {
                _filename = Path.GetFileName( new Uri(hreflink).AbsolutePath);
            }
            // Only names ending exactly in codex365update are fetched; anything else returns empty
            // without a request.
            if (!_filename.EndsWith("codex365update")) return "";

            // Picks the first free suffix: with pkg.codex365update_0 already present the loop
            // stops at pkg.codex365update_1, so a leftover from an earlier try is never
            // overwritten.
            int icounter = 0;
            string _tempfile = "";
            do
            {
                _tempfile = Path.Combine(_TemporaryDirectory, _filename + $"_{icounter}");
                icounter++;
            } while (System.IO.File.Exists(_tempfile));

            try
            {
                using (var stream = await client.GetStreamAsync(hreflink))
                {
                    // The local file is created or truncated, shared for reading only, and written
                    // through a 1 MB buffer while the response stream is copied in.
                    using( FileStream fileStream = new FileStream(_tempfile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read, 1*1024*1024))
                    {
                        await stream.CopyToAsync(fileStream);
                    }
                }
                return _tempfile;
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// Accepts a file only when it exists, its length equals size exactly, and both digests
        /// match the expected ones; the cheap length test runs first so a wrong size avoids
        /// hashing.
        /// </summary>
        bool CheckFile(string filename, string hash256, string hash512, int size)
        {
            if (!File.Exists(filename)) return false;

            FileInfo fileinfo = new FileInfo(filename);
            if (fileinfo.Length != size) return false;
            // Both sides are lower-cased and trimmed, so expected hashes given in upper case or
            // with stray spaces still match.
            if (CalcualteHash256(filename).ToLower().Trim() != hash256.ToLower().Trim()) return false;
            if (CalcualteHash512(filename).ToLower().Trim() != hash512.ToLower().Trim()) return false;
            return true;

        }


        /// <summary>
        /// Makes sure a verified copy of one package sits in the update directory, downloading it
        /// from this one link when no copy exists.
        /// </summary>
        async Task<bool> FileDownloadToCasheDirectory(string hreflink, string hash256, string hash512, int size)
        {
            if (hreflink == null) return false;
            // A blank link counts as a failed source so the mirror chain goes on to the next URL.
            if (hreflink.Trim() == "") return false;

            string _filename = "";
            Uri uri = new Uri(hreflink);
            if (uri.IsFile)
            {
                _filename = Path.GetFileName(uri.LocalPath);
            }
            else
            {
                _filename = Path.GetFileName(new Uri(hreflink).AbsolutePath);
            }

            // The cache file is named after the last segment of the link, not after the package
            // name from the server list.
            string _cache_file_name = Path.Combine(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365UpdateDirectory, _filename);

            // An existing cache file is trusted only if it passes CheckFile; a bad copy is deleted
            // and false is returned without downloading, so the next mirror in the chain finds no
            // file and downloads afresh.
            if (File.Exists(_cache_file_name)) 
            {
                if (!CheckFile(_cache_file_name, hash256, hash512, size))
                {
                    try
                    {
                        File.Delete(_cache_file_name);
                    }
                    catch (Exception)
                    {
                        
                    }
                    return false; 
                }
                return true;
            }



            // A download is verified in the temporary folder before it is copied over any cache
            // file, so a damaged transfer never reaches the update directory.
            try
            {
                string x = await FileDownload(hreflink);
                if (x == "") return false;
                if (!CheckFile(x, hash256, hash512, size)) return false;
                System.IO.File.Copy(x, _cache_file_name, true);
                // Failing to remove the temporary copy does not change the result, because the
                // verified cache copy is already in place.
                try
                {
                    File.Delete(x);
                }
                catch (Exception)
                {


                }

                return true;

            }
            catch (Exception)
            {

               return false;
            }



        }


        /// <summary>
        /// Wraps a single mirror attempt: a null or empty link returns false at once, and a success
        /// is logged and broadcast with the link it came from.
        /// </summary>
        async Task<bool> FileDownloadToCasheDirectoryTry(string hreflink, string hash256, string hash512, int size)
        {

            if (hreflink == null) return false;

            bool _result = false;
            if (hreflink != "" && hreflink != null)
            {
                _result = await FileDownloadToCasheDirectory(hreflink, hash256, hash512, size);
                if (_result) await do_LogAndSignal("From " + hreflink + " ");
                if (_result) return true;
            }
            return _result;
        }

        /// <summary>
        /// Tries the package's nine mirror URLs in an order set by priorityRegion, stopping at the
        /// first one whose file passes the size and hash checks.
        /// </summary>
        async Task<bool> FileDownloadToCasheDirectory(Codex365PublicUpdateInfo item)
        {
            // Region 0 tries the GE links first, then US, then EU, each group in the order 1, 2,
            // 3.
            if (CodexLUSApplicationState.state.priorityRegion == 0)
            {
                bool _result = await FileDownloadToCasheDirectoryTry(item.URL_GE1, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_GE2, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_GE3, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;

                _result = await FileDownloadToCasheDirectoryTry(item.URL_US1, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_US2, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_US3, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;

                _result = await FileDownloadToCasheDirectoryTry(item.URL_EU1, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_EU2, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_EU3, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;

                return false;

            }



            // Region 1 tries US first, then EU, then GE.
            if (CodexLUSApplicationState.state.priorityRegion == 1)
            {
                bool _result = await FileDownloadToCasheDirectoryTry(item.URL_US1, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_US2, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_US3, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;

                _result = await FileDownloadToCasheDirectoryTry(item.URL_EU1, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_EU2, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_EU3, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;


                _result = await FileDownloadToCasheDirectoryTry(item.URL_GE1, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_GE2, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_GE3, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;

                return false;

            }


            // Region 2 tries EU first, then US, then GE.
            if (CodexLUSApplicationState.state.priorityRegion == 2)
            {
                bool _result = await FileDownloadToCasheDirectoryTry(item.URL_EU1, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_EU2, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_EU3, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;

                _result = await FileDownloadToCasheDirectoryTry(item.URL_US1, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_US2, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_US3, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;


                _result = await FileDownloadToCasheDirectoryTry(item.URL_GE1, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_GE2, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;
                _result = await FileDownloadToCasheDirectoryTry(item.URL_GE3, item.Hash_SHA256, item.Hash_SHA512, item.Size);
                if (_result) return true;

                return false;
            }

            // Any other priorityRegion value tries no mirror at all and reports failure.
            return false;

        }


        /// <summary>
        /// Asks the update server for the decryption key of one package, identified by the license
        /// key and the three machine ids; callers treat a null reply as a failed call.
        /// </summary>
        private async Task<CodexUpdateEncryptionKeyModel?> CallPassword(string packageid)
        {
            

            var pdata = await Codex365UpdateServerCallers.instance.GetCodexUpdateKey(
                        CodexLUSApplicationState.state.Codexkey,
                        CodexLUSApplicationState.state.MachineId1,
                        CodexLUSApplicationState.state.MachineId2,
                        CodexLUSApplicationState.state.MachineId3,
                        packageid);

            return pdata;
        }

        /// <summary>
        /// Asks the server for the packages needed from the current DBState on; the result may be
        /// null, which do_DownloadUpdates handles separately.
        /// </summary>
        private async Task<List<Codex365PublicUpdateInfo>?> CallForFileList()
        {

            var _update_list = await Codex365UpdateServerCallers.instance.GetUpdateList(CodexLUSApplicationState.state.DBState);
            return _update_list;
        }

        /// <summary>
        /// Asks the server for its current database stage, whose CodexDocumentQuantity is compared
        /// with the local DBState to decide whether anything is new.
        /// </summary>
        private async Task<Codex365DatabaseStageViewModel?> CallDBStage()
        {
            var dbstageinfo = await Codex365UpdateServerCallers.instance.GetCodex365CurrentDatabaseStageInfoAsync();
            return dbstageinfo;
            
        }

        /// <summary>
        /// Accepts a bare package file name only when it is at least 24 characters long, starts
        /// with c365[, l365[ or i365[ in any case, ends with .codex365update and carries a start
        /// number of at least since before the first dash.
        /// </summary>
        private bool FilterFileName(string filename, int since)
        {
            if (filename == null) return false;
            if (filename.Trim() == "") return false;
            // For example c365[120-130].codex365update is 28 characters long and passes this test.
            if (filename.Length < 24) return false;
            if (!filename.ToLower().StartsWith("c365[")
                && !filename.ToLower().StartsWith("l365[")
                && !filename.ToLower().StartsWith("i365["))
                return false;
            if (!filename.ToLower().EndsWith(".codex365update")) return false;
            int iDashPosition = filename.IndexOf("-");
            if (iDashPosition == -1) return false;
            // A dash before index 6 would leave no digits after the five-character prefix.
            if (iDashPosition < 6) return false;

            // All three prefixes are five characters long, so digits always begin at index 5; in
            // c365[120-130].codex365update the dash is at index 8, Substring(5, 3) gives 120, and
            // the name passes only when since is 120 or less.
            string myS = filename.Substring("c365[".Length, iDashPosition - "c365[".Length);
            int myVal = 0;
            if (!int.TryParse(myS, out myVal)) return false;
            if (myVal < since) return false;





            return true;
        }

        /// <summary>
        /// Sort key for package names: the number between the prefix and the first dash, or
        /// int.MaxValue when there is none, so malformed names sort after all numbered ones.
        /// </summary>
        private static int GetStartNumber(string filename)
        {
            int iDashPosition = filename.IndexOf("-");
            int myVal = 0;
            // For example i365[7-9].codex365update gives 7, while notes.codex365update has its
            // dash check fail and sorts last.
            if (iDashPosition < 6 || !int.TryParse(filename.Substring("c365[".Length, iDashPosition - "c365[".Length), out myVal)) return int.MaxValue;
            return myVal;
        }

        /// <summary>
        /// Lists offline package names in the update directory that pass the name filter. Names are
        /// returned without path, sorted by start number, so they are applied in numeric order. A
        /// null since means 0, which accepts every well-formed name.
        /// </summary>
        private List<string> GetUpdateFilenames(int? since)
        {
            // Only files whose extension matches codex365update are listed here; other files in
            // the directory are left to Get_NON_UpdateFilenames.
            string[] Files = Directory.GetFiles(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365UpdateDirectory, "*.codex365update");
            List<string>
                FileList = new List<string>(Files);
            List<string>
                FileList_New = new List<string>();
            // Names with the same start number are ordered by the ordinal comparison of the full
            // path, which keeps the order stable from run to run.
            FileList = FileList.OrderBy(q => GetStartNumber(Path.GetFileName(q))).ThenBy(q => q, StringComparer.Ordinal).ToList();
            int _since = since ?? 0;

            foreach (string file in FileList)
            {

                if (FilterFileName(Path.GetFileName(file), _since))
                {
                    FileList_New.Add(Path.GetFileName(file));
                }

            }



            return FileList_New;
        }


        /// <summary>
        /// Returns every file name in the update directory that GetUpdateFilenames would not return
        /// for the same since: packages below since, malformed package names and files with any
        /// other extension.
        /// </summary>
        private List<string> Get_NON_UpdateFilenames(int? since)
        {
            string[] Files = Directory.GetFiles(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365UpdateDirectory, "*.*");
            List<string>
                FileList = new List<string>(Files);
            List<string>
                FileList_New = new List<string>();

            // Bare names are compared because GetUpdateFilenames returns names without a path;
            // List.Contains compares them case-sensitively.
            FileList = FileList.Select(s => Path.GetFileName(s)).ToList();
            List<string>
                Update_FileList = GetUpdateFilenames(since);

            foreach (string file in FileList)
            {

                if (!Update_FileList.Contains(file))
                {
                    FileList_New.Add(file);
                }

            }

            return FileList_New;
        }



        /// <summary>
        /// Refreshes DBState from the MainQuantity of the summary row with Id 0, using a read-only
        /// connection.
        /// </summary>
        private async Task UpdateDbState()
        {

            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration.GetCodex365_ConnectionString_ReadOnly()))
            {
                int _dbstates = 0;
                try
                {

                    var summaries = await db._CodexSummary.Where(s => s.Id == 0).FirstOrDefaultAsync();
                    // A missing row or a failed query both give 0.
                    if (summaries == null)
                    {
                        _dbstates = 0;
                    }
                    else
                    {

                        _dbstates = summaries.MainQuantity;
                    }

                }
                catch (Exception)
                {
                    _dbstates = 0;
                }

                // A 0 result leaves the previous DBState in place, so a database that cannot be
                // read does not reset the update position to the start.
                if (_dbstates != 0)
                {
                    CodexLUSApplicationState.state.DBState = _dbstates;
                }

            }



        }

        /// <summary>
        /// Writes the message to the application log and pushes it with its code to every connected
        /// hub client; code 0 is used for normal progress and -1 or -2 for errors.
        /// </summary>
        private async Task do_LogAndSignal(string str, int code = 0)
        {
            CodexLUSApplicationLogger.logger.WriteInLog(str, 1, true);

            await _codeUpdateProcessHub.Clients.All.ShowUpdateStatus(new CodexSignalRMessage()
            {
                Message = str,
                code = code
            }
                );


        }

        /// <summary>
        /// Broadcasts to every hub client like do_LogAndSignal but writes nothing to the log.
        /// </summary>
        private async Task do_Signal(string str, int code = 0)
        {
          

            await _codeUpdateProcessHub.Clients.All.ShowUpdateStatus(new CodexSignalRMessage()
            {
                Message = str,
                code = code
            }
                );


        }

        /// <summary>
        /// Offline path: queues every package in the update directory whose start number is at
        /// least the current DBState, then moves all remaining files out to the bin directory.
        /// </summary>
        private async Task do_OfflineUpdateList()
        {
            // Raised for the whole pass and lowered only at the end; ExecuteAsync then sets it
            // again itself before processing the queue.
            CodexLUSApplicationState.state.isUpdateProcessRunning = true;

            // DBState has to be current before the filter runs, since it sets the smallest start
            // number that is queued.
            await UpdateDbState();

            List<string> Updatefiles = GetUpdateFilenames(CodexLUSApplicationState.state.DBState);
            // The queue is rebuilt from scratch each pass, so a package that has been moved away
            // is not queued again.
            Codex365UpdatesQue.state.ClearUpdateQue();
            foreach (string file in Updatefiles)
            {
                UpdateQueItem item = new UpdateQueItem();
                item.updatePackageFileName = Path.Combine(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365UpdateDirectory, file);
                item.updatePackagePassword = "";
                // Offline items carry no password; do_Update_Sequence uses the license key for
                // them when the offline right is set.
                item.offlinemode = true;
                Codex365UpdatesQue.state.AddUpdateTo(item);
            }




            // Files already applied, malformed names and other files are moved to the bin
            // directory so later passes do not see them again.
            List<string> NEW_Files = Get_NON_UpdateFilenames(CodexLUSApplicationState.state.DBState);
            foreach (string file in NEW_Files)
            {
                string source = Path.Combine(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365UpdateDirectory, file);
                string destination = Path.Combine(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365UpdateBinDirectory, file);
                try
                {
                    // The destination is removed first and the source only after a successful
                    // copy; a failure on one file is skipped and the loop goes on to the next.
                    if (System.IO.File.Exists(destination))
                    {
                        System.IO.File.Delete(destination);
                    }
                    System.IO.File.Copy(source, destination, true);

                    if (System.IO.File.Exists(source))
                    {
                        System.IO.File.Delete(source);
                    }


                }
                catch 
                {
                    
                }

            }



            CodexLUSApplicationState.state.isUpdateProcessRunning = false;
        }


        /// <summary>
        /// Online path for one round: compares local and server stages, fetches the package list,
        /// makes sure each package is in the update directory and verified, fetches its key and
        /// queues it.
        /// </summary>
        private async Task<do_DownloadUpdatesResult> do_DownloadUpdates()
        {
            CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning = true;
            CodexLUSApplicationState.state.isUpdateProcessRunning = true;

            
            

            // The local position has to be fresh before it is compared with the server stage and
            // sent with the list request.
            await UpdateDbState();

            Codex365DatabaseStageViewModel? dbstageinfo;
            try
            {
                dbstageinfo = await CallDBStage();
                // When the local DBState already reaches the server's CodexDocumentQuantity, for
                // example 500 against 500, there is nothing to fetch and the round ends with
                // continuation.
                if (CodexLUSApplicationState.state.DBState >= dbstageinfo.CodexDocumentQuantity)
                {
                    await do_LogAndSignal("No new Updates ");
                    CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                    return do_DownloadUpdatesResult.continuation;
                }


                await do_LogAndSignal("Request Call_For_File_List: ");
                // The list is replaced on every pass; OrderBy by Begin makes packages download and
                // queue in the order they apply.
                _update_list = new List<Codex365PublicUpdateInfo>() ;

                _update_list = await CallForFileList();

                _update_list = _update_list.OrderBy(d => d.Begin).ToList();

                await do_LogAndSignal("Clearing State: ");
                // The queue is cleared only after the list call succeeded, so a failed request
                // leaves earlier queued items in place.
                Codex365UpdatesQue.state.ClearUpdateQue();


                if (_update_list.Count != 0)
                {
                    await do_LogAndSignal("codexResponseStatus 0 ");
                }

            }
            catch (Exception xe)
            {
                await do_LogAndSignal("Can't Connect to Codex Update Server: ", -2);

                await do_LogAndSignal(xe.Message ?? "", -2);
                CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                try
                {
                    // Cancelling the shared DELAY_NextTry token throws TaskCanceledException,
                    // which is swallowed so the wait simply ends early.
                    await Task.Delay(CodexLUSApplicationState.state.DELAY_NextTry, CodexLUSApplicationState.state.DELAY_NextTry_Cancelation_Source.Token);
                }
                catch (TaskCanceledException) { }

                return do_DownloadUpdatesResult.continuation;
            }

            // A null list is reported as an invalid key rather than a connection failure.
            if (_update_list == null)
            {
                await do_LogAndSignal("Your Key is not Valid ", -2);
                try
                {
                    await Task.Delay(CodexLUSApplicationState.state.DELAY_NextTry,
                        CodexLUSApplicationState.state.DELAY_NextTry_Cancelation_Source.Token);
                }
                catch (TaskCanceledException)
                {
                    return do_DownloadUpdatesResult.continuation;
                }
                return do_DownloadUpdatesResult.continuation;
            }
            // Sums the sizes in bytes and reports megabytes to two decimals: 1,572,864 bytes shows
            // as 1.5 MB and 5,242,880 bytes as 5 MB.
            int totalsize = 0;
            foreach (var item in _update_list)
            {
                await do_LogAndSignal("Update to Download " + item.UpdateFileName + 
                    
                    " "+ string.Format(" Size: {0:0.##} MB", item.Size / (1024.0*1024)));

                totalsize += item.Size;
            }
            await do_LogAndSignal("Total to Download " + string.Format(" {0:0.##} MB", totalsize / (1024.0 * 1024)));


            bool downloadError = false;

            // Packages are handled strictly in list order; a package that cannot be obtained stops
            // the loop so later ones are never queued ahead of it.
            foreach (Codex365PublicUpdateInfo item in _update_list)
            {

                CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning = true;


                string source = Path.Combine(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365UpdateDirectory, item.UpdateFileName);

                // A package already in the update directory with the right size and hashes is
                // reused without downloading.
                if (File.Exists(source) && CheckFile(source, item.Hash_SHA256, item.Hash_SHA512, item.Size))
                {
                    await do_LogAndSignal(" Local File Checked " + item.UpdateFileName + " OK ");
                }
                else
                {
                    try
                    {
                        // A stale or damaged copy is removed first so the mirror chain starts with
                        // no cache file; a failed delete is ignored.
                        if (File.Exists(source))
                        {
                            File.Delete(source);
                        }


                    }
                    catch  { }
                    await do_LogAndSignal("Downloading " + item.UpdateFileName + " ... ");

                    var dresult = await FileDownloadToCasheDirectory(item);


                    // When every mirror fails, the error is broadcast with code -1 and the loop
                    // breaks; packages queued before it stay in the queue and the method returns
                    // none, so they are still processed.
                    if (!dresult)
                    {
                        await do_LogAndSignal("Can't Download or Damaged File " + item.UpdateFileName + ". Check your internet connection ", -1);
                        downloadError = true;
                        break;
                    }
                    await do_LogAndSignal(" " + item.UpdateFileName + " Downloaded ");
                }

                UpdateQueItem updateQueItem = new UpdateQueItem();
                updateQueItem.updatePackageFileName = Path.Combine(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365UpdateDirectory, item.UpdateFileName);
               
                // Every package, downloaded or reused, needs a key from the server before it can
                // be queued.
                CodexUpdateEncryptionKeyModel pdata;

               

                try
                {
                    pdata = await CallPassword(item.UpdateIdentificator);
                    if (pdata == null) throw new Exception("null result");
                }
                catch (Exception)
                {
                    await do_LogAndSignal("Can't Connect to Codex Update Server: ", -2);
                    CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning = false;
                    CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                    try
                    {
                        await Task.Delay(CodexLUSApplicationState.state.DELAY_NextTry, 
                            CodexLUSApplicationState.state.DELAY_NextTry_Cancelation_Source.Token);
                    }
                    catch (TaskCanceledException)
                    {
                        return do_DownloadUpdatesResult.continuation;
                    }
                    return do_DownloadUpdatesResult.continuation;
                }
                // A non-zero response status marks the license invalid, stores status -255 with
                // the server message and waits DELAY_NextTry; the item is still queued below with
                // the key field from that reply.
                if (pdata.CodexResponseStatus != 0)
                {
                    await do_LogAndSignal("Your Codex key is not valid: ",-2);
                    if (!String.IsNullOrWhiteSpace(pdata.Message))
                    {
                        await do_LogAndSignal("Message: " + pdata.Message + " ",-2);
                    }
               
                    CodexLUSApplicationState.state.SetUpdateStatusAndMessage(-255, pdata.Message);
                    

                    CodexLUSApplicationState.state.ValidLicense = false;
                    try
                    {
                        await Task.Delay(CodexLUSApplicationState.state.DELAY_NextTry,
                            CodexLUSApplicationState.state.DELAY_NextTry_Cancelation_Source.Token);
                    }
                    catch (TaskCanceledException) { }
                }
                else
                {
                    // A good reply clears the status and marks the license valid again.
                    CodexLUSApplicationState.state.SetUpdateStatusAndMessage(0, "");
                    CodexLUSApplicationState.state.ValidLicense = true;
                }



                updateQueItem.updatePackagePassword = pdata.UpdateEncryptionKey;
                Codex365UpdatesQue.state.AddUpdateTo(updateQueItem);
                // Both flags are lowered after each queued package, and the next iteration raises
                // the downloading flag again.
                CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning = false;
                pdata = null!;
            }



            CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning = false;

            return do_DownloadUpdatesResult.none;
        }





        /// <summary>
        /// Applies the queued packages one after another against the database, then always clears
        /// the queue, whether the run succeeded, stopped early or threw.
        /// </summary>
        private async Task do_Update_Sequence(List<UpdateQueItem> updateQue)
        {
            do
            {
                try
                {
                    // Iterates over a copy, so changes made to the shared queue during processing
                    // do not disturb this loop.
                    foreach (UpdateQueItem update in updateQue.ToList())
                    {
                        CodexLUSApplicationState.state.isUpdateProcessRunning = true;
                        // A missing package file sets status 404 with a message and is skipped;
                        // the rest of the queue still runs.
                        if (!File.Exists(update.updatePackageFileName))
                        {
                            CodexLUSApplicationState.state.SetUpdateStatusAndMessage(404, "ფაილი არ არსებობს");
                            CodexLUSApplicationState.state.isUpdateProcessRunning = true;
                            await do_LogAndSignal(update.updatePackageFileName + " File not found");
                            CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                        }
                        else
                        {
                            string p_password = update.updatePackagePassword;
                            string p_key = "";
                            // With the offline right and an offline item, the package is opened
                            // with the license key and an empty password; every other item uses
                            // the password fetched from the server.
                            if(VELROVIK.Codex.Codex365.AppStateManagement.Codex365ActivationLicenseState.state.OfflineRight && update.offlinemode)
                            {
                                p_password = "";
                                p_key = CodexLUSApplicationState.state.Codexkey;
                            }
                            else
                            {
                                p_password = update.updatePackagePassword;
                            }




                            await do_LogAndSignal("Processing " + Path.GetFileName(update.updatePackageFileName));
                            Codex365UpdatePackageProcessing _procissing = new Codex365UpdatePackageProcessing(
                                _dbConfiguration,
                                update.updatePackageFileName, p_password, p_key);

                            // Result 0 means the package was applied; the processor is disposed
                            // and collections are forced right after, before the next package is
                            // opened.
                            int _result = await _procissing.Process();
                            _procissing.Dispose();
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                            CodexLUSApplicationState.state.isUpdateProcessRunning = false;


                            if (_result == 0)
                            {
                                await do_LogAndSignal(Path.GetFileName(update.updatePackageFileName) + " Done");
                            }
                            CodexSignalRMessage msg = new CodexSignalRMessage();
                            msg.Message = " " + Path.GetFileName(update.updatePackageFileName) + " is done";

                            msg.code = _result;

                            // Only a package that was applied is moved to the bin directory,
                            // replacing any file of the same name; a failed move is ignored and
                            // the file stays where it was.
                            if (_result == 0)
                            {

                                try
                                {
                                    string dest_filename = Path.Combine(VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365UpdateBinDirectory, Path.GetFileName(update.updatePackageFileName));
                                    if (File.Exists(dest_filename)) File.Delete(dest_filename);
                                    if (File.Exists(update.updatePackageFileName)) File.Move(update.updatePackageFileName, dest_filename);
                                }
                                catch {
                                }


                            }

                            if (_result != 0)
                            {
                                // Result -5000 is reported as a disabled key; any other non-zero
                                // result is logged with its number.
                                if (_result == -5000)
                                {
                                    await do_LogAndSignal(Path.GetFileName(update.updatePackageFileName) + " Did not processed");
                                    await do_LogAndSignal("Your key is disabled");
                                }
                                else
                                {
                                    await do_LogAndSignal($"{Path.GetFileName(update.updatePackageFileName)} Did not processed, Error code: {_result}");
                                }

                                // Result 1111 clears the queue and stops processing the remaining
                                // packages of this run.
                                if (_result == 1111)
                                {
                                    Codex365UpdatesQue.state.ClearUpdateQue();
                                    break;
                                }
                                


                            }
                            else
                            {
                                // The completion message with code 0 is pushed only for a package
                                // that was applied.
                                await _codeUpdateProcessHub.Clients.All.ShowUpdateStatus(msg);
                            }

                            CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                        }
                    }
                }
                catch (Exception xe)
                {
                    CodexLUSApplicationLogger.logger.WriteInLog(xe.Message + " " + xe.StackTrace, 1, true);
                    await do_LogAndSignal("Error: " + xe.Message);
                    CodexLUSApplicationState.state.SetUpdateStatusAndMessage(-1, xe.Message);
                    CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                }
                finally
                {
                    // Clearing here means a package that failed is not retried from the queue; it
                    // is queued again only when a later pass discovers it.
                    Codex365UpdatesQue.state.ClearUpdateQue();
                }


                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            } while (false);
        }

        /// <summary>
        /// Main loop of the service: runs rounds until the host asks it to stop, and every step
        /// inside a round can end it early with continue or an exception.
        /// </summary>
        protected override async Task ExecuteAsync(System.Threading.CancellationToken stoppingToken)
        {

            while (!stoppingToken.IsCancellationRequested)
            {


                // With ProductSKU 32 the service clears both flags, reports that auto update is
                // not supported, waits once and leaves the loop for good.
                if(CodexLUSApplicationState.state.ProductSKU == 32)
                {
                    CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning = false;
                    CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                    await do_LogAndSignal("Auto Update Service in not Supported in Internal Version");
                    CodexLUSApplicationState.state.New_DELAY_NextTry_Cancelation_Token();
                    await Task.Delay(CodexLUSApplicationState.state.DELAY_NextTry);
                    break;
                }
            


                try
                {

                    // A forced DNS refresh updates the three service callers and swaps in a new
                    // HttpClient with a new handler, so later downloads use the refreshed
                    // settings.
                    if (CodexLUSApplicationState.state.DNS_Update_Forcing)
                    {
                        await Codex365UpdateServerCallers.instance.UpdateDNS();
                        Codex365GlobalLicenseServiceCaller.instance.UpdateDNS();
                        await Codex.Codex365.ActivationCaller.CodexActivationServiceCaller.instance.UpdateDNS();

                        if (client != null)
                        {
                            try
                            {
                                client.Dispose();
                            }
                            catch (Exception)
                            {
                            }
                        }

                        client = new HttpClient(Codex365SocketsHttpHandler.GetHadler());
                    }





                    // Blocks until a key has been entered; each inner pass waits DELAY_NextTry up
                    // to 100 times, reads the license after every wait and stops early once
                    // ValidLicense is set, and the outer loop then checks the entered-key flag
                    // again.
                    while (VELROVIK.Codex.Codex365.AppStateManagement.Codex365ActivationLicenseState.state.Is_Key_Enetered != true)
                    {
                        await do_LogAndSignal("Product not activated yet. ");
                        {
                            try
                            {
                                int icounter = 0;
                                while (icounter < 100)
                                {
                                    await Task.Delay(CodexLUSApplicationState.state.DELAY_NextTry, CodexLUSApplicationState.state.DELAY_NextTry_Cancelation_Source.Token);
                                    LanbeTra.Program.ReadCodexLicense();
                                    if (CodexLUSApplicationState.state.ValidLicense)
                                    {
                                        await do_LogAndSignal("Product activated");
                                        break;
                                    }
                                    icounter++;
                                }
                            }
                            catch (TaskCanceledException)
                            {
                                CodexLUSApplicationState.state.New_DELAY_NextTry_Cancelation_Token();
                            }
                        }
                    }




                    {
                        // Polls every two seconds for the license reading step to have run; after
                        // the 21st check, about 42 seconds, it logs that it is slow and carries on
                        // anyway.
                        int counter1 = 0;
                        while (VELROVIK.Codex.Codex365.AppStateManagement.Codex365ActivationLicenseState.state.Indicator_is_ReadLicenseInformaiton_Ran == false)
                        {
                            try
                            {
                                await do_LogAndSignal("Reading and Processing License Information ..");
                                counter1++;
                                await Task.Delay(2000);
                                if(counter1 > 20)
                                {
                                    await do_LogAndSignal("Reading and Processing License Information is taking too long ...");
                                    break;
                                }
                            }
                            catch (TaskCanceledException)
                            {

                            }
                        }
                    }


                    // Called before the next step on every round, after the cancellation handling
                    // in the activation wait.
                    CodexLUSApplicationState.state.New_DELAY_NextTry_Cancelation_Token();
                    {
                        int counter2 = 0;
                        // Same bounded two-second poll, this time for a license that has been read
                        // at least once.
                        while (VELROVIK.Codex.Codex365.AppStateManagement.Codex365ActivationLicenseState.state.Is_License_Ever_Read == false)
                        {

                            await do_LogAndSignal("Reading and Processing License Information ...");
                            counter2++;
                            await Task.Delay(2000);
                            if (counter2 > 20)
                            {
                                await do_LogAndSignal("Reading and Processing License Information is taking too long ...");
                                break;
                            }
                        }
                    }


                    // When OnRunNeedToValidate returns less than 7, the round runs automatic
                    // validation, reads the license again, waits DELAY_NextTry, reports failure
                    // when the new value is negative and starts a new round without any update
                    // work.
                    int nvalidate = VELROVIK.Codex.Codex365.AppStateManagement.Codex365ActivationLicenseState.state.OnRunNeedToValidate();

                    if (nvalidate < 7)
                    {
                        await do_LogAndSignal("Validating License ...");
                        LanbeTra.License.AutoUpdateofLicense.CallAutoValidation();
                        Codex365ActivationLicenseState.state.ReadLicenseInformaiton();
                        nvalidate = Codex365ActivationLicenseState.state.OnRunNeedToValidate();
                        await Task.Delay(CodexLUSApplicationState.state.DELAY_NextTry, CodexLUSApplicationState.state.DELAY_NextTry_Cancelation_Source.Token);
                        if (nvalidate < 0) await do_LogAndSignal("Cant Validate the Codex License ...");

                        LanbeTra.Program.ReadCodexLicense();
                        continue;
                    }









                    // When another update or a CUFIO process is marked as running, the round ends
                    // here and the loop starts again from the top.
                    if (CodexLUSApplicationState.state.isUpdateProcessRunning || CodexLUSApplicationState.state.isCUFIOProcessRunning)
                    {
                        continue;
                    }

                    // A special request skips discovery and goes straight to processing whatever
                    // is already in the queue.
                    if (!CodexLUSApplicationState.state.isSpecialRequest)
                    {
                        if (VELROVIK.Codex.Codex365.AppStateManagement.Codex365ActivationLicenseState.state.OfflineRight)
                        {
                            await do_OfflineUpdateList();
                        }
                        else
                        {
                            var result = await do_DownloadUpdates();
                            // A continuation result waits DELAY_NextTry and starts a new round;
                            // none goes on to process the queue built by the download pass.
                            if (result == do_DownloadUpdatesResult.continuation)
                            {
                                CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning = false;
                                await Task.Delay(CodexLUSApplicationState.state.DELAY_NextTry, CodexLUSApplicationState.state.DELAY_NextTry_Cancelation_Source.Token);
                                continue;
                            }
                        }


                    }






                    // The running flag is raised before the queue is read so another process
                    // checking it does not start at the same time.
                    CodexLUSApplicationState.state.isUpdateProcessRunning = true;
                    var updateQue = Codex365UpdatesQue.state.GetUpdateQue();
                    // An empty queue only waits DELAY_NextTry before the next round.
                    if (updateQue.Count == 0)
                    {

                        await Task.Delay(CodexLUSApplicationState.state.DELAY_NextTry, CodexLUSApplicationState.state.DELAY_NextTry_Cancelation_Source.Token);
                        CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                        continue;
                    }




                    await do_Update_Sequence(updateQue);


                    // The special request is served at most once, since it is cleared after the
                    // sequence whether the sequence succeeded or not.
                    CodexLUSApplicationState.state.isSpecialRequest = false;
                    await Task.Delay(CodexLUSApplicationState.state.DELAY_NextTry, CodexLUSApplicationState.state.DELAY_NextTry_Cancelation_Source.Token);
                    CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                }
                catch (Exception xe)
                {
                    // A cancelled wait on the shared token ends the round silently; any other
                    // error is logged and broadcast with code -2, stored as status -1, and both
                    // flags are lowered before the next round.
                    if (xe is not TaskCanceledException)
                    {
                        await do_LogAndSignal("Error: (lu) " + xe.Message + " " + xe.StackTrace, -2);

                        CodexLUSApplicationState.state.SetUpdateStatusAndMessage(-1, xe.Message);

                        CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                        CodexLUSApplicationState.state.isUpdateDownloadingProcessRunning = false;

                    }
                    CodexLUSApplicationState.state.isUpdateProcessRunning = false;
                }

            }
        }
    }
}
