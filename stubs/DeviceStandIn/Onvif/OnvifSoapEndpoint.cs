// Stand-in for a network camera's ONVIF SOAP endpoint: reads a SOAP 1.2 request, checks its WS-Security
// UsernameToken against the device's credentials and clock, runs the operation on the device state and
// writes the reply or the fault.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Onvif
{
    /// <summary>
    /// One ONVIF operation: gets the device and the request element (e.g. tds:GetNTP) and returns the
    /// response element, or throws <see cref="SoapFault"/>.
    /// </summary>
    internal delegate XElement OnvifOperation(StandInDevice device, XElement request);

    /// <summary>
    /// Serves the ONVIF services of a device. Each service has its own path and namespace; an
    /// operation runs under the device's lock.
    /// </summary>
    internal static class OnvifSoapEndpoint
    {
        #region Constants
        /// <summary>
        /// Largest difference between a token's Created time and the device clock that is accepted.
        /// </summary>
        internal static readonly TimeSpan ClockTolerance = TimeSpan.FromSeconds(60);

        private const string PasswordDigestType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordDigest";
        private const string PasswordTextType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";
        #endregion

        #region Fields
        /// <summary>Operations answered without credentials (the ONVIF PRE_AUTH class).</summary>
        private static readonly HashSet<string> _preAuthOperations = new HashSet<string> { "GetSystemDateAndTime", "GetCapabilities" };
        #endregion

        #region Public methods
        /// <summary>
        /// Answers one SOAP request for a service of <paramref name="device"/>.
        /// </summary>
        internal static void Handle(StandInDevice device, HttpListenerContext context, XNamespace serviceNamespace, IDictionary<string, OnvifOperation> operations)
        {
            if (context.Request.HttpMethod != "POST")
            {
                HttpHost.ReplyText(context.Response, 405, "SOAP requests are POSTed.");
                return;
            }

            XNamespace envelopeNamespace = OnvifXml.Soap12;
            XElement reply;
            int status = 200;
            try
            {
                XDocument document = Load(HttpHost.ReadBody(context.Request));
                XElement envelope = document.Root;
                if (envelope == null || envelope.Name.LocalName != "Envelope" || (envelope.Name.Namespace != OnvifXml.Soap12 && envelope.Name.Namespace != OnvifXml.Soap11))
                {
                    throw SoapFault.Sender("WellFormed", "The request is no SOAP envelope.");
                }
                XElement body = OnvifXml.Child(envelope, "Body");
                XElement request = body == null ? null : body.Elements().FirstOrDefault();
                if (request == null)
                {
                    throw SoapFault.Sender("WellFormed", "The SOAP body is empty.");
                }

                OnvifOperation operation;
                if (request.Name.Namespace != serviceNamespace || !operations.TryGetValue(request.Name.LocalName, out operation))
                {
                    throw SoapFault.Receiver("ActionNotSupported", "Operation " + request.Name + " is not supported at " + context.Request.Url.AbsolutePath + ".");
                }

                lock (device)
                {
                    // Only GetSystemDateAndTime and GetCapabilities skip the credential check.
                    // ONVIF also places GetWsdlUrl, GetServices, GetServiceCapabilities and
                    // GetEndpointReference in the PRE_AUTH class, and here these need a
                    // UsernameToken (or fault as unsupported where they are not in the table).
                    if (!_preAuthOperations.Contains(request.Name.LocalName))
                    {
                        CheckUsernameToken(device, OnvifXml.Child(envelope, "Header"));
                    }
                    reply = operation(device, request);
                }
            }
            catch (SoapFault fault)
            {
                reply = fault.ToElement();
                status = fault.HttpStatus;
            }

            XElement response = new XElement(envelopeNamespace + "Envelope",
                new XAttribute(XNamespace.Xmlns + "env", OnvifXml.Soap12.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "tt", OnvifXml.Tt.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "tds", OnvifXml.Tds.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "trt", OnvifXml.Trt.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "tptz", OnvifXml.Tptz.NamespaceName),
                new XElement(envelopeNamespace + "Header"),
                new XElement(envelopeNamespace + "Body", reply));
            byte[] bytes = new UTF8Encoding(false).GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + response.ToString(SaveOptions.DisableFormatting));
            HttpHost.Reply(context.Response, status, "application/soap+xml; charset=utf-8", bytes);
        }

        /// <summary>
        /// The PasswordDigest of a token: Base64(SHA-1(nonce + created + password)).
        /// </summary>
        internal static string ComputeDigest(byte[] nonce, string created, string password)
        {
            byte[] createdBytes = Encoding.UTF8.GetBytes(created);
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password ?? "");
            byte[] source = new byte[nonce.Length + createdBytes.Length + passwordBytes.Length];
            Buffer.BlockCopy(nonce, 0, source, 0, nonce.Length);
            Buffer.BlockCopy(createdBytes, 0, source, nonce.Length, createdBytes.Length);
            Buffer.BlockCopy(passwordBytes, 0, source, nonce.Length + createdBytes.Length, passwordBytes.Length);
            using (SHA1 sha1 = SHA1.Create())
            {
                return Convert.ToBase64String(sha1.ComputeHash(source));
            }
        }
        #endregion

        #region Private methods
        private static XDocument Load(byte[] body)
        {
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(new MemoryStream(body), settings))
                {
                    return XDocument.Load(reader);
                }
            }
            catch (XmlException ex)
            {
                throw SoapFault.Sender("WellFormed", "The request is not well-formed XML: " + ex.Message);
            }
        }

        /// <summary>
        /// Accepts the request only with a UsernameToken of the device's user whose password (digest or
        /// text) matches and whose Created time lies within <see cref="ClockTolerance"/> of the device clock.
        /// </summary>
        private static void CheckUsernameToken(StandInDevice device, XElement header)
        {
            XElement security = OnvifXml.Child(header, "Security");
            XElement token = OnvifXml.Child(security, "UsernameToken");
            if (token == null)
            {
                throw SoapFault.NotAuthorized("Sender not authorized: no WS-Security UsernameToken.");
            }
            string user = OnvifXml.Text(token, "Username");
            XElement passwordElement = OnvifXml.Child(token, "Password");
            string nonceText = OnvifXml.Text(token, "Nonce");
            string created = OnvifXml.Text(token, "Created");
            if (user != device.UserName || passwordElement == null)
            {
                throw SoapFault.NotAuthorized("Sender not authorized: unknown user.");
            }

            string type = (string)passwordElement.Attribute("Type") ?? PasswordTextType;
            string password = passwordElement.Value.Trim();
            if (type == PasswordDigestType)
            {
                byte[] nonce;
                try
                {
                    nonce = Convert.FromBase64String(nonceText ?? "");
                }
                catch (FormatException)
                {
                    throw SoapFault.NotAuthorized("Sender not authorized: the nonce is not Base64.");
                }
                if (created == null || password != ComputeDigest(nonce, created, device.Password))
                {
                    throw SoapFault.NotAuthorized("Sender not authorized: wrong password.");
                }
            }
            else if (type != PasswordTextType || password != device.Password)
            {
                throw SoapFault.NotAuthorized("Sender not authorized: wrong password.");
            }

            // Nonces are not remembered, so the same token replayed within ClockTolerance passes
            // again. The UsernameToken profile recommends rejecting a reused nonce. A PasswordText
            // token without Created skips the clock check entirely.
            if (created != null)
            {
                DateTime createdUtc;
                if (!DateTime.TryParse(created, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out createdUtc))
                {
                    throw SoapFault.NotAuthorized("Sender not authorized: bad Created time " + created + ".");
                }
                TimeSpan difference = createdUtc - device.DeviceUtcNow;
                if (difference.Duration() > ClockTolerance)
                {
                    throw SoapFault.NotAuthorized("Sender not authorized: the token time " + created + " differs from the device clock by " + difference + ".");
                }
            }
        }
        #endregion
    }
}
