/*
 * Tests database connection strings and returns either a bool or a TestConectionResult with error
 * detail. CodexConnectionString takes no argument.
 */
namespace CodexDataServices.Services.DBConnectionChecker
{
    public interface ISQLConnectionCheker
    {
        Task<bool> CheckSingleConnectionString(string connnectionString);
        Task<TestConectionResult> CheckSingleConnectionStringWithErrorDetail(string connnectionString);
        Task<bool> CodexConnectionString();
    }
}
