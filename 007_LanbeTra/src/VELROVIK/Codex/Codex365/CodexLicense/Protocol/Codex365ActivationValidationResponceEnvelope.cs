using System;

namespace VELROVIK.Codex.Codex365.CodexLicense.Protocol
{
    /// <summary>
    /// Reply from the Key Server to the Key Client. Its status and global key id travel unencrypted
    /// beside the encrypted, Base64 encoded payload.
    /// </summary>
    public class Codex365ActivationValidationResponceEnvelope
    {
        /// <summary>
        ///  Key Server Communication Protocol Version.  this class contains the communication protocol between the Key Client and Key Server.     
        /// </summary>
        public int envelope_version { get; set; } = 1;

        /// <summary>
        /// Type of status in the http communication
        /// </summary>
        public int codex365_activation_status { get; set; } = 0;

        /// <summary>
        /// Base64 Encoded Envelope Encrypted Data.  encypted data keys is only know by Key Client and Key Server.
        /// </summary>
        public string codex365_activation_responce_encrypted { get; set; } = null;

        /// <summary>
        /// Global key assing to the client stored in KeyServer for double check
        /// </summary>
        public string codex365_globalkeyid { get; set; } = null;
    }
}
