/*
 * Builds a new SocketsHttpHandler on every call, closing pooled connections after
 * DNS_PooledConnectionLifetime minutes so new connections resolve host names again. When Is_Proxy
 * is set, a WebProxy is built from Codex365ProxyManager settings, and a second handler carrying it
 * replaces the first.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Codex.Codex365.ApplicationState;
using Calnero.Configuration.Proxy;
namespace LanbeTra.Network
{
    public class Codex365SocketsHttpHandler
    {
        public static SocketsHttpHandler GetHadler()
        {

            SocketsHttpHandler handler = new()
            {
                PooledConnectionLifetime = TimeSpan.FromMinutes(CodexLUSApplicationState.state.DNS_PooledConnectionLifetime),
            };

            if (CodexLUSApplicationState.state.Is_Proxy)
            {

                var proxy = new WebProxy();
                proxy.Address = new Uri(Codex365ProxyManager.Instance.content.proxy_address);
                // Explicit credentials take precedence. Otherwise use_default_credentials decides
                // whether the process's default credentials go to the proxy.
                if (Codex365ProxyManager.Instance.content.use_credentials)
                {
                    proxy.Credentials = new NetworkCredential(Codex365ProxyManager.Instance.content.credential_username,
                                                              Codex365ProxyManager.Instance.content.credential_password);
                }
                else 
                {
                    proxy.UseDefaultCredentials = Codex365ProxyManager.Instance.content.use_default_credentials;
                }

                proxy.BypassProxyOnLocal = Codex365ProxyManager.Instance.content.bypass_proxy_on_local;
                // The bypass list is copied only when it has entries.
                if (Codex365ProxyManager.Instance.content.bypass_list != null && Codex365ProxyManager.Instance.content.bypass_list.Count > 0)
                {
                    proxy.BypassList = Codex365ProxyManager.Instance.content.bypass_list.ToArray();
                }
                // Rebuilt with the same lifetime, with the proxy attached and UseProxy set to
                // true.
                handler = new() 
                {
                    PooledConnectionLifetime = TimeSpan.FromMinutes(CodexLUSApplicationState.state.DNS_PooledConnectionLifetime),
                    Proxy = proxy,
                    UseProxy = true
                };
            }
            
            return handler;
        }
    }
}
