// Part of the device stand-ins: the UDP socket on 127.0.0.1 and the receive loop that the BOOTP and
// WS-Discovery responders share; each answers the packets it receives in its own way.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// A UDP socket on 127.0.0.1 (a free port) whose packets are answered on a background thread for
    /// the devices of a <see cref="CameraStandIn"/>. Replies go back to the endpoint a packet came from.
    /// </summary>
    internal abstract class UdpResponder : IDisposable
    {
        #region Fields
        private readonly UdpClient _socket;
        private readonly Thread _thread;
        private volatile bool _stopped;
        #endregion

        #region Constructor
        /// <summary>
        /// Opens the socket and starts answering for the devices <paramref name="devices"/> returns at
        /// the time of each packet.
        /// </summary>
        protected UdpResponder(Func<List<StandInDevice>> devices, string threadName)
        {
            Devices = devices;
            _socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Port = ((IPEndPoint)_socket.Client.LocalEndPoint).Port;
            _thread = new Thread(Run) { IsBackground = true, Name = threadName };
            _thread.Start();
        }
        #endregion

        #region Properties
        /// <summary>UDP port the packets are answered on.</summary>
        internal int Port { get; private set; }

        /// <summary>The devices answered for, as they are at the time of a packet.</summary>
        protected Func<List<StandInDevice>> Devices { get; private set; }
        #endregion

        #region Public methods
        /// <summary>Closes the socket.</summary>
        public void Dispose()
        {
            _stopped = true;
            _socket.Close();
            _thread.Join(1000);
        }
        #endregion

        #region Protected methods
        /// <summary>Answers one packet; a packet it does not understand is ignored.</summary>
        protected abstract void Answer(byte[] data, IPEndPoint from);

        /// <summary>Sends a reply to the endpoint a packet came from.</summary>
        protected void Send(byte[] reply, IPEndPoint to)
        {
            _socket.Send(reply, reply.Length, to);
        }
        #endregion

        #region Private methods
        private void Run()
        {
            while (!_stopped)
            {
                IPEndPoint from = null;
                byte[] data;
                try
                {
                    data = _socket.Receive(ref from);
                }
                catch (SocketException)
                {
                    if (_stopped)
                    {
                        return;
                    }
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    Answer(data, from);
                }
                catch (SocketException)
                {
                    // The sender went away.
                }
            }
        }
        #endregion
    }
}
