/*
 * Gathers static helpers for the screens and models. The result-code helpers hand their work to
 * DeviceDataInfo. The file and folder helpers give back an empty list or false for a null or
 * missing folder instead of throwing. The wording helpers read the ItemWordCtrl tables and narrow
 * them with the device's value ranges. The formatting helpers turn raw device values into display
 * text, folder names and grouped partner-app lists. The only state kept here is _windowIcon, which
 * the first successful GetWindowIcon call fills and every later call returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Newtonsoft.Json;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 共通処理。
    /// Helpers shared by the program's screens and models: device result codes, files and
    /// folders, words of setting items, formatting, the window icon and a few Win32 calls.
    /// The input limits of the text boxes are in Utility.InputLimit.cs.
    /// </summary>
    public static partial class Utility
    {
        #region 定数

        /// <summary>AIオンサイト学習の保存フォルダ名（選ばれたフォルダの下に作る）</summary>
        private const string AI_ONSITE_FOLDER = "#AiOnsite";

        /// <summary>カメラ以外のチャンネル番号（CameraSettingManager の chNo。機器単位の値を使う）</summary>
        private const int CH_NO_DEVICE = 3;

        #endregion

        #region フィールド

        /// <summary>
        /// ウィンドウアイコン（初回に作る ImageSource）。
        /// Kept as object so that the class loads where WPF is missing; the ImageSource is made only
        /// when a window asks for its icon.
        /// </summary>
        private static object _windowIcon;

        #endregion

        #region Win32

        /// <summary>
        /// ウィンドウを探す
        /// </summary>
        /// <param name="lpClassName">クラス名（null で問わない）</param>
        /// <param name="lpWindowName">タイトル</param>
        /// <returns>ウィンドウハンドル（ないときは IntPtr.Zero）</returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "FindWindowW")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// ウィンドウを前面に出す（最小化されていれば元に戻す）
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="fAltTab">Alt+Tab で切り替えたように扱うか</param>
        [DllImport("user32.dll")]
        public static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        #endregion

        #region 機器の戻り値

        /// <summary>
        /// 機器処理の戻り値から詳細コードを取り出す
        /// </summary>
        public static int GetDllErrDetail(int result)
        {
            // GetDllErrDetail, GetDllErrClass and MakeDllRetCode pass their arguments to
            // DeviceDataInfo unchanged, so the bit layout of a result code is defined only there.
            return DeviceDataInfo.GetDllErrDetail(result);
        }

        /// <summary>
        /// 機器処理の戻り値からエラークラスを取り出す
        /// </summary>
        public static int GetDllErrClass(int result)
        {
            return DeviceDataInfo.GetDllErrClass(result);
        }

        /// <summary>
        /// エラークラスと詳細コードから機器処理の戻り値を作る
        /// </summary>
        public static int MakeDllRetCode(int errClass, int errDetail)
        {
            return DeviceDataInfo.MakeDllRetCode(errClass, errDetail);
        }

        #endregion

        #region ファイル・フォルダ

        /// <summary>
        /// フォルダ直下のファイル名（パスなし）を列挙する
        /// </summary>
        /// <param name="dir">フォルダ</param>
        /// <returns>ファイル名の一覧（フォルダがなければ空）</returns>
        public static List<string> FileListUp(string dir)
        {
            List<string> list = new List<string>();
            // A null, empty or missing folder gives an empty list and no exception, so callers can
            // loop over the result without checking the folder first.
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                return list;
            }
            // Only files directly under the folder are listed, stripped to their names:
            // "C:\data\a.txt" becomes "a.txt".
            foreach (string path in Directory.GetFiles(dir))
            {
                list.Add(Path.GetFileName(path));
            }
            return list;
        }

        /// <summary>
        /// フォルダ以下（サブフォルダを含む）のファイルをフルパスで列挙する
        /// </summary>
        /// <param name="dir">フォルダ</param>
        /// <param name="pattern">検索パターン（"*.*" など）</param>
        /// <returns>ファイルの一覧（フォルダがなければ空）</returns>
        public static List<string> GetFiles(string dir, string pattern)
        {
            // Unlike FileListUp, this searches every subfolder (AllDirectories) and keeps the full
            // paths that Directory.GetFiles returns.
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                return new List<string>();
            }
            return Directory.GetFiles(dir, pattern, SearchOption.AllDirectories).ToList();
        }

        /// <summary>
        /// フォルダに書き込めるか（一時ファイルを作って消して確かめる）
        /// </summary>
        /// <param name="path">フォルダ</param>
        /// <returns>書き込めれば true</returns>
        public static bool EnableWriteFolder(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return false;
            }
            // The "N" format gives 32 hex digits without hyphens, so the test name will not match
            // an existing file. CreateNew makes the open fail instead of overwriting if it somehow
            // does.
            string testFile = Path.Combine(path, Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                // DeleteOnClose removes the test file when the stream is disposed, so a successful
                // check leaves nothing behind. Writing one byte tests the actual write, not just
                // the file creation.
                using (FileStream stream = new FileStream(testFile, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                    stream.WriteByte(0);
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is NotSupportedException)
            {
                // Only IOException, UnauthorizedAccessException and NotSupportedException count as
                // "not writable"; any other exception reaches the caller.
                return false;
            }
        }

        /// <summary>
        /// AIオンサイト学習の保存フォルダ（選ばれたフォルダの下の専用フォルダ）
        /// </summary>
        /// <param name="filePath">選ばれたフォルダ</param>
        public static string GetAiOnsitePath(string filePath)
        {
            // The folder is only named here, not created. For example, "D:\Data" gives
            // "D:\Data\#AiOnsite".
            return Path.Combine(filePath, AI_ONSITE_FOLDER);
        }

        /// <summary>
        /// データをJSON（UTF-8、BOMなし）でファイルに保存する（フォルダがなければ作る）
        /// </summary>
        /// <param name="data">保存するデータ</param>
        /// <param name="filePath">保存先</param>
        /// <param name="isIndented">字下げして保存するか</param>
        public static void SaveDataToLocalFile(object data, string filePath, bool isIndented)
        {
            // Formatting here is Newtonsoft.Json.Formatting; Indented adds line breaks and spaces,
            // None writes everything on one line.
            string json = JsonConvert.SerializeObject(data, isIndented ? Formatting.Indented : Formatting.None);
            string dir = Path.GetDirectoryName(filePath);
            // A bare file name has an empty directory part, so nothing is created and the file
            // goes under the current directory. CreateDirectory does nothing if the folder already
            // exists.
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // An existing file is overwritten. UTF8Encoding(false) keeps the byte order mark out
            // of the file.
            File.WriteAllText(filePath, json, new UTF8Encoding(false));
        }

        #endregion

        #region 入力チェック

        /// <summary>
        /// 拡張ソフトの番号入力（MPR-ID・キー番号）を確かめる：半角の 0-9、a-f、A-F だけで、長さが上限以下
        /// </summary>
        /// <param name="text">入力値</param>
        /// <param name="maxLength">最大文字数</param>
        /// <returns>正しければ true（空文字も true）</returns>
        public static bool ExtTextBoxValidate(string text, int maxLength)
        {
            // Null or an over-long text fails at once. An empty text passes because the loop never
            // runs. With maxLength 4, "0aF9" passes and "0aG9" stops at 'G'.
            if (text == null || text.Length > maxLength)
            {
                return false;
            }
            foreach (char c in text)
            {
                // Explicit character ranges are used instead of char.IsDigit, so full-width and
                // other Unicode digits are rejected.
                bool isHex = (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
                if (!isHex)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region 文言

        /// <summary>
        /// 設定項目の選択肢（文言）のうち、機器が取れる値だけを返す
        /// </summary>
        /// <param name="devData">機器</param>
        /// <param name="type">設定項目</param>
        /// <param name="objItemWordCtrl">文言管理</param>
        /// <param name="chNo">ストリームチャンネル番号（3 は機器単位）</param>
        /// <returns>選択肢（文言がない項目は null）</returns>
        public static List<LanguageItemInfo> GetItemParamWordsList(DevSettingData devData, DevSettingData.DeviceProperty type, ItemWordCtrl objItemWordCtrl, int chNo)
        {
            List<LanguageItemInfo> words = null;
            objItemWordCtrl.GetPropertyStringTable(type, ref words);
            // Null here means the item has no word table. The caller gets null, which is distinct
            // from an empty list of choices.
            if (words == null)
            {
                return null;
            }

            List<int> range = null;
            // Channel 3 reads the device-level ParamRange, keyed by the property's integer value.
            // Any other chNo reads that stream channel's own range table.
            if (chNo == CH_NO_DEVICE)
            {
                devData.ParamRange.TryGetValue((int)type, out range);
            }
            else
            {
                // DevicePropertyChChange maps the device property to its per-channel counterpart.
                // A negative result leaves range null, and then every word is offered.
                int propertyCh = DevSettingData.DevicePropertyChChange(type);
                Dictionary<int, List<int>> chRange;
                if (propertyCh >= 0 && devData.ParamRange_Ch.TryGetValue(chNo, out chRange))
                {
                    chRange.TryGetValue(propertyCh, out range);
                }
            }

            // 範囲がない・自由入力（-2）の項目は全ての選択肢
            if (range == null || range.Count == 0 || range[0] == -2)
            {
                // A new list is returned so that callers can change it without touching the list
                // held by the word table. Only the first element is checked for the -2 marker.
                return new List<LanguageItemInfo>(words);
            }
            // The words keep the word table's order, and the range only decides membership: words
            // with values 0, 1, 2 and range {2, 0} give the words for 0 and 2, in that order.
            return words.Where(w => range.Contains(w.Value)).ToList();
        }

        /// <summary>
        /// IoT拡張の列挙値とファイルに書く文字列（列挙名）の対応
        /// </summary>
        public static Dictionary<TEnum, string> GetIotEnumTxt<TEnum>() where TEnum : struct
        {
            Dictionary<TEnum, string> dic = new Dictionary<TEnum, string>();
            // Enum aliases share one value and so appear more than once in GetValues. The
            // ContainsKey check stops Add from throwing on the repeat. A TEnum that is a struct
            // but not an enum makes Enum.GetValues throw ArgumentException.
            foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
            {
                if (!dic.ContainsKey(value))
                {
                    dic.Add(value, value.ToString());
                }
            }
            return dic;
        }

        /// <summary>
        /// サマータイムの開始・終了を「月/週/曜日/時/午前午後」の文言にする（文言のない値は空）
        /// </summary>
        public static string GetSummerTimeWord(ItemWordCtrl objItemWordCtrl, DayTimeInfo dayTime)
        {
            // Each part is looked up on its own, and a value without a word becomes an empty
            // string. The slashes always stay: if only the month has a word, the result is
            // "<month>////".
            string month = GetDateTimeWord(objItemWordCtrl, DevSettingData.DateTimeProperty.DateTime_Month, dayTime.Month);
            string week = GetDateTimeWord(objItemWordCtrl, DevSettingData.DateTimeProperty.DateTime_Week, dayTime.Week);
            string weekday = GetDateTimeWord(objItemWordCtrl, DevSettingData.DateTimeProperty.DateTime_Weekday, dayTime.Weekday);
            string hour = GetDateTimeWord(objItemWordCtrl, DevSettingData.DateTimeProperty.DateTime_Hour, dayTime.Hour);
            string ampm = GetDateTimeWord(objItemWordCtrl, DevSettingData.DateTimeProperty.DateTime_Ampm, dayTime.AmPm);
            return month + "/" + week + "/" + weekday + "/" + hour + "/" + ampm;
        }

        /// <summary>
        /// 日時項目の値の文言
        /// </summary>
        private static string GetDateTimeWord(ItemWordCtrl objItemWordCtrl, DevSettingData.DateTimeProperty property, int value)
        {
            List<LanguageItemInfo> list = null;
            objItemWordCtrl.GetDateTimeStringTable(property, ref list);
            // A missing table or a value with no entry both give an empty string, never null.
            LanguageItemInfo item = list == null ? null : list.Find(i => i.Value == value);
            return item == null ? string.Empty : item.ValueStr;
        }

        #endregion

        #region 整形・変換

        /// <summary>
        /// 4桁ごとにハイフンで区切る（"1234567890AB" → "1234-5678-90AB"。null・空はそのまま）
        /// </summary>
        public static string Delimit4digitInHyphen(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            StringBuilder sb = new StringBuilder();
            // A hyphen goes before every index that is a multiple of 4 except the first, so
            // "12345" becomes "1234-5". No hyphen is added at the end.
            for (int i = 0; i < text.Length; i++)
            {
                if (i > 0 && i % 4 == 0)
                {
                    sb.Append('-');
                }
                sb.Append(text[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 機器にインストールされたパートナーアプリを、機能IDごとにチャンネル番号→アプリ情報でまとめる。
        /// 機器単位の一覧をチャンネル1、チャンネルごとの一覧（インデックス ch）をチャンネル ch + 2 とする。
        /// </summary>
        /// <param name="devData">機器</param>
        /// <returns>機能ID → (チャンネル番号 → アプリ情報)。機能IDは見つかった順</returns>
        public static Dictionary<string, Dictionary<int, ExtensionAppInfo>> MakeChListByPartnerApp(DevSettingData devData)
        {
            Dictionary<string, Dictionary<int, ExtensionAppInfo>> result = new Dictionary<string, Dictionary<int, ExtensionAppInfo>>();

            object value = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, ref value);
            // The device-level list is filed under channel 1. If the value is not an
            // ExtensionAppInfo array, "as" gives null and AddPartnerApps adds nothing.
            AddPartnerApps(result, value as ExtensionAppInfo[], 1);

            // The loop runs ChannelNum - 1 times. With ChannelNum 4, ch goes 0, 1, 2 and the
            // entries are filed under channels 2, 3, 4. A ChannelNum of 1 or less reads no
            // per-channel lists.
            for (int ch = 0; ch < devData.ChannelNum - 1; ch++)
            {
                // value is reset before each read, so a read that leaves it untouched cannot reuse
                // the previous channel's array.
                value = null;
                devData.GetItemValue(DevSettingData.DevicePropertyCh.EXTENSION_APP_INFO_LIST, ref value, ch);
                AddPartnerApps(result, value as ExtensionAppInfo[], ch + 2);
            }
            return result;
        }

        /// <summary>
        /// インストール済みのパートナーアプリ（名称を持つアプリ）を一覧に加える
        /// </summary>
        private static void AddPartnerApps(Dictionary<string, Dictionary<int, ExtensionAppInfo>> result, ExtensionAppInfo[] apps, int chNo)
        {
            if (apps == null)
            {
                return;
            }
            foreach (ExtensionAppInfo app in apps)
            {
                // Apps without a function ID, without an install ID, or without any partner name
                // entries are skipped, so only installed partner apps are listed.
                if (string.IsNullOrEmpty(app.FuncId) || string.IsNullOrEmpty(app.InstallId)
                    || app.PartnerApplicationName == null || app.PartnerApplicationName.Count == 0)
                {
                    continue;
                }
                Dictionary<int, ExtensionAppInfo> chDic;
                // Apps are grouped by FuncId, and a function's inner dictionary is created the
                // first time that function appears on any channel.
                if (!result.TryGetValue(app.FuncId, out chDic))
                {
                    chDic = new Dictionary<int, ExtensionAppInfo>();
                    result.Add(app.FuncId, chDic);
                }
                // If several apps share a FuncId on one channel, the first one kept wins and later
                // ones are ignored, so Add never throws on a duplicate.
                if (!chDic.ContainsKey(chNo))
                {
                    chDic.Add(chNo, app);
                }
            }
        }

        /// <summary>
        /// ツールの言語（WordingCtrl.LanguageType）をパートナーアプリ名称の言語コードにする
        /// （1:日本語 2:英語 3:フランス語 4:ドイツ語 5:スペイン語 6:イタリア語 7:中国語 8:ロシア語。その他は英語）
        /// </summary>
        public static int ConvertLanguageCodeByPartnerApp(int language)
        {
            // Casting an int to the enum never throws. English, and any value not listed,
            // including out-of-range numbers, falls through to code 2.
            switch ((WordingCtrl.LanguageType)language)
            {
                case WordingCtrl.LanguageType.JAPANESE:
                    return 1;
                case WordingCtrl.LanguageType.FRENCH:
                    return 3;
                case WordingCtrl.LanguageType.GERMAN:
                    return 4;
                case WordingCtrl.LanguageType.SPANISH:
                    return 5;
                case WordingCtrl.LanguageType.ITALY:
                    return 6;
                case WordingCtrl.LanguageType.S_CHINESE:
                    return 7;
                case WordingCtrl.LanguageType.RUSSIAN:
                    return 8;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// 人数カウントの識別ID（品番とMACアドレスから作る。フォルダ名に使える "品番_MAC12桁"）
        /// </summary>
        /// <param name="model">品番</param>
        /// <param name="mac">MACアドレス（区切りは問わない）</param>
        public static string GetKazoolIdentifyID(string model, string mac)
        {
            // When ConvertMAC.ToByteArry gives null, the fallback keeps only letters and digits
            // and upper-cases them: "00:80-45:aa:bb:cc" becomes "008045AABBCC". That fallback does
            // not check the length.
            byte[] macBytes = ConvertMAC.ToByteArry(mac);
            string macText = macBytes != null
                ? ConvertMAC.ToString(macBytes, string.Empty)
                : new string((mac ?? string.Empty).Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
            // Characters that cannot appear in a file name become '-', so "AB/C" gives "AB-C" and
            // the whole ID is usable as a folder name.
            string modelText = new string((model ?? string.Empty).Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '-' : c).ToArray());
            return string.Format("{0}_{1}", modelText, macText);
        }

        /// <summary>
        /// 入力されたポート番号を数値にする（数字でない・空は 0）
        /// </summary>
        public static int ToIntHttpPort(string port)
        {
            int value;
            // Spaces around the text are trimmed first, so " 80 " gives 80. A signed or
            // out-of-range number such as "-1" or "70000" is returned as parsed, not replaced by
            // 0.
            if (string.IsNullOrEmpty(port) || !int.TryParse(port.Trim(), out value))
            {
                return 0;
            }
            return value;
        }

        /// <summary>
        /// 機種番号から設定ツールのカメラ種別を決める（カメラ機種情報の属性による）。
        /// マルチチャンネル機は次世代マルチ、AI-X は次世代X、Uシリーズは Middle/Low U、その他のAIカメラは High S。
        /// </summary>
        /// <param name="modelNo">カメラ機種番号</param>
        /// <returns>IProConfigurationToolStartUpClass.CAMERA_TYPE_*（該当なしは空文字）</returns>
        public static string GetCameraTypeByModel(int modelNo)
        {
            // The checks run top to bottom and the first match wins. A model that is both
            // multi-channel and AI is therefore classed as the next-generation multi camera.
            SystemAdmin.ModelCamera model = (SystemAdmin.ModelCamera)modelNo;
            if (DeviceInfoBasic.IsModelMultiChannel(model))
            {
                return IProConfigurationToolStartUpClass.CAMERA_TYPE_NEXT_MULTI_CAMERA;
            }
            if (DeviceInfoBasic.IsModelAiX(model))
            {
                return IProConfigurationToolStartUpClass.CAMERA_TYPE_NEXT_X_CAMERA;
            }
            if (DeviceInfoBasic.IsModelUSeries(model) || DeviceInfoBasic.IsModelEarlyUSeries(model))
            {
                return IProConfigurationToolStartUpClass.CAMERA_TYPE_MIDDLE_LOW_U_CAMERA;
            }
            if (DeviceInfoBasic.IsModelAI(model))
            {
                return IProConfigurationToolStartUpClass.CAMERA_TYPE_HIGH_S_CAMERA;
            }
            return string.Empty;
        }

        /// <summary>
        /// 機器検出で得たバージョン（上位バイト:メジャー 下位バイト:マイナー）を表示の形にする（0x0123 → "1.23"）
        /// </summary>
        public static string ConvertIPProtocolVer(int camVersion)
        {
            // Only the low 16 bits are used. 0x0123 gives major 1 and minor 0x23, shown as "1.23".
            // X2 pads the minor to two hex digits, so 0x0A05 gives "A.05".
            int major = (camVersion >> 8) & 0xFF;
            int minor = camVersion & 0xFF;
            return string.Format("{0:X}.{1:X2}", major, minor);
        }

        #endregion

        #region ウィンドウ・ネットワーク

        /// <summary>
        /// ウィンドウのアイコン（実行ファイルのアイコン。取れなければ null）
        /// </summary>
        public static ImageSource GetWindowIcon()
        {
            // Only a successful result is cached. A failure returns null without storing anything,
            // so the next call tries again.
            if (_windowIcon != null)
            {
                return (ImageSource)_windowIcon;
            }
            Assembly entry = Assembly.GetEntryAssembly();
            // With no entry assembly or no file location, there is nothing to read an icon from.
            if (entry == null || string.IsNullOrEmpty(entry.Location))
            {
                return null;
            }
            try
            {
                using (Icon icon = Icon.ExtractAssociatedIcon(entry.Location))
                {
                    if (icon == null)
                    {
                        return null;
                    }
                    BitmapSource source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    // Freezing makes the bitmap read-only and usable from any thread, so the one
                    // cached instance can serve every window.
                    source.Freeze();
                    _windowIcon = source;
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is IOException || ex is ExternalException)
            {
                // Only ArgumentException, IOException and ExternalException turn into a null icon;
                // other exceptions reach the caller.
                return null;
            }
            return (ImageSource)_windowIcon;
        }

        /// <summary>
        /// ネットワークに接続されているか（使える接続が1つでもあるか）
        /// </summary>
        public static bool IsNetWorkConnect()
        {
            // This tells only whether some network connection is up; it does not show that any
            // particular device can be reached.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        #endregion
    }
}
