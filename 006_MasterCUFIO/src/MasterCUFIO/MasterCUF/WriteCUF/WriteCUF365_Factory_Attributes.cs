/*
 * Maps an application number to its export attribute writer: 1 CGL, 2 Codex, 0 DRADEVO.
 */
using MasterCUFIO.MasterCUF.Interfaces;

namespace MasterCUFIO.MasterCUF.WriteCUF;

public class WriteCUF365_Factory_Attributes
{
    public static IWriteCUF365_Attributes? GetWriteCUF365_AttributesFor(int application)
    {
        switch (application)
        {
            case 1:
                return new WriteCUF365_CGLAttributes();
            case 2:
                return new WriteCUF365_CodexAttributes();
            case 0:
                return new WriteCUF365_DRADEVOAttributes();
        }

        // Other numbers throw, so the nullable result is never null.
        throw new System.NotSupportedException();
    }
}
