/*
 * Holds the license facts read from the local license file in one lazily created, process-wide
 * instance, and answers run and warning questions from them. ReadLicenseInformaiton must run
 * first. It reads the file through Codex365LicenseFileManager, checks the key, the file and the
 * record signatures, and copies in the activation record's values. A validation record, when one
 * exists, then overrides them. Should_Run, Should_Warn, OnRunDamagedRecord and OnRunNeedToValidate
 * only read those properties and the current clock. Until a successful read, the defaults make
 * Should_Run return false.
 */
using VELROVIK.Codex.Codex365.CodexLicense;
using VELROVIK.Codex.Codex365.Configurations;
using System;

namespace VELROVIK.Codex.Codex365.AppStateManagement
{
    /// <summary>
    /// The private constructor means the only instance is the one handed out by the state property.
    /// </summary>
    public sealed class Codex365ActivationLicenseState
    {
        /// <summary>
        /// Declared volatile so that a thread taking the unlocked check in state sees a fully
        /// constructed instance.
        /// </summary>
        private static volatile Codex365ActivationLicenseState _state;
        private static object syncRoot = new Object();
        private Codex365ActivationLicenseState() { }
        public static Codex365ActivationLicenseState state
        {
            get
            {
                // This is double-checked locking: the outer test skips the lock once the instance
                // exists, and the inner test stops two threads that both passed the outer test
                // from each creating one.
                if (_state == null)
                {
                    lock (syncRoot)
                    {
                        if (_state == null)
                            _state = new Codex365ActivationLicenseState();
                    }
                }
                return _state;
            }
        }
        public bool Is_License_Valid { get; private set; } = false;
        /// <summary>
        /// Compared against the CodexKeyClientStatusEnum constants; a validation record's status
        /// replaces the activation record's.
        /// </summary>
        public int? KeyStatus { get; private set; } = null;
        public DateTime? FristActivatedDate { get; private set; } = null;
        public string? Message_For_Key { get; private set; } = null;
        public DateTime? LastValidationDate { get; private set; } = null;
        public int? Validation_Period { get; private set; } = null;
        public bool OfflineRight { get; private set; } = false;
        public bool Status_License_Integrity { get; private set; } = true;

        public bool? Is_Key_Enetered { get; private set; } = false;
        public bool? Is_Activation_Record_Excists { get; private set; } = false;
        public bool? Is_Validation_Record_Excists { get; private set; } = false;
        public bool? Is_License_Ever_Read { get; set; } = false;

        /// <summary>
        /// Returns true only when integrity holds, a key is entered, the status equals
        /// KEY_Activated (2), a last validation date exists and the period is above zero. It does
        /// not compare that date with the current time.
        /// </summary>
        public bool Should_Run()
        {
            if (Status_License_Integrity == false)
                return false;
            if (Is_Key_Enetered != true)
                return false;
            if (KeyStatus != CodexKeyClientStatusEnum.KEY_Activated)
                return false;
            if (LastValidationDate == null)
                return false;
            if (Validation_Period == null)
                return false;
            if (Validation_Period <= 0)
                return false;
            return true;
        }
        /// <summary>
        /// Warning window in days; its value is 5.
        /// </summary>
        const int WARN_7_DAY_EARYER = 5;
        /// <summary>
        /// Returns 4095 when any of the Should_Run conditions fails. Otherwise it returns the whole
        /// days left until LastValidationDate plus Validation_Period, or -1 when more than 5 days
        /// remain. Example: validated 10 days ago with a 14-day period gives 4; with a 30-day
        /// period it gives 20, which becomes -1.
        /// </summary>
        public int Should_Warn()
        {
            if (Status_License_Integrity == false)
                return 4095;
            if (Is_Key_Enetered != true)
                return 4095;
            if (KeyStatus != CodexKeyClientStatusEnum.KEY_Activated)
                return 4095;
            if (LastValidationDate == null)
                return 4095;
            if (Validation_Period == null)
                return 4095;
            if (Validation_Period <= 0)
                return 4095;
            // LastValidationDate was checked non-null above, so the left operand is always the one
            // taken here.
            DateTime lastcheck = state.LastValidationDate ?? state.FristActivatedDate.Value;
            DateTime nextcheck = lastcheck.AddDays(state.Validation_Period!.Value);
            TimeSpan _spnentil_next_warninig = nextcheck - DateTime.Now;
            // TimeSpan.Days truncates toward zero, so 4 days 23 hours gives 4 and minus half a day
            // gives 0; overdue periods give zero or negative values.
            int _dts_until_warnning = _spnentil_next_warninig.Days;
            if (_dts_until_warnning > WARN_7_DAY_EARYER)
            {
                _dts_until_warnning = -1;
            }
            return _dts_until_warnning;
        }
        /// <summary>
        /// Uses the same checks as Should_Run without the KeyStatus test, so a paused or disabled
        /// key with an intact record still returns 0.
        /// </summary>
        public int OnRunDamagedRecord()
        {
            if (Status_License_Integrity == false)
                return 4095;
            if (Is_Key_Enetered != true)
                return 4095;
            if (LastValidationDate == null)
                return 4095;
            if (Validation_Period == null)
                return 4095;
            if (Validation_Period <= 0)
                return 4095;
            return 0;
        }
        /// <summary>
        /// Has no guards: it falls back to the first activation date and to a 1-day period.
        /// Example: activated 3 days ago with no period gives 1 - 3 = -2. If both dates are null,
        /// Nullable.Value throws InvalidOperationException.
        /// </summary>
        public int OnRunNeedToValidate()
        {

            DateTime lastcheck = state.LastValidationDate ?? state.FristActivatedDate.Value;
            DateTime nextcheck = lastcheck.AddDays(state.Validation_Period ?? 1);
            TimeSpan _spnentil_next_warninig = nextcheck - DateTime.Now;
            int _dts_until_warnning = _spnentil_next_warninig.Days;
            return _dts_until_warnning;
        }
        /// <summary>
        /// Set at the very start of ReadLicenseInformaiton, so it is true even when the read then
        /// fails.
        /// </summary>
        public bool Indicator_is_ReadLicenseInformaiton_Ran { get; set; } = false;

        /// <summary>
        /// Return codes are 0 for success, -1 for an unreadable or invalid file, -8 when no key is
        /// entered, -4 when a record's key_status is -1, and -2 when a record signature fails. Each
        /// early return leaves the later properties at whatever they held before.
        /// </summary>
        public int ReadLicenseInformaiton()
        {
            
            Indicator_is_ReadLicenseInformaiton_Ran = true;
            Codex365LicenseFileManager codex365LicenseFileManager = new Codex365LicenseFileManager();
            // Any exception while reading returns -1 before the key or the records are examined.
            try
            {
                codex365LicenseFileManager.ReadInformation();
                Status_License_Integrity = true;
            }
            catch
            {
                Status_License_Integrity = true;
                return -1;
            }
            if(codex365LicenseFileManager.IsKeyEnetered() == false)
            {
                Is_Key_Enetered = false;
                return -8;

            }else{
                Is_Key_Enetered = true;
            }

            
            // Runs after the key check, so a file with no key returns -8 without reaching this
            // check.
            if (codex365LicenseFileManager.ValidateLicenseFile() == false)
            {
                Status_License_Integrity = false;
                return -1;
                
            }
            else
            {
                Status_License_Integrity = true;
            }

            var activationrecord = codex365LicenseFileManager.GetActivationRecord();
            // The -1 status is tested before the signature, and Is_Activation_Record_Excists stays
            // false on this path.
            if(activationrecord.key_status == -1)
            {
                return -4;
            }
            if(codex365LicenseFileManager.VerifySignature_of_ActivationRecord(activationrecord) == false)
            {
                Status_License_Integrity = false;
                return -2;
            }
            
            // Set only after the activation record's signature has been verified.
            Is_Activation_Record_Excists = true;
            
            Message_For_Key = activationrecord.message_forkey;
            KeyStatus = activationrecord.key_status;
            FristActivatedDate = activationrecord.key_activated_date;

            // Set before the validation record is processed, so a -4 or -2 from that record still
            // leaves Is_License_Valid true with the activation values in place.
            Is_License_Valid = true;

            var Indicator_is_ValidationRecord_Excists = codex365LicenseFileManager.IsValidationRecordEnetered();
            Is_Validation_Record_Excists = Indicator_is_ValidationRecord_Excists;
            
            // When a validation record exists, its date, period, offline right, status and message
            // take precedence over the activation record's.
            if (Indicator_is_ValidationRecord_Excists)
            {

                var validationrecord = codex365LicenseFileManager.GetValidationRecord();
                if (validationrecord.key_status == -1)
                {
                    return -4;
                }
                // The validation record is verified with the same method used for the activation
                // record.
                if(codex365LicenseFileManager.VerifySignature_of_ActivationRecord(validationrecord)== false)
                {
                    Status_License_Integrity = false;
                    return -2;
                }
                LastValidationDate = validationrecord.key_last_validation_date;
                Validation_Period = validationrecord.key_validation_period;
                // Only a value of 1 grants offline rights; any other value gives false.
                OfflineRight = validationrecord.offlie_rights == 1;
                KeyStatus = validationrecord.key_status;
                Message_For_Key = validationrecord.message_forkey;


            }
            else
            {
                // Without a validation record, the date, period and status come from the
                // activation record, and Message_For_Key keeps the activation message.
                LastValidationDate = activationrecord.key_last_validation_date;
                Validation_Period = activationrecord.key_validation_period;
                OfflineRight = activationrecord.offlie_rights == 1;
                KeyStatus = activationrecord.key_status;

            }

            
            Is_License_Valid = true;

            Status_License_Integrity = true;
            return 0; // All Ok
        }

    }
}
