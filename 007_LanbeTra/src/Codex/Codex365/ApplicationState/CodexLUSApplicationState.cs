/*
 * Holds one shared, lazily created state object for the update service. It tracks flags for the
 * CUFIO, update and download processes, license data with an encrypted key, a database state, the
 * last update status and a retry delay read from the scheduler configuration. Three locks split
 * the fields: one for process flags, status values and the retry cancellation source, one for
 * license values, and one for the database state. Status is written by DisableUpdateStatus,
 * UpdateLastStatus and SetUpdateStatusAndMessage and read back through the Get methods, each copy
 * taken under the lock.
 */
using CodexDataServices.Configuration;

namespace Codex.Codex365.ApplicationState
{


    using VELROVIK.Codex.Codex365;
    using VELROVIK.Codex.Cryptography.CodexSafeModule;

    public class CodexLUSApplicationState: ICodexLUSApplicationState
    {
        /// <summary>
        /// Volatile so the double-checked lock in state publishes a fully constructed instance.
        /// </summary>
        private static volatile CodexLUSApplicationState _state;
        private static object syncRoot = new object();

        // Состояние Запросов .

        private readonly object CUFIO_AND_UPDAE_Locker = new object();
        /// <summary>
        /// Guards ValidLicense, the three machine ids and the encrypted key, separately from the
        /// process lock, so license reads do not wait on status updates.
        /// </summary>
        private readonly object License_Locker = new object();
        private bool _isCUFIOProcessRunning;
        private bool _isUpdateProcessRunning;
        private bool _isUpdateDownloadingProcessRunning;
        

        private bool _validLicense;
        private string _machineId1;
        private string _machineId2;
        private string _machineId3;
        private string _codexkey;
        private string _secureId;

        /// <summary>
        /// Encrypts Codexkey on set and decrypts it on get, with _secureId passed as the key value
        /// both ways.
        /// </summary>
        private CodexCryptoIDEAEncryptionV2 _cl = new CodexCryptoIDEAEncryptionV2();

        private readonly object db_state_locker = new object();
        private int _currentDBState;

        /// <summary>
        /// Written by DisableUpdateStatus and by UpdateLastStatus, which sets it to 1; read through
        /// GetUpdateServiceStatus, always under CUFIO_AND_UPDAE_Locker.
        /// </summary>
        private int UpdateServiceStatus;

        private bool _isSpecialRequest;

        private DateTime LastUpdateDateTime;
        private DateTime StatusLatUpdateDateTime;

        private Guid LastUpdateId;
        private string LastUpdateString;

        private string UpdateServiceMessage = "";


        /// <summary>
        /// Backing value for DNS_PooledConnectionLifetime; its setter keeps it within 2 to 1440 and
        /// otherwise resets it to 5.
        /// </summary>
        private int _dns_update = 5;
        private bool _dns_update_forcing = true;

        private bool _is_proxy = false;

        public bool isCUFIOProcessRunning
        {
            get
            {
                bool ret;
                lock (CUFIO_AND_UPDAE_Locker)
                {
                    ret = _isCUFIOProcessRunning;
                }
                return ret;
            }
            set
            {
                lock (CUFIO_AND_UPDAE_Locker)
                {
                    _isCUFIOProcessRunning = value;
                }
            }
        }

        public bool isUpdateProcessRunning
        {

            get
            {
                bool ret;
                lock (CUFIO_AND_UPDAE_Locker)
                {
                    ret = _isUpdateProcessRunning;
                }
                return ret;
            }
            set
            {
                lock (CUFIO_AND_UPDAE_Locker)
                {
                    _isUpdateProcessRunning = value;
                }
            }
        }

        public bool isUpdateDownloadingProcessRunning
        {
            get
            {
                bool ret;
                lock (CUFIO_AND_UPDAE_Locker)
                {
                    ret = _isUpdateDownloadingProcessRunning;
                }
                return ret;
            }
            set
            {
                lock (CUFIO_AND_UPDAE_Locker)
                {
                    _isUpdateDownloadingProcessRunning = value;
                }
            }
        }

        public bool ValidLicense
        {
            get
            {
                bool ret;
                lock (License_Locker)
                {
                    ret = _validLicense;
                }
                return ret;
            }
            set
            {
                lock (License_Locker)
                {
                    _validLicense = value;
                }
            }
        }

        public string MachineId1
        {


            get
            {
                string ret = "";
                lock (License_Locker)
                {
                    ret = _machineId1;
                }
                return ret;
            }
            set
            {
                lock (License_Locker)
                {
                    _machineId1 = value;

                }
            }
        }

        public string MachineId2
        {



            get
            {
                string ret = "";
                lock (License_Locker)
                {
                    ret = _machineId2;
                }
                return ret;
            }
            set
            {
                lock (License_Locker)
                {
                    _machineId2 = value;
                }
            }
        }

        public string MachineId3
        {



            get
            {
                string ret = "";
                lock (License_Locker)
                {
                    ret = _machineId3;
                }
                return ret;
            }
            set
            {
                lock (License_Locker)
                {
                    _machineId3 = value;
                }
            }
        }

        public string Codexkey
        {
            get
            {
                string ret = "";
                lock (License_Locker)
                {
                    try
                    {
                        // The key is held only in encrypted form; any exception while decrypting
                        // is caught and yields an empty string.
                        ret = _cl.IDEDecryptString(_codexkey, _secureId);
                    }
                    catch
                    {
                        ret = "";
                    }
                }
                return ret;
            }
            set
            {
                lock (License_Locker)
                {
                    try
                    {
                        // Encrypting on set keeps the plain key out of the field; if encryption
                        // throws, the stored value becomes empty instead of keeping the previous
                        // key.
                        _codexkey = _cl.IDEAEncryptString(value, _secureId);
                    }
                    catch
                    {
                        _codexkey = "";
                    }
                }
            }
        }

        public int DBState
        {
            get
            {
                int ret;
                lock (db_state_locker)
                {
                    ret = _currentDBState;
                }
                return ret;
            }
            set
            {
                lock (db_state_locker)
                {
                    _currentDBState = value;
                }
            }
        }

        public int UpdateResult
        {
            // Reads take no lock here, unlike the other status values; the only write is in
            // SetUpdateStatusAndMessage.
            get;
            private set;

        }


        public bool isSpecialRequest
        {

            get
            {
                bool ret;
                lock (CUFIO_AND_UPDAE_Locker)
                {
                    ret = _isSpecialRequest;
                }
                return ret;
            }
            set
            {
                lock (CUFIO_AND_UPDAE_Locker)
                {
                    _isSpecialRequest = value;
                }
            }
        }

        public int priorityRegion {
            get;
            set;
        }

        /// <summary>
        /// Milliseconds between retry attempts; 1_200_000 ms is 20 minutes, and
        /// UpdateStateDefaultVariables recomputes it from the configuration during construction.
        /// </summary>
        public int DELAY_NextTry { get; set; } = 1_200_000;


        /// <summary>
        /// Set_DELAY_NextTry_Cancelation_Token cancels this source; a token taken before
        /// New_DELAY_NextTry_Cancelation_Token swaps in a new source is not reached by later
        /// cancels.
        /// </summary>
        public CancellationTokenSource DELAY_NextTry_Cancelation_Source = new CancellationTokenSource();

        /// <summary>
        /// Swaps in a fresh source so tokens taken after a cancel start out uncancelled.
        /// </summary>
        public void New_DELAY_NextTry_Cancelation_Token()
        {
            lock (CUFIO_AND_UPDAE_Locker)
            {
                DELAY_NextTry_Cancelation_Source = new CancellationTokenSource();
            }
        }
        public void Set_DELAY_NextTry_Cancelation_Token()
        {
            lock (CUFIO_AND_UPDAE_Locker)
            {
                if (DELAY_NextTry_Cancelation_Source != null)
                {
                    // Cancels only the current source; calling it again on an already cancelled
                    // source has no further effect.
                    DELAY_NextTry_Cancelation_Source.Cancel();
                }
            }
        }

        /// <summary>
        /// Loads priorityRegion and DELAY_NextTry from the scheduler configuration file, falling
        /// back to region 0 and 20 minutes if anything throws.
        /// </summary>
        private void UpdateStateDefaultVariables()
        {
            DELAY_NextTry = 1_200_000; // 20 min

            try
            {
                CodexUpdateSchedulerConfigurationFile configFile = new CodexUpdateSchedulerConfigurationFile();

                // Прочитать текущие настройки
                configFile.ReadInfo();

                // Уточнить приоритетный регион
                priorityRegion = configFile.content.priorityRegion;

                // Уточнить минимальное время между очередной попыткой выполнить обновление данных
                DELAY_NextTry = configFile.content.nextTry * 1000;

                // nextTry is in seconds and this floor keeps at least 20 minutes: nextTry 600
                // gives 600_000 and is raised to 1_200_000, while 3600 gives 3_600_000 and is
                // kept.
                if (DELAY_NextTry < 1_200_000)
                {
                    DELAY_NextTry = 1_200_000; // 20 min
                }


            }
            catch (Exception)
            {
                // Any exception from reading or using the configuration resets both values, even
                // if priorityRegion was already assigned before the failure.
                priorityRegion = 0;
                DELAY_NextTry = 1_200_000; // 20 min
            }


        }


        /// <summary>
        /// Runs once, on first access to state; ValidLicense goes through its property and so takes
        /// License_Locker, and _secureId is set before Codexkey can be used.
        /// </summary>
        private CodexLUSApplicationState()
        {
            _isCUFIOProcessRunning = false;
            _isUpdateProcessRunning = false;

            ValidLicense = false;

            _secureId = "YOUR_SECURE_ID";

            UpdateStateDefaultVariables();
        }



        /// <summary>
        /// The outer null test skips the lock once the instance exists; the inner test stops two
        /// threads that both saw null from building two instances.
        /// </summary>
        public static CodexLUSApplicationState state
        {
            get
            {
                if (_state == null)
                {
                    lock (syncRoot)
                    {
                        if (_state == null)
                        {
                            _state = new CodexLUSApplicationState();
                        }
                    }
                }
                return _state;
            }
        }


        /// <summary>
        /// Stores the given status and message with a DateTime.Now local-time stamp; unlike
        /// UpdateLastStatus it leaves the last update's time, id and string untouched.
        /// </summary>
        public void DisableUpdateStatus(int pUpdateServiceStatus, string pUpdateServiceMessage)
        {
            lock (CUFIO_AND_UPDAE_Locker)
            {
                UpdateServiceStatus = pUpdateServiceStatus;
                UpdateServiceMessage = pUpdateServiceMessage;
                StatusLatUpdateDateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Sets status 1, clears the message and stamps both the status time and the last update
        /// time from DateTime.Now, all within one lock hold.
        /// </summary>
        public void UpdateLastStatus(Guid pLastUpdateId, string pLastUpdateString)
        {
            lock (CUFIO_AND_UPDAE_Locker)
            {
                UpdateServiceStatus = 1;
                UpdateServiceMessage = "";
                StatusLatUpdateDateTime = DateTime.Now;

                LastUpdateDateTime = DateTime.Now;
                LastUpdateId = pLastUpdateId;
                LastUpdateString = pLastUpdateString;
            }
        }

        /// <summary>
        /// Each getter copies one field under the lock; calling several getters in a row can still
        /// mix values from different updates, because the lock is released between calls.
        /// </summary>
        public int GetUpdateServiceStatus()
        {
            int ret;

            lock (CUFIO_AND_UPDAE_Locker)
            {
                ret = UpdateServiceStatus;
            }
            return ret;
        }

        public string GetUpdateServiceMessage()
        {
            string ret;

            lock (CUFIO_AND_UPDAE_Locker)
            {
                ret = UpdateServiceMessage;
            }
            return ret;
        }

        public DateTime GetLastUpdateDateTime()
        {
            DateTime ret;

            lock (CUFIO_AND_UPDAE_Locker)
            {
                ret = LastUpdateDateTime;
            }
            return ret;
        }

        public DateTime GetStatusLatUpdateDateTime()
        {
            DateTime ret;

            lock (CUFIO_AND_UPDAE_Locker)
            {
                ret = StatusLatUpdateDateTime;
            }
            return ret;
        }

        public Guid GetLastUpdateId()
        {
            Guid ret;

            lock (CUFIO_AND_UPDAE_Locker)
            {
                ret = LastUpdateId;
            }
            return ret;
        }
        public string GetLastUpdateString()
        {
            string ret;

            lock (CUFIO_AND_UPDAE_Locker)
            {
                ret = LastUpdateString;
            }
            return ret;
        }


        /// <summary>
        /// Sets UpdateResult, not UpdateServiceStatus, but shares UpdateServiceMessage with the two
        /// status methods above, so whichever runs last decides the message.
        /// </summary>
        public void SetUpdateStatusAndMessage(int code, string message="")
        {
            lock (CUFIO_AND_UPDAE_Locker)
            {
                UpdateResult = code;
                UpdateServiceMessage = message;
            }
        }

        /// <summary>
        /// These product and network properties are read and written without any lock, unlike the
        /// process and license values.
        /// </summary>
        public bool isValidProductIdentificator { get; set; }
        public string ProductSKUString { get; set; }

        public int ProductSKU { get; set; }

        /// <summary>
        /// Values below 2 or above 24*60 = 1440 fall back to 5: 1 becomes 5, 1440 stays 1440, 1441
        /// becomes 5.
        /// </summary>
        public int DNS_PooledConnectionLifetime {
            get
            {
                return _dns_update;
            }
            set
            {
                if(value < 2 || value > 24*60)
                {
                    _dns_update = 5;
                }
                else
                {
                    _dns_update = value;
                }
            }
        }

        public bool DNS_Update_Forcing {
            get
            {
                return _dns_update_forcing;
            }
            set
            {
                _dns_update_forcing = value;
            }
        }

        public bool Is_Proxy {
            get
            {
                return _is_proxy;
            }
            set
            {
                _is_proxy = value;
            }
        }
    }


}
