// Stand-in for the BOOTP side of network cameras and recorders: a UDP socket on 127.0.0.1 that answers
// the tool's discovery packet with one BOOTREQUEST per device (address, MAC, model, version, HTTP port,
// name from the device state) and carries out an IP-address change addressed to a device's MAC.
// Packet format: RFC 951 fixed part, magic cookie, options 1/3/12 and vendor option 43 sub-options as
// AcProtocol's ProtocolBootP reads and writes them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// Answers BOOTP discovery and IP-change packets for the devices of a <see cref="CameraStandIn"/>.
    /// Replies go back to the endpoint the packet came from.
    /// </summary>
    internal sealed class BootpResponder : UdpResponder
    {
        #region Constants
        private const byte OpRequest = 1;
        private const byte OpReply = 2;
        private const byte CmdDiscover = 1;
        private const byte CmdChangeIp = 2;
        private const byte CmdChangeIpAck = 3;
        private const int FixedLength = 236;
        private static readonly byte[] MagicCookie = { 99, 130, 83, 99 };

        // Vendor (option 43) sub-options.
        private const byte SubModelName = 1;
        private const byte SubAltModelName = 2;
        private const byte SubSerialNumber = 3;
        private const byte SubVersion = 4;
        private const byte SubHttpPort = 5;
        private const byte SubHttpsState = 6;
        private const byte SubUserAuthState = 8;
        private const byte SubDhcp = 9;
        private const byte SubCommand = 10;
        private const byte SubResult = 11;
        #endregion

        #region Constructor
        /// <summary>
        /// Opens a UDP socket on 127.0.0.1 (a free port) and starts answering for the devices
        /// <paramref name="devices"/> returns at the time of each packet.
        /// </summary>
        internal BootpResponder(Func<List<StandInDevice>> devices)
            : base(devices, "BOOTP stand-in")
        {
        }
        #endregion

        #region Methods
        protected override void Answer(byte[] packet, IPEndPoint from)
        {
            if (packet.Length < FixedLength + MagicCookie.Length || packet[0] != OpReply
                || !packet.Skip(FixedLength).Take(MagicCookie.Length).SequenceEqual(MagicCookie))
            {
                return;
            }
            Dictionary<byte, byte[]> options = ReadOptions(packet, FixedLength + MagicCookie.Length);
            Dictionary<byte, byte[]> vendor = options.ContainsKey(43) ? ReadSubOptions(options[43]) : new Dictionary<byte, byte[]>();
            byte command = vendor.ContainsKey(SubCommand) && vendor[SubCommand].Length == 1 ? vendor[SubCommand][0] : (byte)0;

            foreach (StandInDevice device in Devices())
            {
                byte[] reply = null;
                lock (device)
                {
                    if (!device.AnswersBootp)
                    {
                        continue;
                    }
                    if (command == CmdDiscover)
                    {
                        reply = BuildDiscoverReply(packet, device);
                    }
                    else if (command == CmdChangeIp && MacOf(device).SequenceEqual(packet.Skip(28).Take(6)))
                    {
                        reply = ChangeIp(packet, options, vendor, device);
                    }
                }
                if (reply != null)
                {
                    Send(reply, from);
                }
            }
        }

        /// <summary>
        /// The device's answer to a discovery: its current address, name and identity.
        /// </summary>
        private static byte[] BuildDiscoverReply(byte[] request, StandInDevice device)
        {
            DeviceSettings s = device.Settings;
            List<byte> vendor = new List<byte>();
            AddSub(vendor, SubModelName, Encoding.UTF8.GetBytes(device.Model ?? ""));
            AddSub(vendor, SubAltModelName, Encoding.UTF8.GetBytes(device.AltName ?? ""));
            AddSub(vendor, SubSerialNumber, Encoding.UTF8.GetBytes(device.SerialNumber ?? ""));
            int version = VersionCode(device.FirmwareVersion);
            AddSub(vendor, SubVersion, new[] { (byte)(version >> 8), (byte)version });
            AddSub(vendor, SubHttpPort, new[] { (byte)(device.Port >> 8), (byte)device.Port });
            AddSub(vendor, SubHttpsState, new[] { (byte)(s.Protocols.Any(p => p.Name == "HTTPS" && p.Enabled) ? 1 : 0) });
            // 3: an administrator is registered (ask first), 1: none yet.
            AddSub(vendor, SubUserAuthState, new[] { (byte)(device.AdminRegistered ? 3 : 1) });
            AddSub(vendor, SubDhcp, new[] { (byte)(s.Dhcp ? 1 : 0) });
            AddSub(vendor, SubCommand, new[] { CmdDiscover });
            return BuildRequest(request, device, Address(s.IPv4Address), Mask(s.PrefixLength), Address(s.DefaultGateway), device.Name ?? "", vendor);
        }

        /// <summary>
        /// Carries out an IP-address change for this device and builds its acknowledgement (result 0),
        /// or refuses it (result 1) when the new address is not an IPv4 host address or the HTTP
        /// port asked for is not the one the device is served on.
        /// </summary>
        private static byte[] ChangeIp(byte[] request, Dictionary<byte, byte[]> options, Dictionary<byte, byte[]> vendor, StandInDevice device)
        {
            DeviceSettings s = device.Settings;
            byte[] newIp = request.Skip(16).Take(4).ToArray();
            byte[] mask = options.ContainsKey(1) && options[1].Length == 4 ? options[1] : Mask(s.PrefixLength);
            byte[] gateway = options.ContainsKey(3) && options[3].Length == 4 ? options[3] : Address(s.DefaultGateway);
            int port = vendor.ContainsKey(SubHttpPort) && vendor[SubHttpPort].Length == 2 ? (vendor[SubHttpPort][0] << 8) | vendor[SubHttpPort][1] : 0;
            bool dhcp = vendor.ContainsKey(SubDhcp) && vendor[SubDhcp].Length == 1 && vendor[SubDhcp][0] != 0;

            bool accepted = (dhcp || (newIp[0] != 0 && newIp[0] < 224)) && (port == 0 || port == device.Port);
            if (accepted)
            {
                s.Dhcp = dhcp;
                if (!dhcp)
                {
                    s.IPv4Address = new IPAddress(newIp).ToString();
                    s.PrefixLength = PrefixLength(mask);
                    s.DefaultGateway = gateway.All(b => b == 0) ? null : new IPAddress(gateway).ToString();
                }
                device.Log("IP address changed by BOOTP: " + (dhcp ? "DHCP" : s.IPv4Address + "/" + s.PrefixLength.ToString(CultureInfo.InvariantCulture)));
            }
            List<byte> reply = new List<byte>();
            AddSub(reply, SubCommand, new[] { CmdChangeIpAck });
            AddSub(reply, SubResult, new[] { (byte)(accepted ? 0 : 1) });
            return BuildRequest(request, device, Address(s.IPv4Address), Mask(s.PrefixLength), Address(s.DefaultGateway), device.Name ?? "", reply);
        }

        /// <summary>
        /// A BOOTREQUEST with the xid of <paramref name="request"/>, the device's address and MAC.
        /// </summary>
        private static byte[] BuildRequest(byte[] request, StandInDevice device, byte[] ip, byte[] mask, byte[] gateway, string name, List<byte> vendor)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] head = new byte[FixedLength];
                head[0] = OpRequest;
                head[1] = 1;
                head[2] = 6;
                Array.Copy(request, 4, head, 4, 4);     // xid
                Array.Copy(ip, 0, head, 12, 4);         // ciaddr
                Array.Copy(MacOf(device), 0, head, 28, 6);
                ms.Write(head, 0, head.Length);
                ms.Write(MagicCookie, 0, MagicCookie.Length);
                WriteOption(ms, 1, mask);
                WriteOption(ms, 3, gateway);
                WriteOption(ms, 12, Encoding.UTF8.GetBytes(name));
                WriteOption(ms, 43, vendor.ToArray());
                ms.WriteByte(255);
                return ms.ToArray();
            }
        }

        private static Dictionary<byte, byte[]> ReadOptions(byte[] packet, int pos)
        {
            Dictionary<byte, byte[]> options = new Dictionary<byte, byte[]>();
            while (pos < packet.Length)
            {
                byte code = packet[pos++];
                if (code == 0)
                {
                    continue;
                }
                if (code == 255 || pos >= packet.Length || pos + 1 + packet[pos] > packet.Length)
                {
                    break;
                }
                int len = packet[pos++];
                options[code] = packet.Skip(pos).Take(len).ToArray();
                pos += len;
            }
            return options;
        }

        private static Dictionary<byte, byte[]> ReadSubOptions(byte[] data)
        {
            Dictionary<byte, byte[]> subs = new Dictionary<byte, byte[]>();
            int pos = 0;
            while (pos + 2 <= data.Length && pos + 2 + data[pos + 1] <= data.Length)
            {
                subs[data[pos]] = data.Skip(pos + 2).Take(data[pos + 1]).ToArray();
                pos += 2 + data[pos + 1];
            }
            return subs;
        }

        private static void WriteOption(Stream s, byte code, byte[] value)
        {
            s.WriteByte(code);
            s.WriteByte((byte)value.Length);
            s.Write(value, 0, value.Length);
        }

        private static void AddSub(List<byte> list, byte code, byte[] value)
        {
            list.Add(code);
            list.Add((byte)value.Length);
            list.AddRange(value);
        }

        private static byte[] MacOf(StandInDevice device)
        {
            return device.MacAddress.Split(':').Select(h => byte.Parse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();
        }

        private static byte[] Address(string text)
        {
            IPAddress ip;
            return IPAddress.TryParse(text ?? "", out ip) && ip.AddressFamily == AddressFamily.InterNetwork ? ip.GetAddressBytes() : new byte[4];
        }

        private static byte[] Mask(int prefixLength)
        {
            uint mask = prefixLength <= 0 ? 0u : uint.MaxValue << (32 - Math.Min(32, prefixLength));
            return new[] { (byte)(mask >> 24), (byte)(mask >> 16), (byte)(mask >> 8), (byte)mask };
        }

        private static int PrefixLength(byte[] mask)
        {
            return mask.Sum(b => Convert.ToString(b, 2).Count(c => c == '1'));
        }

        /// <summary>
        /// Version "1.23" as 0x0123 (each part's digits read as hex digits).
        /// </summary>
        private static int VersionCode(string version)
        {
            string[] parts = (version ?? "").Split('.');
            int major, minor;
            if (parts.Length != 2 || !int.TryParse(parts[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out major)
                || !int.TryParse(parts[1].PadRight(2, '0').Substring(0, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out minor))
            {
                return 0;
            }
            return ((major & 0xFF) << 8) | (minor & 0xFF);
        }
        #endregion
    }
}
