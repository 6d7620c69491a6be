/*
 * Named integer result codes for an update run: zero means success, with small failure codes and a
 * separate high-numbered group.
 */
namespace CodexLocalUpdateServices.Enums
{
    public class Codex365UpdateErrorCodes
    {
        public const int UPDATE_SUCCSESS = 0;
        public const int UPDATE_NOTFOUND = 1;
        public const int UPDATE_NOTCODEX365UPDATEPACKAGE = 2;
        public const int UPDATE_DAMAGEDCODEX365UPDATEPACKAGE = 4;
        public const int UPDATE_LICENCEERROR = 8;
        /// <summary>
        /// These codes stand apart from the small values above, and 6603 is not defined.
        /// </summary>
        public const int UPDATE_CODEX_ORDER = 6601;
        public const int UPDATE_CGL_ORDER = 6602;
        public const int UPDATE_DRADEVO_ORDER = 6604;
    }
}
