/*
 * Integer key status codes compared against the status held in license records; Should_Run and
 * Should_Warn accept only KEY_Activated.
 */
namespace VELROVIK.Codex.Codex365.CodexLicense
{
    public class CodexKeyClientStatusEnum
    {
        
        
        public const int KEY_Activated = 2;
        public const int KEY_Paused = -600;
        public const int KEY_Dissabled = -500;
    }
}
