namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// ナンバー認識結果。
    /// One number-plate recognition result of a result file (one row of result.csv).
    /// </summary>
    public class LprResultInfo
    {
        #region プロパティ

        /// <summary>Detection area number.</summary>
        public int Area { get; set; }

        /// <summary>Colour code of the plate (bit flags; 0 = none).</summary>
        public int ColorCode { get; set; }

        /// <summary>A plate was detected.</summary>
        public bool Detected { get; set; }

        /// <summary>Region name of the plate.</summary>
        public string Pref { get; set; } = string.Empty;

        /// <summary>Class number (up to three digits).</summary>
        public string ThreeNumber { get; set; } = string.Empty;

        /// <summary>Kana letter of the plate.</summary>
        public string TypeHiragana { get; set; } = string.Empty;

        /// <summary>Serial number (up to four digits).</summary>
        public string FourNumber { get; set; } = string.Empty;

        /// <summary>Plate image path, relative to the result folder.</summary>
        public string JpegSavePath { get; set; } = string.Empty;

        /// <summary>Left point of the plate ("x,y").</summary>
        public string Plate_Lpoint { get; set; } = string.Empty;

        /// <summary>Right point of the plate ("x,y").</summary>
        public string Plate_Rpoint { get; set; } = string.Empty;

        /// <summary>Plate width in pixels.</summary>
        public string Plate_Width { get; set; } = string.Empty;

        /// <summary>Pixels per metre.</summary>
        public string Ppm { get; set; } = string.Empty;

        /// <summary>Brightness difference.</summary>
        public string BrightDiff { get; set; } = string.Empty;

        /// <summary>Areas the plate was in (contains "A" inside the detection area).</summary>
        public string AreaIn { get; set; } = string.Empty;

        /// <summary>Plate type.</summary>
        public string PlateType { get; set; } = string.Empty;

        /// <summary>Recognition score.</summary>
        public string Score { get; set; } = string.Empty;

        /// <summary>Recognition time.</summary>
        public string RecogTime { get; set; } = string.Empty;

        /// <summary>Low level.</summary>
        public string Level_Lo { get; set; } = string.Empty;

        /// <summary>High level.</summary>
        public string Level_Hi { get; set; } = string.Empty;

        /// <summary>Plate count id.</summary>
        public string PlateCountID { get; set; } = string.Empty;

        /// <summary>Start time.</summary>
        public string StartTime { get; set; } = string.Empty;

        /// <summary>End time.</summary>
        public string EndTime { get; set; } = string.Empty;

        /// <summary>Time between the areas.</summary>
        public string AreaTimeDiff { get; set; } = string.Empty;

        /// <summary>Camera mode.</summary>
        public string CameraMode { get; set; } = string.Empty;

        /// <summary>Missing packet count.</summary>
        public string MissingCount { get; set; } = string.Empty;

        /// <summary>Direction (in / out).</summary>
        public string InOut { get; set; } = string.Empty;

        /// <summary>Plate image.</summary>
        public object Jpeg { get; set; }

        /// <summary>Plate number as shown: region, class number, kana and serial number.</summary>
        public string OutPutPlateNumber
        {
            get { return (Pref ?? string.Empty) + (ThreeNumber ?? string.Empty) + (TypeHiragana ?? string.Empty) + (FourNumber ?? string.Empty); }
        }

        #endregion

        #region メソッド

        /// <summary>The plate number as shown (OutPutPlateNumber).</summary>
        public override string ToString()
        {
            return OutPutPlateNumber;
        }

        #endregion
    }
}
