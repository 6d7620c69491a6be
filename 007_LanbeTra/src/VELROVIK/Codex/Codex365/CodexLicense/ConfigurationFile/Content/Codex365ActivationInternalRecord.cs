/*
 * Holds one activation's state as plain settable properties: the key, three machine identifiers,
 * activation and last-validation dates, day counts for validation, warning and offline use, and a
 * numeric status with its message.
 */
using System;

namespace VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Content
{
    /// <summary>
    /// this is internal record on All companess
    /// </summary>
    public class Codex365ActivationInternalRecord
    {
        public string Codex365Key { get; set; }
        public string Codex365MachineId1 { get; set; }
        public string Codex365MachineId2 { get; set; }
        public string Codex365MachineId3 { get; set; }

        /// <summary>
        /// These dates are not nullable, so an unset one reads as DateTime.MinValue, unlike the
        /// nullable dates in the response content.
        /// </summary>
        public DateTime Codex365KeyActivationDate { get; set; }
        public DateTime Codex365KeyValidationDate { get; set; }

        /// <summary>
        /// in days
        /// </summary>
        public int Codex365KeyValidationPeriod { get; set; }
        /// <summary>
        ///  in days
        /// </summary>
        public int Codex365WarningBeforePeriod { get; set; }
        public int Codex365KeyStatus { get; set; }
        public string Codex365KeyMessage { get; set; }
        /// <summary>
        /// in days
        /// </summary>
        public int Codex365KeyOfflineRights { get; set; }
        public DateTime Codex365GlobalKeyId { get; set; }
        public DateTime Codex365GlobalKeySignature { get; set; }

    }
}
