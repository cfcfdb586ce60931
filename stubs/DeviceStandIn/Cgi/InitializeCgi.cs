// Stand-in for a network camera/recorder's maintenance CGI: GET /cgi-bin/initialize?<kind>=1 with the
// kinds the initialize job sends (back focus, settings, web cache, all, all with system log, restart,
// reset), carried out on the device state.
using System.Collections.Generic;
using System.Linq;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi
{
    /// <summary>
    /// Handler of the maintenance CGI.
    /// </summary>
    internal static class InitializeCgi
    {
        #region Constants
        /// <summary>The kinds, in the order they are carried out when several come in one request.</summary>
        private static readonly string[] Kinds = { "back_focus", "web_cache", "setting", "all", "all_syslog", "reset", "restart" };
        #endregion

        #region Registration
        /// <summary>Adds the handler to a dispatch table.</summary>
        internal static void Register(IDictionary<string, CgiHandler> table)
        {
            table["/cgi-bin/initialize"] = Initialize;
        }
        #endregion

        #region Handlers
        /// <summary>
        /// GET initialize?kind=1: settings and all keep the network part of the settings, reset
        /// restores everything and restarts, all_syslog also clears the system log. An unknown kind,
        /// a value other than 1 or no kind is refused with 400 and changes nothing.
        /// </summary>
        private static CgiReply Initialize(StandInDevice device, CgiRequest request)
        {
            string[] keys = request.Query.AllKeys;
            if (keys.Length == 0 || keys.Any(k => !Kinds.Contains(k) || request.Query[k] != "1"))
            {
                return CgiReply.Text(400, "result=kind");
            }
            foreach (string kind in Kinds.Where(k => keys.Contains(k)))
            {
                switch (kind)
                {
                    case "back_focus":
                        device.Log("back focus adjusted");
                        break;
                    case "web_cache":
                        device.Log("web cache cleared");
                        break;
                    case "setting":
                        device.RestoreFactorySettings(true);
                        device.Log("settings initialized");
                        break;
                    case "all":
                    case "all_syslog":
                        device.RestoreFactorySettings(true);
                        device.Uploads.Clear();
                        if (kind == "all_syslog")
                        {
                            device.SystemLog.Clear();
                        }
                        device.Log("all initialized");
                        break;
                    case "reset":
                        device.RestoreFactorySettings(false);
                        device.Reboot("initialize reset");
                        break;
                    case "restart":
                        device.Reboot("initialize restart");
                        break;
                }
            }
            return CgiReply.KeyValues("result", "ok");
        }
        #endregion
    }
}
