// Stand-in for a network camera's plate-recognition CGI (lpr.cgi): whether the camera can recognise
// plates (area set, resolution), the still image of the recognition area, the latest plates read and
// the image of each plate.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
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
        /// largest encoder size while an area is set (404 otherwise); mode=result: the latest num
        /// readings of <see cref="StandInDevice.LprReadings"/>; mode=plateimage: the JPEG of reading id.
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
                case "result":
                    return Results(device, request, source, encoder);
                case "plateimage":
                    return PlateImage(device, request);
                default:
                    return CgiReply.Text(400, "Error: mode");
            }
        }

        /// <summary>
        /// The latest num (at least 1) readings, oldest first: screen_mode (1 for a 4K source),
        /// resolution (height of the largest encoder), count and resultN_&lt;name&gt; lines named after
        /// the program's result properties; the plate count id is the reading's position from 1, and a
        /// plate that was not read has no colour.
        /// </summary>
        private static CgiReply Results(StandInDevice device, CgiRequest request, Size source, Size encoder)
        {
            int num;
            if (!int.TryParse(request.Query["num"], NumberStyles.Integer, CultureInfo.InvariantCulture, out num) || num < 1)
            {
                return CgiReply.Text(400, "Error: num");
            }
            int first = Math.Max(0, device.LprReadings.Count - num);
            List<string> lines = new List<string>
            {
                "screen_mode", source.Width >= 3840 ? "1" : "0",
                "resolution", encoder.Height.ToString(CultureInfo.InvariantCulture),
                "count", (device.LprReadings.Count - first).ToString(CultureInfo.InvariantCulture),
            };
            for (int i = first; i < device.LprReadings.Count; i++)
            {
                LprReading r = device.LprReadings[i];
                string p = "result" + (i - first + 1).ToString(CultureInfo.InvariantCulture) + "_";
                string time = (r.TimeUtc + device.ClockOffset).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
                lines.AddRange(new[]
                {
                    p + "PlateCountID", (i + 1).ToString(CultureInfo.InvariantCulture),
                    p + "Area", r.Area.ToString(CultureInfo.InvariantCulture),
                    p + "Detected", r.Detected ? "1" : "0",
                    p + "Pref", r.Region,
                    p + "ThreeNumber", r.ClassNumber,
                    p + "TypeHiragana", r.Kana,
                    p + "FourNumber", r.Serial,
                    p + "PlateType", r.PlateType,
                    p + "ColorCode", (r.Detected ? r.ColorCode : 0).ToString(CultureInfo.InvariantCulture),
                    p + "Plate_Lpoint", r.Left.X + "," + r.Left.Y,
                    p + "Plate_Rpoint", r.Right.X + "," + r.Right.Y,
                    p + "Plate_Width", r.Width.ToString(CultureInfo.InvariantCulture),
                    p + "BrightDiff", r.BrightnessDifference.ToString(CultureInfo.InvariantCulture),
                    p + "AreaIn", r.AreaIn,
                    p + "MissingCount", r.MissingPackets.ToString(CultureInfo.InvariantCulture),
                    p + "StartTime", time,
                    p + "RecogTime", time,
                });
            }
            return CgiReply.KeyValues(lines.ToArray());
        }

        /// <summary>
        /// A JPEG of the plate of reading id (plate width x half of it); 404 for an unknown id or a
        /// plate that was not read.
        /// </summary>
        private static CgiReply PlateImage(StandInDevice device, CgiRequest request)
        {
            int id;
            if (!int.TryParse(request.Query["id"], NumberStyles.Integer, CultureInfo.InvariantCulture, out id)
                || id < 1 || id > device.LprReadings.Count || !device.LprReadings[id - 1].Detected)
            {
                return CgiReply.Text(404, "Error: id");
            }
            LprReading r = device.LprReadings[id - 1];
            return CgiReply.Binary("image/jpeg", SnapshotImage.Create(Math.Max(2, r.Width), Math.Max(1, r.Width / 2), device.MacAddress, r.TimeUtc + device.ClockOffset));
        }
        #endregion
    }
}
