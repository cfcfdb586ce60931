using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema
{
    /// <summary>
    /// tt:NetworkHostType.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public enum NetworkHostType
    {
        IPv4 = 0,
        IPv6 = 1,
        DNS = 2
    }

    /// <summary>
    /// tt:NetworkHost: a host given as an IPv4 address, an IPv6 address or a DNS name.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class NetworkHost
    {
        #region Properties
        /// <summary>Which of the three forms is set.</summary>
        public NetworkHostType Type { get; set; }

        /// <summary>IPv4 address, or null.</summary>
        public string IPv4Address { get; set; }

        /// <summary>IPv6 address, or null.</summary>
        public string IPv6Address { get; set; }

        /// <summary>DNS name, or null.</summary>
        public string DNSname { get; set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Sets the host from text: an IPv4 or IPv6 address literal sets that form, anything else
        /// is taken as a DNS name. The other two forms are cleared.
        /// </summary>
        public void SetAddress(string address)
        {
            IPv4Address = null;
            IPv6Address = null;
            DNSname = null;

            IPAddress parsed;
            if (address != null && IPAddress.TryParse(address, out parsed))
            {
                if (parsed.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    Type = NetworkHostType.IPv6;
                    IPv6Address = address;
                    return;
                }
                if (parsed.AddressFamily == AddressFamily.InterNetwork)
                {
                    Type = NetworkHostType.IPv4;
                    IPv4Address = address;
                    return;
                }
            }
            Type = NetworkHostType.DNS;
            DNSname = address;
        }

        /// <summary>
        /// The host as text: the form named by <see cref="Type"/>, or else whichever form is set;
        /// an empty string when none is.
        /// </summary>
        public string GetString()
        {
            string byType = Type == NetworkHostType.IPv4 ? IPv4Address : Type == NetworkHostType.IPv6 ? IPv6Address : DNSname;
            if (!string.IsNullOrEmpty(byType))
            {
                return byType;
            }
            if (!string.IsNullOrEmpty(IPv4Address))
            {
                return IPv4Address;
            }
            if (!string.IsNullOrEmpty(IPv6Address))
            {
                return IPv6Address;
            }
            return DNSname ?? "";
        }
        #endregion
    }

    /// <summary>
    /// tt:NTPInformation.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class NTPInformation
    {
        /// <summary>True when the NTP servers come from DHCP.</summary>
        public bool FromDHCP { get; set; }

        /// <summary>Manually set NTP servers, or null.</summary>
        [XmlElement("NTPManual")]
        public NetworkHost[] NTPManual { get; set; }
    }

    /// <summary>
    /// tt:NetworkGateway.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class NetworkGateway
    {
        /// <summary>IPv4 default gateways.</summary>
        [XmlElement("IPv4Address")]
        public string[] IPv4Address { get; set; }
    }
}
