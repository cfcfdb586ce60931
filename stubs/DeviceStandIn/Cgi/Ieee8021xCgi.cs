// Stand-in for a network camera's IEEE 802.1X setting CGI (/cgi-bin/ieee8021x): port authentication on or
// off with its EAP method and credentials, checked against the certificates the device holds.
using System.Collections.Generic;
using System.Globalization;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi
{
    /// <summary>
    /// Handler of /cgi-bin/ieee8021x.
    /// </summary>
    internal static class Ieee8021xCgi
    {
        #region Constants
        /// <summary>EAP method EAP-TLS (certificate login); 1 PEAPv0-MSCHAPv2 and 3 EAP-TTLS-PAP log in by password.</summary>
        private const int EapTls = 0;

        private static readonly int[] EapMethods = { EapTls, 1, 3 };
        #endregion

        #region Registration
        /// <summary>Adds the handler to a dispatch table.</summary>
        internal static void Register(IDictionary<string, CgiHandler> table)
        {
            table["/cgi-bin/ieee8021x"] = Ieee8021x;
        }
        #endregion

        #region Handlers
        /// <summary>
        /// GET ieee8021x?mode=set&amp;ieee8021x=0|1&amp;eap_method=n&amp;user=u&amp;password=p. Turning it on needs
        /// the IEEE 802.1X CA certificate; EAP-TLS also needs the client certificate and private key,
        /// the password methods a user and a password.
        /// </summary>
        private static CgiReply Ieee8021x(StandInDevice device, CgiRequest request)
        {
            if (request.Query["mode"] != "set")
            {
                return CgiReply.Text(400, "result=mode");
            }
            string onOff = request.Query["ieee8021x"];
            int method;
            if (onOff != "0" && onOff != "1"
                || !int.TryParse(request.Query["eap_method"], NumberStyles.None, CultureInfo.InvariantCulture, out method)
                || System.Array.IndexOf(EapMethods, method) < 0)
            {
                return CgiReply.Text(400, "result=value");
            }
            string user = request.Query["user"] ?? "";
            string password = request.Query["password"] ?? "";
            CertificateStore store = device.Certificates;
            if (onOff == "1")
            {
                if (!store.Installed.ContainsKey("ieee802_ca")
                    || method == EapTls && (!store.Installed.ContainsKey("ieee802_client") || !store.Installed.ContainsKey("ieee802_key")))
                {
                    return CgiReply.Text(403, "result=no_cert");
                }
                if (method != EapTls && (user.Length == 0 || password.Length == 0))
                {
                    return CgiReply.Text(400, "result=user");
                }
            }
            store.Ieee8021xEnabled = onOff == "1";
            store.EapMethod = method;
            store.Ieee8021xUser = user;
            store.Ieee8021xPassword = password;
            device.Log("IEEE 802.1X set: " + onOff + " eap " + method.ToString(CultureInfo.InvariantCulture) + " user " + user);
            return CgiReply.KeyValues("result", "ok");
        }
        #endregion
    }
}
