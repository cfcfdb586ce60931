using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Discovery
{
    /// <summary>
    /// WS-Discovery client for ONVIF devices: sends a Probe for NetworkVideoTransmitter from one
    /// network interface, multicast or to one host, and raises <see cref="getProbeMatchEvent"/>
    /// on a background thread for each ProbeMatch, then once with null when the search window
    /// ends. One search runs at a time; the manager can be reused after <c>Close(false)</c>.
    /// </summary>
    public class DiscoveryMgr
    {
        #region Constants
        private const string DefaultProbeAddress = "239.255.255.250";
        private const int DefaultProbePort = 3702;
        #endregion

        #region Fields
        private readonly object _lock = new object();
        private ManualResetEvent _finished = new ManualResetEvent(true);
        private UdpClient _socket;
        private Thread _receiver;
        private bool _disposed;
        #endregion

        #region Constructors
        /// <summary>
        /// Reads the probe destination from the application settings (appSettings keys
        /// OnvifDiscoveryAddress and OnvifDiscoveryPort); without them the WS-Discovery multicast
        /// group 239.255.255.250:3702 is used.
        /// </summary>
        static DiscoveryMgr()
        {
            string address = null;
            string port = null;
            try
            {
                address = ConfigurationManager.AppSettings["OnvifDiscoveryAddress"];
                port = ConfigurationManager.AppSettings["OnvifDiscoveryPort"];
            }
            catch (ConfigurationErrorsException)
            {
                // An unreadable configuration file leaves the WS-Discovery defaults.
            }
            ProbeAddress = string.IsNullOrEmpty(address) ? DefaultProbeAddress : address;
            int parsedPort;
            ProbePort = int.TryParse(port, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedPort) ? parsedPort : DefaultProbePort;
        }

        /// <summary>
        /// Creates a manager with no search running.
        /// </summary>
        public DiscoveryMgr()
        {
        }
        #endregion

        #region Settings
        /// <summary>
        /// Destination of a multicast probe (setting OnvifDiscoveryAddress, default 239.255.255.250).
        /// </summary>
        public static string ProbeAddress { get; set; }

        /// <summary>
        /// UDP port probes are sent to, multicast or unicast (setting OnvifDiscoveryPort, default 3702).
        /// </summary>
        public static int ProbePort { get; set; }
        #endregion

        #region Events
        /// <summary>
        /// One call per ProbeMatch, then one with null when the search window ends.
        /// </summary>
        public event getProbeMatchEventHandler getProbeMatchEvent;
        #endregion

        #region Public methods
        /// <summary>
        /// Starts a search: sends the probe from <paramref name="nic"/> and listens for
        /// <paramref name="timeout"/> or until <paramref name="maxResults"/> matches arrived.
        /// An empty <paramref name="remoteIpAddr"/> sends to <see cref="ProbeAddress"/>, an IP
        /// address sends to that host only. A search still running is stopped first.
        /// </summary>
        public void ProbeSend(UnicastIPAddressInformation nic, TimeSpan timeout, int maxResults, string remoteIpAddr)
        {
            if (nic == null)
            {
                throw new ArgumentNullException(nameof(nic));
            }
            lock (_lock)
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(nameof(DiscoveryMgr));
                }
            }
            StopSearch();

            bool unicast = !string.IsNullOrEmpty(remoteIpAddr);
            IPAddress destination = IPAddress.Parse(unicast ? remoteIpAddr : ProbeAddress);
            string messageId = "urn:uuid:" + Guid.NewGuid().ToString();
            byte[] probe = BuildProbe(messageId);

            UdpClient socket = new UdpClient(new IPEndPoint(nic.Address, 0));
            try
            {
                if (!unicast && nic.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    socket.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, nic.Address.GetAddressBytes());
                }
                socket.Send(probe, probe.Length, new IPEndPoint(destination, ProbePort));
            }
            catch
            {
                socket.Close();
                throw;
            }

            DateTime deadline = DateTime.UtcNow + timeout;
            ManualResetEvent finished = new ManualResetEvent(false);
            lock (_lock)
            {
                _socket = socket;
                _finished = finished;
                _receiver = new Thread(() => Receive(socket, finished, messageId, deadline, maxResults));
                _receiver.IsBackground = true;
                _receiver.Name = "ONVIF discovery";
                _receiver.Start();
            }
        }

        /// <summary>
        /// Blocks until the running search has ended (at once when none runs).
        /// </summary>
        public void WaitProbeMatch()
        {
            ManualResetEvent finished;
            lock (_lock)
            {
                finished = _finished;
            }
            finished.WaitOne();
        }

        /// <summary>
        /// Stops a running search. <paramref name="dispose"/> false keeps the manager usable for
        /// another search; true ends its use, and a later ProbeSend throws.
        /// </summary>
        public void Close(bool dispose)
        {
            StopSearch();
            if (dispose)
            {
                lock (_lock)
                {
                    _disposed = true;
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Closes the socket of the running search and, unless called from the search's own
        /// thread (an event handler), waits until its end event has been raised.
        /// </summary>
        private void StopSearch()
        {
            UdpClient socket;
            Thread receiver;
            lock (_lock)
            {
                socket = _socket;
                receiver = _receiver;
                _socket = null;
                _receiver = null;
            }
            if (socket != null)
            {
                socket.Close();
            }
            if (receiver != null && receiver != Thread.CurrentThread)
            {
                receiver.Join();
            }
        }

        private void Receive(UdpClient socket, ManualResetEvent finished, string messageId, DateTime deadline, int maxResults)
        {
            int count = 0;
            try
            {
                while (maxResults <= 0 || count < maxResults)
                {
                    double remaining = (deadline - DateTime.UtcNow).TotalMilliseconds;
                    if (remaining <= 0)
                    {
                        break;
                    }
                    byte[] data;
                    try
                    {
                        socket.Client.ReceiveTimeout = (int)Math.Max(1, Math.Min(remaining, int.MaxValue));
                        IPEndPoint from = null;
                        data = socket.Receive(ref from);
                    }
                    catch (SocketException)
                    {
                        // Timed out, or the socket was closed by Close/ProbeSend.
                        break;
                    }
                    catch (ObjectDisposedException)
                    {
                        break;
                    }

                    foreach (ProbeMatchInfo match in ReadProbeMatches(data, messageId))
                    {
                        count++;
                        Raise(match);
                        if (maxResults > 0 && count >= maxResults)
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                lock (_lock)
                {
                    if (_socket == socket)
                    {
                        _socket = null;
                    }
                }
                socket.Close();
                Raise(null);
                finished.Set();
            }
        }

        private void Raise(ProbeMatchInfo match)
        {
            getProbeMatchEventHandler handler = getProbeMatchEvent;
            if (handler != null)
            {
                handler(match);
            }
        }

        /// <summary>
        /// The ProbeMatch entries of a reply to this probe; nothing for any other datagram.
        /// </summary>
        private static List<ProbeMatchInfo> ReadProbeMatches(byte[] data, string messageId)
        {
            List<ProbeMatchInfo> matches = new List<ProbeMatchInfo>();
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(new MemoryStream(data), settings))
                {
                    document.Load(reader);
                }
            }
            catch (XmlException)
            {
                return matches;
            }

            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("s", OnvifNamespace.Soap12);
            ns.AddNamespace("a", OnvifNamespace.Addressing);
            ns.AddNamespace("d", OnvifNamespace.Discovery);

            XmlNode relatesTo = document.SelectSingleNode("/s:Envelope/s:Header/a:RelatesTo", ns);
            if (relatesTo != null && relatesTo.InnerText.Trim() != messageId)
            {
                return matches;
            }
            foreach (XmlNode node in document.SelectNodes("/s:Envelope/s:Body/d:ProbeMatches/d:ProbeMatch", ns))
            {
                matches.Add(new ProbeMatchInfo((XmlElement)node));
            }
            return matches;
        }

        private static byte[] BuildProbe(string messageId)
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            xml.Append("<s:Envelope xmlns:s=\"").Append(OnvifNamespace.Soap12)
               .Append("\" xmlns:a=\"").Append(OnvifNamespace.Addressing)
               .Append("\" xmlns:d=\"").Append(OnvifNamespace.Discovery)
               .Append("\" xmlns:dn=\"").Append(OnvifNamespace.Network).Append("\">");
            xml.Append("<s:Header>");
            xml.Append("<a:Action s:mustUnderstand=\"1\">").Append(OnvifNamespace.Discovery).Append("/Probe</a:Action>");
            xml.Append("<a:MessageID>").Append(messageId).Append("</a:MessageID>");
            xml.Append("<a:ReplyTo><a:Address>").Append(OnvifNamespace.Addressing).Append("/role/anonymous</a:Address></a:ReplyTo>");
            xml.Append("<a:To s:mustUnderstand=\"1\">urn:schemas-xmlsoap-org:ws:2005:04:discovery</a:To>");
            xml.Append("</s:Header>");
            xml.Append("<s:Body><d:Probe><d:Types>dn:NetworkVideoTransmitter</d:Types></d:Probe></s:Body>");
            xml.Append("</s:Envelope>");
            return new UTF8Encoding(false).GetBytes(xml.ToString());
        }
        #endregion
    }
}
