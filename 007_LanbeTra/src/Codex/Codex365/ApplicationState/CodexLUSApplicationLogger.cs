/*
 * Keeps one process-wide logger that appends timestamped lines to a full update log file in the
 * configured logs directory. The directory and file are created on first access to the logger
 * property. Each WriteInLog call writes one line to disk and, when its level is above zero, also
 * keeps that line in the in-memory CurrentLog list. One lock serialises both the file append and
 * the list add.
 */
namespace Codex.Codex365.ApplicationState
{

    using VELROVIK.Codex.Codex365;

    using System.Globalization;

    /// <summary>
    /// Singleton
    /// </summary>
    public class CodexLUSApplicationLogger
    {
        /// <summary>
        /// Volatile so the double-checked lock in the logger property never hands out a half-built
        /// instance; syncRoot guards creation, while synclog guards file appends and CurrentLog
        /// adds.
        /// </summary>
        private static volatile CodexLUSApplicationLogger _logger;
        private static object syncRoot = new object();
        private static object synclog = new object();

        private string fullpath_fullLogFilename;

        private readonly string fullLogFilename = "codex365updaterfull.log";

        public List<string> CurrentLog { get; private set; }

        private CodexLUSApplicationLogger()
        {


            CurrentLog = new List<string>();
            if (!Directory.Exists(DirectoryConfiguration.Instance.Codex365LogsDir))
            {
                Directory.CreateDirectory(DirectoryConfiguration.Instance.Codex365LogsDir);
            }

            fullpath_fullLogFilename = Path.Combine(DirectoryConfiguration.Instance.Codex365LogsDir, fullLogFilename);



            if (!File.Exists(fullpath_fullLogFilename))
            {
                File.WriteAllText(fullpath_fullLogFilename, "Update Log");
            }


        }

        public static CodexLUSApplicationLogger logger
        {
            get
            {
                if (_logger == null)
                {
                    lock (syncRoot)
                    {
                        if (_logger == null)
                        {
                            _logger = new CodexLUSApplicationLogger();
                        }
                    }
                }
                return _logger;
            }
        }

        public void WriteInLog(string str, int logLevel = 0, bool formating = true)
        {

            string my_s = "";

            if (formating)
            {
                DateTime numD = DateTime.Now;
                numD = numD.ToUniversalTime();
                // Sortable pattern yyyy-MM-ddTHH:mm:ss taken in UTC, with no fractional seconds
                // and no zone suffix.
                my_s = numD.ToString("s", CultureInfo.InvariantCulture);
            }

            // With formatting off the line starts with a single space, and a trailing space is
            // added in both cases.
            my_s = my_s + " " + str + " ";


            List<string> ll = new List<string>();

            ll.Add(my_s);

            // Errors from the file append are swallowed, so a failed write neither throws to the
            // caller nor stops the in-memory copy below.
            try
            {

                lock (synclog)
                {

                    File.AppendAllLines(fullpath_fullLogFilename, ll);
                }

            }
            catch { }

            if (logLevel > 0)
            {
                lock (synclog)
                {
                    CurrentLog.Add(my_s);
                }
            }

        }
    }
}
