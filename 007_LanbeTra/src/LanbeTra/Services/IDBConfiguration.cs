/*
 * Provides read-write and read-only connection strings and offers Refresh. It also reads and saves
 * settings as a PostgresConfigViewModel, and Save reports its outcome as a bool.
 */
using CodexDataServices.Controllers.Configuration;

namespace LanbeTra.Services
{
    public interface IDBConfiguration
    {
        string GetCodex365_ConnectionString_ReadWrite();
        string GetCodex365_ConnectionString_ReadOnly();
        void Refresh();
        PostgresConfigViewModel GetViewPostgresConfigViewModel();
        bool Save(PostgresConfigViewModel config);
    }
}
