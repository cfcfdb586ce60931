// Stand-in for one plate a network camera's plate-recognition application has read: what the camera
// saw of a passing vehicle. The camera/recorder stand-in numbers the readings in the order they are
// added and derives the reported values (plate width, detection, image) from them.
using System;
using System.Drawing;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// One plate reading of a <see cref="StandInDevice"/> (see <see cref="StandInDevice.LprReadings"/>).
    /// Its plate count id is its position in that list, from 1.
    /// </summary>
    public class LprReading
    {
        #region Constructor
        /// <summary>
        /// A reading of the plate "region class kana serial" in <paramref name="area"/> (1 or 2), the
        /// plate's left and right points in the picture; read now (real UTC time).
        /// </summary>
        public LprReading(int area, string region, string classNumber, string kana, string serial, Point left, Point right)
        {
            Area = area;
            Region = region ?? "";
            ClassNumber = classNumber ?? "";
            Kana = kana ?? "";
            Serial = serial ?? "";
            Left = left;
            Right = right;
            PlateType = "1";
            AreaIn = area == 2 ? "B" : "A";
            ColorCode = 2;
            TimeUtc = DateTime.UtcNow;
        }
        #endregion

        #region Properties
        /// <summary>Detection area (1 or 2).</summary>
        public int Area { get; set; }

        /// <summary>Region name on the plate.</summary>
        public string Region { get; set; }

        /// <summary>Class number on the plate.</summary>
        public string ClassNumber { get; set; }

        /// <summary>Kana letter on the plate.</summary>
        public string Kana { get; set; }

        /// <summary>Serial number on the plate; empty when the plate could not be read.</summary>
        public string Serial { get; set; }

        /// <summary>Left point of the plate in the picture.</summary>
        public Point Left { get; set; }

        /// <summary>Right point of the plate in the picture.</summary>
        public Point Right { get; set; }

        /// <summary>Plate type code.</summary>
        public string PlateType { get; set; }

        /// <summary>Areas the plate was seen in ("A", "B").</summary>
        public string AreaIn { get; set; }

        /// <summary>Plate colour code (0: none).</summary>
        public int ColorCode { get; set; }

        /// <summary>Brightness difference between plate and characters.</summary>
        public int BrightnessDifference { get; set; }

        /// <summary>Packets lost while the plate was read.</summary>
        public int MissingPackets { get; set; }

        /// <summary>Real UTC time of the reading (reported on the device clock).</summary>
        public DateTime TimeUtc { get; set; }

        /// <summary>Whether the plate was read (it has a serial number).</summary>
        public bool Detected
        {
            get { return Serial.Length > 0; }
        }

        /// <summary>Plate width in pixels, from its two points.</summary>
        public int Width
        {
            get { return Math.Abs(Right.X - Left.X); }
        }
        #endregion
    }
}
