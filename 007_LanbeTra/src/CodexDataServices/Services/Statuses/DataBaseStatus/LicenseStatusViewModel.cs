/*
 * Data holder for license state: active and expiring-soon flags, a list of license strings and an
 * expiration date.
 */
using System;
using System.Collections.Generic;

namespace CodexDataServices.Services.Statuses.DataBaseStatus
{
    public class LicenseStatusViewModel
    {
        
        public bool IsActiveLicense { get; set; }
        public bool IsExpirationSoon { get; set; }       
        public List<string> Licneses { get; set; }
        public DateTime ExpirationDate { get; set; }

    }
}
