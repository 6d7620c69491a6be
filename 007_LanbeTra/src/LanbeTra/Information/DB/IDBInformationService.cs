/*
 * Returns the database size, data directory, port and version, each asynchronously as a string.
 */
namespace LanbeTra.Information.DB
{
    public interface IDBInformationService
    {
        Task<string> GetDataBaszeSize();
        Task<string> GetDataDirectory();
        Task<string> GetPort();
        Task<string> GetVersion();
    }
}
