/*
 * Returns a new document writer for an application number: 1 selects the CGL writer, 2 the Codex
 * writer and 0 the DRADEVO writer.
 */
using MasterCUFIO.MasterCUF.Interfaces;
using System;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    public class WriteCUF365_Factory_Documents
    {
        public static IWriteCUF365_Documents GetWriteCUF365_DocumentsFor(int application)
        {
            switch (application)
            {
                case 1:
                    {
                        return new WriteCUF365_CGLDocuments();
                    }
                case 2:
                    {
                        return new WriteCUF365_CodexDocuments();
                    }
                case 0:
                    {
                        return new WriteCUF365_DRADEVODocuments();
                    }
                // Any other value throws NotSupportedException, so an unknown number fails before
                // any rows are written.
                default:
                    {
                        throw new NotSupportedException();
                    }
            }
        }
    }
}
