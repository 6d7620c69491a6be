/*
 * Groups integer codes as public constants under three classes: one package type code, application
 * codes with -1 for none, and attribute codes running 0 through 6.
 */
namespace Calnero.MasterCUF.Enums;

public class CUF365Type
{ 
     public const int MasterCUF = 0;
}

public class CUF365ForApplication
{

    public const int APP_CODEX = 2;

    public const int APP_CGL = 1;

    public const int APP_DRADEVO = 0;

    public const int APP_RUS = 16;

    public const int APP_NONE = -1;

}

public class CUF365ForAttributes
{
    public const int AT_Author = 0;

    public const int AT_Type = 1;

    public const int AT_Subject = 2;

    public const int AT_Words = 3;

    public const int AT_Category = 4;

    public const int AT_Status = 5;

    public const int AT_Reserved = 6;



}
