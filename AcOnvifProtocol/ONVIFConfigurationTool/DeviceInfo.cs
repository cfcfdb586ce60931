using System;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema;

namespace ONVIFConfigurationTool
{
    /// <summary>
    /// Everything read from one ONVIF device: service addresses, device information, network
    /// settings and the media, audio and PTZ lists. The device control fills it call by call.
    /// </summary>
    public class DeviceInfo
    {
        #region Constructor
        /// <summary>
        /// Creates the record of the device whose device service is at <paramref name="serviceUri"/>.
        /// </summary>
        public DeviceInfo(string serviceUri)
        {
            Uri uri;
            IsHTTPS = Uri.TryCreate(serviceUri, UriKind.Absolute, out uri) && uri.Scheme == Uri.UriSchemeHttps;
        }
        #endregion

        #region Services
        /// <summary>True when the device service address is https.</summary>
        public bool IsHTTPS { get; private set; }

        /// <summary>Capabilities read by GetCapabilities; <see cref="UpdateCapabilities"/> takes the addresses from it.</summary>
        public Capabilities Capabilities { get; set; }

        /// <summary>Services read by GetServices, or null.</summary>
        public Service[] ServiceList { get; set; }

        /// <summary>Media service address, or null.</summary>
        public string MediaServiceURI { get; private set; }

        /// <summary>PTZ service address, or null.</summary>
        public string PTZServiceURI { get; private set; }

        /// <summary>True when the capabilities name a PTZ service.</summary>
        public bool IsSupportPTZ { get; private set; }

        /// <summary>
        /// Read by the device control beside the PTZ and media values; no capability read here
        /// sets it, so it stays false.
        /// </summary>
        public bool IsSupportABC { get; private set; }
        #endregion

        #region Device information
        /// <summary>Manufacturer.</summary>
        public string Manufacturer { get; set; }

        /// <summary>Model.</summary>
        public string Model { get; set; }

        /// <summary>Firmware version.</summary>
        public string FirmwareVersion { get; set; }

        /// <summary>Serial number.</summary>
        public string SerialNumber { get; set; }

        /// <summary>Hardware id.</summary>
        public string HardwareId { get; set; }
        #endregion

        #region Network
        /// <summary>Network interfaces.</summary>
        public NetworkInterface[] NetworkInterfaceList { get; set; }

        /// <summary>Network protocols and ports.</summary>
        public NetworkProtocol[] NetworkProtocolList { get; set; }
        #endregion

        #region Media
        /// <summary>Media profiles.</summary>
        public Profile[] ProfileList { get; set; }

        /// <summary>Video source configurations.</summary>
        public VideoSourceConfiguration[] VideoSourceConfigurationList { get; set; }

        /// <summary>Video sources.</summary>
        public VideoSource[] VideoSourceList { get; set; }

        /// <summary>Video encoder configurations.</summary>
        public VideoEncoderConfiguration[] VideoEncoderConfigurationList { get; set; }

        /// <summary>Device-wide video encoder options.</summary>
        public VideoEncoderConfigurationOptions VideoEncoderConfigurationOptions { get; set; }

        /// <summary>Snapshot URI of the JPEG profile.</summary>
        public MediaUri SnapshotUri { get; set; }
        #endregion

        #region Audio
        /// <summary>True when the audio source configurations could be read.</summary>
        public bool IsSupportAudio { get; set; }

        /// <summary>Audio source configurations.</summary>
        public AudioSourceConfiguration[] AudioSourceConfigurationList { get; set; }

        /// <summary>Audio sources.</summary>
        public AudioSource[] AudioSourceList { get; set; }

        /// <summary>Audio encoder configurations.</summary>
        public AudioEncoderConfiguration[] AudioEncoderConfigurationList { get; set; }
        #endregion

        #region PTZ
        /// <summary>PTZ configurations.</summary>
        public PTZConfiguration[] PTZConfigurationList { get; set; }

        /// <summary>PTZ nodes.</summary>
        public PTZNode[] PTZNodeList { get; set; }
        #endregion

        #region Media2
        /// <summary>Media2 profiles.</summary>
        public MediaProfile[] MediaProfileList { get; set; }

        /// <summary>Video source configurations read through Media2.</summary>
        public VideoSourceConfiguration[] VideoSourceConfigurationListT { get; set; }

        /// <summary>Video encoder configurations read through Media2.</summary>
        public VideoEncoder2Configuration[] VideoEncoderConfigurationListT { get; set; }

        /// <summary>Audio source configurations read through Media2.</summary>
        public AudioSourceConfiguration[] AudioSourceConfigurationListT { get; set; }

        /// <summary>Audio encoder configurations read through Media2.</summary>
        public AudioEncoder2Configuration[] AudioEncoderConfigurationListT { get; set; }

        /// <summary>PTZ configurations read for the Media2 profiles.</summary>
        public PTZConfiguration[] PTZConfigurationListT { get; set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Takes the media and PTZ service addresses from <see cref="Capabilities"/>; without
        /// capabilities both are cleared.
        /// </summary>
        public void UpdateCapabilities()
        {
            MediaCapabilities media = Capabilities != null ? Capabilities.Media : null;
            PTZCapabilities ptz = Capabilities != null ? Capabilities.PTZ : null;
            MediaServiceURI = media != null ? media.XAddr : null;
            PTZServiceURI = ptz != null ? ptz.XAddr : null;
            IsSupportPTZ = ptz != null;
        }
        #endregion
    }
}
