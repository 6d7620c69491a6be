/*
 * Carries whether a proxy is set and, only when it is, the proxy content.
 */
using Calnero.Configuration.Proxy;

namespace Codex365Conifguration.DNSRefresh.model;

public class ProxyInformationModel
{
    public bool IsProxy { get; set; }

    public Codex365ProxyContent data { get; set; }
}
