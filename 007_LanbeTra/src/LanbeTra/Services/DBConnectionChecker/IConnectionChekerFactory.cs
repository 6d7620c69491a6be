/*
 * Supplies an ISQLConnectionCheker through a single parameterless factory method.
 */
using CodexDataServices.Services.DBConnectionChecker;

namespace LanbeTra.Services.DBConnectionChecker
{
    public interface IConnectionChekerFactory
    {
        ISQLConnectionCheker GetConnecntionChecker();
    }
}
