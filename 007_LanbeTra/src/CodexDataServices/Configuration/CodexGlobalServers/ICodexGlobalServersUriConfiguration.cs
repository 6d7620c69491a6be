/*
 * Holds three server lists (live, license and data), each read and updated as a List of strings.
 * SaveData and Refresh report their outcome as a bool.
 */
namespace CodexDataServices.Configuration.CodexGlobalServers
{
    public interface ICodexGlobalServersUriConfiguration
    {
        public List<string> GetLiveServers();
        public List<string> GetLicenseServers();
        public List<string> GetDataServers();
        public void UpdateLiveServers(List<string> newList);
        public void UpdateLicenseServers(List<string> newList);
        public void UpdateDataServers(List<string> newList);


        public bool SaveData();


        public bool Refresh();

    }
}
