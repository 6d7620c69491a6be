/*
 * Carries a connected flag, an error text and a System.Version for the server, with no logic of
 * its own.
 */
using System;

namespace CodexDataServices.Services.Statuses.DataBaseStatus
{
    //Central Server Connection Status
    public class CodexServerConnectionStatusViewModel
    {
        public bool IsServerConnected { get; set; }
        public string ServerConnectionErrorMessage { get; set; }
        public Version CodexServerVersion { get; set; }
    }
}
