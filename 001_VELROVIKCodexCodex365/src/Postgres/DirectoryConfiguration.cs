/*
 * Lazily creates one shared instance under a lock with a double null check. On creation it records
 * the process's current directory, which the configuration classes use as the folder for their
 * JSON files. It also creates a new folder under %TEMP% named after the current DateTime ticks.
 */
using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Codex365.WindowsServices;
using System;

namespace VELROVIK.Codex.Codex365.Postgres
{
    public sealed class DirectoryConfiguration
    {

        /// <summary>
        /// Volatile, so a thread that skips the lock sees the fully constructed instance.
        /// </summary>
        private static volatile DirectoryConfiguration instance;
        private static object syncRoot = new Object();

        private string _tempDirectory, _currentDirectory;
  
        private DirectoryConfiguration()
        {
            DefaultValues();
        }
        public static DirectoryConfiguration Instance
        {
            get
            {
              
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new DirectoryConfiguration();
                    }
                }
                return instance;
            }
        }

        private void DefaultValues()
        {
            

           var saveDir = Environment.CurrentDirectory;
           _currentDirectory = Environment.CurrentDirectory;
            // Path.Combine throws ArgumentNullException if TEMP is not set.
            var tdir = Environment.GetEnvironmentVariable("TEMP");
            tdir = System.IO.Path.Combine(tdir, DateTime.Now.Ticks.ToString());
            if (!System.IO.Directory.Exists(tdir))
            {
                System.IO.Directory.CreateDirectory(tdir);
            }
            _tempDirectory = tdir;
            
            System.IO.Directory.SetCurrentDirectory(saveDir);
        }

        public string CodexCurrentDirectory { get { return _currentDirectory; } }

    }



}
