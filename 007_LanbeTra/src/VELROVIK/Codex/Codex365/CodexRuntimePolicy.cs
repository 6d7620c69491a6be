/*
 * Holds the process-wide license policy in static fields that are written once and then only read
 * through getter-only properties. The first call to License copies its arguments in and sets
 * isConfigured, and every later call returns at once without changing anything, so whichever
 * caller runs first fixes the policy for the rest of the process. Until that call the getters give
 * false, an empty string and LIC_NONE.
 */
namespace VELROVIK.Codex.Codex365
{
    internal class CodexRuntimePolicy
    {
        private static bool isConfigured = false;

        private static bool _isAllowUpdate = false;
        private static bool _isWorkstation = false;
        private static bool _isInternal = false;
        private static string _licenseType = "";
        private static int _ConfigurationMode = CodexConfiguationModeEnum.LIC_NONE;

        public static bool isAllowUpdate { get { return _isAllowUpdate; } }
        public static bool isWorkstation { get { return _isWorkstation; } }
        public static bool isInternal { get { return _isInternal; } }
        public static string LicenseType { get { return _licenseType; } }
        public static int ConfigurationMode { get { return _ConfigurationMode; } }        
          
        public static void License(
            bool pisAllowUpdate,
            bool pisWorkstation,
            bool pisInternal,
            string pLicenseType,
            int pConfigurationMode)
        {
            if (isConfigured == true)
            {
                return;
            }
            _isAllowUpdate = pisAllowUpdate;
            _isWorkstation = pisWorkstation;
            _isInternal = pisInternal;
            _licenseType = pLicenseType;
            _ConfigurationMode = pConfigurationMode;
            
            isConfigured = true;

        }
    }
}
