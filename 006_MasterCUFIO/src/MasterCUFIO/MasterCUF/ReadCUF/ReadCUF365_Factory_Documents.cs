using System;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Factory responsible for creating the correct instance of IReadCUF365_Documents
    /// based on the supplied Codex application id.
    /// </summary>
    public class ReadCUF365_Factory_Documents
    {
        /// <summary>
        /// Ids 0, 1 and 2 map to DRADEVO, CGL and Codex; these must stay the same ids the loaders pass
        /// to the converters.
        /// </summary>
        public static IReadCUF365_Documents GetReadCUF365_DocumentsFor(Int32 application)
        {
            if (application == 1) // CGL: 1
            {
                return new ReadCUF365_CGLDocuments();
            }
            else if (application == 2) // CODEX: 2
            {
                return new ReadCUF365_CodexDocuments();
            }
            else if (application == 0) // DRADEVO: 0
            {
                return new ReadCUF365_DRADEVODocuments();
            }
            else
            {
                // Any other id, negative ones included, throws rather than returning null.
                throw new System.NotSupportedException();
            }
        }
    }
}
