/*
 * Gives EF Core design-time tools a context built from default SQLite settings, ignoring the
 * command-line arguments.
 */
using Microsoft.EntityFrameworkCore.Design;

namespace MasterCUF.SQLite
{
    public class CalneroMasterCUFSqliteContextFactory : IDesignTimeDbContextFactory<Codex365MasterCUFContext>
    {
        public Codex365MasterCUFContext CreateDbContext(string[] args)
        {
            return new Codex365MasterCUFContext();
        }
    }
}
