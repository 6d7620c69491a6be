/*
 * Groups integer result codes for auto-validation as constants, all negative: -1, -2, -500 and
 * -900.
 */
namespace LanbeTra.License;

public class AutoValidationEnum
{
    public const int AUTOVAL_KEYNOTENTERED = -1;
    public const int AUTOVAL_ACTIVATIONRECORDNOTEXISTS = -2;


    public const int AUTOVAL_SERVER_CONNECTION_ERROR = -500;

    public const int AUTOVAL_NOTVALIDATED = -900;
}
