/*
 * Restricts HTTP access by client IPv4 address. Addresses are classed as local (first octet 127 or
 * 0) or private (10/8, 172.16/12, 192.168/16), and CodexRuntimePolicy.ConfigurationMode picks
 * which classes pass. The middleware applies that mode rule to every request, while the action
 * filter applies only the local rule whatever the mode. Both first map IPv4-mapped IPv6 addresses
 * to IPv4, and both answer a rejected client with 403 and a plain-text message naming its address.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using VELROVIK.Codex.Codex365;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;


namespace LanbeTra.CodexFirewall
{

    public class Codex365FireWall
    {

       public bool isIPLocal(string ipString) 
        {

            if (ipString == null)
            {
                return false;
            }

            IPAddress? address = null;
            if (!IPAddress.TryParse(ipString, out address))
            {
                return false;
            }
            if (address.AddressFamily != AddressFamily.InterNetwork)
            {
                return false;
            }

            byte[] octets = address.GetAddressBytes();


            if (octets[0] == 127)
            {
                return true;
            }
            if (octets[0] == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Without a family check, the first of an IPv6 address's 16 bytes decides. So ::1, which
        /// starts with 0, counts as local.
        /// </summary>
        public bool isIPLocal(IPAddress ip)  {
            byte[] octets = ip.GetAddressBytes();
            if (octets[0] == 127)
            {
                return true;
            }
            if (octets[0] == 0)
            {
                return true;
            }
            return false;
        }

        public bool isIPLocalNetowork(string ipString)
        {

            if (ipString == null)
            {
                return false;
            }

            IPAddress? address = null;
            if (!IPAddress.TryParse(ipString, out address))
            {
                return false;
            }
            if (address.AddressFamily != AddressFamily.InterNetwork)
            {
                return false;
            }

            byte[] octets = address.GetAddressBytes();

            // 10.0.0.0/8 check
            if (octets[0] == 10)
            {
                return true;
            }
            // 172.16.0.0/12 check (from 172.16.0.0 to 172.31.255.255)
            if (octets[0] == 172 && octets[1] >= 16 && octets[1] <= 31)
            {
                return true;
            }
            // 192.168.0.0/16 check
            if (octets[0] == 192 && octets[1] == 168)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same ranges as the string overload, but without the family check; it reads the first two
        /// bytes of any address.
        /// </summary>
        public bool isIPLocalNetowork(IPAddress ip)
        {
            byte[] octets = ip.GetAddressBytes();
            // 10.0.0.0/8 check
            if (octets[0] == 10)
            {
                return true;
            }
            // 172.16.0.0/12 check (from 172.16.0.0 to 172.31.255.255)
            if (octets[0] == 172 && octets[1] >= 16 && octets[1] <= 31)
            {
                return true;
            }
            // 192.168.0.0/16 check
            if (octets[0] == 192 && octets[1] == 168)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Desktop and local-server modes accept only local addresses, and network modes also
        /// accept private ranges. Any other mode rejects every address.
        /// </summary>
        public bool ValidateIPAddress(IPAddress ip) 
        {
            if (CodexRuntimePolicy.ConfigurationMode == ConfigurationModeOption.DesktopMode || CodexRuntimePolicy.ConfigurationMode == ConfigurationModeOption.LocalServer)
            {
                return isIPLocal(ip);
            }
            else if ((CodexRuntimePolicy.ConfigurationMode == ConfigurationModeOption.LocalNetwork || CodexRuntimePolicy.ConfigurationMode == ConfigurationModeOption.LANNetwork)) 
            {
                return (this.isIPLocalNetowork(ip) || this.isIPLocal(ip));
            }
            return false;
        }
    }

    public class Codex365FirewallLocalAccessOnlyActionFilter : ActionFilterAttribute
    {

        private readonly Codex365FireWall firewall;
        public Codex365FirewallLocalAccessOnlyActionFilter() {
            firewall = new Codex365FireWall();
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            IPAddress IPAddress = context.HttpContext.Connection.RemoteIpAddress;

            if (IPAddress.IsIPv4MappedToIPv6)
            {
                IPAddress = IPAddress.MapToIPv4();
            }
            bool status = false;
            
            // Calls isIPLocal directly, so decorated actions answer only local clients, even in
            // network modes.
            status = firewall.isIPLocal(IPAddress);

            if (!status) 
            {
                // Setting Result short-circuits the action. The body text is carried by the result
                // itself.
                context.Result = new ContentResult
                {
                    StatusCode = 403,
                    ContentType = "text/plain",
                    Content = $"Codex 365 Firewall Forbidden Request from Remote IP address: {IPAddress}"
                };
                return;
            }
            base.OnActionExecuting(context);
        }
    }


    public class Codex365FirewallMidleware
    {
        private readonly RequestDelegate _next;
        private readonly Codex365FireWall firewall;
        public Codex365FirewallMidleware(RequestDelegate next)
        {
            firewall = new Codex365FireWall();
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            IPAddress? remoteIpAddress = context.Connection.RemoteIpAddress;
            if (remoteIpAddress != null && remoteIpAddress.IsIPv4MappedToIPv6)
            {
                remoteIpAddress = remoteIpAddress.MapToIPv4();
            }
            bool status = false;

            // This is the mode-based check, so in network modes private-range clients pass too.
            status = firewall.ValidateIPAddress(remoteIpAddress);

            if (!status)
            {
                context.Response.StatusCode = 403;
                context.Response.ContentType = "text/plain";
                byte[] responseMessage = Encoding.UTF8.GetBytes($"Codex 365 Firewall Forbidden Request from Remote IP address: {remoteIpAddress}");
                await context.Response.Body.WriteAsync(responseMessage);
                // Returning without calling _next stops the pipeline, so no later middleware or
                // endpoint runs.
                return;
            }
            await _next(context);
        }
    }
}
