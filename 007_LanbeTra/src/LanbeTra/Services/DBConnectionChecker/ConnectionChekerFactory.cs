/*
 * Dependency-injected factory whose every GetConnecntionChecker call returns a new
 * PostgresConnectionCheker built from the application configuration and logger, so no instance is
 * shared between callers.
 */
using CodexDataServices.Services.DBConnectionChecker;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace LanbeTra.Services.DBConnectionChecker
{
    public class ConnectionChekerFactory : IConnectionChekerFactory
    {
        private readonly IDBConfiguration _dbconf;
        private readonly IConfiguration _configuration;
        private readonly ILogger<ISQLConnectionCheker> _logger;


        public ConnectionChekerFactory(IDBConfiguration dbconfig, IConfiguration configuration, ILogger<ISQLConnectionCheker> logger)
        {
            _dbconf = dbconfig;
            _configuration = configuration;
            _logger = logger;
        }
        public ISQLConnectionCheker GetConnecntionChecker()
        {
            return new PostgresConnectionCheker(_configuration,_logger);
        }
    }
}
