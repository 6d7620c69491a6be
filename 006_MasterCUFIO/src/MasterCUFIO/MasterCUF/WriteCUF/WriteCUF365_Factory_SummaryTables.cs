/*
 * Picks the summary table writer by application number and creates a new instance on every call: 1
 * for CGL, 2 for Codex and 0 for DRADEVO.
 */
using MasterCUFIO.MasterCUF.Interfaces;
using System;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    public class WriteCUF365_Factory_SummaryTables
    {
        public static IWriteCUF365_SummaryTables GetWriteCUF365_SummaryTablesFor(int application)
        {
            switch (application)
            {
                case 1:
                    {
                        return new WriteCUF365_CGLSummaryTables();
                    }
                case 2:
                    {
                        return new WriteCUF365_CodexSummaryTables();
                    }
                case 0:
                    {
                        return new WriteCUF365_DRADEVOSummaryTables();
                    }
                // Values outside 0 to 2, such as 5, end in NotSupportedException without a
                // message.
                default:
                    {
                        throw new NotSupportedException();
                    }
            }
        }
    }
}
