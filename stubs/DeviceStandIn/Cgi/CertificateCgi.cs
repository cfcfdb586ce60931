// Stand-in for a network camera's certificate CGIs: HTTPS key and CSR creation, certificate installation
// (HTTPS CA, IEEE 802.1X CA/client/private key), status, deletion, information and the HTTPS setting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi
{
    /// <summary>
    /// Handlers of /cgi-bin/certificate (by mode) and /cgi-bin/https.
    /// </summary>
    internal static class CertificateCgi
    {
        #region Constants
        private static readonly string[] InstallTypes = { "ca", "ieee802_ca", "ieee802_client", "ieee802_key" };
        #endregion

        #region Registration
        /// <summary>Adds the handlers to a dispatch table.</summary>
        internal static void Register(IDictionary<string, CgiHandler> table)
        {
            table["/cgi-bin/certificate"] = Certificate;
            table["/cgi-bin/https"] = Https;
        }
        #endregion

        #region Handlers
        private static CgiReply Certificate(StandInDevice device, CgiRequest request)
        {
            CertificateStore store = device.Certificates;
            string type = request.Query["type"];
            switch (request.Query["mode"])
            {
                case "create_key":
                    if (request.Method != "POST")
                    {
                        return CgiReply.Text(405, "result=method");
                    }
                    // Unlike a real device, no key pair or certificate is generated here: only a
                    // flag and the creation time are stored, and Info later builds the object 1
                    // dates, serial number and issuer from that time and the IPv4 address, with
                    // the algorithm always reported as RSA2048.
                    store.KeyCreated = true;
                    store.KeyCreatedUtc = device.DeviceUtcNow;
                    store.Status["key"] = "complete";
                    device.Log("HTTPS key and self-signed certificate created");
                    return CgiReply.KeyValues("result", "ok");

                case "create_csr":
                    return CreateCsr(device, request);

                case "get":
                    if (type != "csr" || store.Csr == null)
                    {
                        return CgiReply.Text(404, "result=none");
                    }
                    return new CgiReply(200, "application/pkcs10", Encoding.ASCII.GetBytes(store.Csr));

                case "status":
                    string status;
                    return CgiReply.KeyValues("status", type != null && store.Status.TryGetValue(type, out status) ? status : "none");

                case "install":
                    return Install(device, request, type);

                case "delete":
                    if (type != "ca" || !store.Installed.ContainsKey("ca"))
                    {
                        return CgiReply.Text(404, "result=none");
                    }
                    if (store.HttpsLive == "HTTPS" && store.HttpsCertType == "ca")
                    {
                        return CgiReply.Text(403, "result=in_use");
                    }
                    store.Installed.Remove("ca");
                    store.Status.Remove("ca");
                    device.Log("CA certificate deleted");
                    return CgiReply.KeyValues("result", "ok");

                case "info":
                    return Info(device);

                default:
                    return CgiReply.Text(400, "result=mode");
            }
        }

        /// <summary>
        /// POST certificate?mode=create_csr with form common_name (required), country, state, locality,
        /// organization, organization_unit; country must have two letters when given.
        /// </summary>
        private static CgiReply CreateCsr(StandInDevice device, CgiRequest request)
        {
            CertificateStore store = device.Certificates;
            if (request.Method != "POST")
            {
                return CgiReply.Text(405, "result=method");
            }
            string commonName = request.Form["common_name"];
            string country = request.Form["country"] ?? "";
            if (string.IsNullOrEmpty(commonName) || country.Length != 0 && country.Length != 2)
            {
                store.Status["csr"] = "error";
                return CgiReply.Text(400, "result=subject");
            }
            string subject = "CN=" + commonName + ",C=" + country + ",ST=" + request.Form["state"] + ",L=" + request.Form["locality"]
                + ",O=" + request.Form["organization"] + ",OU=" + request.Form["organization_unit"];
            store.CsrSubject = subject;
            // The request text is just the Base64 of the subject and MAC address between PEM
            // markers, not the DER-encoded PKCS#10 structure a real certificate signing request
            // holds, so a tool that parses PKCS#10 will reject it.
            store.Csr = "-----BEGIN CERTIFICATE REQUEST-----\r\n"
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(subject + ";" + device.MacAddress), Base64FormattingOptions.InsertLineBreaks)
                + "\r\n-----END CERTIFICATE REQUEST-----\r\n";
            store.Status["csr"] = "complete";
            device.Log("CSR created: " + subject);
            return CgiReply.KeyValues("result", "ok");
        }

        /// <summary>
        /// POST certificate?mode=install&amp;type=t: the body (for ieee802_key the multipart fields file and
        /// password) must be an X.509 certificate (PEM or DER) or, for ieee802_key, a PEM/DER key; the
        /// CA-signed HTTPS certificate (ca) must be issued to the common name of the CSR made before.
        /// </summary>
        private static CgiReply Install(StandInDevice device, CgiRequest request, string type)
        {
            CertificateStore store = device.Certificates;
            if (request.Method != "POST")
            {
                return CgiReply.Text(405, "result=method");
            }
            if (!InstallTypes.Contains(type))
            {
                return CgiReply.Text(400, "result=type");
            }
            byte[] data = request.Body;
            string password = null;
            if (type == "ieee802_key")
            {
                Dictionary<string, byte[]> parts = request.ReadMultipart();
                byte[] file;
                byte[] passwordBytes;
                data = parts.TryGetValue("file", out file) ? file : new byte[0];
                password = parts.TryGetValue("password", out passwordBytes) ? Encoding.UTF8.GetString(passwordBytes) : "";
            }
            X509Certificate2 certificate = type == "ieee802_key" ? null : ReadCertificate(data);
            // The ieee802_key body only has to start like PEM or DER, and the password is stored
            // without being checked; the key itself is never parsed or matched to a client
            // certificate.
            if (!IsPemOrDer(data) || type != "ieee802_key" && certificate == null)
            {
                store.Status[type] = "error";
                return CgiReply.Text(400, "result=format");
            }
            if (type == "ca" && (store.Csr == null || certificate.GetNameInfo(X509NameType.SimpleName, false) != CommonName(store.CsrSubject)))
            {
                // The signed certificate must answer the CSR made on this device (same common name).
                store.Status[type] = "error";
                return CgiReply.Text(403, "result=no_csr");
            }
            store.Installed[type] = data;
            if (password != null)
            {
                store.Ieee802KeyPassword = password;
            }
            store.Status[type] = "complete";
            device.Log("certificate installed: " + type);
            return CgiReply.KeyValues("result", "ok");
        }

        /// <summary>
        /// GET certificate?mode=info: state of the certificates as "key=value" lines. Object 1 is the
        /// self-signed HTTPS certificate made with the key (create_key), object 2 the CA-signed HTTPS
        /// certificate installed (ca); the values of an absent certificate are empty.
        /// </summary>
        private static CgiReply Info(StandInDevice device)
        {
            CertificateStore store = device.Certificates;
            byte[] caData;
            X509Certificate2 signed = store.Installed.TryGetValue("ca", out caData) ? ReadCertificate(caData) : null;
            bool key = store.KeyCreated;
            string self = device.Settings.IPv4Address;
            return CgiReply.KeyValues(
                "ca_cert_status", signed != null ? "installed" : "none",
                "crt_cert_status", key ? "installed" : "none",
                "admin_pass", device.AdminRegistered ? "set" : "unset",
                "secret_type", store.Installed.ContainsKey("ieee802_key") ? "private_key" : "none",
                "secret_cert_status", store.Installed.ContainsKey("ieee802_client") ? "installed" : "none",
                "valid_from_object1", key ? DateText(store.KeyCreatedUtc) : "",
                "valid_until_object1", key ? DateText(store.KeyCreatedUtc.AddYears(10)) : "",
                "serial_number_object1", key ? store.KeyCreatedUtc.Ticks.ToString("X", CultureInfo.InvariantCulture) : "",
                "issued_by_object1", key ? "CN=" + self : "",
                "issued_to_object1", key ? "CN=" + self : "",
                "algorithm_type_object1", key ? "RSA2048" : "",
                "valid_from_object2", signed != null ? DateText(signed.NotBefore.ToUniversalTime()) : "",
                "valid_until_object2", signed != null ? DateText(signed.NotAfter.ToUniversalTime()) : "",
                "serial_number_object2", signed != null ? signed.SerialNumber : "",
                "issued_by_object2", signed != null ? signed.Issuer : "",
                "issued_to_object2", signed != null ? signed.Subject : "");
        }

        /// <summary>
        /// GET https?mode=set&amp;live=HTTP|HTTPS&amp;cert_type=m2m_factory|ca&amp;https_port=n: the CA type needs an
        /// installed CA certificate; the HTTPS protocol entry follows the setting.
        /// </summary>
        private static CgiReply Https(StandInDevice device, CgiRequest request)
        {
            if (request.Query["mode"] != "set")
            {
                return CgiReply.Text(400, "result=mode");
            }
            string live = request.Query["live"] ?? device.Certificates.HttpsLive;
            string certType = request.Query["cert_type"] ?? device.Certificates.HttpsCertType;
            NetworkProtocolSetting https = device.Settings.Protocols.FirstOrDefault(p => p.Name == "HTTPS");
            int port = https != null ? https.Port : 443;
            if (request.Query["https_port"] != null && !int.TryParse(request.Query["https_port"], NumberStyles.None, CultureInfo.InvariantCulture, out port))
            {
                port = -1;
            }
            if (live != "HTTP" && live != "HTTPS" || certType != "m2m_factory" && certType != "ca" || port < 1 || port > 65535)
            {
                return CgiReply.Text(400, "result=value");
            }
            if (certType == "ca" && !device.Certificates.Installed.ContainsKey("ca"))
            {
                return CgiReply.Text(403, "result=no_ca");
            }
            device.Certificates.HttpsLive = live;
            device.Certificates.HttpsCertType = certType;
            if (https == null)
            {
                https = new NetworkProtocolSetting("HTTPS", false, port);
                device.Settings.Protocols.Add(https);
            }
            https.Enabled = live == "HTTPS";
            https.Port = port;
            device.Log("HTTPS set: " + live + " " + certType + " " + port.ToString(CultureInfo.InvariantCulture));
            return CgiReply.KeyValues("result", "ok");
        }
        #endregion

        #region Helpers
        /// <summary>The X.509 certificate in PEM or DER form, or null.</summary>
        private static X509Certificate2 ReadCertificate(byte[] data)
        {
            try
            {
                return data == null || data.Length == 0 ? null : new X509Certificate2(data);
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>The CN value of a "CN=..,C=.." subject as the CSR was made.</summary>
        private static string CommonName(string subject)
        {
            string first = (subject ?? "").Split(',')[0];
            return first.StartsWith("CN=", StringComparison.Ordinal) ? first.Substring(3) : "";
        }

        private static string DateText(DateTime utc)
        {
            return utc.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
        }

        private static bool IsPemOrDer(byte[] data)
        {
            if (data == null || data.Length < 4)
            {
                return false;
            }
            if (data[0] == 0x30)
            {
                return true;
            }
            return Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 64)).TrimStart().StartsWith("-----BEGIN ", StringComparison.Ordinal);
        }
        #endregion
    }
}
