using VELROVIK.Codex.Codex365.License;
using VELROVIK.Windows.Forms;
using System.Globalization;
using System.Windows.Forms;
using VELROVIK.Codex.Codex365.Configurations;
using System.Security.Principal;

using VELROVIK.Codex.Codex365.AppStateManagement;
namespace VELROVIK.Codex.Codex365
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            
           // Read before the crash handlers are hooked, because both handlers take BugTraqMail
           // from this configuration when they build the error report.
           CodexStaticDataConfiguration.Instance.ReadConfiguraiton();
           CodexDbInstallerRunTimePolicyConfiguration.Instance.ReadConfiguraiton();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
#if !NETFRAMEWORK // .NET 6+ only; net48 keeps its own DPI mode and default font
            Application.SetHighDpiMode(HighDpiMode.PerMonitor);
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
            Application.SetDefaultFont(new Font(new FontFamily("Microsoft Sans Serif"), 8.25f));
#endif
            // Forces culture LCID 1033 whenever the current culture differs, so number and date
            // formatting does not follow the user's regional settings.
            if (System.Windows.Forms.Application.CurrentCulture.LCID != 1033)
                System.Windows.Forms.Application.CurrentCulture = new CultureInfo(1033);

            // ThreadException catches exceptions raised on the UI thread during the message loop.
            // The AppDomain handler below catches those from any other thread.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_UnhandledExecptionCatcher);
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledExecptionCatcher);


            ///ADMINISTRATOR RIGHTS CHECK ///////////////////////////////////////////////////////
            WindowsIdentity wi = System.Security.Principal.WindowsIdentity.GetCurrent();
            WindowsPrincipal wp = new System.Security.Principal.WindowsPrincipal(wi);
            // With UAC on, this is true only when the process runs elevated, not merely when the
            // user belongs to Administrators.
            bool hasAdministrativeRights = wp.IsInRole(WindowsBuiltInRole.Administrator);
            if (!hasAdministrativeRights)
            {
                MessageBox.Show("კოდექსი 365 მონაცემთა ბაზის ინსტალატორის გასაშვებად თქვენ უნდა გქონდეთ ადმინისტრატორის უფლებები");

                return;
            }
            //////END OF ADMINISTRATOR RIGHTS CHECK////////////////////////////////////////////////////////////



            /////// ლიცენზიის ვალიდაცია ////////////////////////////////////////////////////////////////////

            
            Codex365LicenseValidator v= new Codex365LicenseValidator();
            // The licence is looked up in the current working directory, which depends on how the
            // process was started rather than where the executable lives.
            var liceseFileName=System.IO.Path.Combine(System.Environment.CurrentDirectory, "365.CodexLicense");
            if(!File.Exists(liceseFileName))
            {
                VELROVIK.Windows.Forms.VELROVIKMessageBox.Show((IWin32Window)null,
                    
                    "ERROR: არ მოიძებნა კოდექს 365 ის ლიცენზიის ფაილი '365.CodexLicense' ",
                                       "",
                                       System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // Reset before validation so that only a validator that accepts the file can set
            // isValidProductIdentificator to true.
            db_installer_app.state.isValidProductIdentificator=false;
            db_installer_app.state.ProductSKU=0;
            if(System.IO.File.Exists(liceseFileName))
            {
                
                db_installer_app.state.ProductSKUString ="."; 
                if(
                    v.ValidateLicense(liceseFileName, new Codex365InternalLicense())
                   )
                {
                    db_installer_app.state.isValidProductIdentificator=true;
                    db_installer_app.state.ProductSKUString = "Internal";
                    db_installer_app.state.ProductSKU=32;
                }

                // The checks run in sequence and each success overwrites the state. If several
                // validators accept the file, Server wins over Workstation, which wins over
                // Internal.
                if(
                    v.ValidateLicense(liceseFileName, new Codex365WorkstationLicense())
                   )
                {
                    db_installer_app.state.isValidProductIdentificator=true;
                    db_installer_app.state.ProductSKUString = "Workstation";
                    db_installer_app.state.ProductSKU=1;
                }
                if(
                    v.ValidateLicense(liceseFileName, new Codex365ServerLicense())
                   )
                {
                    db_installer_app.state.isValidProductIdentificator=true;
                    db_installer_app.state.ProductSKUString = "Server";
                    db_installer_app.state.ProductSKU=128;
                }

                // Reached only when none of the three validators accepted the file. The installer
                // then stops before any configuration is read or any form is shown.
                if(!db_installer_app.state.isValidProductIdentificator)
                {
                    VELROVIK.Windows.Forms.VELROVIKMessageBox.Show((IWin32Window)null,
                    
                    "ERROR: კოდექს 365 ის ლიცენზიის ფაილი '365.CodexLicense' არ არის ვალიდური !" ,
                                       "",
                                       System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
               

                

        
                
            }
            
           

            /////// ლიცენზიის ვალიდაციის ბოლო

            DBInstallerDirectroyConfiguration.Instance.ReadConfiguraiton();
            DBCreatorDirectroyConfiguration.Instance.ReadConfiguraiton();
            // The splash screen is shown before Application.Run starts the message loop. Refresh
            // forces it to paint now, since nothing else would process its paint messages yet. It
            // is kept in the static MainForm.sp.
            MainForm.sp=new SplashScreen();
            MainForm.sp.Show();
            MainForm.sp.Refresh();
            
            Application.Run(new MainForm());
        }

        //Open form with debug information
        private static void Application_UnhandledExecptionCatcher(object sender, System.Threading.ThreadExceptionEventArgs s)
        {
            ErrorReport errRepForm = new ErrorReport(s.Exception,
                                                                                       CodexDbInstallerRunTimePolicyConfiguration.Instance.content.WhenCrash,
                                                                                       CodexStaticDataConfiguration.Instance.content.BugTraqMail.ToString().Trim(),
                                                                                       "Codex 365 (" + Application.ProductName.ToString() + ")",
                                                                                       "Version (" + Application.ProductVersion.ToString() + ")");
            // Every open form is hidden so only the error report dialog stays visible.
            if (System.Windows.Forms.Application.OpenForms.Count > 0)
            {
                for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++)
                    System.Windows.Forms.Application.OpenForms[i].Hide();
            }



            errRepForm.Cursor = Cursors.Default;
            errRepForm.ShowDialog();

            // WhenCrash is read from the dialog after it closes. Zero exits the application; any
            // other value restarts it.
            if (errRepForm.WhenCrash == 0)
            {
                System.Windows.Forms.Application.Exit();
            }
            else
            {
                System.Windows.Forms.Application.Restart();
            }
        }

        /// <summary>
        /// Handles exceptions from any thread. ExceptionObject is cast to Exception without a type
        /// check, so any failure, including inside the dialog, lands in the catch below.
        /// </summary>
        private static void CurrentDomain_UnhandledExecptionCatcher(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                if (e.ExceptionObject != null)
                {
                    ErrorReport errRepForm = new ErrorReport((System.Exception)e.ExceptionObject,
                                                                               CodexDbInstallerRunTimePolicyConfiguration.Instance.content.WhenCrash,
                                                                               CodexStaticDataConfiguration.Instance.content.BugTraqMail.ToString().Trim(),
                                                                               "Codex 365 (" + Application.ProductName.ToString() + ")",
                                                                               "Version (" + Application.ProductVersion.ToString() + ")");
                    if (System.Windows.Forms.Application.OpenForms.Count > 0)
                    {
                        for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++)
                            System.Windows.Forms.Application.OpenForms[i].Hide();
                    }
                    errRepForm.Cursor = Cursors.Default;
                    errRepForm.ShowDialog();
                    if (errRepForm.WhenCrash == 0)
                        Application.Exit();
                    else
                        Application.Restart();
                }
            }
            catch (Exception exc)
            {
                // შეცდომების დამჭერში შეცდომა ?
                // Fatal Crush. Just display a message and shut e down...
                MessageBox.Show("Fattal Error " + exc.Message);
            }
            // This step always runs, whatever the dialog chose or whether it failed. The final
            // exit or restart follows the configured WhenCrash policy.
            if (CodexDbInstallerRunTimePolicyConfiguration.Instance.content.WhenCrash == 0)
            {
                System.Windows.Forms.Application.Exit();
            }
            else
            {
                System.Windows.Forms.Application.Restart();
            }
        }
    }

}
