using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema
{
    /// <summary>
    /// tt:PTZConfiguration.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class PTZConfiguration
    {
        /// <summary>Configuration token.</summary>
        [XmlAttribute]
        public string token { get; set; }
    }

    /// <summary>
    /// tt:PTZNode (kept as read).
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class PTZNode
    {
    }
}
