using System;
using VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Records;

namespace VELROVIK.Codex.Codex365.CodexLicense.MachineBase
{
    /// <summary>
    /// Collects the machine data sent with an activation request.
    /// </summary>
    public static class Codex365ManineDataCollector
    {
        public static codex365_machinedata CollectData()
        {
            codex365_machinedata data = new codex365_machinedata();
            data.totalphysicalmemory = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes.ToString();
            return data;
        }
    }
}
