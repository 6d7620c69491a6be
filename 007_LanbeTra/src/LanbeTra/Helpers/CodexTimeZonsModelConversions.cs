/*
 * Declares private CorectDatesFromPG overloads for the main and history document models, each
 * taking a conversion direction. Both bodies are empty, so a call leaves the model unchanged.
 */
using Codex365Domain;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;



namespace LanbeTra.Helpers
{
    public class CodexTimeZonsModelConversions
    {
        private static void CorectDatesFromPG(Codex365MainDocumentModel model, CodexTimeZoneConversionDirection direction)
        {
        }

        private static void CorectDatesFromPG(Codex365HistoryDocumenModel model, CodexTimeZoneConversionDirection direction)
        {

        }

    }
}
