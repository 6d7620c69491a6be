/*
 * Reports database status: connection and integrity flags, nullable Postgres and database
 * versions, and a last update time.
 */
namespace CodexDataServices.Services.Statuses.DataBaseStatus
{
    public interface IDatabaseStatus
    {
        bool IsConnectionStatus();
        bool IsDatabaseIntegritry();

        Version? PostgresVersion();

        Version? DatabaseVersion();

        DateTime LastUpdate();
    }
}
