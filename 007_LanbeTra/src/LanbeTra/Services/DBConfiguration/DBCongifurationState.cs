/*
 * Keeps the Postgres settings in a DbConfigurationFile for reading, display and saving. The
 * constructor loads the file through Refresh, which also builds a Codex365DBSettings holding the
 * read-only and read-write connection strings. The connection-string getters read the file only
 * when nothing is loaded yet, while the view-model getter rereads it on every call. Save writes
 * one connection string into both slots, together with host and port.
 */
using System;
using CodexDataAccessService;
using CodexDataServices.Controllers.Configuration;
using Microsoft.Extensions.Logging;

namespace LanbeTra.Services.DBConfiguration
{
    public class DBCongifurationState : IDBConfiguration
    {
        private Codex365DBSettings _codex365DBSettings = null!;
        private readonly ILogger<DBCongifurationState> _logger;
        private VELROVIK.Codex.Codex365.Configuration.DbConfigurationFile _configurationfile = null!;


        public DBCongifurationState(ILogger<DBCongifurationState> logger)
        {
            _logger = logger;
            _configurationfile = new VELROVIK.Codex.Codex365.Configuration.DbConfigurationFile();
            Refresh();
        }

        /// <summary>
        /// Reads the file only when content is null, so once loaded it returns that value without
        /// rereading.
        /// </summary>
        public string GetCodex365_ConnectionString_ReadOnly()
        {
            if (_configurationfile == null) {
                _configurationfile = new VELROVIK.Codex.Codex365.Configuration.DbConfigurationFile();
            }
            if (_configurationfile.content == null) {
                _configurationfile.ReadInfo();
            }
            return _configurationfile.content.ConnectionString_ReadOnly;
        }

        public string GetCodex365_ConnectionString_ReadWrite()
        {
            if (_configurationfile == null) {
                _configurationfile = new VELROVIK.Codex.Codex365.Configuration.DbConfigurationFile();
            }
            if (_configurationfile.content == null) {
                _configurationfile.ReadInfo();
            }
            return _configurationfile.content.ConnectionString_ReadWrite;
        }


        /// <summary>
        /// Rereads the file on each call and shows the read-write connection string.
        /// </summary>
        public PostgresConfigViewModel GetViewPostgresConfigViewModel()
        {
            PostgresConfigViewModel model = new PostgresConfigViewModel();

            if (_configurationfile == null)
            {
                _configurationfile = new VELROVIK.Codex.Codex365.Configuration.DbConfigurationFile();
            }
            _configurationfile.ReadInfo();

            model.connectionString = _configurationfile.content.ConnectionString_ReadWrite;
            model.host = _configurationfile.content.Host;
            model.port = _configurationfile.content.PostgresServicePort;
            return model;
        }

        /// <summary>
        /// A null config returns false without writing. Any exception, including from a null
        /// content, is logged and returns false. Codex365DBSettings is not rebuilt here, so it
        /// keeps the old strings until Refresh runs.
        /// </summary>
        public bool Save(PostgresConfigViewModel config)
        {
            if (config == null)
            {
                return false;
            }
            try
            {
                _configurationfile.content.ConnectionString_ReadOnly = config.connectionString;
                _configurationfile.content.ConnectionString_ReadWrite = config.connectionString;
                _configurationfile.content.Host = config.host;
                _configurationfile.content.PostgresServicePort = config.port;
                _configurationfile.SaveInfo();
            }
            catch (Exception ex)
            {
                _logger.LogError(" Codex Postgres Configuraiton Save Error :  " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Errors are logged rather than thrown, so the constructor finishes even when the file
        /// cannot be read.
        /// </summary>
        public void Refresh()
        {
            try
            {
                if (_configurationfile == null)
                {
                    _configurationfile = new VELROVIK.Codex.Codex365.Configuration.DbConfigurationFile();
                }
                _configurationfile.ReadInfo();
                _codex365DBSettings = new Codex365DBSettings();
                _codex365DBSettings.PostgreSQL.Codex365_RO_ConnectionString = _configurationfile.content.ConnectionString_ReadOnly;
                _codex365DBSettings.PostgreSQL.Codex365_RW_ConnectionString = _configurationfile.content.ConnectionString_ReadWrite;
            }
            catch (Exception ex)
            {
                _logger.LogError("Configuraiton Refresh Error  : " + ex.Message + " ");
            }
        }
    }
}
