
/*
 * Declares two plain content types nested in the license key file. The first names the product and
 * license manager and carries a definition tag. The second offers sixteen string slots, key1 to
 * key16. Neither type has logic, and values come from whoever fills them, such as the
 * CodexLicenseKeyFileContent constructor.
 */
namespace VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Content
{
    public class LicenseMangerContent
    {

        /// <summary>
        ///  <Product>Codex 365</Product>
        /// </summary>
        public string Product { get; set; }
        /// <summary>
        ///  <Display>Codex 365 License Manager</Display>
        /// </summary>
        public string Display { get; set; }

        /// <summary>
        ///  <Description />
        /// </summary>
        public string Description { get; set; }


        /// <summary>
        /// for avoiding to get miss the file definition
        /// </summary>
        public string DefTag { get; set; }
    }


    // LicenseInformation Content

    public class LicenseInformationContent
    {
        /// <summary>
        /// All sixteen slots start null: a new CodexLicenseKeyFileContent creates this object but
        /// sets none of its keys.
        /// </summary>
        public string key1 { get; set; }
        public string key2 { get; set; }
        public string key3 { get; set; }
        public string key4 { get; set; }
        public string key5 { get; set; }
        public string key6 { get; set; }
        public string key7 { get; set; }
        public string key8 { get; set; }
        public string key9 { get; set; }
        public string key10 { get; set; }
        public string key11 { get; set; }
        public string key12 { get; set; }
        public string key13 { get; set; }
        public string key14 { get; set; }
        public string key15 { get; set; }
        public string key16 { get; set; }

    }

}
