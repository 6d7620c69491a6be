/*
 * Carries an integer result code with an optional message and an optional detail message.
 */
namespace Codex.Codex365.Models
{
    public  class CodexDBOperationStatus
    {


        public CodexDBOperationStatus()
        {
        }

        public int ResultCode { get; set; }
        public string? ResultMessage { get; set; }
       
        public string? ResultDetailMessage { get; set; }
    }
}
