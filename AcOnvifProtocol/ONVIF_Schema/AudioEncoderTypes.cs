using System.Xml;
using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema
{
    /// <summary>
    /// tt:AudioEncoding. The numeric order is the order of the settings table (G.711, G.726, AAC).
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public enum AudioEncoding
    {
        G711 = 0,
        G726 = 1,
        AAC = 2
    }

    /// <summary>
    /// tt:AudioEncoderConfiguration. It keeps the elements the schema requires, so a
    /// configuration read from a device is sent back whole by SetAudioEncoderConfiguration.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class AudioEncoderConfiguration
    {
        /// <summary>Configuration token.</summary>
        [XmlAttribute]
        public string token { get; set; }

        /// <summary>Configuration name.</summary>
        public string Name { get; set; }

        /// <summary>Number of profiles using it.</summary>
        public int UseCount { get; set; }

        /// <summary>Encoding.</summary>
        public AudioEncoding Encoding { get; set; }

        /// <summary>Bit rate in kbps.</summary>
        public int Bitrate { get; set; }

        /// <summary>Sample rate in kHz as the device sent it.</summary>
        public int SampleRate { get; set; }

        /// <summary>Multicast settings as the device sent them.</summary>
        [XmlAnyElement("Multicast", Namespace = OnvifNamespace.Schema)]
        public XmlElement Multicast { get; set; }

        /// <summary>Session timeout (xs:duration) as the device sent it.</summary>
        public string SessionTimeout { get; set; }
    }

    /// <summary>
    /// tt:AudioEncoder2Configuration of the Media2 service (kept as read).
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class AudioEncoder2Configuration
    {
    }
}
