using System;

namespace VELROVIK.Codex.Codex365.CodexLicense.Protocol
{
    /// <summary>
    /// Outer message sent from the Key Client to the Key Server. Its payload is encrypted and
    /// Base64 encoded.
    /// </summary>
    public class Codex365ActivationValidationRequestEnvelope
    {
        /// <summary>
        /// Key Server Communication Protocol Version.  this class contains the communication protocol between the Key Client and Key Server.       
        /// </summary>
        public int envelope_version { get; set; } = 1;

        /// <summary>
        /// Base64 Encoded Envelope Encrypted Data.  encypted data keys is only know by Key Client and Key Server.
        /// </summary>
        public string activation_request_encrypted { get; set; } = null;

        /// <summary>
        /// Global key assing to the client stored in KeyServer for double check
        /// </summary>
        public string codex365_globalkeyid { get; set; } = null;
    }
}
