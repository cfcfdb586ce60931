using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema
{
    /// <summary>
    /// tt:Profile, a media profile of the Media service.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class Profile
    {
        /// <summary>Profile token.</summary>
        [XmlAttribute]
        public string token { get; set; }

        /// <summary>Profile name.</summary>
        public string Name { get; set; }

        /// <summary>Attached video source configuration, or null.</summary>
        public VideoSourceConfiguration VideoSourceConfiguration { get; set; }

        /// <summary>Attached video encoder configuration, or null.</summary>
        public VideoEncoderConfiguration VideoEncoderConfiguration { get; set; }

        /// <summary>Attached audio encoder configuration, or null.</summary>
        public AudioEncoderConfiguration AudioEncoderConfiguration { get; set; }
    }

    /// <summary>
    /// tr2:MediaProfile of the Media2 service (kept as read).
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Media2)]
    public class MediaProfile
    {
    }

    /// <summary>
    /// tt:MediaUri.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class MediaUri
    {
        /// <summary>The URI.</summary>
        [XmlElement(DataType = "anyURI")]
        public string Uri { get; set; }
    }

    /// <summary>
    /// tt:VideoSourceConfiguration.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class VideoSourceConfiguration
    {
        /// <summary>Configuration token.</summary>
        [XmlAttribute]
        public string token { get; set; }
    }

    /// <summary>
    /// tt:VideoSource (kept as read).
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class VideoSource
    {
    }

    /// <summary>
    /// tt:AudioSourceConfiguration.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class AudioSourceConfiguration
    {
        /// <summary>Configuration token.</summary>
        [XmlAttribute]
        public string token { get; set; }
    }

    /// <summary>
    /// tt:AudioSource (kept as read).
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class AudioSource
    {
    }
}
