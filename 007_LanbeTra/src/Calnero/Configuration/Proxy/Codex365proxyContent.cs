/*
 * Holds the proxy settings that Codex365ProxyManager reads from JSON: mode and address strings, a
 * local-bypass flag and list, and credential options. The strings and the list start empty rather
 * than null.
 */
using System;
using System.Collections.Generic;

namespace Calnero.Configuration.Proxy
{
    public class Codex365ProxyContent
    {
        public string proxy_configuration { get; set; } = "";
        public string proxy_address { get; set; } = "";
        public bool bypass_proxy_on_local { get; set; }

        public List<String> bypass_list { get; set; } = new List<string>();

        public bool use_default_credentials { get; set; }

        public bool use_credentials { get; set; }

        public string credential_username { get; set; } = "";
        public string credential_password { get; set; } = "";

    }

}
