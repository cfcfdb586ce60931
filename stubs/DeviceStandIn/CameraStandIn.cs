// Stand-in for network cameras and recorders on the LAN: an HTTP server on 127.0.0.1 serving each device
// on its own free port (ONVIF device/media/PTZ services, the snapshot GET and the CGI interface), and a
// WS-Discovery and a BOOTP responder on free UDP ports. Every answer is computed from the devices' state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi;
using Lorvolin.Bus.AdminConsole.DeviceStandIn.Onvif;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// Camera/recorder stand-in for tests:
    /// <code>
    /// using (CameraStandIn cam = new CameraStandIn())
    /// {
    ///     StandInDevice dev = cam.AddDevice("admin", "pass1234", "WV-TEST1", "00:80:45:12:34:56");
    ///     cam.Start();
    ///     // dev.DeviceServiceUri, dev.Port, cam.DiscoveryPort ...
    /// }
    /// </code>
    /// CGI handlers are looked up by path.
    /// </summary>
    public class CameraStandIn : IDisposable
    {
        #region Constants
        /// <summary>Path of the ONVIF device service.</summary>
        public const string DeviceServicePath = "/onvif/device_service";

        /// <summary>Path of the ONVIF media service.</summary>
        public const string MediaServicePath = "/onvif/media_service";

        /// <summary>Path of the ONVIF PTZ service.</summary>
        public const string PtzServicePath = "/onvif/ptz_service";

        /// <summary>Path of the ONVIF snapshot (query profile=token).</summary>
        public const string SnapshotPath = "/onvif/snapshot";
        #endregion

        #region Fields
        private readonly HttpHost _host;
        private readonly HttpAuthentication _authentication = new HttpAuthentication();
        private readonly Dictionary<int, StandInDevice> _byPort = new Dictionary<int, StandInDevice>();
        /// <summary>CGI handlers by path (case-insensitive), e.g. "/cgi-bin/getinfo".</summary>
        private readonly Dictionary<string, CgiHandler> _cgiHandlers = new Dictionary<string, CgiHandler>(StringComparer.OrdinalIgnoreCase);
        private WsDiscoveryResponder _discovery;
        private BootpResponder _bootp;
        private bool _started;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the stand-in with no device; nothing listens before <see cref="Start"/>.
        /// </summary>
        public CameraStandIn()
        {
            _host = new HttpHost(Handle);
            Devices = new List<StandInDevice>();
            InfoCgi.Register(_cgiHandlers);
            CertificateCgi.Register(_cgiHandlers);
            Ieee8021xCgi.Register(_cgiHandlers);
            FileCgi.Register(_cgiHandlers);
            AdamCgi.Register(_cgiHandlers);
            AppFileCgi.Register(_cgiHandlers);
            LprCgi.Register(_cgiHandlers);
            InitializeCgi.Register(_cgiHandlers);
        }
        #endregion

        #region Properties
        /// <summary>The devices, in the order they were added.</summary>
        public List<StandInDevice> Devices { get; private set; }

        /// <summary>Port of the first device.</summary>
        public int Port
        {
            get { return Devices[0].Port; }
        }

        /// <summary>http://127.0.0.1:port/ of the first device.</summary>
        public Uri BaseUri
        {
            get { return Devices[0].BaseUri; }
        }

        /// <summary>UDP port on 127.0.0.1 that answers WS-Discovery probes (after <see cref="Start"/>).</summary>
        public int DiscoveryPort
        {
            get { return _discovery != null ? _discovery.Port : 0; }
        }

        /// <summary>UDP port on 127.0.0.1 that answers BOOTP discovery and IP changes (after <see cref="Start"/>).</summary>
        public int BootpPort
        {
            get { return _bootp != null ? _bootp.Port : 0; }
        }

        /// <summary>Number of WS-Discovery probes received.</summary>
        public int ProbeCount
        {
            get { return _discovery != null ? _discovery.ProbeCount : 0; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Adds a device on a new free port (also after <see cref="Start"/>). Its reported HTTP port is
        /// that port; its settings at <see cref="Start"/> (or when added later) are its factory settings.
        /// </summary>
        public StandInDevice AddDevice(string userName, string password, string model, string macAddress)
        {
            StandInDevice device = new StandInDevice(userName, password, model, macAddress);
            device.Port = HttpHost.GetFreeTcpPort();
            foreach (NetworkProtocolSetting protocol in device.Settings.Protocols.Where(p => p.Name == "HTTP"))
            {
                protocol.Port = device.Port;
            }
            lock (_byPort)
            {
                Devices.Add(device);
                _byPort[device.Port] = device;
            }
            _host.AddPort(device.Port);
            if (_started)
            {
                device.CaptureFactorySettings();
            }
            return device;
        }

        /// <summary>
        /// Starts serving the devices and answering WS-Discovery probes and BOOTP packets.
        /// </summary>
        public void Start()
        {
            if (_started)
            {
                return;
            }
            foreach (StandInDevice device in Devices)
            {
                lock (device)
                {
                    device.CaptureFactorySettings();
                }
            }
            _host.Start();
            _discovery = new WsDiscoveryResponder(() =>
            {
                lock (_byPort)
                {
                    return new List<StandInDevice>(Devices);
                }
            });
            _bootp = new BootpResponder(() =>
            {
                lock (_byPort)
                {
                    return new List<StandInDevice>(Devices);
                }
            });
            _started = true;
        }

        /// <summary>
        /// Stops serving.
        /// </summary>
        public void Dispose()
        {
            if (_discovery != null)
            {
                _discovery.Dispose();
                _discovery = null;
            }
            if (_bootp != null)
            {
                _bootp.Dispose();
                _bootp = null;
            }
            _host.Dispose();
            _started = false;
        }

        /// <summary>
        /// The snapshot address of a profile of a device.
        /// </summary>
        public static Uri SnapshotUri(StandInDevice device, string profileToken)
        {
            return new Uri(device.BaseUri, SnapshotPath + "?profile=" + Uri.EscapeDataString(profileToken));
        }
        #endregion

        #region Request handling
        private void Handle(HttpListenerContext context)
        {
            StandInDevice device;
            lock (_byPort)
            {
                _byPort.TryGetValue(context.Request.LocalEndPoint.Port, out device);
            }
            if (device == null)
            {
                HttpHost.ReplyText(context.Response, 404, "No device on this port.");
                return;
            }

            string path = context.Request.Url.AbsolutePath;
            if (path == DeviceServicePath)
            {
                OnvifSoapEndpoint.Handle(device, context, OnvifXml.Tds, OnvifDeviceService.Operations);
            }
            else if (path == MediaServicePath)
            {
                OnvifSoapEndpoint.Handle(device, context, OnvifXml.Trt, OnvifMediaService.Operations);
            }
            else if (path == PtzServicePath && device.HasPtz)
            {
                OnvifSoapEndpoint.Handle(device, context, OnvifXml.Tptz, OnvifPtzService.Operations);
            }
            else if (path == SnapshotPath)
            {
                HandleSnapshot(device, context);
            }
            else
            {
                HandleCgi(device, context, path);
            }
        }

        /// <summary>
        /// GET of the ONVIF snapshot URI (HTTP login): a JPEG in the size of the profile's encoder.
        /// </summary>
        private void HandleSnapshot(StandInDevice device, HttpListenerContext context)
        {
            bool authorized;
            lock (device)
            {
                authorized = _authentication.IsAuthorized(device, context.Request);
            }
            if (!authorized)
            {
                _authentication.Challenge(context.Response);
                return;
            }
            byte[] jpeg;
            lock (device)
            {
                MediaProfileSetting profile = device.Settings.FindProfile(context.Request.QueryString["profile"] ?? "");
                VideoEncoderSetting encoder = profile != null && profile.VideoEncoderToken != null ? device.Settings.FindVideoEncoder(profile.VideoEncoderToken) : null;
                if (profile == null || profile.VideoSourceToken == null)
                {
                    HttpHost.ReplyText(context.Response, 404, "No such profile.");
                    return;
                }
                System.Drawing.Size size = encoder != null ? new System.Drawing.Size(encoder.Width, encoder.Height) : OnvifMediaService.LargestResolution(device);
                jpeg = SnapshotImage.Create(size.Width, size.Height, device.MacAddress, device.DeviceUtcNow);
            }
            HttpHost.Reply(context.Response, 200, "image/jpeg", jpeg);
        }

        /// <summary>
        /// A CGI request: 404 without handler; the HTTP login is required while an administrator is
        /// registered.
        /// </summary>
        private void HandleCgi(StandInDevice device, HttpListenerContext context, string path)
        {
            CgiHandler handler;
            _cgiHandlers.TryGetValue(path, out handler);
            if (handler == null)
            {
                HttpHost.ReplyText(context.Response, 404, "Not found: " + path);
                return;
            }
            bool authorized;
            lock (device)
            {
                authorized = !device.AdminRegistered || _authentication.IsAuthorized(device, context.Request);
            }
            if (!authorized)
            {
                _authentication.Challenge(context.Response);
                return;
            }
            string query = context.Request.Url.Query;
            CgiRequest request = new CgiRequest(context.Request.HttpMethod, path, query.StartsWith("?", StringComparison.Ordinal) ? query.Substring(1) : query,
                context.Request.ContentType, HttpHost.ReadBody(context.Request));
            CgiReply reply;
            lock (device)
            {
                reply = handler(device, request);
            }
            HttpHost.Reply(context.Response, reply.StatusCode, reply.ContentType, reply.Body);
        }
        #endregion
    }
}
