using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema
{
    /// <summary>
    /// tt:NetworkInterface, one network interface of the device.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class NetworkInterface
    {
        /// <summary>Interface token.</summary>
        [XmlAttribute]
        public string token { get; set; }

        /// <summary>Hardware information, or null.</summary>
        public NetworkInterfaceInfo Info { get; set; }

        /// <summary>IPv4 settings, or null.</summary>
        public IPv4NetworkInterface IPv4 { get; set; }
    }

    /// <summary>
    /// tt:NetworkInterfaceInfo.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class NetworkInterfaceInfo
    {
        /// <summary>MAC address text.</summary>
        public string HwAddress { get; set; }

        /// <summary>Maximum transmission unit.</summary>
        public int MTU { get; set; }
    }

    /// <summary>
    /// tt:IPv4NetworkInterface.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class IPv4NetworkInterface
    {
        /// <summary>IPv4 configuration.</summary>
        public IPv4Configuration Config { get; set; }
    }

    /// <summary>
    /// tt:IPv4Configuration.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class IPv4Configuration
    {
        /// <summary>Manually set addresses.</summary>
        [XmlElement("Manual")]
        public PrefixedIPv4Address[] Manual { get; set; }

        /// <summary>True when the address comes from DHCP.</summary>
        public bool DHCP { get; set; }
    }

    /// <summary>
    /// tt:PrefixedIPv4Address: an address with its prefix length.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class PrefixedIPv4Address
    {
        /// <summary>IPv4 address.</summary>
        public string Address { get; set; }

        /// <summary>Prefix length (subnet mask bits).</summary>
        public int PrefixLength { get; set; }
    }

    /// <summary>
    /// tt:NetworkInterfaceSetConfiguration, sent by SetNetworkInterfaces.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class NetworkInterfaceSetConfiguration
    {
        /// <summary>Interface enabled.</summary>
        public bool Enabled { get; set; }

        /// <summary>Maximum transmission unit.</summary>
        public int MTU { get; set; }

        /// <summary>IPv4 settings, or null.</summary>
        public IPv4NetworkInterfaceSetConfiguration IPv4 { get; set; }
    }

    /// <summary>
    /// tt:IPv4NetworkInterfaceSetConfiguration. Enabled and DHCP are sent only when their
    /// *Specified flag is set.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class IPv4NetworkInterfaceSetConfiguration
    {
        /// <summary>IPv4 enabled.</summary>
        public bool Enabled { get; set; }

        /// <summary>True sends <see cref="Enabled"/>.</summary>
        [XmlIgnore]
        public bool EnabledSpecified { get; set; }

        /// <summary>Manual addresses, or null.</summary>
        [XmlElement("Manual")]
        public PrefixedIPv4Address[] Manual { get; set; }

        /// <summary>Address from DHCP.</summary>
        public bool DHCP { get; set; }

        /// <summary>True sends <see cref="DHCP"/>.</summary>
        [XmlIgnore]
        public bool DHCPSpecified { get; set; }
    }

    /// <summary>
    /// tt:NetworkProtocolType.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public enum NetworkProtocolType
    {
        HTTP = 0,
        HTTPS = 1,
        RTSP = 2
    }

    /// <summary>
    /// tt:NetworkProtocol: a protocol the device serves and its ports.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class NetworkProtocol
    {
        /// <summary>Protocol.</summary>
        public NetworkProtocolType Name { get; set; }

        /// <summary>Protocol enabled (sent back as read).</summary>
        public bool Enabled { get; set; }

        /// <summary>Ports.</summary>
        [XmlElement("Port")]
        public int[] Port { get; set; }
    }
}
