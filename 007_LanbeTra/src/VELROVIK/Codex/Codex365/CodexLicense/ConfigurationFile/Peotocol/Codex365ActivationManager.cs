/*
 * Exposes one lazily created, process-wide activation manager that loads license file information
 * when it is built. The instance getter uses double-checked locking on syncRoot, and the private
 * constructor creates a Codex365LicenseFileManager and calls ReadInformation on it.
 */
using System;







using VELROVIK.Codex.Codex365.Configurations;



namespace VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Peotocol

{
    public class Codex365ActivationManager

    {

        /// <summary>
        /// volatile makes a fully constructed instance visible to threads that read _state outside
        /// the lock.
        /// </summary>
        private volatile static Codex365ActivationManager _state;

        public static Codex365ActivationManager instance { get

            {

                if (_state == null)

                {

                    lock (syncRoot)

                    {

                        // Checked again inside the lock because another thread may have created
                        // the instance between the first check and acquiring the lock.
                        if (_state == null)

                        {

                            _state = new Codex365ActivationManager();

                        }

                    }



                }



                return _state;

            }

        }



        private Codex365LicenseFileManager _config;



        private bool _isInitiized = false;

        public bool IsInitiized {  get { return _isInitiized; } }



        private Codex365ActivationManager() {

            _config = new Codex365LicenseFileManager();
            // Runs once, on first access to instance. If it throws, the exception leaves the
            // getter and _state stays null, so the next access tries again.
            _config.ReadInformation();
        }



        public int GetActivaitonStatus() {

            return 0;

        }

        public int GetActivaitonMessage()

        {

            return 0;



        }



        public int ActivateProduct(string Key)

        {

            return 0; 

        }





        public int ValidateProduct(string Key)

        {

            return 0;

        }



        /// <summary>
        /// Set by a static field initializer, so it exists before the getter first locks on it.
        /// </summary>
        static object syncRoot = new Object();



    }



}
