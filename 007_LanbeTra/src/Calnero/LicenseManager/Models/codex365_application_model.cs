/*
 * Describes one application release: code, title, date, publication and build values, a what's-new
 * URL and installation fields. The constructor sets code, title and description to short
 * placeholder text and the build number to 0, replacing the description's initializer value.
 */
using System;

namespace Calnero.LicenseManager.Models;

public class codex365_application_model
{
    public string application_code { get; set; }
    public string application_title { get; set; }

    public DateTime date { get; set; }

    public string description { get; set; } = " ";

    public int published { get; set; }

    public int build_number { get; set; }

    public int criticaity_level { get; set; }

    public string whats_new_url { get; set; }

    public string installation { get; set; }

    public int installation_activity { get; set; }

    public codex365_application_model()
    {
        application_code = "X";
        application_title = ".";
        description = ".";
        build_number = 0;
    }
}
