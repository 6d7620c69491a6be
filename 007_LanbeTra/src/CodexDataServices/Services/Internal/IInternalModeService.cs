/*
 * Reports, as a single bool, whether internal mode is active.
 */
namespace CodexDataServices.Services.Internal
{
    public interface IInternalModeService
    {
        bool IsInternalMode();
    }
}
