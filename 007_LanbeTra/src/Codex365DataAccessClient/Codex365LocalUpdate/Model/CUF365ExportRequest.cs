/*
 * Request fields for exporting an update file for one application: the path, an overwrite value,
 * the update time, optional pre and post scripts, a save-anyway flag and a verification code.
 */
using System;

namespace Codex365DataAccessClient.Codex365LocalUpdate.Model;

public class CUF365ExportRequest
{
    public int applicationId { get; set; }

    public string cuf365fullpath { get; set; }

    public int overwrite { get; set; }

    public DateTime updateDateTime { get; set; }

    public bool isScripts { get; set; }

    public bool isPreScripts { get; set; }

    public string preScript { get; set; }

    public bool isPostScripts { get; set; }

    public string postScript { get; set; }

    public bool saveAnyway { get; set; }

    public string verificationcode { get; set; }
}
