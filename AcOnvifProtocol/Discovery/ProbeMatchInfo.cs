using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Discovery
{
    /// <summary>
    /// One WS-Discovery ProbeMatch of an ONVIF device: endpoint reference, scopes and service
    /// addresses (XAddrs). The access URI is known at once; name, hardware and MAC address are
    /// filled by <see cref="AnalyzeProbeMatchInfo"/>.
    /// </summary>
    public class ProbeMatchInfo
    {
        #region Constants
        private const string NameScope = "onvif://www.onvif.org/name/";
        private const string HardwareScope = "onvif://www.onvif.org/hardware/";
        private const string UuidPrefix = "urn:uuid:";
        #endregion

        #region Fields
        private readonly string[] _xAddrs;
        #endregion

        #region Constructor
        /// <summary>
        /// Reads a d:ProbeMatch element.
        /// </summary>
        internal ProbeMatchInfo(XmlElement probeMatch)
        {
            EndpointAddress = "";
            XmlElement epr = FirstChild(probeMatch, "EndpointReference");
            XmlElement address = epr != null ? FirstChild(epr, "Address") : null;
            if (address != null)
            {
                EndpointAddress = address.InnerText.Trim();
            }
            Scopes = SplitList(FirstChild(probeMatch, "Scopes"));
            _xAddrs = SplitList(FirstChild(probeMatch, "XAddrs"));

            Name = "";
            Hardware = "";
            MacAddr = new byte[0];
        }
        #endregion

        #region Properties
        /// <summary>
        /// Endpoint reference address of the device (usually urn:uuid:...).
        /// </summary>
        public string EndpointAddress { get; private set; }

        /// <summary>
        /// Scope URIs as the device sent them.
        /// </summary>
        public string[] Scopes { get; private set; }

        /// <summary>
        /// Device name from the onvif://www.onvif.org/name/ scope (after Analyze).
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Hardware (model) from the onvif://www.onvif.org/hardware/ scope (after Analyze).
        /// </summary>
        public string Hardware { get; private set; }

        /// <summary>
        /// MAC address taken from the last 12 hex digits of a urn:uuid endpoint reference (after
        /// Analyze); empty when the reference carries none.
        /// </summary>
        public byte[] MacAddr { get; private set; }
        #endregion

        #region Public methods
        /// <summary>
        /// The device-service address: the first XAddr with an IPv4 host, else the first valid
        /// http(s) XAddr; null when there is none.
        /// </summary>
        public Uri GetONVIFAccessURI()
        {
            Uri first = null;
            foreach (string xAddr in _xAddrs)
            {
                Uri uri;
                if (!Uri.TryCreate(xAddr, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    continue;
                }
                if (uri.HostNameType == UriHostNameType.IPv4)
                {
                    return uri;
                }
                if (first == null)
                {
                    first = uri;
                }
            }
            return first;
        }

        /// <summary>
        /// Reads name and hardware from the scopes and the MAC address from the endpoint reference.
        /// </summary>
        public void AnalyzeProbeMatchInfo()
        {
            foreach (string scope in Scopes)
            {
                if (scope.StartsWith(NameScope, StringComparison.OrdinalIgnoreCase))
                {
                    Name = Uri.UnescapeDataString(scope.Substring(NameScope.Length));
                }
                else if (scope.StartsWith(HardwareScope, StringComparison.OrdinalIgnoreCase))
                {
                    Hardware = Uri.UnescapeDataString(scope.Substring(HardwareScope.Length));
                }
            }
            MacAddr = ReadMacFromUuid(EndpointAddress);
        }
        #endregion

        #region Private methods
        private static byte[] ReadMacFromUuid(string endpointAddress)
        {
            if (!endpointAddress.StartsWith(UuidPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return new byte[0];
            }
            string uuid = endpointAddress.Substring(UuidPrefix.Length);
            int dash = uuid.LastIndexOf('-');
            string node = dash >= 0 ? uuid.Substring(dash + 1) : "";
            if (node.Length != 12)
            {
                return new byte[0];
            }
            byte[] mac = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                if (!byte.TryParse(node.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out mac[i]))
                {
                    return new byte[0];
                }
            }
            return mac;
        }

        private static string[] SplitList(XmlElement element)
        {
            if (element == null)
            {
                return new string[0];
            }
            return element.InnerText.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static XmlElement FirstChild(XmlElement parent, string localName)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.LocalName == localName)
                {
                    return element;
                }
            }
            return null;
        }
        #endregion
    }
}
