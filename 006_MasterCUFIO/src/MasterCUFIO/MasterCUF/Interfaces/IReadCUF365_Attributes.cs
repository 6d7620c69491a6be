using System.Linq;
using Calnero.Database;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.Interfaces
{
    /// <summary>
    /// Interface responsible for reading attribute tables from the CUF source.
    /// </summary>
    public interface IReadCUF365_Attributes
    {
        /// <summary>
        /// Read attribute tables from the CUF context and write them into
        /// the design database according to the implementation requirements.
        /// </summary>
        void Read_Update_DocumentAttributes(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB);
    }
}
