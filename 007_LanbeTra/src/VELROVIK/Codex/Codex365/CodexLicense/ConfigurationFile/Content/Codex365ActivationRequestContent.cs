/*
 * Carries a key and three machine identifiers under snake_case names, together with a nested
 * machine description.
 */
using VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Records;






namespace VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Content

{
    public class Codex365ActivationRequestContent {



        #pragma warning disable IDE1006 // do not want to change on this version

        public string codex365_key { get; set; }

        public string codex365_machineId1 { get; set; }

        public string codex365_machineId2 { get; set; }

        public string codex365_machineid3 { get; set; }

        #pragma warning restore IDE1006

        public codex365_machinedata machine_data { get; set; }



        public Codex365ActivationRequestContent() {



            // Created here so machine_data is never null on a new instance, and
            // codex365_machinedata in turn builds its own nested records.
            machine_data = new codex365_machinedata();



        }
    }

}
