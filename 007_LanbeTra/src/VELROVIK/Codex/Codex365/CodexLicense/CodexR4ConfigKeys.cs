/*
 * A fixed, shared static array of nine 32-character hexadecimal strings, read by index or
 * enumeration.
 */
namespace VELROVIK.Codex.Codex365.CodexLicense
{
    public class CodexR4ConfigKeys
    {
        public static readonly string[] Keys = [
            "CAA7415DC569483B83254CD0416E8B94",
            "768EC6E849BD4B9AAEB0C0E19A7972ED",
            "478C558124D847CDBB90A53E4248C596",
            "7A17B250B5244D7FA919B49D67F6398A",
            "2FA9364A7EBA443A903DA885643AA706",
            "CBBD7F399A6145659383B9E71C736C68",
            "1705D840E77B4416BE37CC32ABD8905D",
            "9AF427A554EF4B08AC95D83AB86E839F",
            "D4C4C103478944368B1A37FF79804CA4"];
    }
}
