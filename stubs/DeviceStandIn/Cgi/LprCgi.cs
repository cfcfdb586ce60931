// Stand-in for a network camera's plate-recognition CGI (lpr.cgi): whether the camera can recognise
// plates (area set, resolution) and the still image of the recognition area.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi
{
    /// <summary>
    /// Handler of /cgi-bin/lpr.cgi. A non-empty installId must name an installed application (404).
    /// </summary>
    internal static class LprCgi
    {
        #region Registration
        /// <summary>Adds the handler to a dispatch table.</summary>
        internal static void Register(IDictionary<string, CgiHandler> table)
        {
            table["/cgi-bin/lpr.cgi"] = Lpr;
        }
        #endregion

        #region Handlers
        /// <summary>
        /// mode=status: area_available (an area is set), resolution_ok (largest encoder at least
        /// 1280x720), camera_type (1 when the video source is 4K wide); mode=areaimage: a JPEG of the
        /// largest encoder size while an area is set (404 otherwise).
        /// </summary>
        private static CgiReply Lpr(StandInDevice device, CgiRequest request)
        {
            string installId = request.Query["installId"];
            if (!string.IsNullOrEmpty(installId) && !device.ExtensionApps.Any(a => a.InstallId == installId))
            {
                return CgiReply.Text(404, "Error: installId");
            }
            Size encoder = device.Settings.VideoEncoders.Select(v => new Size(v.Width, v.Height)).OrderByDescending(s => s.Width * s.Height).FirstOrDefault();
            Size source = Onvif.OnvifMediaService.LargestResolution(device);
            switch (request.Query["mode"])
            {
                case "status":
                    return CgiReply.KeyValues(
                        "area_available", device.LprAreaAvailable ? "1" : "0",
                        "resolution_ok", encoder.Width >= 1280 && encoder.Height >= 720 ? "1" : "0",
                        "camera_type", source.Width >= 3840 ? "1" : "0");
                case "areaimage":
                    if (!device.LprAreaAvailable || encoder.IsEmpty)
                    {
                        return CgiReply.Text(404, "Error: no area");
                    }
                    return CgiReply.Binary("image/jpeg", SnapshotImage.Create(encoder.Width, encoder.Height, device.MacAddress, device.DeviceUtcNow));
                default:
                    return CgiReply.Text(400, "Error: mode");
            }
        }
        #endregion
    }
}
