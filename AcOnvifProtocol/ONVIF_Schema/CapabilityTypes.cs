using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema
{
    /// <summary>
    /// tt:CapabilityCategory asked for by GetCapabilities.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public enum CapabilityCategory
    {
        All = 0
    }

    /// <summary>
    /// tt:Capabilities: the service addresses of a device.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class Capabilities
    {
        /// <summary>Media service, or null.</summary>
        public MediaCapabilities Media { get; set; }

        /// <summary>PTZ service, or null when the device has no PTZ.</summary>
        public PTZCapabilities PTZ { get; set; }
    }

    /// <summary>
    /// tt:MediaCapabilities.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class MediaCapabilities
    {
        /// <summary>Media service address.</summary>
        [XmlElement(DataType = "anyURI")]
        public string XAddr { get; set; }
    }

    /// <summary>
    /// tt:PTZCapabilities.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class PTZCapabilities
    {
        /// <summary>PTZ service address.</summary>
        [XmlElement(DataType = "anyURI")]
        public string XAddr { get; set; }
    }

    /// <summary>
    /// tds:Service, one entry of GetServices.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Device)]
    public class Service
    {
        /// <summary>Namespace of the service's WSDL.</summary>
        [XmlElement(DataType = "anyURI")]
        public string Namespace { get; set; }
    }
}
