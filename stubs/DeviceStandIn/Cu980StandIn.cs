// Stand-in for the firmware-update port of a CU980 decoder: a TCP server on 127.0.0.1 at the port the
// program's CU980 version-up connects to. Per connection it reads the 26-byte header (STX, '%', the PC
// address "ddd.ddd.ddd.ddd", the image length as 8 digits, ETX) and the image, keeps a complete image as
// the unit's firmware, answers STX '#' status ETX ('0' written, '1' transfer error) and closes.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// One CU980 unit taking firmware images over TCP; its state is the last image written.
    /// Read the state after the sender got its answer.
    /// </summary>
    public sealed class Cu980StandIn : IDisposable
    {
        #region Constants
        /// <summary>TCP port of the firmware update.</summary>
        public const int FirmwarePort = 7601;

        private const int HeaderLength = 26;
        private const byte Stx = 0x02;
        private const byte Etx = 0x03;
        private const byte CommandUpdate = 0x25;
        private const byte Answer = 0x23;
        private const byte StatusWritten = 0x30;
        private const byte StatusTransferError = 0x31;
        #endregion

        #region Fields
        private readonly TcpListener _listener;
        private readonly Thread _thread;
        private readonly object _lock = new object();
        private volatile bool _stopped;
        private byte[] _firmware;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts listening on 127.0.0.1:<see cref="FirmwarePort"/>.
        /// </summary>
        public Cu980StandIn()
        {
            _listener = new TcpListener(IPAddress.Loopback, FirmwarePort);
            _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _listener.Start();
            _thread = new Thread(Run) { IsBackground = true, Name = "CU980 stand-in" };
            _thread.Start();
        }
        #endregion

        #region Properties
        /// <summary>The last complete firmware image written (null before any).</summary>
        public byte[] Firmware
        {
            get { lock (_lock) { return _firmware; } }
        }
        #endregion

        #region Public methods
        /// <summary>Stops listening.</summary>
        public void Dispose()
        {
            _stopped = true;
            _listener.Stop();
            _thread.Join(1000);
        }
        #endregion

        #region Private methods
        private void Run()
        {
            while (!_stopped)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        Serve(client.GetStream());
                    }
                    catch (IOException)
                    {
                        // The sender went away.
                    }
                }
            }
        }

        /// <summary>
        /// Reads one update and answers it; a malformed header or a short image is a transfer error.
        /// </summary>
        private void Serve(NetworkStream stream)
        {
            stream.ReadTimeout = 5000;
            byte status = StatusTransferError;
            byte[] header = ReadExactly(stream, HeaderLength);
            int length;
            if (header != null && TryParseHeader(header, out length))
            {
                byte[] image = ReadExactly(stream, length);
                if (image != null)
                {
                    lock (_lock)
                    {
                        _firmware = image;
                    }
                    status = StatusWritten;
                }
            }
            stream.Write(new[] { Stx, Answer, status, Etx }, 0, 4);
        }

        private static bool TryParseHeader(byte[] header, out int length)
        {
            length = 0;
            if (header[0] != Stx || header[1] != CommandUpdate || header[HeaderLength - 1] != Etx)
            {
                return false;
            }
            // Each part is three decimal digits ("192.168.000.010"), not octal.
            string[] parts = Encoding.ASCII.GetString(header, 2, 15).Split('.');
            byte part;
            for (int i = 0; i < 4; i++)
            {
                if (parts.Length != 4 || !byte.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out part))
                {
                    return false;
                }
            }
            return int.TryParse(Encoding.ASCII.GetString(header, 17, 8), NumberStyles.None, CultureInfo.InvariantCulture, out length) && length > 0;
        }

        /// <summary>Reads the given number of bytes (null when the stream ends or times out first).</summary>
        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(data, read, count - read);
                if (n == 0)
                {
                    return null;
                }
                read += n;
            }
            return data;
        }
        #endregion
    }
}
