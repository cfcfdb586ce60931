/*
 * Talks to the camera's lpr.cgi endpoints and evaluates saved recognition results. Camera calls
 * build a client with MakeHttp, append LprQuery for the install id and IoT flag, and parse
 * "key=value" replies with ParseKeyValues. GetLprStatus backs both IsAvailableCamera and
 * GetCameraType. Result fields, whether from the camera reply or from Result.csv columns, are
 * copied onto LprResultInfo by name through SetProperty. LoadLprAdvice narrows results with
 * FilterLpr, turns each check into a percentage with Rate, and grades it with RateItem against
 * option thresholds read by OptDouble, giving eleven advice entries in fixed positions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// ナンバー認識（LPR）：カメラの確認と、保存した認識結果フォルダの読み込み・評価
    /// </summary>
    public partial class DeviceCtrl
    {
        #region 定数

        /// <summary>ナンバー認識の状態（"area_available", "resolution_ok", "camera_type"）。installId, iot を続ける</summary>
        internal const string CGI_LPR_STATUS = "/cgi-bin/lpr.cgi?mode=status";

        /// <summary>認識エリアの画像（JPEG）。installId, iot を続ける</summary>
        internal const string CGI_LPR_AREA_IMAGE = "/cgi-bin/lpr.cgi?mode=areaimage";

        /// <summary>
        /// 認識結果（"key=value" 行: screen_mode, select_dir, lpr_mode, resolution, count と、N を 1 からの
        /// resultN_&lt;LprResultInfo のプロパティ名&gt;）。num, installId, iot を続ける
        /// </summary>
        internal const string CGI_LPR_RESULT = "/cgi-bin/lpr.cgi?mode=result&num=";

        /// <summary>認識したプレートの画像（JPEG）。id に PlateCountID、installId, iot を続ける</summary>
        internal const string CGI_LPR_PLATE_IMAGE = "/cgi-bin/lpr.cgi?mode=plateimage&id=";

        /// <summary>認識結果ファイル（1行目が LprResultInfo のプロパティ名の見出し）</summary>
        private const string LPR_RESULT_FILE = "Result.csv";

        /// <summary>認識結果の基本情報ファイル（"key=value" 行: screenMode, selectDir, lprMode, resolution）</summary>
        private const string LPR_RESULT_INFO_FILE = "result_info.txt";

        /// <summary>アドバイス項目数</summary>
        private const int LPR_ADVICE_COUNT = 11;

        /// <summary>評価色：良</summary>
        private const string COLOR_BEST = "1";
        /// <summary>評価色：可</summary>
        private const string COLOR_BETTER = "2";
        /// <summary>評価色：不可</summary>
        private const string COLOR_NG = "3";

        #endregion

        #region カメラ

        /// <summary>
        /// ナンバー認識できるカメラか（認識エリアが取得でき、解像度が適合する）
        /// </summary>
        public static bool IsAvailableCamera(TargetDeviceInfo devInfo, bool isIotMode, string installId)
        {
            // A failed status request gives null and so false; otherwise both flags must read
            // exactly "1".
            Dictionary<string, string> v = GetLprStatus(devInfo, isIotMode, installId);
            return v != null && Value(v, "area_available") == "1" && Value(v, "resolution_ok") == "1";
        }

        /// <summary>
        /// 認識エリアの画像を取得する（失敗時は img を変えない）
        /// </summary>
        public static void GetAreaImage(TargetDeviceInfo devInfo, bool isIotMode, string installId, ref Image img)
        {
            // Without a device no request is made and img keeps its current value.
            if (devInfo == null)
            {
                return;
            }
            ProtocolHttp.Response res = MakeHttp(devInfo, HTTP_TIMEOUT_MS).Get(CGI_LPR_AREA_IMAGE + LprQuery(isIotMode, installId));
            // An HTTP error, or a body that does not start with the JPEG SOI marker, also leaves
            // img unchanged.
            if (!res.IsOk || !IsJpeg(res.Body))
            {
                return;
            }
            // The image is copied into a new Bitmap because an image read by Image.FromStream
            // needs its stream to stay open, and both the stream and the loaded image are disposed
            // at the end of these using blocks.
            using (MemoryStream ms = new MemoryStream(res.Body))
            using (Image loaded = Image.FromStream(ms))
            {
                img = new Bitmap(loaded);
            }
        }

        /// <summary>
        /// 最新の認識結果を最大 num 件取得する。
        /// Each result comes with the plate image (LprResultInfo.Jpeg as byte[]) when it has a
        /// PlateCountID and the camera has the image. The screen information of the reply goes to
        /// the ref values (absent keys leave them unchanged); list is replaced only on success.
        /// </summary>
        /// <returns>戻り値</returns>
        public static int GetLprResult(TargetDeviceInfo devInfo, bool isIotMode, string installId, int num, ref List<LprResultInfo> list,
            ref int screenMode, ref string selectDir, ref string lprMode, ref int resolution)
        {
            if (devInfo == null)
            {
                // A null device is reported as an exception-class code with detail 1; list and the
                // ref values stay as they were.
                return MakeDllRetCode(CLASS_EXCEPTION, 1);
            }
            ProtocolHttp http = MakeHttp(devInfo, HTTP_TIMEOUT_MS);
            // num is raised to at least 1, so num 0 or -5 asks for one result; invariant culture
            // keeps the digits plain.
            ProtocolHttp.Response res = http.Get(CGI_LPR_RESULT + Math.Max(1, num).ToString(CultureInfo.InvariantCulture) + LprQuery(isIotMode, installId));
            KeepCertExpiration(devInfo, res);
            // On failure neither list nor the ref values are touched.
            if (!res.IsOk)
            {
                return ToRetCode(res, http.Https);
            }
            Dictionary<string, string> v = ParseKeyValues(res.Text);
            // Each current value is passed as the fallback, so a key missing from the reply keeps
            // the caller's value.
            screenMode = IntValue(v, "screen_mode", screenMode);
            selectDir = Value(v, "select_dir", selectDir);
            lprMode = Value(v, "lpr_mode", lprMode);
            resolution = IntValue(v, "resolution", resolution);

            List<LprResultInfo> results = new List<LprResultInfo>();
            // When count is 0 or less the loop does not run and an empty list replaces the
            // caller's list.
            int count = IntValue(v, "count");
            for (int n = 1; n <= count; n++)
            {
                string prefix = "result" + n.ToString(CultureInfo.InvariantCulture) + "_";
                LprResultInfo info = new LprResultInfo();
                // The prefix ends with "_", so "result1_" does not pick up "result10_" keys; keys
                // match case-insensitively, e.g. "RESULT1_Plate_Width" fills Plate_Width.
                foreach (KeyValuePair<string, string> kv in v.Where(k => k.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)))
                {
                    // Names without a matching writable property, and values that cannot be
                    // converted, are skipped by SetProperty.
                    SetProperty(info, kv.Key.Substring(prefix.Length), kv.Value);
                }
                if (!string.IsNullOrEmpty(info.PlateCountID))
                {
                    // Plate images are fetched one per result on the same client, so the request
                    // count grows with count.
                    ProtocolHttp.Response img = http.Get(CGI_LPR_PLATE_IMAGE + Esc(info.PlateCountID) + LprQuery(isIotMode, installId));
                    // A failed or non-JPEG plate image leaves Jpeg unset; the result is still
                    // added.
                    if (img.IsOk && IsJpeg(img.Body))
                    {
                        info.Jpeg = img.Body;
                    }
                }
                results.Add(info);
            }
            // The list is replaced only here, after every result has been built.
            list = results;
            return RetOk;
        }

        /// <summary>
        /// カメラの種類（0:通常 0以外:4K）
        /// </summary>
        public static int GetCameraType(TargetDeviceInfo devInfo)
        {
            // Always asks without IoT mode and with an empty install id; a failed request gives 0,
            // the normal type.
            Dictionary<string, string> v = GetLprStatus(devInfo, false, string.Empty);
            return v == null ? 0 : IntValue(v, "camera_type");
        }

        /// <summary>
        /// ナンバー認識の状態を取得する（失敗時は null）
        /// </summary>
        private static Dictionary<string, string> GetLprStatus(TargetDeviceInfo devInfo, bool isIotMode, string installId)
        {
            if (devInfo == null)
            {
                return null;
            }
            ProtocolHttp.Response res = MakeHttp(devInfo, HTTP_TIMEOUT_MS).Get(CGI_LPR_STATUS + LprQuery(isIotMode, installId));
            // Callers treat null as "not available" or as camera type 0.
            return res.IsOk ? ParseKeyValues(res.Text) : null;
        }

        /// <summary>
        /// ナンバー認識の要求パラメータ
        /// </summary>
        private static string LprQuery(bool isIotMode, string installId)
        {
            // The install id is escaped; with isIotMode true the tail reads "&installId=<escaped
            // id>&iot=1".
            return "&installId=" + Esc(installId) + "&iot=" + (isIotMode ? "1" : "0");
        }

        #endregion

        #region 認識結果ファイル

        /// <summary>
        /// 認識結果フォルダの Result.csv を読む（見出しの列名と同名のプロパティに入れる）
        /// </summary>
        public static void LoadLprResultFile(string resultDir, ref List<LprResultInfo> list)
        {
            // The caller's list is always replaced, by an empty list when the file is missing or
            // has no lines.
            List<LprResultInfo> results = new List<LprResultInfo>();
            string path = Path.Combine(resultDir ?? string.Empty, LPR_RESULT_FILE);
            if (File.Exists(path))
            {
                string[] lines = File.ReadAllLines(path, Encoding.UTF8);
                if (lines.Length > 0)
                {
                    // The first line is the header; each column name is trimmed before it is used
                    // as a property name.
                    List<string> header = WordingCtrl.SplitCsvLine(lines[0]);
                    for (int i = 1; i < lines.Length; i++)
                    {
                        // Blank lines are skipped and add no entry.
                        if (string.IsNullOrWhiteSpace(lines[i]))
                        {
                            continue;
                        }
                        List<string> cells = WordingCtrl.SplitCsvLine(lines[i]);
                        LprResultInfo info = new LprResultInfo();
                        // Only columns present in both header and row are set; with a 5-column
                        // header and a 3-cell row, three properties are filled and the rest keep
                        // their defaults.
                        for (int c = 0; c < header.Count && c < cells.Count; c++)
                        {
                            SetProperty(info, header[c].Trim(), cells[c]);
                        }
                        results.Add(info);
                    }
                }
            }
            list = results;
        }

        /// <summary>
        /// 認識結果フォルダの基本情報（result_info.txt）を読む（ない項目は変えない）
        /// </summary>
        public static void LoadLprResultFileBaseInfo(string resultDir, ref int screenMode, ref string selectDir, ref string lprMode, ref int resolution)
        {
            // The keys here are camelCase (screenMode), unlike the camera reply's snake_case; a
            // missing file leaves every ref value unchanged.
            string path = Path.Combine(resultDir ?? string.Empty, LPR_RESULT_INFO_FILE);
            if (!File.Exists(path))
            {
                return;
            }
            Dictionary<string, string> v = ParseKeyValues(File.ReadAllText(path, Encoding.UTF8));
            screenMode = IntValue(v, "screenMode", screenMode);
            selectDir = Value(v, "selectDir", selectDir);
            lprMode = Value(v, "lprMode", lprMode);
            resolution = IntValue(v, "resolution", resolution);
        }

        /// <summary>
        /// 認識結果を評価してアドバイス項目（11件）を作る。
        /// The results of the area and plate type are rated against the option thresholds (keys
        /// are the option item names): 0 plate width, 1 plate tilt, 2 brightness difference,
        /// 3 detection area, 4 recognition agreement with the number in this folder, 5-7 the same
        /// in up to three other result folders beside it (ProjectName is the folder name), 8 result
        /// count, 9 data loss rate, 10 missing packets. Value is the rate or count, Color "1"
        /// (best), "2" (better) or "3"; Advice is left for the caller.
        /// </summary>
        public static void LoadLprAdvice(string resultDir, List<LprResultInfo> data, ref List<LprAdviceInfo> areaList,
            string plateType, string number, int area, Dictionary<string, string> optionSettings)
        {
            // With no option settings every threshold reads as 0.
            Dictionary<string, string> opt = optionSettings ?? new Dictionary<string, string>();
            // All rating except the other-folder agreement uses this filtered set: detected
            // results in the given area, and of the given plate type when one is named.
            List<LprResultInfo> target = FilterLpr(data, plateType, area);
            List<LprAdviceInfo> items = new List<LprAdviceInfo>();
            // Positions 0 to 10 are fixed, so each index always means the same check.
            for (int i = 0; i < LPR_ADVICE_COUNT; i++)
            {
                items.Add(new LprAdviceInfo());
            }

            // A missing threshold is 0; with widthMin 0 every width passes, since unparsable
            // widths also read as 0.
            double widthMin = OptDouble(opt, "OptionNumberCatch_PlateWidthJudgmentConditions");
            double tiltMax = OptDouble(opt, "OptionNumberCatch_PlateTiltJudgmentConditions");
            double brightMin = OptDouble(opt, "OptionNumberCatch_LuminanceDifferenceJudgmentCondition");

            // Rates are percentages; 7 passing results out of 10 give "70.0".
            RateItem(items[0], Rate(target, r => ParseDouble(r.Plate_Width) >= widthMin), opt, "PixelPositiveRate");
            // PlateTilt returns 0 when the points cannot be used, so such results pass whenever
            // tiltMax is 0 or more.
            RateItem(items[1], Rate(target, r => PlateTilt(r) <= tiltMax), opt, "PlateTiltLimit");
            RateItem(items[2], Rate(target, r => ParseDouble(r.BrightDiff) >= brightMin), opt, "BrightnessDifferenceRatio");
            // The check is case-sensitive: an AreaIn value must contain an uppercase "A".
            RateItem(items[3], Rate(target, r => (r.AreaIn ?? string.Empty).Contains("A")), opt, "DetectionAreaRate");

            // Trailing separators are removed first so GetFileName yields the folder name, e.g.
            // "C:\res\Run1\" gives "Run1".
            string thisProject = Path.GetFileName((resultDir ?? string.Empty).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            items[4].ProjectName = thisProject;
            // Agreement is exact, case-sensitive string equality with number.
            RateItem(items[4], Rate(target, r => r.OutPutPlateNumber == number), opt, "RecognitionResultAgreementRate");
            // Other folders are listed newest first, and only the first three are used.
            List<string> others = OtherResultDirs(resultDir);
            for (int i = 0; i < 3; i++)
            {
                LprAdviceInfo item = items[5 + i];
                // With fewer than three other folders the spare entries show "-" with no name and
                // no color.
                if (i >= others.Count)
                {
                    item.ProjectName = string.Empty;
                    item.Value = "-";
                    item.Color = string.Empty;
                    continue;
                }
                List<LprResultInfo> other = null;
                // LoadLprResultFile always assigns a list, so other is never null after this call.
                LoadLprResultFile(others[i], ref other);
                item.ProjectName = Path.GetFileName(others[i]);
                RateItem(item, Rate(FilterLpr(other, plateType, area), r => r.OutPutPlateNumber == number), opt, "RecognitionResultAgreementRate");
            }

            int count = target.Count;
            items[8].Value = count.ToString(CultureInfo.InvariantCulture);
            // Graded against Best then Better; with Best 50 and Better 20, a count of 30 gives
            // "2".
            items[8].Color = count >= OptDouble(opt, "OptionNumberCatch_NumberOfRecognitionResultsBest") ? COLOR_BEST
                : count >= OptDouble(opt, "OptionNumberCatch_NumberOfRecognitionResultsBetter") ? COLOR_BETTER : COLOR_NG;

            // A result counts as lossy when MissingCount is above 0; this item is only ever "1" or
            // "3".
            double lossRate = Rate(target, r => ParseDouble(r.MissingCount) > 0);
            items[9].Value = FormatRate(lossRate);
            items[9].Color = lossRate <= OptDouble(opt, "OptionNumberCatch_DataLossRate") ? COLOR_BEST : COLOR_NG;

            // Negative or unparsable counts add nothing to the sum.
            double missing = target.Sum(r => Math.Max(0, ParseDouble(r.MissingCount)));
            items[10].Value = missing.ToString(CultureInfo.InvariantCulture);
            items[10].Color = missing <= 0 ? COLOR_BEST : COLOR_NG;

            // areaList is replaced only once every item is filled.
            areaList = items;
        }

        #endregion

        #region 内部処理（ナンバー認識）

        /// <summary>
        /// エリアとプレート種別で認識結果を絞る（検出したものだけ）
        /// </summary>
        private static List<LprResultInfo> FilterLpr(List<LprResultInfo> data, string plateType, int area)
        {
            if (data == null)
            {
                return new List<LprResultInfo>();
            }
            // Null, undetected and other-area entries are dropped; the stored PlateType is trimmed
            // but plateType is compared as given, and an empty plateType keeps all types.
            return data.Where(r => r != null && r.Detected && r.Area == area
                && (string.IsNullOrEmpty(plateType) || (r.PlateType ?? string.Empty).Trim() == plateType)).ToList();
        }

        /// <summary>
        /// 条件を満たす割合[%]（0件は 0）
        /// </summary>
        private static double Rate(List<LprResultInfo> list, Func<LprResultInfo, bool> condition)
        {
            // An empty list gives 0 instead of dividing by zero; 3 of 4 gives 75.
            return list.Count == 0 ? 0 : list.Count(condition) * 100.0 / list.Count;
        }

        /// <summary>
        /// 割合を良・可の閾値（"OptionNumberCatch_&lt;name&gt;Best"/"Better" [%]）で評価する
        /// </summary>
        private static void RateItem(LprAdviceInfo item, double rate, Dictionary<string, string> opt, string name)
        {
            item.Value = FormatRate(rate);
            // Best is tested first; when both thresholds are missing (0), any rate from 0 to 100
            // grades as "1".
            if (rate >= OptDouble(opt, "OptionNumberCatch_" + name + "Best"))
            {
                item.Color = COLOR_BEST;
            }
            else if (rate >= OptDouble(opt, "OptionNumberCatch_" + name + "Better"))
            {
                item.Color = COLOR_BETTER;
            }
            else
            {
                item.Color = COLOR_NG;
            }
        }

        /// <summary>
        /// 割合の表示
        /// </summary>
        private static string FormatRate(double rate)
        {
            // One decimal with a point separator, e.g. 66.666 becomes "66.7".
            return rate.ToString("0.0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// プレートの傾き[度]（左右の点 "x,y" から求める。求められない場合は 0）
        /// </summary>
        private static double PlateTilt(LprResultInfo r)
        {
            double lx, ly, rx, ry;
            // Unparsable points, or both points at the same x, give 0 degrees.
            if (!ParsePoint(r.Plate_Lpoint, out lx, out ly) || !ParsePoint(r.Plate_Rpoint, out rx, out ry) || rx == lx)
            {
                return 0;
            }
            // The angle of the left-to-right line in degrees, as a magnitude; L(0,0) and R(10,10)
            // give 45.
            return Math.Abs(Math.Atan2(ry - ly, rx - lx) * 180.0 / Math.PI);
        }

        /// <summary>
        /// "x,y" を解析する
        /// </summary>
        private static bool ParsePoint(string text, out double x, out double y)
        {
            x = y = 0;
            // Exactly two comma-separated parts are needed, so "1,2,3" fails; invariant culture
            // reads "1.5,2" as x 1.5, y 2.
            string[] parts = (text ?? string.Empty).Split(',');
            return parts.Length == 2
                && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out y);
        }

        /// <summary>
        /// 数値文字列を解析する（不正は 0）
        /// </summary>
        private static double ParseDouble(string text)
        {
            double v;
            // Null, blank or unparsable text reads as 0, which the rating checks then compare like
            // any other value.
            return double.TryParse((text ?? string.Empty).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        /// <summary>
        /// オプション値を数値で取り出す（ない・不正は 0）
        /// </summary>
        private static double OptDouble(Dictionary<string, string> opt, string key)
        {
            string v;
            // An absent key reads as 0 as well.
            return opt.TryGetValue(key, out v) ? ParseDouble(v) : 0;
        }

        /// <summary>
        /// 同じ親フォルダにある他の認識結果フォルダ（新しい順）
        /// </summary>
        private static List<string> OtherResultDirs(string resultDir)
        {
            List<string> dirs = new List<string>();
            if (string.IsNullOrEmpty(resultDir))
            {
                return dirs;
            }
            // The full path is trimmed so it can be compared with the sibling folder paths below.
            string full = Path.GetFullPath(resultDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            DirectoryInfo parent = Directory.GetParent(full);
            if (parent == null || !parent.Exists)
            {
                return dirs;
            }
            // The folder itself is excluded case-insensitively, only folders holding Result.csv
            // are kept, and the latest LastWriteTimeUtc comes first.
            return parent.GetDirectories()
                .Where(d => !string.Equals(d.FullName.TrimEnd(Path.DirectorySeparatorChar), full, StringComparison.OrdinalIgnoreCase)
                    && File.Exists(Path.Combine(d.FullName, LPR_RESULT_FILE)))
                .OrderByDescending(d => d.LastWriteTimeUtc)
                .Select(d => d.FullName)
                .ToList();
        }

        /// <summary>
        /// 同名のプロパティに文字列を変換して入れる（変換できない値は入れない）
        /// </summary>
        private static void SetProperty(object target, string name, string text)
        {
            // Only public instance properties are found, and the name must match case-sensitively.
            PropertyInfo prop = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (prop == null || !prop.CanWrite)
            {
                return;
            }
            Type t = prop.PropertyType;
            // String and object properties get the text untrimmed.
            if (t == typeof(string) || t == typeof(object))
            {
                prop.SetValue(target, text, null);
            }
            else if (t == typeof(int))
            {
                int v;
                // Unparsable text leaves an int property at its current value.
                if (int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                {
                    prop.SetValue(target, v, null);
                }
            }
            else if (t == typeof(bool))
            {
                string s = text.Trim();
                // A bool property is always written: "1" or "true" in any case gives true,
                // anything else false.
                prop.SetValue(target, s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase), null);
            }
            else if (t.IsEnum)
            {
                try
                {
                    // The enum accepts a member name in any case or a number; an ArgumentException
                    // from a bad name is swallowed and the property keeps its value.
                    prop.SetValue(target, Enum.Parse(t, text.Trim(), true), null);
                }
                catch (ArgumentException)
                {
                }
            }
        }

        #endregion
    }
}
