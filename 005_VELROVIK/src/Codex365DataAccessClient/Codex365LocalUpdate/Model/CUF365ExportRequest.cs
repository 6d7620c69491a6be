/*
 * Holds the parameters of an export request. The three string fields default to empty rather than
 * null, so an unset script or code reads as empty.
 */
namespace Codex365DataAccessClient.Codex365LocalUpdate.Model
{
    public class CUF365ExportRequest
    {
        public int applicationId { get; set; }
        public string cuf365fullpath { get; set; }
        public int overwrite { get; set; }
        public DateTime updateDateTime { get; set; }
        public bool isScripts { get; set; }
        public bool isPreScripts { get; set; }
        public bool isPostScripts { get; set; }
       
        /// <summary>
        /// Empty by default, so a request that never sets a script still carries a non-null value.
        /// </summary>
        public string preScript { get; set; } = ""; 
        public string postScript { get; set; } = "";
        public bool saveAnyway { get; set; }
        public string verificationcode { get; set; } = ""; 
    }
}
