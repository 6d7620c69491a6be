/*
 * Request and response body carrying a database connection string along with its host and port as
 * strings.
 */
namespace CodexDataServices.Controllers.Configuration
{
    public class PostgresConfigViewModel
    {

        public string connectionString { get; set; }
        public string host { get; set; }
        public string port { get; set; }

    }
}
