/*
 * Groups the machine description sent with an activation request: the product version, two views
 * of the OS version, the OS language, and CPU, computer and disk records, plus total physical
 * memory as text. The constructor creates every nested record, so on a new instance only
 * totalphysicalmemory is null.
 */
namespace VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Records
{
    // this object is transfer between Key Client and Server


    public class codex365_machinedata
    {
        public codex365_version codex365version { get; set; }
        public windows_osversion osversion { get; set; }
        public windows_osversion2 osversion2 { get; set; }
        public windows_oslanguage oslanguage { get; set; }
        public cpu_data cpudata { get; set; }
        public comp_data compdata { get; set; }
        public disk_data diskdata { get; set; }
        public string totalphysicalmemory { get; set; }

        public codex365_machinedata() {
            codex365version = new codex365_version();
            osversion =  new windows_osversion();
            osversion2 = new windows_osversion2(); 
            oslanguage = new windows_oslanguage();
            cpudata = new cpu_data();
            compdata = new comp_data();
            diskdata = new disk_data();

        }

    }
}
