// Stand-in for a network camera's ONVIF PTZ service (http://www.onvif.org/ver20/ptz/wsdl): the PTZ
// configuration and node of a device that has PTZ.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Onvif
{
    /// <summary>
    /// Operations of the PTZ service, by name. A device without PTZ faults every operation.
    /// </summary>
    internal static class OnvifPtzService
    {
        #region Constants
        private const string NodeToken = "PTZNode_1";
        #endregion

        #region Fields
        private static readonly XNamespace Tptz = OnvifXml.Tptz;
        private static readonly XNamespace Tt = OnvifXml.Tt;

        /// <summary>The operations this service answers.</summary>
        internal static readonly Dictionary<string, OnvifOperation> Operations = new Dictionary<string, OnvifOperation>
        {
            { "GetConfigurations", GetConfigurations },
            { "GetNodes", GetNodes },
        };
        #endregion

        #region Operations
        /// <summary>
        /// Only GetConfigurations and GetNodes are answered, so Handle faults every move, status
        /// and preset operation of the ONVIF PTZ service with ActionNotSupported, even though
        /// GetNodes reports presets and home support.
        /// </summary>
        private static XElement GetConfigurations(StandInDevice device, XElement request)
        {
            RequirePtz(device);
            return new XElement(Tptz + "GetConfigurationsResponse", ConfigurationElement(device, Tptz + "PTZConfiguration"));
        }

        private static XElement GetNodes(StandInDevice device, XElement request)
        {
            RequirePtz(device);
            return new XElement(Tptz + "GetNodesResponse",
                new XElement(Tptz + "PTZNode", new XAttribute("token", NodeToken),
                    new XElement(Tt + "Name", NodeToken),
                    new XElement(Tt + "SupportedPTZSpaces"),
                    new XElement(Tt + "MaximumNumberOfPresets", "256"),
                    new XElement(Tt + "HomeSupported", "true")));
        }
        #endregion

        #region Helpers
        /// <summary>The device's PTZ configuration element.</summary>
        internal static XElement ConfigurationElement(StandInDevice device, XName name)
        {
            string token = device.Settings.PtzConfigurationToken;
            return new XElement(name, new XAttribute("token", token),
                new XElement(Tt + "Name", token),
                new XElement(Tt + "UseCount", OnvifXml.ToXml(device.Settings.Profiles.Count(p => p.PtzToken == token))),
                new XElement(Tt + "NodeToken", NodeToken));
        }

        private static void RequirePtz(StandInDevice device)
        {
            if (!device.HasPtz)
            {
                throw SoapFault.Receiver("ActionNotSupported", "The device has no PTZ.");
            }
        }
        #endregion
    }
}
