using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    public partial class DevSettingData
    {
        #region 定数

        /// <summary>Number of ONVIF user slots (Onvif_AUTH_USER_1 .. 18).</summary>
        private const int OnvifUserCount = 18;

        /// <summary>Highest DSCP value.</summary>
        private const int DscpMax = 63;

        /// <summary>Longest MQTT topic or payload accepted.</summary>
        private const int MqttTextMax = 256;

        #endregion

        #region 機器状態

        /// <summary>
        /// A setting item of the schedule group has been changed, so the device restarts after the
        /// setting.
        /// </summary>
        public bool SchefuncRestartExistFlag
        {
            get { return AnyChanged(name => name.StartsWith("Schedule", StringComparison.Ordinal)); }
        }

        /// <summary>
        /// The image capture setting (ImageCapture / ImgCaptureMode) has been changed.
        /// </summary>
        public bool ImageCaptureModeChangeFlag
        {
            get { return GetValueChangeFlag(DeviceProperty.ImageCapture) || GetValueChangeFlag(DeviceProperty.ImgCaptureMode); }
        }

        /// <summary>
        /// The device supports the edge container and its container mode is "on": common start (Common), the mode the
        /// edge list's start-button count reads as on (MainController.DeviceList GetIotModeEqualsOn, word 13981504).
        /// </summary>
        public bool IsSupportEdgeContainerEqualsOn()
        {
            return IsSupportEdgeContainer && IotExtContainerMode == (int)eIotExtContainerMode.Common;
        }

        /// <summary>An IoT extension is installed on the device.</summary>
        public bool IsIotInstalled()
        {
            return !string.IsNullOrEmpty(IotExtName);
        }

        /// <summary>An extension app of this kind is installed on the device.</summary>
        public bool IsExtKindInstall(string extKind)
        {
            return InstalledApps().Any(a => a.ExtKind == extKind);
        }

        /// <summary>An installed extension app still has no registered key, so a key can be entered.</summary>
        public bool IsAddKeyEntry()
        {
            return InstalledApps().Any(a => a.RegKeyState != 1);
        }

        /// <summary>
        /// The image capture mode (DeviceProperty.CAMERA) is one of the 50/60 fps modes (the "_E" modes).
        /// </summary>
        public bool IsImageModeEquals50or60Fps()
        {
            object mode = null;
            if (!GetItemValue(DeviceProperty.CAMERA, ref mode) || !(mode is int))
            {
                return false;
            }
            switch ((CameraValue)(int)mode)
            {
                case CameraValue.D_4K16_9_E:
                case CameraValue.O_16_9_E:
                case CameraValue.WUXGA_E:
                case CameraValue.HD_E:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The paired free-input property of a bitrate list item (list value 22 means free input),
        /// or -1 when the property has no pair.
        /// </summary>
        public int ChangeBitrateProperty(int property)
        {
            switch ((DeviceProperty)property)
            {
                case DeviceProperty.Stream1Bitrate:
                case DeviceProperty.videobitrate1:
                    return (int)DeviceProperty.videobitratefree1;
                case DeviceProperty.Stream2Bitrate:
                case DeviceProperty.videobitrate2:
                    return (int)DeviceProperty.videobitratefree2;
                case DeviceProperty.Stream3Bitrate:
                case DeviceProperty.videobitrate3:
                    return (int)DeviceProperty.videobitratefree3;
                case DeviceProperty.Stream4Bitrate:
                case DeviceProperty.videobitrate4:
                    return (int)DeviceProperty.videobitratefree4;
                case DeviceProperty.Stream_Encoder_BitRate_1:
                    return (int)DeviceProperty.Stream_Encoder_BitRateFree_1;
                case DeviceProperty.Stream_Encoder_BitRate_2:
                    return (int)DeviceProperty.Stream_Encoder_BitRateFree_2;
                case DeviceProperty.Stream_Encoder_BitRate_3:
                    return (int)DeviceProperty.Stream_Encoder_BirRateFree_3;
                case DeviceProperty.Stream_Encoder_BitRate_4:
                    return (int)DeviceProperty.Stream_Encoder_BirRateFree_4;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Writes the device response (SetDataAfter) to "&lt;SaveFilePath&gt;\&lt;SetDataFileName&gt;_response.txt".
        /// Nothing is written without a response, a folder or a file name.
        /// </summary>
        public void ResponseDataSave()
        {
            if (string.IsNullOrEmpty(SetDataAfter) || string.IsNullOrEmpty(SaveFilePath) || string.IsNullOrEmpty(SetDataFileName))
            {
                return;
            }
            Directory.CreateDirectory(SaveFilePath);
            string fileName = Path.GetFileNameWithoutExtension(SetDataFileName) + "_response.txt";
            File.WriteAllText(Path.Combine(SaveFilePath, fileName), SetDataAfter, Encoding.UTF8);
        }

        #endregion

        #region 入力値チェック

        /// <summary>
        /// Day/night level: a whole number, inside the device range of DayNightLevel when one is set.
        /// </summary>
        public bool ImageDayNightLevelInputCheck(string text)
        {
            int level;
            if (!IsDigits(text) || !int.TryParse(text, out level))
            {
                return false;
            }
            List<int> range;
            if (m_ParamRange != null && m_ParamRange.TryGetValue((int)DeviceProperty.DayNightLevel, out range)
                && range != null && range.Count > 0 && range[0] != -2)
            {
                return level >= range.Min() && level <= range.Max();
            }
            return true;
        }

        /// <summary>DSCP value: a whole number from 0 to 63.</summary>
        public bool QosDSCPCheck(string text)
        {
            int value;
            return IsDigits(text) && int.TryParse(text, out value) && value >= 0 && value <= DscpMax;
        }

        /// <summary>MQTT topic: up to 256 half-width characters, without the wildcards + and #.</summary>
        public bool MqttTopicCheck(string text)
        {
            return IsMqttText(text) && text.IndexOf('+') < 0 && text.IndexOf('#') < 0;
        }

        /// <summary>MQTT payload: up to 256 half-width characters.</summary>
        public bool MqttPayloadCheck(string text)
        {
            return IsMqttText(text);
        }

        /// <summary>Half-width letter A-Z or a-z.</summary>
        public bool IsAlphaCheck(char c)
        {
            return (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
        }

        /// <summary>Half-width digit 0-9.</summary>
        public bool IsNumericCheck(char c)
        {
            return c >= '0' && c <= '9';
        }

        /// <summary>One of the allowed signs.</summary>
        public bool IsSignCheck(char c, string allowedSigns)
        {
            return !string.IsNullOrEmpty(allowedSigns) && allowedSigns.IndexOf(c) >= 0;
        }

        /// <summary>Half-width katakana (U+FF61 .. U+FF9F).</summary>
        public bool IsHalfKanaCheck(char c)
        {
            return c >= '\uFF61' && c <= '\uFF9F';
        }

        /// <summary>Hiragana (U+3041 .. U+309F).</summary>
        public bool IsKanjiHirakanaCheck(char c)
        {
            return c >= '\u3041' && c <= '\u309F';
        }

        /// <summary>Full-width katakana (U+30A1 .. U+30FF).</summary>
        public bool IsKanjiKanaCheck(char c)
        {
            return c >= '\u30A1' && c <= '\u30FF';
        }

        /// <summary>Kanji (CJK ideographs and the marks 々 〆).</summary>
        public bool IsKanjiCheck(char c)
        {
            return (c >= '\u4E00' && c <= '\u9FFF') || (c >= '\u3400' && c <= '\u4DBF')
                || (c >= '\uF900' && c <= '\uFAFF') || c == '\u3005' || c == '\u3006';
        }

        /// <summary>Two ONVIF user slots hold the same user name.</summary>
        public bool SecurityUserDuplicationCheck()
        {
            List<string> names = new List<string>();
            for (int n = 1; n <= OnvifUserCount; n++)
            {
                object name = null;
                if (GetItemValue(OnvifUserProperty("Onvif_AUTH_USER_", n), ref name) && name.ToString().Length > 0)
                {
                    names.Add(name.ToString());
                }
            }
            return names.Count != names.Distinct(StringComparer.Ordinal).Count();
        }

        /// <summary>A user name, password or authentication use of an ONVIF user slot has been changed.</summary>
        public bool SecurityAdminChangeCheck()
        {
            for (int n = 1; n <= OnvifUserCount; n++)
            {
                if (GetValueChangeFlag(OnvifUserProperty("Onvif_AUTH_USER_", n))
                    || GetValueChangeFlag(OnvifUserProperty("Onvif_AUTH_PASS_", n))
                    || GetValueChangeFlag(OnvifUserProperty("Onvif_USE_AUTH_", n)))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region 内部処理

        /// <summary>A changed item whose name matches.</summary>
        private bool AnyChanged(Func<string, bool> nameMatch)
        {
            for (int i = 0; i < PropertyCount; i++)
            {
                if (_valueChangeFlag[i] && nameMatch(((DeviceProperty)i).ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Installed extension apps (an AplVersion is set) of the device lists.</summary>
        private IEnumerable<ExtensionAppInfo> InstalledApps()
        {
            foreach (DeviceProperty list in new[] { DeviceProperty.EXTENSION_APP_INFO_LIST,
                DeviceProperty.CH0_EXT_APP_INFO_BASICS, DeviceProperty.CH0_EXT_APP_INFO_BASICS_SP_ENV_ON })
            {
                object value = null;
                if (GetItemValue(list, ref value) && value is ExtensionAppInfo[])
                {
                    foreach (ExtensionAppInfo app in (ExtensionAppInfo[])value)
                    {
                        if (app != null && !string.IsNullOrEmpty(app.AplVersion))
                        {
                            yield return app;
                        }
                    }
                }
            }
        }

        /// <summary>The property "prefix + n" of an ONVIF user slot.</summary>
        private static DeviceProperty OnvifUserProperty(string prefix, int n)
        {
            return (DeviceProperty)Enum.Parse(typeof(DeviceProperty), prefix + n);
        }

        /// <summary>Non-empty text of half-width digits only.</summary>
        private static bool IsDigits(string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(c => c >= '0' && c <= '9');
        }

        /// <summary>Up to 256 printable half-width characters.</summary>
        private static bool IsMqttText(string text)
        {
            return text != null && text.Length <= MqttTextMax && text.All(c => c >= ' ' && c <= '~');
        }

        #endregion
    }
}
