/*
 * Reply for connection tests and save requests: a success flag plus two error texts, which the
 * constructor sets to empty strings rather than null.
 */
namespace CodexDataServices.Controllers.Configuration
{
    public class BoolWithExceptionStatusModel 
    {
        public bool connected { get; set; }
        public string errorMessage { get; set; }
        public string extendedErrorMessage { get; set; }
        public BoolWithExceptionStatusModel()
        {
            errorMessage = "";
            extendedErrorMessage = "";
        }

    }
}
