
/*
 * Defines the top-level content of the license key file, and its constructor fills fixed header
 * values: a license title, a version string, and the license-manager product, display name,
 * description and definition tag.
 */
namespace VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Content
{
    public class CodexLicenseKeyFileContent
    {
        public string License { get; set; }
        public string LicenseVersion { get; set; }
        public LicenseMangerContent LicenseManger { get; set; }
        public LicenseInformationContent LicenseInformation { get; set; }

        public CodexLicenseKeyFileContent()
        {
            License = "Codex 365 License";
            LicenseVersion = "10.1";
            // license manager information
            LicenseManger = new LicenseMangerContent();
            LicenseInformation = new LicenseInformationContent();

            LicenseManger.Product = "Codex 365";
            LicenseManger.Display = "Codex 365 License Manager";
            LicenseManger.Description = "";
            LicenseManger.DefTag = "4F47B7C13622A4CAD583";


        }
    }
}
