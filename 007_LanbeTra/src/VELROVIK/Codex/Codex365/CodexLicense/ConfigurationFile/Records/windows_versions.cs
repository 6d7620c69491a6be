/*
 * Declares the plain records that make up codex365_machinedata, each a set of settable properties
 * with no logic.
 */
namespace VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Records
{
    public class codex365_version
    {
        /// <summary>
        /// Integer version parts read as zero when never set, since int has no null.
        /// </summary>
        public int codex365_product { get; set; }
        public int codex365_product_type { get; set; }
        public int codex365_major_version { get; set; }
        public int codex365_minor_version { get; set; }
        public int codex365_build_number { get; set; }

    }

    public class windows_osversion
    {
        /// <summary>
        /// Numeric OS version parts, kept separate from windows_osversion2, which carries OS
        /// details as strings.
        /// </summary>
        public int major_version { get; set; }
        public int minor_version { get; set; }
        public int build_number { get; set; }
        public int product_type { get; set; }



    }

    public class windows_osversion2
    {
        /// <summary>
        /// Every field here is a string, so values are stored as given and never parsed or
        /// range-checked.
        /// </summary>
        public string build_number { get; set; } 
        public string operating_system_sku { get; set; } 


        public string os_product_suite { get; set; } 
        public string os_type { get; set; } 
        public string product_type { get; set; } 
        public string caption { get; set; } 
        public string version { get; set; }


    }

    public class windows_oslanguage
    {
        /// <summary>
        /// Six string forms of the OS language, all null until a caller sets them.
        /// </summary>
        public string name { get; set; }
        public string display_name { get; set; }
        public string english_name { get; set; }
        public string two_letter_iso_languagename { get; set; }
        public string three_letter_iso_languagename { get; set; }
        public string three_letter_windows_languagename { get; set; }

    }
    public class cpu_data
    {
        public string processor_id { get; set; }
        public  string description { get; set; }
        public string manufacturer  { get; set; }
        public string name { get; set; }


    }
    public class comp_data
    {

        public string domain { get; set; }
        public string computer_name { get; set; }
    }
    public class disk_data
    {
        public string model { get; set; }
        /// <summary>
        /// Size is kept as text, not as a number, so it carries whatever units or formatting the
        /// supplier used.
        /// </summary>
        public string size { get; set; }
        public string pnp_device_id { get; set; }

    }

}
