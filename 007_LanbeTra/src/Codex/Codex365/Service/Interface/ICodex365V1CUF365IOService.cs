/*
 * Declares reading and writing CUF data for each application, plus update validation and update id
 * lookups. ReadFromCUF is synchronous while WriteToCUF is asynchronous, and both accept an
 * optional logger that may be null.
 */
using Codex365DataAccessClient.Codex365LocalUpdate.Model;
using Microsoft.Extensions.Logging;

namespace Codex.Codex365.Service.Interface
{
    public interface ICodex365V1CUF365IOService
    {
        int ReadFromCUF(int application, CUF365ImportRequest model, ILogger? logger = null);
        Task<int> WriteToCUF(int application,CUF365ExportRequest model, ILogger? logger = null);
        Task<string> ValidateUpdate(int application);
        Task<bool> ValidateUpdate_NL(int application);
        Task<string> GetUpdateId(int application);
        Task<string> GetRunOnUpdateId(int application);
    }
}
