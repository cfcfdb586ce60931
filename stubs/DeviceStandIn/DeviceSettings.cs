// Stand-in for the settings a network camera keeps (network, time, NTP, discovery scopes, protocols,
// video/audio encoders and media profiles): what its set requests change and a factory default restores.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// Settings of a <see cref="StandInDevice"/>. The default values are those of a freshly reset
    /// camera with one video source, an H.264 and a JPEG encoder, audio and two fixed profiles.
    /// </summary>
    public class DeviceSettings
    {
        #region Constants
        /// <summary>Prefix of the configurable scope holding the device name.</summary>
        public const string NameScopePrefix = "onvif://www.onvif.org/name/";

        /// <summary>Longest device name (characters) the camera takes in its name scope.</summary>
        public const int NameMaxLength = 32;

        /// <summary>Prefix of the fixed scope holding the model.</summary>
        public const string HardwareScopePrefix = "onvif://www.onvif.org/hardware/";
        #endregion

        #region Network
        /// <summary>Token of the single network interface.</summary>
        public string InterfaceToken { get; set; }

        /// <summary>Whether the IPv4 address comes from DHCP.</summary>
        public bool Dhcp { get; set; }

        /// <summary>Manual IPv4 address.</summary>
        public string IPv4Address { get; set; }

        /// <summary>Prefix length of <see cref="IPv4Address"/>.</summary>
        public int PrefixLength { get; set; }

        /// <summary>Default gateway (IPv4; null for none).</summary>
        public string DefaultGateway { get; set; }

        /// <summary>MTU of the interface.</summary>
        public int Mtu { get; set; }

        /// <summary>Network protocols (HTTP, HTTPS, RTSP) with their ports.</summary>
        public List<NetworkProtocolSetting> Protocols { get; set; }
        #endregion

        #region Time
        /// <summary>Whether the clock is set by NTP ("NTP") or by hand ("Manual").</summary>
        public bool DateTimeIsNtp { get; set; }

        /// <summary>Daylight saving flag.</summary>
        public bool DaylightSavings { get; set; }

        /// <summary>POSIX time zone string.</summary>
        public string TimeZone { get; set; }

        /// <summary>Whether NTP servers come from DHCP.</summary>
        public bool NtpFromDhcp { get; set; }

        /// <summary>Manual NTP servers (IPv4, IPv6 or DNS names).</summary>
        public List<string> NtpServers { get; set; }
        #endregion

        #region Scopes
        /// <summary>Fixed discovery scopes.</summary>
        public List<string> FixedScopes { get; set; }

        /// <summary>Configurable discovery scopes (the name scope among them).</summary>
        public List<string> ConfigurableScopes { get; set; }
        #endregion

        #region Media
        /// <summary>Token of the single video source configuration (and, with "Src" suffix, source).</summary>
        public string VideoSourceToken { get; set; }

        /// <summary>Token of the single audio source configuration.</summary>
        public string AudioSourceToken { get; set; }

        /// <summary>Token of the single PTZ configuration.</summary>
        public string PtzConfigurationToken { get; set; }

        /// <summary>Video encoder configurations.</summary>
        public List<VideoEncoderSetting> VideoEncoders { get; set; }

        /// <summary>Audio encoder configurations.</summary>
        public List<AudioEncoderSetting> AudioEncoders { get; set; }

        /// <summary>Media profiles.</summary>
        public List<MediaProfileSetting> Profiles { get; set; }

        /// <summary>Resolutions a JPEG encoder accepts.</summary>
        public List<Size> JpegResolutions { get; set; }

        /// <summary>Resolutions an H.264 encoder accepts.</summary>
        public List<Size> H264Resolutions { get; set; }

        /// <summary>Lowest accepted frame rate limit.</summary>
        public int FrameRateMin { get; set; }

        /// <summary>Highest accepted frame rate limit.</summary>
        public int FrameRateMax { get; set; }

        /// <summary>Lowest accepted quality.</summary>
        public int QualityMin { get; set; }

        /// <summary>Highest accepted quality.</summary>
        public int QualityMax { get; set; }
        #endregion

        #region CGI settings
        /// <summary>
        /// Setting values the CGI interface reads as "key=value" lines (setdata).
        /// </summary>
        public Dictionary<string, string> Parameters { get; set; }
        #endregion

        #region Public methods
        /// <summary>
        /// The settings of a freshly reset camera of <paramref name="model"/>.
        /// </summary>
        public static DeviceSettings CreateDefault(string model)
        {
            DeviceSettings s = new DeviceSettings();
            s.InterfaceToken = "eth0";
            s.Dhcp = false;
            s.IPv4Address = "127.0.0.1";
            s.PrefixLength = 8;
            s.DefaultGateway = "127.0.0.254";
            s.Mtu = 1500;
            s.Protocols = new List<NetworkProtocolSetting>
            {
                new NetworkProtocolSetting("HTTP", true, 80),
                new NetworkProtocolSetting("HTTPS", false, 443),
                new NetworkProtocolSetting("RTSP", true, 554),
            };
            s.DateTimeIsNtp = false;
            s.DaylightSavings = false;
            s.TimeZone = "UTC0";
            s.NtpFromDhcp = false;
            s.NtpServers = new List<string> { "127.0.0.123" };
            s.FixedScopes = new List<string>
            {
                "onvif://www.onvif.org/type/video_encoder",
                "onvif://www.onvif.org/Profile/Streaming",
                HardwareScopePrefix + System.Uri.EscapeDataString(model ?? ""),
            };
            s.ConfigurableScopes = new List<string>
            {
                NameScopePrefix + System.Uri.EscapeDataString(model ?? ""),
                "onvif://www.onvif.org/location/",
            };
            s.VideoSourceToken = "VideoSourceConfig_1";
            s.AudioSourceToken = "AudioSourceConfig_1";
            s.PtzConfigurationToken = "PTZConfig_1";
            s.VideoEncoders = new List<VideoEncoderSetting>
            {
                new VideoEncoderSetting { Token = "VideoEncoder_1", Name = "VideoEncoder_1", Encoding = "H264", Width = 1920, Height = 1080, Quality = 5, FrameRateLimit = 30, EncodingInterval = 1, BitrateLimit = 4096, GovLength = 30, H264Profile = "High" },
                new VideoEncoderSetting { Token = "VideoEncoder_2", Name = "VideoEncoder_2", Encoding = "JPEG", Width = 640, Height = 360, Quality = 5, FrameRateLimit = 10, EncodingInterval = 1, BitrateLimit = 2048 },
            };
            s.AudioEncoders = new List<AudioEncoderSetting>
            {
                new AudioEncoderSetting { Token = "AudioEncoder_1", Name = "AudioEncoder_1", Encoding = "G711", Bitrate = 64, SampleRate = 8 },
            };
            s.Profiles = new List<MediaProfileSetting>
            {
                new MediaProfileSetting { Token = "Profile_1", Name = "Profile_1", Fixed = true, VideoSourceToken = s.VideoSourceToken, VideoEncoderToken = "VideoEncoder_1", AudioSourceToken = s.AudioSourceToken, AudioEncoderToken = "AudioEncoder_1" },
                new MediaProfileSetting { Token = "Profile_2", Name = "Profile_2", Fixed = true, VideoSourceToken = s.VideoSourceToken, VideoEncoderToken = "VideoEncoder_2" },
            };
            s.JpegResolutions = new List<Size> { new Size(1920, 1080), new Size(1280, 720), new Size(640, 360), new Size(320, 180) };
            s.H264Resolutions = new List<Size> { new Size(1920, 1080), new Size(1280, 720), new Size(640, 360), new Size(320, 180) };
            s.FrameRateMin = 1;
            s.FrameRateMax = 30;
            s.QualityMin = 1;
            s.QualityMax = 10;
            s.Parameters = new Dictionary<string, string>();
            return s;
        }

        /// <summary>
        /// A deep copy.
        /// </summary>
        public DeviceSettings Clone()
        {
            DeviceSettings copy = (DeviceSettings)MemberwiseClone();
            copy.Protocols = Protocols.Select(p => new NetworkProtocolSetting(p.Name, p.Enabled, p.Port)).ToList();
            copy.NtpServers = new List<string>(NtpServers);
            copy.FixedScopes = new List<string>(FixedScopes);
            copy.ConfigurableScopes = new List<string>(ConfigurableScopes);
            copy.VideoEncoders = VideoEncoders.Select(v => v.Clone()).ToList();
            copy.AudioEncoders = AudioEncoders.Select(a => a.Clone()).ToList();
            copy.Profiles = Profiles.Select(p => p.Clone()).ToList();
            copy.JpegResolutions = new List<Size>(JpegResolutions);
            copy.H264Resolutions = new List<Size>(H264Resolutions);
            copy.Parameters = new Dictionary<string, string>(Parameters);
            return copy;
        }

        /// <summary>
        /// Takes the network part (interface, gateway, protocols) from <paramref name="other"/>.
        /// </summary>
        public void CopyNetworkFrom(DeviceSettings other)
        {
            InterfaceToken = other.InterfaceToken;
            Dhcp = other.Dhcp;
            IPv4Address = other.IPv4Address;
            PrefixLength = other.PrefixLength;
            DefaultGateway = other.DefaultGateway;
            Mtu = other.Mtu;
            Protocols = other.Protocols.Select(p => new NetworkProtocolSetting(p.Name, p.Enabled, p.Port)).ToList();
        }

        /// <summary>The video encoder with <paramref name="token"/>, or null.</summary>
        public VideoEncoderSetting FindVideoEncoder(string token)
        {
            return VideoEncoders.FirstOrDefault(v => v.Token == token);
        }

        /// <summary>The audio encoder with <paramref name="token"/>, or null.</summary>
        public AudioEncoderSetting FindAudioEncoder(string token)
        {
            return AudioEncoders.FirstOrDefault(a => a.Token == token);
        }

        /// <summary>The profile with <paramref name="token"/>, or null.</summary>
        public MediaProfileSetting FindProfile(string token)
        {
            return Profiles.FirstOrDefault(p => p.Token == token);
        }
        #endregion
    }
}
