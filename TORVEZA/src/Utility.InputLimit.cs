/*
 * Builds the input limits of a settings text box from one of three kinds of key: an int id
 * (Define.ItemID or ItCommWord values), an ONVIF LimitNo or a CGI InputLimitType. Each overload
 * first picks the object to fill with NewLimit, then calls one of three shapes: SetChars
 * (half-width letters and digits plus listed symbols, no IME), SetNumber (digits, with a range
 * only when MinNum < MaxNum) or SetText (any characters, IME on, length only). SetNumberUpTo
 * widens the MQTT upper bound to the device's current value. A key with no case returns the object
 * exactly as NewLimit gave it.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcControlLibrary;
using Lorvolin.Bus.AdminConsole.AcForms.DeviceInfo;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 共通処理（テキストボックスの入力制限）。
    /// CreateInputLimit builds the InputLimitSettings of a text box from its input-limit id: the
    /// setting-item ids Define.ItemID.*_InputLimit (10352-10435) and the common-word ids of
    /// ItCommWord, the ONVIF setting kinds (LimitNo) and the CGI setting kinds (InputLimitType).
    /// The limits say which characters may be typed and how many; a numeric range is given where
    /// the item has a fixed one (MinNum &lt; MaxNum). The screens' own checks still judge the value.
    /// </summary>
    public static partial class Utility
    {
        #region enum宣言

        /// <summary>
        /// カメラ設定（CGI）の入力制限の種類
        /// </summary>
        public enum InputLimitType
        {
            /// <summary>AE測光エリアの距離</summary>
            AE_Distance,
            /// <summary>AFリセットのしきい値</summary>
            AF_Reset_Threshold,
            /// <summary>認証ユーザー名・共通パスワード</summary>
            Auth_User,
            /// <summary>明るさ</summary>
            Brightness,
            /// <summary>機器の言語</summary>
            Device_Language,
            /// <summary>機器のパスワード</summary>
            Device_Pwd,
            /// <summary>動き検知のしきい値</summary>
            Motion_Threshold,
            /// <summary>MQTTサーバーアドレス</summary>
            Mqtt_Address,
            /// <summary>MQTTストリームのフレームレート</summary>
            Mqtt_FrameRate,
            /// <summary>MQTTストリームのGOP</summary>
            Mqtt_Gop,
            /// <summary>MQTTキープアライブ（秒）</summary>
            Mqtt_Keepalive,
            /// <summary>MQTTパスワード</summary>
            Mqtt_Password,
            /// <summary>マルチキャスト・ユニキャストのポート番号</summary>
            Multi_Unicast_Port,
            /// <summary>マルチキャストTTL</summary>
            Multicast_TTL,
            /// <summary>通知先アドレス</summary>
            Notice_Dest_Ip,
            /// <summary>画面表示文字（H.264機）</summary>
            Overlay_Text,
            /// <summary>画面表示文字（H.265機）</summary>
            Overlay_Text_H265,
            /// <summary>パンチルト固定時間</summary>
            Pan_Tilt_Fix_Time,
            /// <summary>パンチルトの水平リミット</summary>
            Pan_Tilt_Limit_X,
            /// <summary>パンチルトモード</summary>
            Pan_Tilt_Mode,
            /// <summary>ポート番号</summary>
            Port_Number,
            /// <summary>シャープネス</summary>
            Sharpness,
            /// <summary>ビジビリティエンハンサー</summary>
            Visibility_Enhancer,
            /// <summary>ホワイトバランス青ゲイン</summary>
            Wb_Blue_Gain,
            /// <summary>ホワイトバランス色温度</summary>
            Wb_Color_Tempera,
            /// <summary>ホワイトバランス赤ゲイン</summary>
            Wb_Red_Gain,
        }

        #endregion

        #region 定数

        /// <summary>ユーザー名・パスワードに使える記号（英数字に加えて）</summary>
        private const string ACCOUNT_CHARS = "!#$%'()*+,-./:;<=>?@[]^_`{|}~";

        /// <summary>ホスト名・アドレスに使える記号（英数字に加えて）</summary>
        private const string HOST_CHARS = ".-_:";

        /// <summary>小数に使える記号（数字に加えて）</summary>
        private const string DECIMAL_CHARS = ".-";

        /// <summary>ユーザー名・パスワードの最大文字数</summary>
        private const int ACCOUNT_LENGTH = 32;

        /// <summary>ポート番号の最大値</summary>
        private const int PORT_MAX = 65535;

        /// <summary>マルチキャスト・ユニキャストのポート番号の範囲（CameraSettingManagerCGI.MultiUnicastPortCheck）</summary>
        private const int MULTI_PORT_MIN = 1024;
        /// <summary>
        /// Together with MULTI_PORT_MIN this gives the range 1024-50000 that the ONVIF and CGI port
        /// cases share.
        /// </summary>
        private const int MULTI_PORT_MAX = 50000;

        /// <summary>MQTTストリームのフレームレート・GOPの既定の上限（機器の現在値がこれより大きければ現在値まで）</summary>
        private const int MQTT_FRAMERATE_MAX = 30;
        /// <summary>
        /// The GOP cap of 120 allows three digits and the frame-rate cap of 30 two, unless
        /// SetNumberUpTo raises them.
        /// </summary>
        private const int MQTT_GOP_MAX = 120;

        #endregion

        #region Method

        /// <summary>
        /// 入力制限IDから入力制限を作る
        /// </summary>
        /// <param name="limitId">入力制限ID（Define.ItemID の *_InputLimit、ItCommWord の WID_*）</param>
        /// <param name="current">書き込む先の入力制限（null なら新しく作る）</param>
        /// <returns>入力制限（知らないIDは制限なし）</returns>
        public static InputLimitSettings CreateInputLimit(int limitId, object current = null)
        {
            // Filling a passed object lets a caller update a control's existing settings; with
            // null or another type a new default object is used.
            InputLimitSettings limit = NewLimit(current);
            switch (limitId)
            {
                // ユーザー名・パスワード
                case (int)Define.ItemID.CameraAdminUserName_InputLimit:
                case (int)Define.ItemID.CameraAdminPassword_InputLimit:
                case (int)Define.ItemID.RecorderAdminUserName_InputLimit:
                case (int)Define.ItemID.RecorderAdminPassword_InputLimit:
                case (int)Define.ItemID.CameraUserName_InputLimit:
                case (int)Define.ItemID.CameraPassword_InputLimit:
                case (int)Define.ItemID.RecorderUserName_InputLimit:
                case (int)Define.ItemID.RecorderPassword_InputLimit:
                case (int)Define.ItemID.OtherUserName_InputLimit:
                case (int)Define.ItemID.OtherPassword_InputLimit:
                case (int)Define.ItemID.Certificate_User_InputLimit:
                case (int)Define.ItemID.Certificate_Password_InputLimit:
                case (int)Define.ItemID.Certificate_SecretPassword_InputLimit:
                // ItCommWord values share this switch with Define.ItemID values; a duplicate value
                // between them would not compile.
                case ItCommWord.WID_USERNAME:
                case ItCommWord.WID_PASSWORD:
                    // Up to 32 half-width letters, digits and ACCOUNT_CHARS symbols, with the IME
                    // off.
                    SetChars(limit, ACCOUNT_CHARS, ACCOUNT_LENGTH);
                    break;

                // 拡張ソフトのログイン（登録ID・パスワード）
                case (int)Define.ItemID.Login_User_InputLimit:
                case (int)Define.ItemID.Login_Password_InputLimit:
                case (int)Define.ItemID.ExtSoftLoginRegID_InputLimit:
                case (int)Define.ItemID.ExtSoftLoginPassword_InputLimit:
                    // Same characters as the accounts above, but the length comes from
                    // Define.eLimitLength.ExtLogin.
                    SetChars(limit, ACCOUNT_CHARS, (int)Define.eLimitLength.ExtLogin);
                    break;

                // IPアドレス帯（"開始-終了"）
                case (int)Define.ItemID.IPAddressRange_InputLimit:
                    // Two 15-character dotted addresses and the hyphen between them come to 31
                    // characters.
                    SetChars(limit, ".-", 31);
                    break;

                // 数字だけ（文字数だけの制限）
                case (int)Define.ItemID.TextBox_Numeric:
                    // Min and max of 0 turn off the range check, leaving two digits and nothing
                    // more.
                    SetNumber(limit, 2, 0, 0);
                    break;

                // ポート番号
                case (int)Define.ItemID.PortNumber_InputLimit:
                case ItCommWord.WID_PORT_NO:
                    // Five digits are enough for 65535, and the range 1-65535 keeps out port 0.
                    SetNumber(limit, 5, 1, PORT_MAX);
                    break;

                // IPアドレスの1オクテット（範囲は呼出し側で設定し直すことがある）
                case (int)Define.ItemID.IpAddr_InputLimit:
                    // Three digits per octet, with the range taken from Define.eLimitNum.
                    SetNumber(limit, 3, (int)Define.eLimitNum.IpMin, (int)Define.eLimitNum.IpMax);
                    break;

                // H.264 帯域（自由入力）
                case (int)Define.ItemID.H264Bandwidth_InputLimit:
                    SetNumber(limit, (int)Define.eLimitLength.FreeBandwidthLength, (int)Define.eLimitFreeBandwidth.MinNum, (int)Define.eLimitFreeBandwidth.MaxNum);
                    break;

                // 拡張ソフトのMPR ID・キー番号（16桁の16進数）
                case (int)Define.ItemID.ExtMPRID_InpuLimit:
                case (int)Define.ItemID.ExtKeyNumber_InputLimit:
                    // The empty symbol list makes SetChars switch to AlphaNumericNotHalfKatakana;
                    // the 16-hex-digit form from the comment is not checked here.
                    SetChars(limit, string.Empty, 16);
                    break;

                // 拡張ソフトの起動ID（4桁ごとのハイフン区切り16桁）・パスワード（同8桁）
                case (int)Define.ItemID.ExtBootID_InputLimit:
                    // Sixteen digits in groups of four need three hyphens, 19 characters in all;
                    // eight digits need one, 9 in all.
                    SetChars(limit, "-", (int)Define.eLimitLength.ExtText_19);
                    break;
                case (int)Define.ItemID.ExtPassID_InputLimit:
                    SetChars(limit, "-", (int)Define.eLimitLength.ExtText_9);
                    break;

                // ナンバーキャッチのオプション
                case (int)Define.ItemID.OptionNumberCatchRate_InputLimit:
                    // The Number Catch cases below take their ranges from the Define enums, so
                    // each range check is only as strict as those values.
                    SetNumber(limit, 3, (int)Define.eLimitNumberCatchRate.MinNum, (int)Define.eLimitNumberCatchRate.MaxNum);
                    break;
                case (int)Define.ItemID.OptionNumberCatchAreaRate_InputLimit:
                    SetNumber(limit, (int)Define.eLimitLength.AreaRateLength, (int)Define.sLimitNumberCatchAreaRate.MinNum, (int)Define.sLimitNumberCatchAreaRate.MaxNum);
                    break;
                case (int)Define.ItemID.OptionNumberCatchBool_InputLimit:
                    SetNumber(limit, (int)Define.eLimitLength.BoolLength, (int)Define.eLimitNumberCatchBool.MinNum, (int)Define.eLimitNumberCatchBool.MaxNum);
                    break;
                case (int)Define.ItemID.OptionNumberCatchProjectName_InputLimit:
                    // Project names go through SetText, so any characters are accepted, the IME is
                    // on, and only the length is limited.
                    SetText(limit, (int)Define.eLimitLength.ProjectName);
                    break;
                case (int)Define.ItemID.OptionNumberCatchMaximumNumberatchDetectionTime_InputLimit:
                    SetNumber(limit, 4, (int)Define.eLimitNumberCatchMaximumNumberatchDetectionTime.MinNum, (int)Define.eLimitNumberCatchMaximumNumberatchDetectionTime.MaxNum);
                    break;
                case (int)Define.ItemID.OptionNumberCatchColor_InputLimit:
                    SetNumber(limit, 3, (int)Define.eLimitNumberCatchColor.MinNum, (int)Define.eLimitNumberCatchColor.MaxNum);
                    break;
                case (int)Define.ItemID.OptionNumberCatchLineThickness_InputLimit:
                    // 小数（0.25-3）なので範囲は画面側で確かめる
                    SetChars(limit, ".", 4, AcTextBox.InputMode.OtherCharsMatched);
                    break;
                case (int)Define.ItemID.OptionNumberCatchAngle_InputLimit:
                    SetNumber(limit, 3, (int)Define.eLimitNumberCatchAngle.MinNum, (int)Define.eLimitNumberCatchAngle.MaxNum);
                    break;
                case (int)Define.ItemID.OptionNumberCatchPlateWidth_InputLimit:
                    SetNumber(limit, 3, (int)Define.eLimitNumberCatchPlateWidth.MinNum, (int)Define.eLimitNumberCatchPlateWidth.MaxNum);
                    break;
                case (int)Define.ItemID.OptionNumberCatchPlateTilt_InputLimit:
                    SetNumber(limit, 2, (int)Define.eLimitNumberCatchPlateTilt.MinNum, (int)Define.eLimitNumberCatchPlateTilt.MaxNum);
                    break;

                // 人数カウントのニックネーム・グループ名称
                case (int)Define.ItemID.KazoolSet_Nickname_InputLimit:
                    SetText(limit, (int)Define.eLimitLength.KazoolSet_Nickname);
                    break;
                case (int)Define.ItemID.KazoolSet_GroupName_InputLimit:
                    SetText(limit, (int)Define.eLimitLength.KazoolSet_GroupName);
                    break;

                // 帳票の1行の文字数
                case (int)Define.ItemID.CreateReport_InputLimit:
                    // Three digits with no range check.
                    SetNumber(limit, 3, 0, 0);
                    break;

                // Unknown ids change nothing, so a passed object keeps any limits it already had.
                default:
                    break;
            }
            return limit;
        }

        /// <summary>
        /// ONVIFカメラ設定の入力制限を作る
        /// </summary>
        /// <param name="limitNo">入力制限の種類</param>
        /// <param name="current">書き込む先の入力制限（null なら新しく作る）</param>
        public static InputLimitSettings CreateInputLimit(LimitNo limitNo, object current)
        {
            InputLimitSettings limit = NewLimit(current);
            switch (limitNo)
            {
                case LimitNo.USERNAME:
                case LimitNo.PASSWORD:
                    SetChars(limit, ACCOUNT_CHARS, ACCOUNT_LENGTH);
                    break;
                case LimitNo.DATE_TIME:
                    // "yyyy/MM/dd HH:mm:ss"
                    SetChars(limit, "/: ", 19, AcTextBox.InputMode.OtherCharsMatched);
                    break;
                case LimitNo.VBR_MIN_BITRATE:
                    // Same limit as the H.264 free-bandwidth case of the int overload.
                    SetNumber(limit, (int)Define.eLimitLength.FreeBandwidthLength, (int)Define.eLimitFreeBandwidth.MinNum, (int)Define.eLimitFreeBandwidth.MaxNum);
                    break;
                case LimitNo.VBR_MIN_BITRATE_H265:
                    // Unlike the H.264 bitrate case above, the H.265 one keeps the length but has
                    // no range check.
                    SetNumber(limit, (int)Define.eLimitLength.FreeBandwidthLength, 0, 0);
                    break;
                case LimitNo.NET_INFO_PORT:
                    SetNumber(limit, 5, 1, PORT_MAX);
                    break;
                case LimitNo.RTP_DATA_MULTICAST_PORT:
                    // Multicast RTP ports use the narrower 1024-50000 range.
                    SetNumber(limit, 5, MULTI_PORT_MIN, MULTI_PORT_MAX);
                    break;
                case LimitNo.MULTICAST_TTL:
                    // TTL runs from 1 up to Define.eLimitNum.IpMax, in TtlLength digits.
                    SetNumber(limit, (int)Define.eLimitLength.TtlLength, 1, (int)Define.eLimitNum.IpMax);
                    break;
                case LimitNo.IMAGING_BRIGHTNESS:
                case LimitNo.IMAGING_CONTRAST:
                case LimitNo.IMAGING_WDR_LEVEL:
                case LimitNo.IMAGING_SHARPNESS:
                case LimitNo.IMAGING_MIN_GAIN:
                case LimitNo.IMAGING_MAX_GAIN:
                    // ONVIF の値は小数
                    SetChars(limit, DECIMAL_CHARS, 8, AcTextBox.InputMode.OtherCharsMatched);
                    break;
                case LimitNo.IMAGING_MIN_EXPOSURE_TIME:
                case LimitNo.IMAGING_MAX_EXPOSURE_TIME:
                case LimitNo.IMAGING_EXPOSURE_TIME:
                    // Exposure times take the same characters with room for 10.
                    SetChars(limit, DECIMAL_CHARS, 10, AcTextBox.InputMode.OtherCharsMatched);
                    break;
                case LimitNo.MOTION_SENSITIVITY:
                    // Sensitivity is three digits with no range check.
                    SetNumber(limit, 3, 0, 0);
                    break;
                case LimitNo.NOTICE_ADDRESS:
                    // Host names and addresses: letters, digits and ".-_:" so that IPv6 colons fit
                    // as well.
                    SetChars(limit, HOST_CHARS, (int)Define.eLimitLength.MaximumNoticeAdder);
                    break;
                case LimitNo.REFERENCE_TIME_RMS:
                    // Five digits with no range check.
                    SetNumber(limit, 5, 0, 0);
                    break;
                case LimitNo.DSCP:
                    // DSCP is a 6-bit field, so 0-63, which also fits in two digits.
                    SetNumber(limit, 2, 0, 63);
                    break;
                default:
                    break;
            }
            return limit;
        }

        /// <summary>
        /// カメラ設定（CGI）の入力制限を作る
        /// </summary>
        /// <param name="type">入力制限の種類</param>
        /// <param name="current">
        /// MQTTストリームのフレームレート・GOPでは機器の現在値（それが既定の上限より大きければ上限を広げる）。
        /// それ以外では書き込む先の入力制限（null なら新しく作る）。
        /// </param>
        public static InputLimitSettings CreateInputLimit(InputLimitType type, object current)
        {
            InputLimitSettings limit = NewLimit(current);
            switch (type)
            {
                case InputLimitType.Auth_User:
                case InputLimitType.Device_Pwd:
                    SetChars(limit, ACCOUNT_CHARS, ACCOUNT_LENGTH);
                    break;
                case InputLimitType.Mqtt_Password:
                    // The MQTT password uses the account characters but allows 64 characters
                    // instead of 32.
                    SetChars(limit, ACCOUNT_CHARS, 64);
                    break;
                case InputLimitType.Device_Language:
                    // Only letters, digits, "-" and "_", at most 8 characters.
                    SetChars(limit, "-_", 8);
                    break;
                case InputLimitType.Mqtt_Address:
                case InputLimitType.Notice_Dest_Ip:
                    // Uses the same limit as the ONVIF notice address.
                    SetChars(limit, HOST_CHARS, (int)Define.eLimitLength.MaximumNoticeAdder);
                    break;
                case InputLimitType.Overlay_Text:
                    // On-screen text accepts any characters with the IME on; H.264 models allow 20
                    // characters and H.265 models 16.
                    SetText(limit, 20);
                    break;
                case InputLimitType.Overlay_Text_H265:
                    SetText(limit, 16);
                    break;
                case InputLimitType.Port_Number:
                    SetNumber(limit, 5, 1, PORT_MAX);
                    break;
                case InputLimitType.Multi_Unicast_Port:
                    SetNumber(limit, 5, MULTI_PORT_MIN, MULTI_PORT_MAX);
                    break;
                case InputLimitType.Multicast_TTL:
                    SetNumber(limit, (int)Define.eLimitLength.TtlLength, 1, (int)Define.eLimitNum.IpMax);
                    break;
                case InputLimitType.Mqtt_Keepalive:
                    // The keepalive reuses PORT_MAX only as its upper bound: 1-65535 in five
                    // digits.
                    SetNumber(limit, 5, 1, PORT_MAX);
                    break;
                case InputLimitType.Mqtt_FrameRate:
                    // Here current is the device's value, not a limit object, so NewLimit above
                    // has already given a fresh InputLimitSettings.
                    SetNumberUpTo(limit, MQTT_FRAMERATE_MAX, current);
                    break;
                case InputLimitType.Mqtt_Gop:
                    SetNumberUpTo(limit, MQTT_GOP_MAX, current);
                    break;
                case InputLimitType.Pan_Tilt_Mode:
                    // One digit with no range check.
                    SetNumber(limit, 1, 0, 0);
                    break;
                case InputLimitType.Wb_Color_Tempera:
                    // Five digits with no range check.
                    SetNumber(limit, 5, 0, 0);
                    break;
                case InputLimitType.AE_Distance:
                case InputLimitType.AF_Reset_Threshold:
                case InputLimitType.Brightness:
                case InputLimitType.Motion_Threshold:
                case InputLimitType.Pan_Tilt_Fix_Time:
                case InputLimitType.Pan_Tilt_Limit_X:
                case InputLimitType.Sharpness:
                case InputLimitType.Visibility_Enhancer:
                case InputLimitType.Wb_Blue_Gain:
                case InputLimitType.Wb_Red_Gain:
                    // These image and motion items all get three digits with no range check; their
                    // real ranges are judged elsewhere.
                    SetNumber(limit, 3, 0, 0);
                    break;
                default:
                    // Unknown types change nothing, as in the other overloads.
                    break;
            }
            return limit;
        }

        /// <summary>
        /// 書き込む先の入力制限（渡されたものがなければ新しく作る）
        /// </summary>
        private static InputLimitSettings NewLimit(object current)
        {
            // The as cast turns null, a number or a string from the MQTT callers, or any other
            // type, into a fresh default object.
            InputLimitSettings limit = current as InputLimitSettings;
            return limit ?? new InputLimitSettings();
        }

        /// <summary>
        /// 半角英数字と指定の記号だけ（IMEなし）
        /// </summary>
        private static void SetChars(InputLimitSettings limit, string validChars, int maxLength, AcTextBox.InputMode mode = AcTextBox.InputMode.OtherCharsMatched)
        {
            limit.LimitedMode = true;
            // An empty symbol list with the default mode selects AlphaNumericNotHalfKatakana; a
            // caller-given mode, or a non-empty list, keeps the mode as passed.
            limit.InputMode = string.IsNullOrEmpty(validChars) && mode == AcTextBox.InputMode.OtherCharsMatched
                ? AcTextBox.InputMode.AlphaNumericNotHalfKatakana
                : mode;
            limit.ValidChars = validChars;
            limit.MaxLength = maxLength;
            limit.EnableIme = false;
            // Zeroing the range clears any numeric limits a reused object still held from an
            // earlier SetNumber.
            limit.MinNum = 0;
            limit.MaxNum = 0;
        }

        /// <summary>
        /// 数字だけ（minNum &lt; maxNum の時は範囲も確かめる）
        /// </summary>
        private static void SetNumber(InputLimitSettings limit, int maxLength, int minNum, int maxNum)
        {
            limit.LimitedMode = true;
            limit.InputMode = AcTextBox.InputMode.Number;
            // Symbols are cleared, so a reused object does not keep characters from an earlier
            // SetChars.
            limit.ValidChars = string.Empty;
            limit.MaxLength = maxLength;
            limit.EnableIme = false;
            // A range is checked only when minNum < maxNum; 0 and 0 means length only.
            limit.MinNum = minNum;
            limit.MaxNum = maxNum;
        }

        /// <summary>
        /// 1 から上限までの数字（機器の現在値が上限より大きければ現在値まで）
        /// </summary>
        private static void SetNumberUpTo(InputLimitSettings limit, int maxNum, object current)
        {
            int currentValue;
            // Only a value that is not a limit object and parses as an int can widen the cap; a
            // null, a non-numeric value or a value at or under the cap leaves the default.
            if (current != null && !(current is InputLimitSettings)
                && int.TryParse(Convert.ToString(current), out currentValue) && currentValue > maxNum)
            {
                maxNum = currentValue;
            }
            // The length follows the cap's digits: a GOP value of 60 keeps the cap at 120 and 3
            // digits, while a frame-rate value of 60 raises the cap from 30 to 60 with 2 digits.
            SetNumber(limit, maxNum.ToString().Length, 1, maxNum);
        }

        /// <summary>
        /// 文字の種類は問わず文字数だけ（IMEあり）
        /// </summary>
        private static void SetText(InputLimitSettings limit, int maxLength)
        {
            // Not limited, so any characters can be typed; InputMode is left as it was on the
            // object.
            limit.LimitedMode = false;
            limit.ValidChars = string.Empty;
            limit.MaxLength = maxLength;
            limit.EnableIme = true;
            // The range is zeroed so a reused object drops any numeric limits.
            limit.MinNum = 0;
            limit.MaxNum = 0;
        }

        #endregion
    }
}
