// Stand-in for a network camera/recorder's information CGIs: getinfo, getcaminfo, setdata, status,
// ptz_position and userauth, answered as "key=value" lines from the device state.
using System.Collections.Generic;
using System.Globalization;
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

        /// <summary>GET setdata: every setting value as a "key=value" line.</summary>
        private static CgiReply SetData(StandInDevice device, CgiRequest request)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> parameter in device.Settings.Parameters)
            {
                text.Append(parameter.Key).Append('=').Append(parameter.Value).Append("\r\n");
            }
            return CgiReply.Text(200, text.ToString());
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
    }
}
