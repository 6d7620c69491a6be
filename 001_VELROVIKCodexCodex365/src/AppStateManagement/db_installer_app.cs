/*
 * Holds product identification in one shared instance, created lazily through state;
 * double-checked locking on syncRoot over a volatile field means only one instance is built even
 * when threads race on first access.
 */
namespace VELROVIK.Codex.Codex365.AppStateManagement
{
    public sealed class db_installer_app
    {
        private static volatile db_installer_app _state;
        private static object syncRoot = new object();

        private db_installer_app()
        {

        }


        public static db_installer_app state
        {
            get
            {
                if (_state == null)
                {
                    lock (syncRoot)
                    {
                        if (_state == null)
                        {
                            _state = new db_installer_app();
                        }
                    }
                }

                return _state;
            }
        }

        public bool isValidProductIdentificator { get; set; } = false;
        public string ProductSKUString { get; set; }
        /// <summary>
        /// Codex365DataServerCallers reads this to pick its port, and the default value 0 maps to
        /// the fallback port there.
        /// </summary>
        public int ProductSKU { get; set; }

    }

}
