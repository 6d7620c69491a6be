using System;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Factory responsible for creating the correct instance of IReadCUF365_SummaryTables
    /// based on the supplied Codex application id.
    /// </summary>
    public class ReadCUF365_Factory_SummaryTables
    {
        /// <summary>
        /// Uses the same id mapping as the documents factory: 0 DRADEVO, 1 CGL, 2 Codex.
        /// </summary>
        public static IReadCUF365_SummaryTables GetReadCUF365_SummaryTablesFor(Int32 application)
        {
            if (application == 1) // CGL: 1
            {
                return new ReadCUF365_CGLSummaryTables();
            }
            else if (application == 2) // CODEX: 2
            {
                return new ReadCUF365_CodexSummaryTables();
            }
            else if (application == 0) // DRADEVO: 0
            {
                return new ReadCUF365_DRADEVOSummaryTables();
            }
            else
            {
                // Unknown ids throw NotSupportedException instead of falling back to a default
                // loader.
                throw new System.NotSupportedException();
            }
        }

    }
}
