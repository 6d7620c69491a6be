/*
 * Chooses the attribute reader for an application number and creates a new instance on every call:
 * 1 gives the CGL reader, 2 the Codex reader and 0 the DRADEVO reader.
 */
using MasterCUFIO.MasterCUF.Interfaces;
using System;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    public class ReadCUF365_Factory_Attributes
    {
        public static IReadCUF365_Attributes GetReadCUF365_AttributesFor(int application)
        {
            switch (application)
            {
                case 1:
                    {
                        return new ReadCUF365_CGLAttributes();
                    }
                case 2:
                    {
                        return new ReadCUF365_CodexAttributes();
                    }
                case 0:
                    {
                        return new ReadCUF365_DRADEVOAttributes();
                    }
                // Any other number, for example 3 or -1, throws NotSupportedException with no
                // message, so callers must pass 0, 1 or 2.
                default:
                    {
                        throw new NotSupportedException();
                    }
            }
        }
    }
}
