using VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Content;

namespace VELROVIK.Codex.Codex365.CodexLicense.Logger
{
    /// <summary>
    /// Writes licence activity, such as a saved validation record, to the service log.
    /// </summary>
    public class LicenseActivitiyLogger
    {
        public static LicenseActivitiyLogger Logger { get; } = new LicenseActivitiyLogger();

        public void LogVerification(Codex365ActivationResponceContent record)
        {
            Serilog.Log.Information("Licence validation saved: key status {KeyStatus}, last validation {LastValidation}",
                record.key_status, record.key_last_validation_date);
        }
    }
}
