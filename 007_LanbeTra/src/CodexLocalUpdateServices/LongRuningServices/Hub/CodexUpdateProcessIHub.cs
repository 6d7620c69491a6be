/*
 * SignalR hub that rebroadcasts update status and incremental log messages, each an integer code
 * plus text, to connected clients.
 */
using Microsoft.AspNetCore.SignalR;

namespace CodexLocalUpdateServices.LongRuningServices.Hub
{
    public class CodexUpdateProcessHub : Microsoft.AspNetCore.SignalR.Hub<ICodexUpdateProcessHub>
    {
        public async Task ShowUpdateStatus(CodexSignalRMessage UpdateProcessStatus)
        {
            // Clients.All includes the calling connection, so the sender also receives its own
            // message.
            await Clients.All.ShowUpdateStatus(UpdateProcessStatus);
        }
        public async Task ShowUpdateIncrementedLog(CodexSignalRMessage Log)
        {
            await Clients.All.ShowUpdateIncrementedLog(Log);
        }

    }
    public class CodexSignalRMessage {
        public int code { get; set; }
        public string Message { get; set; }
    }
}
