/*
 * Declares two SignalR push calls that carry a CodexSignalRMessage: one for update status and one
 * for incremental log entries.
 */
using Microsoft.AspNetCore.SignalR;

namespace CodexLocalUpdateServices.LongRuningServices.Hub
{
    public interface ICodexUpdateProcessHub
    {
        Task ShowUpdateStatus(CodexSignalRMessage UpdateProcessStatus);

        Task ShowUpdateIncrementedLog(CodexSignalRMessage Log);
        
    }




}
