namespace LanbeTra
{
    /// <summary>
    /// AppId description enumerator
    /// </summary>
    public class CodexAppEnum
    {
        //Глоссарий портала ICGGLOWAL = 0,
        public const int APP_DRADEVO = 0;

        //Глоссарий портала CGLGLOWAL = 1,
        public const int APP_CGL = 1;

        //Глоссарий системы Кодекс ФСТЭК CODEX FSTEK
        public const int APP_CODEX = 2;

    }
}
