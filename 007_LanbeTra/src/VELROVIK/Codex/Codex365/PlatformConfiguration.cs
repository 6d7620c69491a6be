namespace VELROVIK.Codex.Codex365.PlatformConfiguration
{
    /// <summary>
    /// The licence file that goes with each runtime configuration mode (CodexConfiguationModeEnum values).
    /// </summary>
    public class CodexRuntimeConfigurationMode
    {
        public const int LicenseFileWorkstation = CodexConfiguationModeEnum.LIC_WORKSTATION;
        public const int LicenseFileServer = CodexConfiguationModeEnum.LIC_SERVER;
        public const int LicenseFileInternal = CodexConfiguationModeEnum.LIC_INTERNAL;
    }
}

namespace VELROVIK.Codex.Codex365
{
    /// <summary>
    /// The firewall's view of the runtime configuration mode: a workstation is the desktop mode,
    /// internal the local server, a server licence the network modes.
    /// </summary>
    public class ConfigurationModeOption
    {
        public const int DesktopMode = CodexConfiguationModeEnum.LIC_WORKSTATION;
        public const int LocalServer = CodexConfiguationModeEnum.LIC_INTERNAL;
        public const int LocalNetwork = CodexConfiguationModeEnum.LIC_SERVER;
        public const int LANNetwork = CodexConfiguationModeEnum.LIC_SERVER;
    }
}
