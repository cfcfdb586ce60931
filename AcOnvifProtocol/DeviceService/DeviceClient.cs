using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF;
using TimeZone = Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema.TimeZone;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.DeviceService
{
    /// <summary>
    /// Client of the ONVIF device service (http://www.onvif.org/ver10/device/wsdl). Each call is
    /// one SOAP 1.2 request to the device-service address; a failure is thrown as the exception a
    /// WCF client throws (FaultException, MessageSecurityException, CommunicationException,
    /// TimeoutException).
    /// </summary>
    public class DeviceClient
    {
        #region Fields
        private readonly OnvifSoapInvoker _invoker;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a client for the device service at <paramref name="remoteAddress"/>.
        /// </summary>
        public DeviceClient(Binding binding, EndpointAddress remoteAddress)
        {
            _invoker = new OnvifSoapInvoker(binding, remoteAddress, OnvifNamespace.Device);
        }
        #endregion

        #region Date and time
        /// <summary>GetSystemDateAndTime: the device clock.</summary>
        public SystemDateTime GetSystemDateAndTime()
        {
            return OnvifSoapInvoker.Read<SystemDateTime>(_invoker.Invoke("GetSystemDateAndTime"), "SystemDateAndTime");
        }

        /// <summary>SetSystemDateAndTime: sets the clock mode, daylight saving, time zone and UTC time.</summary>
        public void SetSystemDateAndTime(SetDateTimeType DateTimeType, bool DaylightSavings, TimeZone TimeZone, OnvifDateTime UTCDateTime)
        {
            _invoker.Invoke("SetSystemDateAndTime",
                new OnvifParameter("DateTimeType", DateTimeType),
                new OnvifParameter("DaylightSavings", DaylightSavings),
                new OnvifParameter("TimeZone", TimeZone),
                new OnvifParameter("UTCDateTime", UTCDateTime));
        }

        /// <summary>GetNTP: the NTP settings.</summary>
        public NTPInformation GetNTP()
        {
            return OnvifSoapInvoker.Read<NTPInformation>(_invoker.Invoke("GetNTP"), "NTPInformation");
        }

        /// <summary>SetNTP: NTP servers from DHCP or the manual list.</summary>
        public void SetNTP(bool FromDHCP, NetworkHost[] NTPManual)
        {
            _invoker.Invoke("SetNTP",
                new OnvifParameter("FromDHCP", FromDHCP),
                new OnvifParameter("NTPManual", NTPManual));
        }
        #endregion

        #region Device information and capabilities
        /// <summary>GetCapabilities for the given categories.</summary>
        public Capabilities GetCapabilities(CapabilityCategory[] Category)
        {
            return OnvifSoapInvoker.Read<Capabilities>(_invoker.Invoke("GetCapabilities", new OnvifParameter("Category", Category)), "Capabilities");
        }

        /// <summary>
        /// GetDeviceInformation: returns the manufacturer and fills the other four values.
        /// </summary>
        public string GetDeviceInformation(ref string Model, ref string FirmwareVersion, ref string SerialNumber, ref string HardwareId)
        {
            XmlElement response = _invoker.Invoke("GetDeviceInformation");
            Model = OnvifSoapInvoker.Read<string>(response, "Model");
            FirmwareVersion = OnvifSoapInvoker.Read<string>(response, "FirmwareVersion");
            SerialNumber = OnvifSoapInvoker.Read<string>(response, "SerialNumber");
            HardwareId = OnvifSoapInvoker.Read<string>(response, "HardwareId");
            return OnvifSoapInvoker.Read<string>(response, "Manufacturer");
        }

        /// <summary>GetScopes: the discovery scopes.</summary>
        public Scope[] GetScopes()
        {
            return OnvifSoapInvoker.ReadArray<Scope>(_invoker.Invoke("GetScopes"), "Scopes");
        }

        /// <summary>SetScopes: replaces the configurable scopes.</summary>
        public void SetScopes(string[] Scopes)
        {
            _invoker.Invoke("SetScopes", new OnvifParameter("Scopes", Scopes));
        }
        #endregion

        #region Network
        /// <summary>GetNetworkInterfaces.</summary>
        public NetworkInterface[] GetNetworkInterfaces()
        {
            return OnvifSoapInvoker.ReadArray<NetworkInterface>(_invoker.Invoke("GetNetworkInterfaces"), "NetworkInterfaces");
        }

        /// <summary>SetNetworkInterfaces: returns true when the device must reboot to apply it.</summary>
        public bool SetNetworkInterfaces(string InterfaceToken, NetworkInterfaceSetConfiguration NetworkInterface)
        {
            XmlElement response = _invoker.Invoke("SetNetworkInterfaces",
                new OnvifParameter("InterfaceToken", InterfaceToken),
                new OnvifParameter("NetworkInterface", NetworkInterface));
            return OnvifSoapInvoker.Read<bool>(response, "RebootNeeded");
        }

        /// <summary>GetNetworkDefaultGateway.</summary>
        public NetworkGateway GetNetworkDefaultGateway()
        {
            return OnvifSoapInvoker.Read<NetworkGateway>(_invoker.Invoke("GetNetworkDefaultGateway"), "NetworkGateway");
        }

        /// <summary>SetNetworkDefaultGateway; a null list is left out.</summary>
        public void SetNetworkDefaultGateway(string[] IPv4Address, string[] IPv6Address)
        {
            _invoker.Invoke("SetNetworkDefaultGateway",
                new OnvifParameter("IPv4Address", IPv4Address),
                new OnvifParameter("IPv6Address", IPv6Address));
        }

        /// <summary>GetNetworkProtocols.</summary>
        public NetworkProtocol[] GetNetworkProtocols()
        {
            return OnvifSoapInvoker.ReadArray<NetworkProtocol>(_invoker.Invoke("GetNetworkProtocols"), "NetworkProtocols");
        }

        /// <summary>SetNetworkProtocols.</summary>
        public void SetNetworkProtocols(NetworkProtocol[] NetworkProtocols)
        {
            _invoker.Invoke("SetNetworkProtocols", new OnvifParameter("NetworkProtocols", NetworkProtocols));
        }
        #endregion

        #region Maintenance
        /// <summary>SystemReboot: returns the device's message.</summary>
        public string SystemReboot()
        {
            return OnvifSoapInvoker.Read<string>(_invoker.Invoke("SystemReboot"), "Message");
        }

        /// <summary>SetSystemFactoryDefault: soft or hard factory reset.</summary>
        public void SetSystemFactoryDefault(FactoryDefaultType FactoryDefault)
        {
            _invoker.Invoke("SetSystemFactoryDefault", new OnvifParameter("FactoryDefault", FactoryDefault));
        }
        #endregion
    }
}
