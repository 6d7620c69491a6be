/*
 * Integer codes for Codex key types; the first four are distinct single bits, and
 * Codex365SerialValidation.ValidateKey returns 1, 2, 4 and 0x1000 for the matching key prefixes.
 */
namespace Codex365Keys.Enums
{
    public class CodexKeyTypesEnum
    {
        public CodexKeyTypesEnum() { }

        public static readonly int KEY_CODEX365_WORKSATION = 0x01;
        public static readonly int KEY_CODEX365_WEB_CLIENT = 0x02;
        public static readonly int KEY_CODEX365_CORPORATE_CLIENT = 0x04;

        public static readonly int KEY_CODEX365_CORPORATE_SERVER = 0x1000;

        public static readonly int KEY_CODEXR4 = 0xA1;
        public static readonly int KEY_CODEXR4RUSSIAN = 0xA2;
    }
}
