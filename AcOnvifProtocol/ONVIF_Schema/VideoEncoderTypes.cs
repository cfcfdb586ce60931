using System.Xml;
using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema
{
    /// <summary>
    /// tt:VideoEncoding. The numeric order is the order of the settings table (JPEG, MPEG4, H.264).
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public enum VideoEncoding
    {
        JPEG = 0,
        MPEG4 = 1,
        H264 = 2
    }

    /// <summary>
    /// tt:VideoEncoderConfiguration. Besides the values the console edits it keeps the elements
    /// the schema requires (Name, UseCount, Multicast, SessionTimeout), so a configuration read
    /// from a device is sent back whole by SetVideoEncoderConfiguration.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class VideoEncoderConfiguration
    {
        /// <summary>Configuration token.</summary>
        [XmlAttribute]
        public string token { get; set; }

        /// <summary>Configuration name.</summary>
        public string Name { get; set; }

        /// <summary>Number of profiles using it.</summary>
        public int UseCount { get; set; }

        /// <summary>Encoding.</summary>
        public VideoEncoding Encoding { get; set; }

        /// <summary>Resolution.</summary>
        public VideoResolution Resolution { get; set; }

        /// <summary>Quality in the device's QualityRange.</summary>
        public float Quality { get; set; }

        /// <summary>Frame rate and bit rate limits.</summary>
        public VideoRateControl RateControl { get; set; }

        /// <summary>H.264 settings, or null.</summary>
        public H264Configuration H264 { get; set; }

        /// <summary>Multicast settings as the device sent them.</summary>
        [XmlAnyElement("Multicast", Namespace = OnvifNamespace.Schema)]
        public XmlElement Multicast { get; set; }

        /// <summary>Session timeout (xs:duration) as the device sent it.</summary>
        public string SessionTimeout { get; set; }
    }

    /// <summary>
    /// tt:VideoResolution.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class VideoResolution
    {
        /// <summary>Width in pixels.</summary>
        public int Width { get; set; }

        /// <summary>Height in pixels.</summary>
        public int Height { get; set; }
    }

    /// <summary>
    /// tt:VideoRateControl.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class VideoRateControl
    {
        /// <summary>Maximum frames per second.</summary>
        public int FrameRateLimit { get; set; }

        /// <summary>Encoding interval as the device sent it.</summary>
        public int EncodingInterval { get; set; }

        /// <summary>Maximum bit rate.</summary>
        public int BitrateLimit { get; set; }
    }

    /// <summary>
    /// tt:H264Configuration.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class H264Configuration
    {
        /// <summary>Group of video frames length.</summary>
        public int GovLength { get; set; }

        /// <summary>H.264 profile name (Baseline, Main, Extended, High).</summary>
        public string H264Profile { get; set; }
    }

    /// <summary>
    /// tt:VideoEncoderConfigurationOptions.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class VideoEncoderConfigurationOptions
    {
        /// <summary>Range of the Quality value.</summary>
        public IntRange QualityRange { get; set; }

        /// <summary>JPEG options, or null.</summary>
        public JpegOptions JPEG { get; set; }

        /// <summary>H.264 options, or null.</summary>
        public H264Options H264 { get; set; }
    }

    /// <summary>
    /// tt:JpegOptions.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class JpegOptions
    {
        /// <summary>Resolutions the encoder offers.</summary>
        [XmlElement("ResolutionsAvailable")]
        public VideoResolution[] ResolutionsAvailable { get; set; }

        /// <summary>Frame rate range.</summary>
        public IntRange FrameRateRange { get; set; }
    }

    /// <summary>
    /// tt:H264Options.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class H264Options
    {
        /// <summary>Resolutions the encoder offers.</summary>
        [XmlElement("ResolutionsAvailable")]
        public VideoResolution[] ResolutionsAvailable { get; set; }

        /// <summary>Frame rate range.</summary>
        public IntRange FrameRateRange { get; set; }
    }

    /// <summary>
    /// tt:IntRange.
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class IntRange
    {
        /// <summary>Lowest value.</summary>
        public int Min { get; set; }

        /// <summary>Highest value.</summary>
        public int Max { get; set; }
    }

    /// <summary>
    /// tt:VideoEncoder2Configuration of the Media2 service (kept as read).
    /// </summary>
    [XmlType(Namespace = OnvifNamespace.Schema)]
    public class VideoEncoder2Configuration
    {
    }
}
