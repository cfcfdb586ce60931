// Stand-in for a network camera/recorder's file CGIs: firmware update (firmup), setting-file upload
// (upload), log download (log) and the JPEG image of a channel (camera).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Cgi
{
    /// <summary>
    /// Handlers of the file CGIs.
    /// </summary>
    internal static class FileCgi
    {
        #region Registration
        /// <summary>Adds the handlers to a dispatch table.</summary>
        internal static void Register(IDictionary<string, CgiHandler> table)
        {
            table["/cgi-bin/firmup"] = FirmUp;
            table["/cgi-bin/upload"] = Upload;
            table["/cgi-bin/log"] = Log;
            table["/cgi-bin/camera"] = Camera;
        }
        #endregion

        #region Handlers
        /// <summary>
        /// POST firmup?file=name with the firmware file as body. The stand-in's firmware file is text
        /// with "key=value" lines: version (required, else result=nofirm) and model (when given it must
        /// be the device's model, else result=unsupported). The same version gives result=same; another
        /// one becomes the device's firmware version, reboots the device and gives result=ok.
        /// </summary>
        private static CgiReply FirmUp(StandInDevice device, CgiRequest request)
        {
            if (request.Method != "POST")
            {
                return CgiReply.Text(405, "result=method");
            }
            Dictionary<string, string> values = request.ReadKeyValues();
            string version;
            string model;
            if (!values.TryGetValue("version", out version) || version.Length == 0)
            {
                return CgiReply.KeyValues("result", "nofirm");
            }
            if (values.TryGetValue("model", out model) && model != device.Model)
            {
                return CgiReply.KeyValues("result", "unsupported");
            }
            if (version == device.FirmwareVersion)
            {
                return CgiReply.KeyValues("result", "same");
            }
            device.Log("firmware updated from " + device.FirmwareVersion + " to " + version + " (" + request.Query["file"] + ")");
            device.FirmwareVersion = version;
            device.Reboot("firmware update");
            return CgiReply.KeyValues("result", "ok");
        }

        /// <summary>
        /// POST upload?category=n&amp;camtitle=&amp;h264add=&amp;recnetwork=&amp;file=name with the setting file as
        /// body: a .pcs or .csv name, a .grp one in the group-recording category 1 (else result=extname), and a
        /// non-empty body (else result=format) are stored in <see cref="StandInDevice.Uploads"/>.
        /// </summary>
        private static CgiReply Upload(StandInDevice device, CgiRequest request)
        {
            if (request.Method != "POST")
            {
                return CgiReply.Text(405, "result=method");
            }
            int category;
            if (!int.TryParse(request.Query["category"], NumberStyles.Integer, CultureInfo.InvariantCulture, out category))
            {
                return CgiReply.Text(400, "result=category");
            }
            string fileName = request.Query["file"] ?? "";
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            if (category == 1 ? extension != ".grp" : extension != ".pcs" && extension != ".csv")
            {
                return CgiReply.KeyValues("result", "extname");
            }
            if (request.Body.Length == 0)
            {
                return CgiReply.KeyValues("result", "format");
            }
            device.Uploads.Add(new UploadedFile
            {
                FileName = fileName,
                Category = category,
                Flags = "camtitle=" + request.Query["camtitle"] + "&h264add=" + request.Query["h264add"] + "&recnetwork=" + request.Query["recnetwork"],
                Data = request.Body,
            });
            device.Log("setting file uploaded: " + fileName);
            return CgiReply.KeyValues("result", "ok");
        }

        /// <summary>
        /// GET log?type=system (the system log as text) or type=platform (the same lines, gzip-compressed).
        /// </summary>
        private static CgiReply Log(StandInDevice device, CgiRequest request)
        {
            byte[] text = Encoding.UTF8.GetBytes(string.Join("\r\n", device.SystemLog) + "\r\n");
            switch (request.Query["type"])
            {
                case "system":
                    return CgiReply.Text(200, Encoding.UTF8.GetString(text));
                case "platform":
                    using (MemoryStream packed = new MemoryStream())
                    {
                        using (GZipStream gzip = new GZipStream(packed, CompressionMode.Compress))
                        {
                            gzip.Write(text, 0, text.Length);
                        }
                        return CgiReply.Binary("application/gzip", packed.ToArray());
                    }
                default:
                    return CgiReply.Text(404, "result=type");
            }
        }

        /// <summary>
        /// GET camera?ch=n: a JPEG of channel n (1..ChannelCount, else 404) in the size of the first JPEG
        /// encoder.
        /// </summary>
        private static CgiReply Camera(StandInDevice device, CgiRequest request)
        {
            int channel;
            if (!int.TryParse(request.Query["ch"] ?? "1", NumberStyles.None, CultureInfo.InvariantCulture, out channel) || channel < 1 || channel > device.ChannelCount)
            {
                return CgiReply.Text(404, "result=channel");
            }
            VideoEncoderSetting jpeg = device.Settings.VideoEncoders.FirstOrDefault(v => v.Encoding == "JPEG");
            System.Drawing.Size size = jpeg != null ? new System.Drawing.Size(jpeg.Width, jpeg.Height) : Onvif.OnvifMediaService.LargestResolution(device);
            return CgiReply.Binary("image/jpeg", SnapshotImage.Create(size.Width, size.Height, device.MacAddress, device.DeviceUtcNow));
        }
        #endregion
    }
}
