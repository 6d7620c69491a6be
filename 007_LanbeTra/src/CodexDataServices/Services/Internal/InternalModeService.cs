/*
 * Reads ServerBehaviour:InternalMode on every call with bool.Parse, which accepts only true or
 * false in any case and throws if the key is absent or holds anything else.
 */
using Microsoft.Extensions.Configuration;


namespace CodexDataServices.Services.Internal
{
    public class InternalModeService: IInternalModeService
    {
        IConfiguration _config;

        public InternalModeService(IConfiguration config)
        {
            _config = config;
        }


        public bool IsInternalMode() {
            bool result = false;
            result = bool.Parse( _config["ServerBehaviour:InternalMode"]);
            return result;

        }
    }
}
