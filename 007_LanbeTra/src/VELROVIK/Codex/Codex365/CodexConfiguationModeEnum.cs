/*
 * Holds the integer codes for license configuration modes; apart from LIC_NONE at zero, each is a
 * distinct power of two, from 1 up to 128.
 */
namespace VELROVIK.Codex.Codex365
{
    public class CodexConfiguationModeEnum
    {
        public const int LIC_NONE = 0;
        public const int LIC_WORKSTATION = 1;
        public const int LIC_CLIENT = 2;
        public const int LIC_CLIENT_ADV = 4;
        public const int LIC_WEBCLIENT = 8;
        public const int LIC_WEBCLIENT_ADV = 16;
        public const int LIC_INTERNAL = 32;
        public const int LIC_INTERNAL_ADV = 64;

        public const int LIC_SERVER = 128;

    }
}
