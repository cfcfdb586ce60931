// Stand-in for the media and protocol settings of a network camera: video/audio encoder configurations,
// media profiles and network protocols as the camera/recorder stand-in keeps them.
namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// A video encoder configuration.
    /// </summary>
    public class VideoEncoderSetting
    {
        #region Properties
        /// <summary>Configuration token.</summary>
        public string Token { get; set; }

        /// <summary>Configuration name.</summary>
        public string Name { get; set; }

        /// <summary>"JPEG" or "H264".</summary>
        public string Encoding { get; set; }

        /// <summary>Width in pixels.</summary>
        public int Width { get; set; }

        /// <summary>Height in pixels.</summary>
        public int Height { get; set; }

        /// <summary>Image quality.</summary>
        public float Quality { get; set; }

        /// <summary>Frame rate limit (fps).</summary>
        public int FrameRateLimit { get; set; }

        /// <summary>Encoding interval.</summary>
        public int EncodingInterval { get; set; }

        /// <summary>Bitrate limit (kbps).</summary>
        public int BitrateLimit { get; set; }

        /// <summary>H.264 GOP length.</summary>
        public int GovLength { get; set; }

        /// <summary>H.264 profile (Baseline, Main, Extended, High).</summary>
        public string H264Profile { get; set; }
        #endregion

        #region Public methods
        /// <summary>A copy.</summary>
        public VideoEncoderSetting Clone()
        {
            return (VideoEncoderSetting)MemberwiseClone();
        }
        #endregion
    }

    /// <summary>
    /// An audio encoder configuration.
    /// </summary>
    public class AudioEncoderSetting
    {
        #region Properties
        /// <summary>Configuration token.</summary>
        public string Token { get; set; }

        /// <summary>Configuration name.</summary>
        public string Name { get; set; }

        /// <summary>"G711", "G726" or "AAC".</summary>
        public string Encoding { get; set; }

        /// <summary>Bitrate (kbps).</summary>
        public int Bitrate { get; set; }

        /// <summary>Sample rate (kHz).</summary>
        public int SampleRate { get; set; }
        #endregion

        #region Public methods
        /// <summary>A copy.</summary>
        public AudioEncoderSetting Clone()
        {
            return (AudioEncoderSetting)MemberwiseClone();
        }
        #endregion
    }

    /// <summary>
    /// A media profile: a name and the tokens of the configurations added to it (null when none).
    /// </summary>
    public class MediaProfileSetting
    {
        #region Properties
        /// <summary>Profile token.</summary>
        public string Token { get; set; }

        /// <summary>Profile name.</summary>
        public string Name { get; set; }

        /// <summary>Whether the profile is fixed (cannot be deleted).</summary>
        public bool Fixed { get; set; }

        /// <summary>Token of the video source configuration.</summary>
        public string VideoSourceToken { get; set; }

        /// <summary>Token of the video encoder configuration.</summary>
        public string VideoEncoderToken { get; set; }

        /// <summary>Token of the audio source configuration.</summary>
        public string AudioSourceToken { get; set; }

        /// <summary>Token of the audio encoder configuration.</summary>
        public string AudioEncoderToken { get; set; }

        /// <summary>Token of the PTZ configuration.</summary>
        public string PtzToken { get; set; }
        #endregion

        #region Public methods
        /// <summary>A copy.</summary>
        public MediaProfileSetting Clone()
        {
            return (MediaProfileSetting)MemberwiseClone();
        }
        #endregion
    }

    /// <summary>
    /// A network protocol of the device (HTTP, HTTPS, RTSP) and its port.
    /// </summary>
    public class NetworkProtocolSetting
    {
        #region Constructor
        /// <summary>Creates a protocol entry.</summary>
        public NetworkProtocolSetting(string name, bool enabled, int port)
        {
            Name = name;
            Enabled = enabled;
            Port = port;
        }
        #endregion

        #region Properties
        /// <summary>"HTTP", "HTTPS" or "RTSP".</summary>
        public string Name { get; set; }

        /// <summary>Whether the protocol is enabled.</summary>
        public bool Enabled { get; set; }

        /// <summary>Port number.</summary>
        public int Port { get; set; }
        #endregion
    }
}
