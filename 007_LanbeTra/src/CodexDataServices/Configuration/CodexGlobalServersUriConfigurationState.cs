/*
 * Wraps a single CodexGlobalServersConfigurationFile behind ICodexGlobalServersUriConfiguration,
 * handing out and replacing its three server URI lists. The constructor loads the file through
 * Refresh, so the getters work on what was read. Update methods change only the in-memory content,
 * and nothing reaches disk until SaveData. Refresh and SaveData catch every exception, log it and
 * return false instead of throwing.
 */
using CodexDataServices.Configuration.CodexGlobalServers;
using VELROVIK.Codex.Codex365;
using Microsoft.Extensions.Logging;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace CodexDataServices.Configuration
{
    public class CodexGlobalServersUriConfigurationState : ICodexGlobalServersUriConfiguration
    {

        private CodexGlobalServersConfigurationFile _state;
        private ILogger<CodexGlobalServersUriConfigurationState> _logger;

        public CodexGlobalServersUriConfigurationState(ILogger<CodexGlobalServersUriConfigurationState> logger)
        {
            _logger = logger;
            this.Refresh();
           
        }

        /// <summary>
        /// The file object is created once and reused, so a later refresh rereads the file and
        /// discards any updates that were not saved.
        /// </summary>
        public bool Refresh()
        {
            try
            {
                if (_state==null ) { 
                    _state = new CodexGlobalServersConfigurationFile();
                }
         
                _state.ReadInfo();
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError("Configuraiton Refresh Error  : " + ex.Message + " ");
                return false;
            }
        }
        public List<string> GetDataServers()
        {

          // Returns the stored list instance itself, so edits a caller makes to it are included in
          // what SaveData writes.
          return   _state.content.DataServiceUri;

        }

        public List<string> GetLicenseServers()
        {
            return  _state.content.LicenseServiceUri;
        }

        public List<string> GetLiveServers()
        {
            return _state.content.LiveUpdateServiceUri;
        }

        /// <summary>
        /// Writes whatever content currently holds, including lists replaced through the Update
        /// methods.
        /// </summary>
        public bool SaveData() {
            try { 
                _state.SaveInfo();
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(" Codex Postgres Configuraiton Save Error :  " + ex.Message);
            }

            return false;
        
        }

   

    

        /// <summary>
        /// A null or empty list is ignored and the previous list is kept; a non-empty list is
        /// stored by reference, not copied.
        /// </summary>
        public void UpdateDataServers(List<string> newList)
        {
            if (newList != null && newList.Count > 0)
            {
                _state.content.DataServiceUri = newList;
            }
        }

        public void UpdateLicenseServers(List<string> newList)
        {
            if (newList != null && newList.Count > 0)
            {
                _state.content.LicenseServiceUri = newList;
            }
        }

        public void UpdateLiveServers(List<string> newList)
        {
            if (newList != null && newList.Count > 0)
            {
                _state.content.LiveUpdateServiceUri = newList;
            }
        }
 
 
 

       
    }


}
