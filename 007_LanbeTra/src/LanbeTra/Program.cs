/*
 * Starts the program as a Windows-service web host and prepares the licensing state the host
 * depends on. Main loads the directory configuration and installs the release logger. It returns
 * exit code 1 when the 365.CodexLicense file is missing beside the executable. Otherwise it
 * classifies that file into a product type, reads the DNS-policy settings, checks for the
 * mode-specific license file, and then builds and runs the host. Product type and license validity
 * are not returned but written into shared static state objects, and ReadCodexLicense, called from
 * Startup.Configure, writes the final validity flag. Two logger setups and two host builders
 * exist, and Main uses the release variants.
 */
using VELROVIK.Codex.Codex365.CodexServer.WebClient;
using CodexDataServices.Configuration;
using CodexLocalUpdateServices.DNSPolicy;
using Calnero.CodexLicense;
using VELROVIK.Codex.Codex365;
using VELROVIK.Codex.Codex365.License;
using VELROVIK.Codex.Codex365.PlatformConfiguration;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Serilog;
using Serilog.Exceptions;
using System.Reflection;
using System.Text;
using Codex.Codex365.ApplicationState;
using VELROVIK.Codex.Codex365.AppStateManagement;


namespace LanbeTra
{
    public class Program
    {
        /// <summary>
        /// Configures Serilog with a console sink plus one JSON file per level. Each file
        /// sub-logger accepts only events of exactly its own level, so a Warning event, for
        /// example, reaches the console and the warning file but no other file. Before the logger
        /// is replaced, the global servers file is read and the update endpoints are configured.
        /// </summary>
        public static async Task DebugLogger(string[] args)
        {
            // Log information for the console and file 
            string logPath = VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365LogsDir;

            var licenseConfiguration = new CodexGlobalServersConfigurationFile();
            licenseConfiguration.ReadInfo();

            // Endpoints are configured only when the file supplies a live update URI; otherwise
            // the update callers are left untouched.
            if (licenseConfiguration.content.LiveUpdateServiceUri != null)
            {
                await Codex365UpdateServerCallers.instance.ConfigureEndPionts(licenseConfiguration.content.LiveUpdateServiceUri);
            }

            // The Debug minimum drops Verbose events before any sink sees them. Each file is
            // capped at 1024 * 1024 * 1024 = 1,073,741,824 bytes and is not rolled by time. The
            // Information file uses the relative path "Logs\\codex365info.txt", resolved against
            // the working directory, while the other level files go under logPath.
            Serilog.Log.Logger = new LoggerConfiguration()
                          .Enrich.FromLogContext()
                          .Enrich.WithExceptionDetails()
                          .MinimumLevel.Debug()
                          .WriteTo.Console(restrictedToMinimumLevel: Serilog.Events.LogEventLevel.Verbose, outputTemplate: "{NewLine}{Timestamp:HH:mm:ss} [{Level}] ({CorrelationToken}) {Message}{NewLine}{Exception}")
                          .WriteTo.Logger(l => l
                   .Filter.ByIncludingOnly(e => e.Level == Serilog.Events.LogEventLevel.Information)
                  .WriteTo.File(new Serilog.Formatting.Json.JsonFormatter(null, false, null),
                   "Logs\\codex365info.txt"
                   , rollingInterval: RollingInterval.Infinite,
                   fileSizeLimitBytes: 1024 * 1024 * 1024, retainedFileCountLimit: 31)
             )
            .WriteTo.Logger(l => l
                   .Filter.ByIncludingOnly(e => e.Level == Serilog.Events.LogEventLevel.Debug)
                  .WriteTo.File(new Serilog.Formatting.Json.JsonFormatter(null, false, null), System.IO.Path.Combine(logPath,
                   "codex365debug.txt"), rollingInterval: RollingInterval.Infinite, fileSizeLimitBytes: 1024 * 1024 * 1024, retainedFileCountLimit: 31)
             )
             .WriteTo.Logger(l => l
                   .Filter.ByIncludingOnly(e => e.Level == Serilog.Events.LogEventLevel.Warning)
                  .WriteTo.File(new Serilog.Formatting.Json.JsonFormatter(null, false, null), System.IO.Path.Combine(logPath,
                   "codexr365warning.txt"), rollingInterval: RollingInterval.Infinite, fileSizeLimitBytes: 1024 * 1024 * 1024, retainedFileCountLimit: 31)
             )
              .WriteTo.Logger(l => l
                   .Filter.ByIncludingOnly(e => e.Level == Serilog.Events.LogEventLevel.Error)
                  .WriteTo.File(new Serilog.Formatting.Json.JsonFormatter(null, false, null), System.IO.Path.Combine(logPath,
                   "codexr365error.txt"), rollingInterval: RollingInterval.Infinite, fileSizeLimitBytes: 1024 * 1024 * 1024, retainedFileCountLimit: 31)
             )
             .WriteTo.Logger(l => l
                   .Filter.ByIncludingOnly(e => e.Level == Serilog.Events.LogEventLevel.Fatal)
                  .WriteTo.File(new Serilog.Formatting.Json.JsonFormatter(null, false, null), System.IO.Path.Combine(logPath,
                   "codexr365fatal.txt"), rollingInterval: RollingInterval.Infinite, fileSizeLimitBytes: 1024 * 1024 * 1024, retainedFileCountLimit: 31)
             )
            .CreateLogger();

        }


        /// <summary>
        /// Release logging writes one plain-text file in the logs directory at Information and
        /// above. Framework output is reduced by raising sources under "Microsoft" to Warning and
        /// those under "System" to Error. Like DebugLogger, it configures the update endpoints from
        /// the global servers file before replacing the logger.
        /// </summary>
        public static async Task RelaseLogger(string[] args)
        {
            // Log information for the console and file 
            string logPath = VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.Codex365LogsDir;


            var licenseConfiguration = new CodexGlobalServersConfigurationFile();
            licenseConfiguration.ReadInfo();

            if (licenseConfiguration.content.LiveUpdateServiceUri != null)
            {
                await Codex365UpdateServerCallers.instance.ConfigureEndPionts(licenseConfiguration.content.LiveUpdateServiceUri);
            }

            Serilog.Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Override("Microsoft", Serilog.Events.LogEventLevel.Warning)
                .MinimumLevel.Override("System", Serilog.Events.LogEventLevel.Error)
                .MinimumLevel.Information()
                .WriteTo.File(Path.Combine(DirectoryConfiguration.Instance.Codex365LogsDir, "CodexDataServicelog.txt"),
    outputTemplate: "{NewLine}{Timestamp:HH:mm:ss} [{Level}] ({CorrelationToken}) {Message}{NewLine}{Exception}",
    rollingInterval: RollingInterval.Infinite, fileSizeLimitBytes: 1024 * 1024 * 1024, retainedFileCountLimit: 31)
                .CreateLogger();
        }

        /// <summary>
        /// Maps the runtime configuration mode to the license file name in the settings folder, and
        /// any other mode yields an empty string. With an empty name, Path.Combine in Main returns
        /// the settings directory itself. File.Exists is false for a directory, so the program is
        /// then treated as not activated.
        /// </summary>
        static string GetLicenseFileName()
        {
            string licenseFileName = "";
            if (VELROVIK.Codex.Codex365.CodexRuntimePolicy.ConfigurationMode == CodexRuntimeConfigurationMode.LicenseFileWorkstation)
            {
                licenseFileName = "codex365workstationlicense.json";
            }
            if (VELROVIK.Codex.Codex365.CodexRuntimePolicy.ConfigurationMode == CodexRuntimeConfigurationMode.LicenseFileServer)
            {
                licenseFileName = "codex365serverlicense.json";
            }
            if (VELROVIK.Codex.Codex365.CodexRuntimePolicy.ConfigurationMode == CodexRuntimeConfigurationMode.LicenseFileInternal)
            {
                licenseFileName = "codex365internallicense.json";
            }

            return licenseFileName;
        }

        /// <summary>
        /// Returns 1 when 365.CodexLicense is missing and 0 otherwise, once the host stops. It also
        /// returns 0 when start-up throws, because that exception is logged as fatal and not
        /// rethrown.
        /// </summary>
        public static int Main(String[] args)
        {

            var directoryConfiguration = VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance;
            // This must run before RelaseLogger, because the logger's file path comes from the
            // logs directory held by this configuration.
            directoryConfiguration.load();

            // Main is synchronous, so it waits on the async logger setup here. The Log.Error calls
            // below rely on this logger being in place.
            RelaseLogger(args).GetAwaiter().GetResult();


            string codexLicenseInitialization = Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "365.CodexLicense");

            // This check runs before IdentifyCodexProductType, so when called from Main that
            // method finds the file it classifies.
            if (System.IO.File.Exists(codexLicenseInitialization) == false)
            {
                Log.Error("365.CodexLicense not found/ Service will stopted");
                return 1;
            }

            IdentifyCodexProductType();

            Codex365DNSUpdatePolicyConfiguration.Instance.ReadConfiguraiton();


            string commonDirectoryDirecory = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            // The path is built with a literal backslash. For example, a CommonDocuments folder of
            // C:\Users\Public\Documents gives C:\Users\Public\Documents\codex365\settings.
            string workingDirectoryAppSttings = commonDirectoryDirecory + "\\codex365\\settings";
            string licenseFileName = workingDirectoryAppSttings;

            licenseFileName = Path.Combine(licenseFileName, GetLicenseFileName());



            // A missing mode-specific license only clears ValidLicense and logs an error, and
            // start-up continues. ReadCodexLicense later sets ValidLicense again from the
            // activation record and can replace this false.
            if (System.IO.File.Exists(licenseFileName) == false)
            {
                Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ValidLicense = false;
                Log.Error("Codex 365 is not activated");
            }




            // Registers the code-pages provider so Encoding.GetEncoding can return legacy code
            // pages such as Windows-1252, which .NET Core does not include by default.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            try
            {
                Log.Information("Starting up");

                directoryConfiguration.load();



                  // Run blocks until the host shuts down. The two JSON files are required, so a
                  // missing one throws during Build and ends in the fatal log below.
                  CreateHostBuilderRelease(args).Build().Run();


                
            }
            catch (Exception ex)
            {
                Log.Fatal(ex, "Application start-up failed");
            }
            finally
            {
                // Flushes the buffered file sink before the process exits, on both success and
                // failure.
                Log.CloseAndFlush();
            }

            return 0;
        }

        /// <summary>
        /// The release host runs as a Windows service and loads the two required JSON files from
        /// the application base directory, so they are found whatever the process working directory
        /// is.
        /// </summary>
        public static IHostBuilder CreateHostBuilderRelease(string[] args) =>

                Host.CreateDefaultBuilder(args)
                .UseWindowsService()
                .UseSerilog()
                .ConfigureAppConfiguration((hostingContext, config) =>
                {
                    config.SetBasePath(AppContext.BaseDirectory);
                    config.AddJsonFile("behaviour.json", optional: false, reloadOnChange: false);
                    config.AddJsonFile("updateservices.json", optional: false, reloadOnChange: false);
                })
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder
                                    .ConfigureKestrel(serverOptions =>
                                    {
                                        // 734003200 bytes is 700 × 1024 × 1024, a 700 MiB limit on
                                        // the request body. All request headers together may reach
                                        // 1024 × 1024 bytes (1 MiB).
                                        serverOptions.Limits.MaxRequestBodySize = 734003200;
                                        serverOptions.Limits.MaxRequestHeadersTotalSize = 1024 * 1024;
                                    })
                    .UseStartup<Startup>()
   
                    ;
                });
        /// <summary>
        /// The debug host has the same configuration and limits but is not registered as a Windows
        /// service. Its JSON files are resolved from the current directory, so it must be started
        /// from the folder that holds them.
        /// </summary>
        public static IHostBuilder CreateHostBuilderDebug(string[] args) =>

                Host.CreateDefaultBuilder(args)
                .UseSerilog()
                .ConfigureAppConfiguration((hostingContext, config) =>
                {
                    config.SetBasePath( Directory.GetCurrentDirectory());
                    config.AddJsonFile("behaviour.json", optional: false, reloadOnChange: false);
                    config.AddJsonFile("updateservices.json", optional: false, reloadOnChange: false);
                })
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder
                                    .ConfigureKestrel(serverOptions =>
                                    {
                                        serverOptions.Limits.MaxRequestBodySize = 734003200;
                                        serverOptions.Limits.MaxRequestHeadersTotalSize = 1024 * 1024;
                                    })
                    .UseStartup<Startup>()
                    ;
                });

/// <summary>
/// Classifies 365.CodexLicense by validating it against license kinds in a fixed order, and each
/// successful check overwrites the previous one, so the last match wins. A file that validates as
/// both Workstation and Server ends the first pass as Server, with SKU 128 and isWorkStation false.
/// The first pass feeds CodexRuntimePolicy.License, and the second pass repeats the checks without
/// Client to fill the shared application state.
/// </summary>
public static void IdentifyCodexProductType()    
        {
            string workingDirectory = VELROVIK.Codex.Codex365.DirectoryConfiguration.Instance.CodexCurrentDirectory;

            VELROVIK.Codex.Codex365.License.Codex365LicenseValidator codex365LicenseValidator = new VELROVIK.Codex.Codex365.License.Codex365LicenseValidator();

            string codexLicenseInitialization = Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "365.CodexLicense");

            bool state = System.IO.File.Exists(codexLicenseInitialization);


            int productSKU=0;

            bool isLicensed = false;
            bool isWorkStation= false;

            if (System.IO.File.Exists(codexLicenseInitialization))
            {
                bool validLicense=false;
                bool validConfigurationServer=false;


                string largeTypeName = ".";

                productSKU = 0;

                // Only the Internal kind sets validConfigurationServer, and no later check clears
                // it.
                if (codex365LicenseValidator.ValidateLicense(codexLicenseInitialization, new VELROVIK.Codex.Codex365.License.Codex365InternalLicense()))
                {
                    validLicense=true;
                    isLicensed=true;
                    validConfigurationServer=true;
                    largeTypeName = "Internal";
                    productSKU = 32;
                }

                if (codex365LicenseValidator.ValidateLicense(codexLicenseInitialization, new VELROVIK.Codex.Codex365.License.Codex365WorkstationLicense()))
                {
                    validLicense = true;
                    isLicensed = true;
                    isWorkStation = true;
                    largeTypeName = "Workstation";
                    productSKU = 1;
                }

                // Client counts as valid but sets isLicensed back to false and leaves
                // isWorkStation alone. A file matching both Workstation and Client therefore ends
                // with SKU 2, isLicensed false and isWorkStation true.
                if (codex365LicenseValidator.ValidateLicense(codexLicenseInitialization, new VELROVIK.Codex.Codex365.License.Codex365ClientLicense()))
                {
                    isLicensed = false;
                    validLicense=true;
                    largeTypeName = "Client";
                    productSKU = 2;
                }

                if (codex365LicenseValidator.ValidateLicense(codexLicenseInitialization, new VELROVIK.Codex.Codex365.License.Codex365ServerLicense()))
                {
                    validLicense = true;
                    isLicensed = true;
                    isWorkStation = false;
                    largeTypeName = "Server";
                    productSKU = 128;
                }


                // When no kind validates, the method returns here. Neither the runtime policy call
                // nor the application-state reset below runs, so earlier application-state values
                // stay in place.
                if (validLicense == false)
                {
                    return;
                }


                CodexRuntimePolicy.License(
                    isLicensed,
                    isWorkStation,
                    validConfigurationServer,
                    largeTypeName,
                    productSKU);
            }


            // These two values are reset even when the file is missing. ProductSKUString is reset
            // only inside the file check.
            Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isValidProductIdentificator = false;
            Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ProductSKU = 0;


            if (System.IO.File.Exists(codexLicenseInitialization))
            {

                Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ProductSKUString = ".";

                // Client is not checked in this pass, so a file that validates only as Client
                // leaves the flag false, the SKU 0 and the string ".".
                if (codex365LicenseValidator.ValidateLicense(codexLicenseInitialization, new VELROVIK.Codex.Codex365.License.Codex365InternalLicense()))
                {
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isValidProductIdentificator = true;
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ProductSKUString = "Internal";
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ProductSKU = 32;
                }
                    if (codex365LicenseValidator.ValidateLicense(codexLicenseInitialization, new VELROVIK.Codex.Codex365.License.Codex365WorkstationLicense()))
                    {
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isValidProductIdentificator = true;
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ProductSKUString = "Workstation";
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ProductSKU = 1;
                }


                if (codex365LicenseValidator.ValidateLicense(codexLicenseInitialization, new VELROVIK.Codex.Codex365.License.Codex365ServerLicense()))
                {
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.isValidProductIdentificator = true;
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ProductSKUString = "Server";
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ProductSKU = 128;
                }



            }

        }




        /// <summary>
        /// Derives ValidLicense from the activation record. When the record allows running, it also
        /// stores the machine ids and the license serial in the shared application state.
        /// Startup.Configure calls it, so it runs while the request pipeline is being built.
        /// </summary>
        public static void  ReadCodexLicense()    
        {
            int result = Codex365ActivationLicenseState.state.ReadLicenseInformaiton();

            // A non-zero result is an error code from reading the activation record; it is logged,
            // and validity is cleared.
            if (result != 0)
            {
                Log.Error($"Codex 365 activation record error {result}");

                Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ValidLicense = false;


            }

            if (Codex365ActivationLicenseState.state.Status_License_Integrity == false)
            {
                Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ValidLicense = false;
            }

            // When a key was entered, Should_Run decides the outcome. A true result sets
            // ValidLicense to true and replaces any false set above by the read-error, integrity
            // or damaged-record checks.
            if (Codex365ActivationLicenseState.state.Is_Key_Enetered == true)
            {

                if (Codex365ActivationLicenseState.state.OnRunDamagedRecord()!=0)
                {
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ValidLicense = false;
                }

                if (Codex365ActivationLicenseState.state.Should_Run() == false)
                {
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ValidLicense = false;
                }
                else
                {
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ValidLicense = true;

                    CodexMachineSpecific365 codexMachineSpecific = new CodexMachineSpecific365();
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.MachineId1 = codexMachineSpecific.GetCodexMachineId1();
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.MachineId2 = codexMachineSpecific.GetCodexMachineId2();
                    // Only two machine ids are derived; the third is stored as an empty string.
                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.MachineId3 = "";


                    VELROVIK.Codex.Codex365.Configurations.Codex365LicenseFileManager codex365LicenseFileManager = new VELROVIK.Codex.Codex365.Configurations.Codex365LicenseFileManager();
                    codex365LicenseFileManager.ReadInformation();

                    Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.Codexkey = codex365LicenseFileManager.GetSerial();

                }
            }

            // When no key was entered, the result is invalid whatever the earlier checks set.
            if (Codex365ActivationLicenseState.state.Is_Key_Enetered == false)
            {
                Codex.Codex365.ApplicationState.CodexLUSApplicationState.state.ValidLicense = false;
            }








            // This flag is set on every path, failures included, so it records only that a read
            // was attempted.
            Codex365ActivationLicenseState.state.Is_License_Ever_Read = true;

        }

    }
}
