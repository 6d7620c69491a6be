/*
 * Contract for supplying the CUF version and update information records.
 */
using Codex365DbCUF.Update;

namespace MasterCUFIO.MasterCUF
{
    public interface ICUF365Information
    {
        CUF_VersionInformation GetVersion();
        CUF_UpdateInformation GetUpdateInformation();
    }
}
