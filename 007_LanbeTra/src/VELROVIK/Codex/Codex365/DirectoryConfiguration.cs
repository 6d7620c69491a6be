/*
 * Builds the folder layout the application uses and exposes it through a lazily created singleton.
 * The first read of Instance creates the object and runs load, which records the executable's
 * folder, creates a new temporary folder, asks IdentifyCodexProductType which license type the
 * file next to the executable validates as, and creates a folder named after that type under
 * codex365 in the common documents folder, with settings, logs and update cache folders beneath
 * it.
 */
using VELROVIK.Codex.Codex365;
using VELROVIK.Codex.Codex365.License;
using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Cryptography;
using System;
using System.IO;
using System.Reflection;

namespace VELROVIK.Codex.Codex365
{
    public class DirectoryConfiguration
    {
        public string CodexCurrentDirectory { get; private set; }
        public string TemporaryDir { get; private set; }
        public string Codex365UpdateDirectory { get; private set; }
        public string Codex365UpdateBinDirectory { get; private set; }
        public string Codex365LogsDir { get; private set; }

        public string Codex365PrivateSettingsDir { get; private set; }

        public string Codex365DataDir { get; private set; }

        /// <summary>
        /// Stays null until the first read of Instance, which creates it and runs load once.
        /// </summary>
        private static DirectoryConfiguration instance;
        public static DirectoryConfiguration Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DirectoryConfiguration();
                    instance.load();
                }

                return instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        private DirectoryConfiguration()
        {

        }

        /// <summary>
        /// Looks for 365.CodexLicense beside the executing assembly and tries the internal,
        /// workstation and server license types in that order; a later match overwrites an earlier
        /// one, so a file that validates as several types gives server over workstation over
        /// internal. It returns x when the file is missing or no type validates.
        /// </summary>
        public string IdentifyCodexProductType()
        {
            string pt = "x";

            string _licenseFullFilename =
                Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "365.CodexLicense");

            Codex365LicenseValidator validator = new Codex365LicenseValidator();

            if (File.Exists(_licenseFullFilename))
            {
                if (validator.ValidateLicense(
                    _licenseFullFilename,
                    new Codex365InternalLicense()))
                {
                    pt = "internal";
                }

                if (validator.ValidateLicense(
                    _licenseFullFilename,
                    new Codex365WorkstationLicense()))
                {
                    pt = "workstation";
                }

                if (validator.ValidateLicense(
                    _licenseFullFilename,
                    new Codex365ServerLicense()))
                {
                    pt = "server";
                }
            }


            return pt;
        }

        public void load()
        {
            CodexCurrentDirectory = Assembly.GetExecutingAssembly().Location;
            // Keeps only the folder part of the executing assembly's path.
            CodexCurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            TemporaryDir = Environment.GetEnvironmentVariable("TEMP");
            // Appending the current tick count gives a new subfolder of TEMP on each load instead
            // of reusing an existing one.
            TemporaryDir = TemporaryDir + "\\" + DateTime.Now.Ticks;


            if (!Directory.Exists(TemporaryDir))
            {
                Directory.CreateDirectory(TemporaryDir);
            }

            // C:\Users\Public\Documents\codex365
            string directory = Environment.GetFolderPath(
                Environment.SpecialFolder.CommonDocuments) + "\\codex365";

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // C:\Users\Public\Documents\codex365\<product type>
            string pt = IdentifyCodexProductType();

            // Unlike Codex365LicenseFileManager, whose settings folder sits directly under
            // codex365, these folders sit one level deeper under the product type, so an unmatched
            // license ends up under codex365\x.
            directory = directory + "\\" + pt;
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // C:\Users\Public\Documents\codex365\<product type>\settings
            Codex365PrivateSettingsDir = directory + "\\settings";
            if (!Directory.Exists(Codex365PrivateSettingsDir))
            {
                Directory.CreateDirectory(Codex365PrivateSettingsDir);
            }

            // C:\Users\Public\Documents\codex365\<product type>\logs
            Codex365LogsDir = directory + "\\logs";
            if (!Directory.Exists(Codex365LogsDir))
            {
                Directory.CreateDirectory(Codex365LogsDir);
            }

            // C:\Users\Public\Documents\codex365\<product type>\updatecashe
            Codex365UpdateDirectory = directory + "\\updatecashe";
            if (!Directory.Exists(Codex365UpdateDirectory))
            {
                Directory.CreateDirectory(Codex365UpdateDirectory);
            }

            // C:\Users\Public\Documents\codex365\<product type>\updatecashe\bin
            Codex365UpdateBinDirectory = directory + "\\updatecashe\\bin";
            // The bin folder sits inside the update cache folder created just above.
            if (!Directory.Exists(Codex365UpdateBinDirectory))
            {
                Directory.CreateDirectory(Codex365UpdateBinDirectory);
            }

        }
    }
}
