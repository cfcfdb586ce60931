// Stand-in for the WS-Discovery side of network cameras: a UDP socket on 127.0.0.1 that answers a Probe
// with one ProbeMatch message per device whose types match, built from the device state (scopes, XAddr,
// endpoint reference with the MAC address).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Onvif
{
    /// <summary>
    /// Answers WS-Discovery probes for the devices of a <see cref="CameraStandIn"/>.
    /// </summary>
    internal sealed class WsDiscoveryResponder : UdpResponder
    {
        #region Fields
        private int _messageNumber;
        #endregion

        #region Constructor
        /// <summary>
        /// Opens a UDP socket on 127.0.0.1 (a free port) and starts answering probes for the devices
        /// <paramref name="devices"/> returns at the time of each probe.
        /// </summary>
        internal WsDiscoveryResponder(Func<List<StandInDevice>> devices)
            : base(devices, "WS-Discovery stand-in")
        {
        }
        #endregion

        #region Properties
        /// <summary>Number of probes received.</summary>
        internal int ProbeCount { get; private set; }
        #endregion

        #region Methods
        protected override void Answer(byte[] data, IPEndPoint from)
        {
            XDocument document;
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            try
            {
                using (XmlReader reader = XmlReader.Create(new MemoryStream(data), settings))
                {
                    document = XDocument.Load(reader);
                }
            }
            catch (XmlException)
            {
                // Not a SOAP message: ignored, as a device ignores it.
                return;
            }
            XElement envelope = document.Root;
            XElement probe = OnvifXml.Child(OnvifXml.Child(envelope, "Body"), "Probe");
            string messageId = OnvifXml.Text(OnvifXml.Child(envelope, "Header"), "MessageID");
            if (probe == null || probe.Name.Namespace != OnvifXml.Wsd || messageId == null)
            {
                return;
            }
            ProbeCount++;

            List<XName> wanted = new List<XName>();
            XElement types = OnvifXml.Child(probe, "Types");
            if (types != null)
            {
                foreach (string qualified in types.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int colon = qualified.IndexOf(':');
                    XNamespace ns = colon < 0 ? types.GetDefaultNamespace() : types.GetNamespaceOfPrefix(qualified.Substring(0, colon));
                    wanted.Add((ns ?? XNamespace.None) + qualified.Substring(colon + 1));
                }
            }
            XName[] offered = { OnvifXml.Dn + "NetworkVideoTransmitter", OnvifXml.Tds + "Device" };
            if (wanted.Any(t => !offered.Contains(t)))
            {
                return;
            }

            // Every matching device's ProbeMatch goes out from this one socket to the prober. Real
            // cameras each answer from their own address.
            foreach (StandInDevice device in Devices())
            {
                byte[] reply;
                lock (device)
                {
                    reply = BuildProbeMatch(device, messageId);
                }
                Send(reply, from);
            }
        }

        private byte[] BuildProbeMatch(StandInDevice device, string relatesTo)
        {
            XNamespace s = OnvifXml.Soap12;
            XNamespace a = OnvifXml.Wsa;
            XNamespace d = OnvifXml.Wsd;
            string scopes = string.Join(" ", device.Settings.FixedScopes.Concat(device.Settings.ConfigurableScopes));
            // InstanceId and MetadataVersion are fixed at 1. WS-Discovery requires a device to
            // raise InstanceId after every restart, so reboots recorded on a StandInDevice do not
            // show here. MessageNumber still rises across all devices and replies, because they
            // share one counter.
            XElement envelope = new XElement(s + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", s.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "a", a.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "d", d.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "dn", OnvifXml.Dn.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "tds", OnvifXml.Tds.NamespaceName),
                new XElement(s + "Header",
                    new XElement(a + "MessageID", "urn:uuid:" + Guid.NewGuid()),
                    new XElement(a + "RelatesTo", relatesTo),
                    new XElement(a + "To", OnvifXml.Wsa.NamespaceName + "/role/anonymous"),
                    new XElement(a + "Action", OnvifXml.Wsd.NamespaceName + "/ProbeMatches"),
                    new XElement(d + "AppSequence", new XAttribute("InstanceId", "1"), new XAttribute("MessageNumber", Interlocked.Increment(ref _messageNumber)))),
                new XElement(s + "Body",
                    new XElement(d + "ProbeMatches",
                        new XElement(d + "ProbeMatch",
                            new XElement(a + "EndpointReference", new XElement(a + "Address", device.EndpointReference)),
                            new XElement(d + "Types", "dn:NetworkVideoTransmitter tds:Device"),
                            new XElement(d + "Scopes", scopes),
                            new XElement(d + "XAddrs", device.DeviceServiceUri.AbsoluteUri),
                            new XElement(d + "MetadataVersion", "1")))));
            return new UTF8Encoding(false).GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
        }
        #endregion
    }
}
