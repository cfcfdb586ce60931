// Stand-in for a network camera/recorder's information CGIs: getinfo, getcaminfo, setdata (read all with
// FILE=1, set by key=value), status, ptz_position and userauth, answered as "key=value" lines from the
// device state.
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi
{
    /// <summary>
    /// Handlers of the information and user-authentication CGIs.
    /// </summary>
    internal static class InfoCgi
    {
        #region Registration
        /// <summary>Adds the handlers to a dispatch table.</summary>
        internal static void Register(IDictionary<string, CgiHandler> table)
        {
            table["/cgi-bin/getinfo"] = GetInfo;
            table["/cgi-bin/getcaminfo"] = GetCamInfo;
            table["/cgi-bin/setdata"] = SetData;
            table["/cgi-bin/status"] = Status;
            table["/cgi-bin/ptz_position"] = PtzPosition;
            table["/cgi-bin/userauth"] = UserAuth;
        }
        #endregion

        #region Constants
        /// <summary>Keys of the setdata listing that a set request cannot change.</summary>
        private static readonly string[] ReadOnlyKeys = { "model_name", "firmware_version", "serial_no", "mac_address" };

        /// <summary>Keys of the network settings whose value must be an IPv4 address.</summary>
        private static readonly string[] AddressKeys = { "ip_address", "subnet_mask", "gateway" };
        #endregion

        #region Handlers
        /// <summary>GET getinfo: identity of the device.</summary>
        private static CgiReply GetInfo(StandInDevice device, CgiRequest request)
        {
            return CgiReply.KeyValues(
                "name", device.Model,
                "altname", device.AltName,
                "mac", device.MacAddress,
                "ver", device.FirmwareVersion,
                "serialNo", device.SerialNumber,
                "firmware", device.FirmwareKind,
                "isDbRegCamera", device.IsDbRegCamera ? "1" : "0",
                "preinstall", device.PreinstallState.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>GET getcaminfo?ch=all: camN_model / camN_ip of the connected cameras (N from 1).</summary>
        private static CgiReply GetCamInfo(StandInDevice device, CgiRequest request)
        {
            List<string> values = new List<string>();
            for (int i = 0; i < device.ConnectedCameras.Count; i++)
            {
                string n = (i + 1).ToString(CultureInfo.InvariantCulture);
                values.Add("cam" + n + "_model");
                values.Add(device.ConnectedCameras[i].Model);
                values.Add("cam" + n + "_ip");
                values.Add(device.ConnectedCameras[i].IpAddress);
            }
            return CgiReply.KeyValues(values.ToArray());
        }

        /// <summary>
        /// GET setdata?FILE=1: every setting value as a "key=value" line (display_name, ntp_server,
        /// model_name, firmware_version, serial_no, mac_address, dhcp, ip_address, subnet_mask, gateway,
        /// then the other stored settings).
        /// GET setdata?key=value&amp;...: sets display_name (the name scope), ntp_server (the first
        /// manual NTP server), the network (dhcp 1/0, ip_address, subnet_mask, gateway) or any other
        /// stored setting; the identity keys are read-only, and they and a network address that is
        /// not IPv4 are refused with 400 (nothing is changed then).
        /// </summary>
        private static CgiReply SetData(StandInDevice device, CgiRequest request)
        {
            if (request.Query["FILE"] == "1")
            {
                StringBuilder text = new StringBuilder();
                foreach (KeyValuePair<string, string> value in ReadSetData(device))
                {
                    text.Append(value.Key).Append('=').Append(value.Value).Append("\r\n");
                }
                return CgiReply.Text(200, text.ToString());
            }
            string[] keys = request.Query.AllKeys;
            if (keys.Length == 0 || keys.Any(k => string.IsNullOrEmpty(k)))
            {
                return CgiReply.Text(400, "result=no parameter");
            }
            string readOnly = keys.FirstOrDefault(k => ReadOnlyKeys.Contains(k));
            if (readOnly != null)
            {
                return CgiReply.Text(400, "result=read only: " + readOnly);
            }
            string badAddress = keys.FirstOrDefault(k => AddressKeys.Contains(k) && ToIPv4(request.Query[k]) == null);
            if (badAddress != null || (keys.Contains("dhcp") && request.Query["dhcp"] != "0" && request.Query["dhcp"] != "1"))
            {
                return CgiReply.Text(400, "result=invalid: " + (badAddress ?? "dhcp"));
            }
            foreach (string key in keys)
            {
                string value = request.Query[key] ?? "";
                switch (key)
                {
                    case "display_name":
                        device.Name = value;
                        break;
                    case "ntp_server":
                        device.Settings.NtpServers.RemoveAll(s => true);
                        if (value.Length > 0)
                        {
                            device.Settings.NtpServers.Add(value);
                        }
                        break;
                    case "dhcp":
                        device.Settings.Dhcp = value == "1";
                        break;
                    case "ip_address":
                        device.Settings.IPv4Address = value;
                        break;
                    case "subnet_mask":
                        device.Settings.PrefixLength = ToIPv4(value).GetAddressBytes().Sum(b => System.Convert.ToString(b, 2).Count(c => c == '1'));
                        break;
                    case "gateway":
                        device.Settings.DefaultGateway = value;
                        break;
                    default:
                        device.Settings.Parameters[key] = value;
                        break;
                }
            }
            device.Log("setdata: " + string.Join(",", keys));
            return CgiReply.KeyValues("result", "ok");
        }

        /// <summary>
        /// The values the setdata listing shows, from the device state.
        /// </summary>
        private static List<KeyValuePair<string, string>> ReadSetData(StandInDevice device)
        {
            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("display_name", device.Name ?? ""),
                new KeyValuePair<string, string>("ntp_server", device.Settings.NtpServers.FirstOrDefault() ?? ""),
                new KeyValuePair<string, string>("model_name", device.Model),
                new KeyValuePair<string, string>("firmware_version", device.FirmwareVersion),
                new KeyValuePair<string, string>("serial_no", device.SerialNumber),
                new KeyValuePair<string, string>("mac_address", device.MacAddress),
                new KeyValuePair<string, string>("dhcp", device.Settings.Dhcp ? "1" : "0"),
                new KeyValuePair<string, string>("ip_address", device.Settings.IPv4Address ?? ""),
                new KeyValuePair<string, string>("subnet_mask", MaskText(device.Settings.PrefixLength)),
                new KeyValuePair<string, string>("gateway", device.Settings.DefaultGateway ?? ""),
            };
            values.AddRange(device.Settings.Parameters.Where(p => values.All(v => v.Key != p.Key)));
            return values;
        }

        /// <summary>GET status: activeTime (operating hours) and uptime (seconds since the last boot).</summary>
        private static CgiReply Status(StandInDevice device, CgiRequest request)
        {
            System.TimeSpan up = System.DateTime.UtcNow - device.LastBootUtc;
            return CgiReply.KeyValues(
                "activeTime", (device.OperatingHours + (int)up.TotalHours).ToString(CultureInfo.InvariantCulture),
                "uptime", ((long)up.TotalSeconds).ToString(CultureInfo.InvariantCulture),
                "rebootCount", device.RebootCount.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>GET ptz_position?mode=status: refresh_required=0|1.</summary>
        private static CgiReply PtzPosition(StandInDevice device, CgiRequest request)
        {
            if (request.Query["mode"] != "status")
            {
                return CgiReply.Text(400, "result=mode");
            }
            return CgiReply.KeyValues("refresh_required", device.PtzPositionRefreshRequired ? "1" : "0");
        }

        /// <summary>
        /// userauth?mode=status (registered=0|1) and POST userauth?mode=register (form user, password):
        /// registers the administrator once; a second registration is refused with 403.
        /// </summary>
        private static CgiReply UserAuth(StandInDevice device, CgiRequest request)
        {
            switch (request.Query["mode"])
            {
                case "status":
                    return CgiReply.KeyValues("registered", device.AdminRegistered ? "1" : "0");
                case "register":
                    if (request.Method != "POST")
                    {
                        return CgiReply.Text(405, "result=method");
                    }
                    if (device.AdminRegistered)
                    {
                        return CgiReply.Text(403, "result=registered");
                    }
                    string user = request.Form["user"];
                    string password = request.Form["password"];
                    if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
                    {
                        return CgiReply.Text(400, "result=empty");
                    }
                    device.UserName = user;
                    device.Password = password;
                    device.AdminRegistered = true;
                    device.Log("administrator registered: " + user);
                    return CgiReply.KeyValues("result", "ok");
                default:
                    return CgiReply.Text(400, "result=mode");
            }
        }
        #endregion

        #region Helpers
        /// <summary>The IPv4 address a text holds, or null.</summary>
        private static IPAddress ToIPv4(string text)
        {
            IPAddress ip;
            return IPAddress.TryParse(text ?? "", out ip) && ip.AddressFamily == AddressFamily.InterNetwork ? ip : null;
        }

        /// <summary>A prefix length as a dotted subnet mask ("255.0.0.0" for 8).</summary>
        private static string MaskText(int prefixLength)
        {
            uint mask = prefixLength <= 0 ? 0u : uint.MaxValue << (32 - System.Math.Min(32, prefixLength));
            return new IPAddress(new[] { (byte)(mask >> 24), (byte)(mask >> 16), (byte)(mask >> 8), (byte)mask }).ToString();
        }
        #endregion
    }
}
