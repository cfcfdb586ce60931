// Stand-in for a network camera's still image: a JPEG generated with System.Drawing (libgdiplus under
// Mono) in the size of the encoder the snapshot is taken from, coloured after the device's MAC address.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// Makes the JPEG bytes of a snapshot.
    /// </summary>
    internal static class SnapshotImage
    {
        #region Public methods
        /// <summary>
        /// A JPEG of <paramref name="width"/> x <paramref name="height"/> filled with a colour taken
        /// from the last three bytes of <paramref name="macAddress"/>, with a darker band whose height
        /// follows the device clock's seconds, so two snapshots of one device differ over time.
        /// </summary>
        internal static byte[] Create(int width, int height, string macAddress, DateTime deviceTime)
        {
            string[] parts = macAddress.Split(':');
            Color fill = Color.FromArgb(
                byte.Parse(parts[3], NumberStyles.HexNumber, CultureInfo.InvariantCulture),
                byte.Parse(parts[4], NumberStyles.HexNumber, CultureInfo.InvariantCulture),
                byte.Parse(parts[5], NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            using (Bitmap bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height)))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(fill))
            using (SolidBrush band = new SolidBrush(Color.FromArgb(fill.R / 2, fill.G / 2, fill.B / 2)))
            using (MemoryStream stream = new MemoryStream())
            {
                graphics.FillRectangle(brush, 0, 0, bitmap.Width, bitmap.Height);
                graphics.FillRectangle(band, 0, 0, bitmap.Width, bitmap.Height * (deviceTime.Second + 1) / 60);
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }
        #endregion
    }
}
