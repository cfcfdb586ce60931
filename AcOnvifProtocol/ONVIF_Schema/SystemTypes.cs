using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema
{
    /// <summary>
    /// tt:FactoryDefaultType.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public enum FactoryDefaultType
    {
        /// <summary>Everything, network settings included.</summary>
        Hard = 0,

        /// <summary>Everything except what the device keeps to stay reachable.</summary>
        Soft = 1
    }

    /// <summary>
    /// tt:ScopeDefinition.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public enum ScopeDefinition
    {
        Fixed = 0,
        Configurable = 1
    }

    /// <summary>
    /// tt:Scope, one discovery scope of the device.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class Scope
    {
        /// <summary>Fixed or configurable.</summary>
        public ScopeDefinition ScopeDef { get; set; }

        /// <summary>Scope URI.</summary>
        [XmlElement(DataType = "anyURI")]
        public string ScopeItem { get; set; }
    }
}
