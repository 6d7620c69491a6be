using System.Text.Json;
using VELROVIK.Codex.Codex365.AppStateManagement;
namespace VELROVIK.Codex.Codex365.Caller
{
}
