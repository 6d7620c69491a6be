/*
 * Process-wide singleton holding two UTC offsets: the service offset, read lazily from the local
 * zone, and a database offset that can be set once.
 */
namespace LanbeTra.ApplicationState
{
    using System;

    public class CodexTimeZoneState
    {


        private static volatile CodexTimeZoneState? _state;
        private static object syncRoot = new Object();
        private TimeSpan? _serviceTimeZone;
        private TimeSpan? _dbTimeZone;
        private CodexTimeZoneState() { }

        public static CodexTimeZoneState state
        {
            get
            {
                if (_state == null)
                {
                    lock (syncRoot)
                    {
                        if (_state == null)
                        {
                            _state = new CodexTimeZoneState();
                        }
                    }
                }
                return _state;
            }
        }

        public TimeSpan? ServiceTimeZone
        {
            get 
            { 
                if (!_serviceTimeZone.HasValue)
                {
                    // BaseUtcOffset is the standard offset without daylight saving, and it is
                    // cached after the first read.
                    _serviceTimeZone = TimeZoneInfo.Local.BaseUtcOffset;
                }
                return _serviceTimeZone;
            }
        }


        public TimeSpan? DbTimeZone
        {
            get { return _dbTimeZone;}

            // Write-once: setting +02:00 and then +03:00 leaves +02:00. Assigning null leaves the
            // value unset, so a later value still takes.
            set
            {
                if (!_dbTimeZone.HasValue)
                {
                    _dbTimeZone = value;
                }
            }

        }
    }
}
