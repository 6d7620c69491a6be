/*
 * Represents the Codex data service as a CodexWindowsServiceManager. Its name comes from
 * CodexStaticDataConfiguration for the current ProductSKU at construction, so the SKU must be set
 * before an instance is created.
 */
using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Codex365.WindowsServices;

namespace VELROVIK.Codex.Codex365.Postgres
{
    public class LanbeTraService : CodexWindowsServiceManager
    {
        private string _dataDirectory;
         

        public LanbeTraService()
            : base(CodexStaticDataConfiguration.Instance.get_DataServiceWindowsServiceName())
        {
            
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor above, not to this one.
        /// </summary>
        public LanbeTraService(string dataDirectory = "")
              : base(CodexStaticDataConfiguration.Instance.get_DataServiceWindowsServiceName())
        {
            _dataDirectory = dataDirectory;
        }


    }

     


}
