// Stand-in for one network camera or recorder: the state the camera/recorder stand-in keeps in memory for
// it (identity, credentials, clock, the settings a factory default restores, counters of maintenance calls).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// One device served by <see cref="CameraStandIn"/> on its own port. Every answer of the server is
    /// computed from this state, and every set request changes it. Change it only through the server's
    /// requests or before <see cref="CameraStandIn.Start"/>; while the server runs, lock the device
    /// (<c>lock (device)</c>) to read or change it from a test.
    /// </summary>
    public class StandInDevice
    {
        #region Fields
        private DeviceSettings _factorySettings;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a device with its credentials, model name and MAC address ("00:80:45:12:34:56",
        /// '-' separators and none are accepted too).
        /// </summary>
        public StandInDevice(string userName, string password, string model, string macAddress)
        {
            UserName = userName;
            Password = password;
            Model = model;
            MacAddress = NormalizeMac(macAddress);
            Manufacturer = "StandIn";
            FirmwareVersion = "1.00";
            SerialNumber = "SN" + MacAddress.Replace(":", "").ToUpperInvariant();
            HardwareId = model;
            HasAudio = true;
            AnswersBootp = true;
            AltName = "";
            FirmwareKind = "";
            IsDbRegCamera = true;
            PreinstallState = -1;
            ChannelCount = 1;
            AdminRegistered = true;
            ConnectedCameras = new List<ConnectedCamera>();
            ExtensionApps = new List<ExtensionApp>();
            MaxApplications = 3;
            LprAreaAvailable = true;
            LprReadings = new List<LprReading>();
            Certificates = new CertificateStore();
            Uploads = new List<UploadedFile>();
            SystemLog = new List<string>();
            LastBootUtc = DateTime.UtcNow;
            Settings = DeviceSettings.CreateDefault(model);
        }
        #endregion

        #region Identity and credentials
        /// <summary>User name accepted by the device (ONVIF UsernameToken and HTTP authentication).</summary>
        public string UserName { get; set; }

        /// <summary>Password of <see cref="UserName"/>.</summary>
        public string Password { get; set; }

        /// <summary>Manufacturer reported by GetDeviceInformation.</summary>
        public string Manufacturer { get; set; }

        /// <summary>Model name (GetDeviceInformation, hardware scope).</summary>
        public string Model { get; set; }

        /// <summary>Firmware version (GetDeviceInformation).</summary>
        public string FirmwareVersion { get; set; }

        /// <summary>Serial number (GetDeviceInformation).</summary>
        public string SerialNumber { get; set; }

        /// <summary>Hardware id (GetDeviceInformation).</summary>
        public string HardwareId { get; set; }

        /// <summary>MAC address, lower-case hex with ':' separators.</summary>
        public string MacAddress { get; private set; }

        /// <summary>Whether the device has audio (the audio operations fault without it).</summary>
        public bool HasAudio { get; set; }

        /// <summary>Whether the device has a PTZ service.</summary>
        public bool HasPtz { get; set; }

        /// <summary>
        /// Whether the device answers BOOTP (the maker's own cameras and recorders do; other ONVIF
        /// cameras answer WS-Discovery only).
        /// </summary>
        public bool AnswersBootp { get; set; }

        /// <summary>Alternative model name (getinfo altname).</summary>
        public string AltName { get; set; }

        /// <summary>Firmware kind (getinfo firmware).</summary>
        public string FirmwareKind { get; set; }

        /// <summary>Whether the model is registered (getinfo isDbRegCamera).</summary>
        public bool IsDbRegCamera { get; set; }

        /// <summary>Pre-install firmware state (getinfo preinstall: 0 not applied, 1 applied, -1 unknown).</summary>
        public int PreinstallState { get; set; }

        /// <summary>Number of video channels (camera?ch=1..n).</summary>
        public int ChannelCount { get; set; }

        /// <summary>Cameras connected to this recorder (getcaminfo).</summary>
        public List<ConnectedCamera> ConnectedCameras { get; private set; }

        /// <summary>Whether a recorder restart is needed to refresh PTZ positions (ptz_position).</summary>
        public bool PtzPositionRefreshRequired { get; set; }

        /// <summary>
        /// Whether an administrator is registered. Without one (factory state) CGI requests need no login
        /// and userauth?mode=register sets <see cref="UserName"/> and <see cref="Password"/>.
        /// </summary>
        public bool AdminRegistered { get; set; }

        /// <summary>Operating hours before the stand-in started (status activeTime adds the time since).</summary>
        public int OperatingHours { get; set; }
        #endregion

        #region Clock
        /// <summary>Device clock minus the real UTC time; the device clock runs from it.</summary>
        public TimeSpan ClockOffset { get; set; }

        /// <summary>The device's current UTC time.</summary>
        public DateTime DeviceUtcNow
        {
            get { return DateTime.UtcNow + ClockOffset; }
        }
        #endregion

        #region Settings
        /// <summary>
        /// Settings a factory default restores (network, time, scopes, protocols, media). A soft
        /// factory default keeps the network part.
        /// </summary>
        public DeviceSettings Settings { get; set; }

        /// <summary>Extension applications installed on the device.</summary>
        public List<ExtensionApp> ExtensionApps { get; private set; }

        /// <summary>Most extension applications the device holds.</summary>
        public int MaxApplications { get; set; }

        /// <summary>The installed extension (edge-container) module (null: none).</summary>
        public ExtensionModule ExtensionModule { get; set; }

        /// <summary>Whether a plate-recognition area is set (lpr.cgi area_available).</summary>
        public bool LprAreaAvailable { get; set; }

        /// <summary>Plates read so far, oldest first (lpr.cgi result and plateimage).</summary>
        public List<LprReading> LprReadings { get; private set; }

        /// <summary>Certificates and HTTPS settings.</summary>
        public CertificateStore Certificates { get; private set; }

        /// <summary>Setting files uploaded to the device.</summary>
        public List<UploadedFile> Uploads { get; private set; }

        /// <summary>System log lines ("yyyy-MM-dd HH:mm:ss text", device clock), oldest first.</summary>
        public List<string> SystemLog { get; private set; }

        /// <summary>
        /// Display name: the text of the configurable ONVIF name scope (null without one). Setting it
        /// rewrites that scope.
        /// </summary>
        public string Name
        {
            get
            {
                foreach (string scope in Settings.ConfigurableScopes)
                {
                    if (scope.StartsWith(DeviceSettings.NameScopePrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        return Uri.UnescapeDataString(scope.Substring(DeviceSettings.NameScopePrefix.Length));
                    }
                }
                return null;
            }
            set
            {
                Settings.ConfigurableScopes.RemoveAll(s => s.StartsWith(DeviceSettings.NameScopePrefix, StringComparison.OrdinalIgnoreCase));
                Settings.ConfigurableScopes.Insert(0, DeviceSettings.NameScopePrefix + Uri.EscapeDataString(value ?? ""));
            }
        }
        #endregion

        #region Server-side values
        /// <summary>Port the device is served on (set by <see cref="CameraStandIn.AddDevice"/>).</summary>
        public int Port { get; internal set; }

        /// <summary>http://127.0.0.1:port/ of the device.</summary>
        public Uri BaseUri
        {
            get { return new Uri("http://127.0.0.1:" + Port.ToString(CultureInfo.InvariantCulture) + "/"); }
        }

        /// <summary>Address of the ONVIF device service (the WS-Discovery XAddr).</summary>
        public Uri DeviceServiceUri
        {
            get { return new Uri(BaseUri, CameraStandIn.DeviceServicePath); }
        }

        /// <summary>Endpoint reference of the device: a urn:uuid whose last 12 digits are the MAC.</summary>
        public string EndpointReference
        {
            get { return "urn:uuid:5f5a69c2-e0ae-504f-829b-" + MacAddress.Replace(":", ""); }
        }
        #endregion

        #region Counters
        /// <summary>Number of reboots asked for (SystemReboot).</summary>
        public int RebootCount { get; set; }

        /// <summary>Number of factory defaults asked for (SetSystemFactoryDefault).</summary>
        public int FactoryDefaultCount { get; set; }

        /// <summary>Kind of the last factory default ("Soft" or "Hard"; null before any).</summary>
        public string LastFactoryDefault { get; set; }

        /// <summary>Real UTC time of the last (re)boot.</summary>
        public DateTime LastBootUtc { get; set; }
        #endregion

        #region Internal methods
        /// <summary>
        /// Appends a line to <see cref="SystemLog"/>, stamped with the device clock.
        /// </summary>
        internal void Log(string text)
        {
            SystemLog.Add(DeviceUtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + text);
        }

        /// <summary>
        /// Records a reboot: counter, boot time and log line.
        /// </summary>
        internal void Reboot(string reason)
        {
            RebootCount++;
            LastBootUtc = DateTime.UtcNow;
            Log("reboot (" + reason + ")");
        }

        /// <summary>
        /// Keeps a copy of the current settings as the factory settings.
        /// </summary>
        internal void CaptureFactorySettings()
        {
            if (_factorySettings == null)
            {
                _factorySettings = Settings.Clone();
            }
        }

        /// <summary>
        /// Restores the factory settings; <paramref name="keepNetwork"/> keeps the current network part.
        /// </summary>
        internal void RestoreFactorySettings(bool keepNetwork)
        {
            DeviceSettings restored = (_factorySettings ?? DeviceSettings.CreateDefault(Model)).Clone();
            if (keepNetwork)
            {
                restored.CopyNetworkFrom(Settings);
            }
            Settings = restored;
        }
        #endregion

        #region Private methods
        private static string NormalizeMac(string mac)
        {
            string hex = (mac ?? "").Replace(":", "").Replace("-", "").Trim().ToLowerInvariant();
            if (hex.Length != 12)
            {
                throw new ArgumentException("A MAC address has 12 hex digits: " + mac, nameof(mac));
            }
            string[] parts = new string[6];
            for (int i = 0; i < 6; i++)
            {
                parts[i] = hex.Substring(i * 2, 2);
                byte.Parse(parts[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return string.Join(":", parts);
        }
        #endregion
    }
}
