// Stand-in for a network camera's ONVIF device service (http://www.onvif.org/ver10/device/wsdl): clock,
// capabilities, device information, scopes, NTP, network interface/gateway/protocols, reboot and factory
// default, each answered from and applied to the device state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Onvif
{
    /// <summary>
    /// Operations of the device service, by name.
    /// </summary>
    internal static class OnvifDeviceService
    {
        #region Fields
        private static readonly XNamespace Tds = OnvifXml.Tds;
        private static readonly XNamespace Tt = OnvifXml.Tt;

        /// <summary>The operations this service answers.</summary>
        internal static readonly Dictionary<string, OnvifOperation> Operations = new Dictionary<string, OnvifOperation>
        {
            { "GetSystemDateAndTime", GetSystemDateAndTime },
            { "SetSystemDateAndTime", SetSystemDateAndTime },
            { "GetCapabilities", GetCapabilities },
            { "GetDeviceInformation", GetDeviceInformation },
            { "GetScopes", GetScopes },
            { "SetScopes", SetScopes },
            { "GetNTP", GetNTP },
            { "SetNTP", SetNTP },
            { "GetNetworkInterfaces", GetNetworkInterfaces },
            { "SetNetworkInterfaces", SetNetworkInterfaces },
            { "GetNetworkDefaultGateway", GetNetworkDefaultGateway },
            { "SetNetworkDefaultGateway", SetNetworkDefaultGateway },
            { "GetNetworkProtocols", GetNetworkProtocols },
            { "SetNetworkProtocols", SetNetworkProtocols },
            { "SystemReboot", SystemReboot },
            { "SetSystemFactoryDefault", SetSystemFactoryDefault },
        };
        #endregion

        #region Clock
        private static XElement GetSystemDateAndTime(StandInDevice device, XElement request)
        {
            DeviceSettings s = device.Settings;
            DateTime utc = device.DeviceUtcNow;
            return new XElement(Tds + "GetSystemDateAndTimeResponse",
                new XElement(Tds + "SystemDateAndTime",
                    new XElement(Tt + "DateTimeType", s.DateTimeIsNtp ? "NTP" : "Manual"),
                    new XElement(Tt + "DaylightSavings", OnvifXml.ToXml(s.DaylightSavings)),
                    new XElement(Tt + "TimeZone", new XElement(Tt + "TZ", s.TimeZone)),
                    OnvifXml.DateTimeElement(Tt, "UTCDateTime", utc)));
        }

        private static XElement SetSystemDateAndTime(StandInDevice device, XElement request)
        {
            string type = OnvifXml.RequiredText(request, "DateTimeType");
            if (type != "Manual" && type != "NTP")
            {
                throw SoapFault.Sender("InvalidArgVal", "DateTimeType must be Manual or NTP: " + type);
            }
            bool daylightSavings = OnvifXml.Bool(request, "DaylightSavings", false);
            XElement timeZone = OnvifXml.Child(request, "TimeZone");
            string tz = timeZone == null ? null : OnvifXml.Text(timeZone, "TZ");
            if (timeZone != null && string.IsNullOrEmpty(tz))
            {
                throw SoapFault.Sender("InvalidTimeZone", "The time zone is empty.");
            }

            DateTime? manualUtc = null;
            XElement utc = OnvifXml.Child(request, "UTCDateTime");
            if (type == "Manual")
            {
                if (utc == null)
                {
                    throw SoapFault.Sender("InvalidDateTime", "Manual time needs UTCDateTime.");
                }
                XElement date = OnvifXml.Required(utc, "Date");
                XElement time = OnvifXml.Required(utc, "Time");
                try
                {
                    manualUtc = new DateTime(OnvifXml.Int(date, "Year", 0), OnvifXml.Int(date, "Month", 0), OnvifXml.Int(date, "Day", 0),
                        OnvifXml.Int(time, "Hour", -1), OnvifXml.Int(time, "Minute", -1), OnvifXml.Int(time, "Second", -1), DateTimeKind.Utc);
                }
                catch (ArgumentOutOfRangeException)
                {
                    throw SoapFault.Sender("InvalidDateTime", "UTCDateTime is no valid date and time.");
                }
            }

            DeviceSettings s = device.Settings;
            s.DateTimeIsNtp = type == "NTP";
            s.DaylightSavings = daylightSavings;
            if (tz != null)
            {
                s.TimeZone = tz;
            }
            if (manualUtc.HasValue)
            {
                device.ClockOffset = manualUtc.Value - DateTime.UtcNow;
            }
            return new XElement(Tds + "SetSystemDateAndTimeResponse");
        }
        #endregion

        #region Device information and capabilities
        private static XElement GetCapabilities(StandInDevice device, XElement request)
        {
            List<string> categories = OnvifXml.Children(request, "Category").Select(c => c.Value.Trim()).ToList();
            bool all = categories.Count == 0 || categories.Contains("All");
            foreach (string category in categories)
            {
                if (category == "PTZ" && !device.HasPtz || category != "All" && category != "Device" && category != "Media" && category != "PTZ")
                {
                    throw SoapFault.Receiver("NoSuchService", "The device has no " + category + " service.");
                }
            }

            XElement capabilities = new XElement(Tds + "Capabilities");
            if (all || categories.Contains("Device"))
            {
                capabilities.Add(new XElement(Tt + "Device", new XElement(Tt + "XAddr", new Uri(device.BaseUri, CameraStandIn.DeviceServicePath).AbsoluteUri)));
            }
            if (all || categories.Contains("Media"))
            {
                // The three streaming flags are fixed values in this stub, whatever the device
                // state, while a real camera reports the transports its own streaming supports.
                capabilities.Add(new XElement(Tt + "Media",
                    new XElement(Tt + "XAddr", new Uri(device.BaseUri, CameraStandIn.MediaServicePath).AbsoluteUri),
                    new XElement(Tt + "StreamingCapabilities",
                        new XElement(Tt + "RTPMulticast", "false"),
                        new XElement(Tt + "RTP_TCP", "true"),
                        new XElement(Tt + "RTP_RTSP_TCP", "true"))));
            }
            if (device.HasPtz && (all || categories.Contains("PTZ")))
            {
                capabilities.Add(new XElement(Tt + "PTZ", new XElement(Tt + "XAddr", new Uri(device.BaseUri, CameraStandIn.PtzServicePath).AbsoluteUri)));
            }
            return new XElement(Tds + "GetCapabilitiesResponse", capabilities);
        }

        private static XElement GetDeviceInformation(StandInDevice device, XElement request)
        {
            return new XElement(Tds + "GetDeviceInformationResponse",
                new XElement(Tds + "Manufacturer", device.Manufacturer),
                new XElement(Tds + "Model", device.Model),
                new XElement(Tds + "FirmwareVersion", device.FirmwareVersion),
                new XElement(Tds + "SerialNumber", device.SerialNumber),
                new XElement(Tds + "HardwareId", device.HardwareId));
        }
        #endregion

        #region Scopes
        private static XElement GetScopes(StandInDevice device, XElement request)
        {
            XElement response = new XElement(Tds + "GetScopesResponse");
            foreach (string scope in device.Settings.FixedScopes)
            {
                response.Add(ScopeElement("Fixed", scope));
            }
            foreach (string scope in device.Settings.ConfigurableScopes)
            {
                response.Add(ScopeElement("Configurable", scope));
            }
            return response;
        }

        private static XElement ScopeElement(string definition, string item)
        {
            return new XElement(Tds + "Scopes", new XElement(Tt + "ScopeDef", definition), new XElement(Tt + "ScopeItem", item));
        }

        /// <summary>
        /// Replaces the configurable scopes by the given list; a fixed scope cannot be set, nor a name longer than the
        /// camera takes.
        /// </summary>
        private static XElement SetScopes(StandInDevice device, XElement request)
        {
            List<string> scopes = new List<string>();
            foreach (XElement element in OnvifXml.Children(request, "Scopes"))
            {
                string scope = element.Value.Trim();
                Uri parsed;
                if (scope.Length == 0 || scope.Contains(" ") || !Uri.TryCreate(scope, UriKind.Absolute, out parsed))
                {
                    throw SoapFault.Sender("InvalidArgVal", "Scope is no URI: " + scope);
                }
                if (device.Settings.FixedScopes.Contains(scope))
                {
                    throw SoapFault.Sender("ScopeOverwrite", "Scope is fixed: " + scope);
                }
                if (scope.StartsWith(DeviceSettings.NameScopePrefix, StringComparison.OrdinalIgnoreCase)
                    && Uri.UnescapeDataString(scope.Substring(DeviceSettings.NameScopePrefix.Length)).Length > DeviceSettings.NameMaxLength)
                {
                    throw SoapFault.Sender("InvalidArgVal", "The name is longer than " + DeviceSettings.NameMaxLength + " characters.");
                }
                scopes.Add(scope);
            }
            if (scopes.Count == 0)
            {
                throw SoapFault.Sender("InvalidArgVal", "No scope given.");
            }
            device.Settings.ConfigurableScopes = scopes;
            return new XElement(Tds + "SetScopesResponse");
        }
        #endregion

        #region NTP
        private static XElement GetNTP(StandInDevice device, XElement request)
        {
            DeviceSettings s = device.Settings;
            XElement information = new XElement(Tds + "NTPInformation", new XElement(Tt + "FromDHCP", OnvifXml.ToXml(s.NtpFromDhcp)));
            foreach (string server in s.NtpServers)
            {
                information.Add(HostElement("NTPManual", server));
            }
            return new XElement(Tds + "GetNTPResponse", information);
        }

        private static XElement SetNTP(StandInDevice device, XElement request)
        {
            OnvifXml.Required(request, "FromDHCP");
            bool fromDhcp = OnvifXml.Bool(request, "FromDHCP", false);
            List<string> servers = new List<string>();
            foreach (XElement host in OnvifXml.Children(request, "NTPManual"))
            {
                servers.Add(ReadHost(host));
            }
            device.Settings.NtpFromDhcp = fromDhcp;
            device.Settings.NtpServers = servers;
            return new XElement(Tds + "SetNTPResponse");
        }

        private static XElement HostElement(string localName, string address)
        {
            IPAddress ip;
            if (IPAddress.TryParse(address, out ip) && ip.AddressFamily == AddressFamily.InterNetworkV6)
            {
                return new XElement(Tt + localName, new XElement(Tt + "Type", "IPv6"), new XElement(Tt + "IPv6Address", address));
            }
            if (IsIPv4(address))
            {
                return new XElement(Tt + localName, new XElement(Tt + "Type", "IPv4"), new XElement(Tt + "IPv4Address", address));
            }
            return new XElement(Tt + localName, new XElement(Tt + "Type", "DNS"), new XElement(Tt + "DNSname", address));
        }

        /// <summary>
        /// The address of a tt:NetworkHost, checked against its Type.
        /// </summary>
        private static string ReadHost(XElement host)
        {
            string type = OnvifXml.RequiredText(host, "Type");
            switch (type)
            {
                case "IPv4":
                    string v4 = OnvifXml.Text(host, "IPv4Address");
                    if (!IsIPv4(v4))
                    {
                        throw SoapFault.Sender("InvalidIPv4Address", "Bad IPv4 address: " + v4);
                    }
                    return v4;
                case "IPv6":
                    string v6 = OnvifXml.Text(host, "IPv6Address");
                    IPAddress ip;
                    if (v6 == null || !IPAddress.TryParse(v6, out ip) || ip.AddressFamily != AddressFamily.InterNetworkV6)
                    {
                        throw SoapFault.Sender("InvalidIPv6Address", "Bad IPv6 address: " + v6);
                    }
                    return v6;
                case "DNS":
                    string name = OnvifXml.Text(host, "DNSname");
                    if (string.IsNullOrEmpty(name) || Uri.CheckHostName(name) == UriHostNameType.Unknown)
                    {
                        throw SoapFault.Sender("InvalidDnsName", "Bad DNS name: " + name);
                    }
                    return name;
                default:
                    throw SoapFault.Sender("InvalidArgVal", "Unknown host type: " + type);
            }
        }
        #endregion

        #region Network
        private static XElement GetNetworkInterfaces(StandInDevice device, XElement request)
        {
            DeviceSettings s = device.Settings;
            XElement config = new XElement(Tt + "Config",
                new XElement(Tt + "Manual", new XElement(Tt + "Address", s.IPv4Address), new XElement(Tt + "PrefixLength", OnvifXml.ToXml(s.PrefixLength))));
            if (s.Dhcp)
            {
                config.Add(new XElement(Tt + "FromDHCP", new XElement(Tt + "Address", s.IPv4Address), new XElement(Tt + "PrefixLength", OnvifXml.ToXml(s.PrefixLength))));
            }
            config.Add(new XElement(Tt + "DHCP", OnvifXml.ToXml(s.Dhcp)));

            // This stub always lists exactly one interface and always reports it and its IPv4
            // stack as enabled, while a real camera reports its actual interfaces and their state.
            return new XElement(Tds + "GetNetworkInterfacesResponse",
                new XElement(Tds + "NetworkInterfaces", new XAttribute("token", s.InterfaceToken),
                    new XElement(Tt + "Enabled", "true"),
                    new XElement(Tt + "Info",
                        new XElement(Tt + "Name", s.InterfaceToken),
                        new XElement(Tt + "HwAddress", device.MacAddress),
                        new XElement(Tt + "MTU", OnvifXml.ToXml(s.Mtu))),
                    new XElement(Tt + "IPv4",
                        new XElement(Tt + "Enabled", "true"),
                        config)));
        }

        /// <summary>
        /// Applies an interface configuration. RebootNeeded is true when the IPv4 settings changed.
        /// An MTU of 0 leaves the MTU as it is (the client always sends the element).
        /// </summary>
        private static XElement SetNetworkInterfaces(StandInDevice device, XElement request)
        {
            DeviceSettings s = device.Settings;
            string token = OnvifXml.RequiredText(request, "InterfaceToken");
            if (token != s.InterfaceToken)
            {
                throw SoapFault.Sender("InvalidNetworkInterface", "No network interface " + token + ".");
            }
            XElement configuration = OnvifXml.Required(request, "NetworkInterface");
            int mtu = OnvifXml.Int(configuration, "MTU", 0);
            if (mtu < 0 || mtu > 0 && (mtu < 68 || mtu > 9000))
            {
                throw SoapFault.Sender("InvalidMtuValue", "Bad MTU: " + mtu);
            }

            bool dhcp = s.Dhcp;
            string address = s.IPv4Address;
            int prefix = s.PrefixLength;
            XElement ipv4 = OnvifXml.Child(configuration, "IPv4");
            if (ipv4 != null)
            {
                dhcp = OnvifXml.Bool(ipv4, "DHCP", dhcp);
                XElement manual = OnvifXml.Child(ipv4, "Manual");
                if (manual != null)
                {
                    address = OnvifXml.RequiredText(manual, "Address");
                    prefix = OnvifXml.Int(manual, "PrefixLength", -1);
                    if (!IsIPv4(address))
                    {
                        throw SoapFault.Sender("InvalidIPv4Address", "Bad IPv4 address: " + address);
                    }
                    if (prefix < 1 || prefix > 32)
                    {
                        throw SoapFault.Sender("InvalidArgVal", "Bad prefix length: " + prefix);
                    }
                }
                else if (!dhcp)
                {
                    throw SoapFault.Sender("InvalidArgVal", "A manual configuration needs an address.");
                }
            }

            bool rebootNeeded = dhcp != s.Dhcp || address != s.IPv4Address || prefix != s.PrefixLength;
            s.Dhcp = dhcp;
            s.IPv4Address = address;
            s.PrefixLength = prefix;
            if (mtu > 0)
            {
                s.Mtu = mtu;
            }
            return new XElement(Tds + "SetNetworkInterfacesResponse", new XElement(Tds + "RebootNeeded", OnvifXml.ToXml(rebootNeeded)));
        }

        private static XElement GetNetworkDefaultGateway(StandInDevice device, XElement request)
        {
            XElement gateway = new XElement(Tds + "NetworkGateway");
            if (!string.IsNullOrEmpty(device.Settings.DefaultGateway))
            {
                gateway.Add(new XElement(Tt + "IPv4Address", device.Settings.DefaultGateway));
            }
            return new XElement(Tds + "GetNetworkDefaultGatewayResponse", gateway);
        }

        private static XElement SetNetworkDefaultGateway(StandInDevice device, XElement request)
        {
            List<string> addresses = OnvifXml.Children(request, "IPv4Address").Select(e => e.Value.Trim()).ToList();
            foreach (string address in addresses)
            {
                if (!IsIPv4(address))
                {
                    throw SoapFault.Sender("InvalidGatewayAddress", "Bad gateway address: " + address);
                }
            }
            device.Settings.DefaultGateway = addresses.FirstOrDefault();
            return new XElement(Tds + "SetNetworkDefaultGatewayResponse");
        }

        private static XElement GetNetworkProtocols(StandInDevice device, XElement request)
        {
            XElement response = new XElement(Tds + "GetNetworkProtocolsResponse");
            foreach (NetworkProtocolSetting protocol in device.Settings.Protocols)
            {
                response.Add(new XElement(Tds + "NetworkProtocols",
                    new XElement(Tt + "Name", protocol.Name),
                    new XElement(Tt + "Enabled", OnvifXml.ToXml(protocol.Enabled)),
                    new XElement(Tt + "Port", OnvifXml.ToXml(protocol.Port))));
            }
            return response;
        }

        /// <summary>
        /// Changes the given protocols; an unknown protocol, a bad port or two protocols on one port fault
        /// and change nothing.
        /// </summary>
        private static XElement SetNetworkProtocols(StandInDevice device, XElement request)
        {
            List<NetworkProtocolSetting> updated = device.Settings.Protocols.Select(p => new NetworkProtocolSetting(p.Name, p.Enabled, p.Port)).ToList();
            List<XElement> given = OnvifXml.Children(request, "NetworkProtocols");
            if (given.Count == 0)
            {
                throw SoapFault.Sender("InvalidArgVal", "No network protocol given.");
            }
            foreach (XElement element in given)
            {
                string name = OnvifXml.RequiredText(element, "Name");
                NetworkProtocolSetting protocol = updated.FirstOrDefault(p => p.Name == name);
                if (protocol == null)
                {
                    throw SoapFault.Sender("ServiceNotSupported", "Protocol not supported: " + name);
                }
                protocol.Enabled = OnvifXml.Bool(element, "Enabled", protocol.Enabled);
                List<XElement> ports = OnvifXml.Children(element, "Port");
                if (ports.Count > 0)
                {
                    int port = OnvifXml.Int(element, "Port", 0);
                    if (port < 1 || port > 65535)
                    {
                        throw SoapFault.Sender("InvalidArgVal", "Bad port for " + name + ": " + port);
                    }
                    protocol.Port = port;
                }
            }
            List<NetworkProtocolSetting> enabled = updated.Where(p => p.Enabled).ToList();
            if (enabled.Select(p => p.Port).Distinct().Count() != enabled.Count)
            {
                throw SoapFault.Sender("PortAlreadyInUse", "Two enabled protocols share a port.");
            }
            device.Settings.Protocols = updated;
            return new XElement(Tds + "SetNetworkProtocolsResponse");
        }
        #endregion

        #region Maintenance
        private static XElement SystemReboot(StandInDevice device, XElement request)
        {
            device.Reboot("ONVIF SystemReboot");
            // The message here is fixed text plus the stub's reboot counter, while a real camera
            // words this message in its own way.
            return new XElement(Tds + "SystemRebootResponse",
                new XElement(Tds + "Message", "Rebooting in 30 seconds (reboot " + device.RebootCount.ToString(CultureInfo.InvariantCulture) + ")"));
        }

        /// <summary>
        /// Soft keeps the network settings, Hard restores everything.
        /// </summary>
        private static XElement SetSystemFactoryDefault(StandInDevice device, XElement request)
        {
            string kind = OnvifXml.RequiredText(request, "FactoryDefault");
            if (kind != "Soft" && kind != "Hard")
            {
                throw SoapFault.Sender("InvalidArgVal", "FactoryDefault must be Soft or Hard: " + kind);
            }
            device.RestoreFactorySettings(kind == "Soft");
            device.FactoryDefaultCount++;
            device.LastFactoryDefault = kind;
            device.Log("factory default (" + kind + ")");
            return new XElement(Tds + "SetSystemFactoryDefaultResponse");
        }
        #endregion

        #region Helpers
        /// <summary>Whether <paramref name="text"/> is a dotted-quad IPv4 address.</summary>
        internal static bool IsIPv4(string text)
        {
            IPAddress ip;
            return text != null && text.Split('.').Length == 4 && IPAddress.TryParse(text, out ip) && ip.AddressFamily == AddressFamily.InterNetwork;
        }
        #endregion
    }
}
