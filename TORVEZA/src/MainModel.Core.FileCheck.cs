/*
 * Validation helpers for importing the camera settings management file into MainModel. They check
 * for the required header columns and build tab-separated log lines. They also decrypt the user
 * name and password columns with the key types the file was written with, and remove empty
 * credential pairs from the change set. The remaining methods check single field values: IPv4
 * address rules, port ranges and reserved ports, notice host addresses, image level digits,
 * bitrate, TTL, alarm mask time, extension IDs and schedule date words. Each check returns a bool.
 * Most integer checks go through TryParseWhole, which accepts only ASCII digits.
 * UserPassCheckChangeFlg is the only method that reads or changes shared state, through
 * DevDataDic.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインモデル（カメラ設定管理ファイル取り込みの入力値チェック）
    /// </summary>
    public partial class MainModel
    {
        #region 定数

        /// <summary>画質調整のレベル値の下限（各レベルとも0以上の整数）</summary>
        private const int IMAGE_LEVEL_MIN = 0;

        /// <summary>マルチキャストTTLの範囲</summary>
        private const int MULTICAST_TTL_MIN = 1;
        private const int MULTICAST_TTL_MAX = 255;

        /// <summary>ポート番号の範囲</summary>
        private const int PORT_MIN = 1;
        /// <summary>
        /// The largest TCP/UDP port number, since port numbers are 16-bit.
        /// </summary>
        private const int PORT_MAX = 65535;

        /// <summary>ユニキャスト/マルチキャストポートの範囲（偶数のみ）</summary>
        private const int UNI_MULTI_PORT_MIN = 1024;
        /// <summary>
        /// Combined with the even-number rule in MultiUnicastPortCheck, 1024 passes, 1025 fails and
        /// 50002 fails.
        /// </summary>
        private const int UNI_MULTI_PORT_MAX = 50000;

        /// <summary>SMTPの標準ポート（通知ポートの予約から外す）</summary>
        private const int PORT_SMTP = 25;

        /// <summary>MPR ID・登録キーの桁数（ハイフンを除く）</summary>
        private const int EXT_TEXT_LENGTH = 16;

        /// <summary>
        /// カメラ設定管理ファイルの暗号化：ユーザー名の鍵種別。SaveCameraList はユーザー名の列
        /// （15 UserName、214 User01Name … 265 User18Name、278 MQTTUser）を 3 で暗号化する。
        /// </summary>
        private const int FILE_USER_KEY_TYPE = 3;

        /// <summary>
        /// カメラ設定管理ファイルの暗号化：パスワードの鍵種別。SaveCameraList はパスワードの列
        /// （16 Password、215 User01Password … 266 User18Password、279 MQTTPassword）を 4 で暗号化する。
        /// </summary>
        private const int FILE_PASSWORD_KEY_TYPE = 4;

        #endregion

        #region ファイル形式

        /// <summary>
        /// カメラ設定管理ファイル：必須項目（機種名・IPアドレス）の列があるか
        /// </summary>
        /// <param name="headCsv">見出し行（DeviceProperty の名前）</param>
        private bool IsFileRequiredItem(string[] headCsv)
        {
            // An exact, case-sensitive match against the enum names. Header cells are not trimmed
            // here, so " IPAddr" would not count.
            return headCsv.Contains(DevSettingData.DeviceProperty.ModelName.ToString())
                && headCsv.Contains(DevSettingData.DeviceProperty.IPAddr.ToString());
        }

        /// <summary>
        /// カメラ設定管理ファイル：「ID」列があるか
        /// </summary>
        private bool ExitsFileIDColumn(string[] headCsv)
        {
            return headCsv.Contains(DevSettingData.DeviceProperty.ID.ToString());
        }

        /// <summary>
        /// カメラ設定管理ファイル：「CH番号」（設定番号）列があるか
        /// </summary>
        private bool ExitsFileChNoColumn(string[] headCsv)
        {
            return headCsv.Contains(DevSettingData.DeviceProperty.ChSetNo.ToString());
        }

        /// <summary>
        /// 取り込みログの1行（項目名、値、メッセージ）を作る
        /// </summary>
        /// <param name="itemName">項目名</param>
        /// <param name="value">ファイルの値</param>
        /// <param name="wordId">メッセージの文言ID</param>
        private string MakeFileLoadErrLog(string itemName, string value, int wordId)
        {
            // Gives one tab-separated, newline-terminated entry. The message text is looked up by
            // its word ID through WordCtrl.
            return string.Format("{0}\t{1}\t{2}\n", itemName, value, WordCtrl.GetWord(wordId));
        }

        #endregion

        #region 暗号化項目

        /// <summary>
        /// ファイルのユーザー名（SaveCameraList が暗号化した値）を復号する
        /// </summary>
        /// <param name="text">ファイルの値</param>
        /// <param name="plain">復号したユーザー名</param>
        /// <returns>true:成功 false:復号できない</returns>
        private bool GetDecryptionUserCode(string text, ref string plain)
        {
            // The key type must match the one used when the file was written, or the text will not
            // decrypt.
            return Decrypt(FILE_USER_KEY_TYPE, text, ref plain);
        }

        /// <summary>
        /// ファイルのパスワード（SaveCameraList が暗号化した値）を復号する
        /// </summary>
        /// <param name="text">ファイルの値</param>
        /// <param name="plain">復号したパスワード</param>
        /// <returns>true:成功 false:復号できない</returns>
        private bool GetDecryptionCode(string text, ref string plain)
        {
            return Decrypt(FILE_PASSWORD_KEY_TYPE, text, ref plain);
        }

        /// <summary>
        /// 指定の鍵種別で復号する
        /// </summary>
        private bool Decrypt(int keyType, string text, ref string plain)
        {
            try
            {
                // A new manager is built per call for the given key type. If DecodeHash throws,
                // plain is not assigned and keeps the caller's value.
                plain = new AESCryptographyManager(keyType).DecodeHash(text);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentException || ex is InvalidOperationException)
            {
                // Only the four listed exception types count as "cannot decrypt"; anything else
                // propagates.
                return false;
            }
        }

        /// <summary>
        /// 読み込み後、ユーザー名とパスワードの組がどちらも空の項目は変更（送信）対象から外す。
        /// どちらかが入っていれば組で送る。
        /// </summary>
        private void UserPassCheckChangeFlg()
        {
            List<KeyValuePair<DevSettingData.DeviceProperty, DevSettingData.DeviceProperty>> pairs = new List<KeyValuePair<DevSettingData.DeviceProperty, DevSettingData.DeviceProperty>>();
            pairs.Add(new KeyValuePair<DevSettingData.DeviceProperty, DevSettingData.DeviceProperty>(DevSettingData.DeviceProperty.UserName, DevSettingData.DeviceProperty.Password));
            // Together with the main and SMTP pairs, this gives 20 user/password pairs.
            for (int n = 1; n <= 18; n++)
            {
                // "{0:00}" pads to two digits, so n = 7 gives "User07Name" and "User07Password".
                // Enum.Parse throws if a name is not in DeviceProperty.
                pairs.Add(new KeyValuePair<DevSettingData.DeviceProperty, DevSettingData.DeviceProperty>(
                    (DevSettingData.DeviceProperty)Enum.Parse(typeof(DevSettingData.DeviceProperty), string.Format(CultureInfo.InvariantCulture, "User{0:00}Name", n)),
                    (DevSettingData.DeviceProperty)Enum.Parse(typeof(DevSettingData.DeviceProperty), string.Format(CultureInfo.InvariantCulture, "User{0:00}Password", n))));
            }
            pairs.Add(new KeyValuePair<DevSettingData.DeviceProperty, DevSettingData.DeviceProperty>(DevSettingData.DeviceProperty.SmtpUserName, DevSettingData.DeviceProperty.SmtpPassword));

            // Runs over every device already loaded into DevDataDic, so it must be called after
            // the file values are set.
            foreach (DevSettingData devData in DevDataDic.Values)
            {
                foreach (KeyValuePair<DevSettingData.DeviceProperty, DevSettingData.DeviceProperty> pair in pairs)
                {
                    object user = null;
                    object pass = null;
                    devData.GetItemValue(pair.Key, ref user);
                    devData.GetItemValue(pair.Value, ref pass);
                    // Because of the as-casts, a non-string value counts as empty. If either side
                    // has text, both flags are left as they are.
                    if (string.IsNullOrEmpty(user as string) && string.IsNullOrEmpty(pass as string))
                    {
                        devData.ClearValueChangeFlag(pair.Key);
                        devData.ClearValueChangeFlag(pair.Value);
                    }
                }
            }
        }

        #endregion

        #region ネットワーク

        /// <summary>
        /// IPアドレス・サブネットマスク・デフォルトゲートウェイを規則（CheckParam.RULE_* の組み合わせ。1:IPアドレス 2:サブネットマスク 4:ゲートウェイ）で検査する。
        /// 規則が使う値は正しいドット表記でなければならない。
        /// </summary>
        /// <param name="ip">IPアドレス</param>
        /// <param name="mask">サブネットマスク</param>
        /// <param name="gateway">デフォルトゲートウェイ</param>
        /// <param name="rule">検査する規則</param>
        /// <returns>true:正常</returns>
        private bool IPAddrCheck(string ip, string mask, string gateway, int rule)
        {
            int ipValue = 0;
            int maskValue = 0;
            int gatewayValue = 0;
            // Each flag set lists the rules that need that value. For example, RULE_GATEWAY_SUBNET
            // needs all three values, and RULE_GATEWAY_HOST_PART needs the mask and the gateway.
            bool useIp = (rule & (CheckParam.RULE_IP | CheckParam.RULE_IP_HOST_PART | CheckParam.RULE_GATEWAY_SUBNET)) != 0;
            bool useMask = (rule & (CheckParam.RULE_MASK | CheckParam.RULE_IP_HOST_PART | CheckParam.RULE_GATEWAY_SUBNET | CheckParam.RULE_GATEWAY_HOST_PART)) != 0;
            bool useGateway = (rule & (CheckParam.RULE_GATEWAY | CheckParam.RULE_GATEWAY_SUBNET | CheckParam.RULE_GATEWAY_HOST_PART)) != 0;

            // All three values go through ParseIp. A non-empty value that no rule needs is still
            // format-checked and can fail the call. An unneeded empty value stays 0.
            if (!ParseIp(ip, useIp, ref ipValue) || !ParseIp(mask, useMask, ref maskValue) || !ParseIp(gateway, useGateway, ref gatewayValue))
            {
                return false;
            }
            // A return of 0 from IpValid means every requested rule passed.
            return CheckParam.IpValid(ipValue, maskValue, gatewayValue, rule) == 0;
        }

        /// <summary>
        /// ドット表記を ConvertIp の int 形式にする。必須でない空の値は 0。
        /// </summary>
        private static bool ParseIp(string text, bool required, ref int value)
        {
            if (string.IsNullOrEmpty(text))
            {
                // An empty value fails only when a rule needs it.
                return !required;
            }
            if (CheckParam.IpFormat(text) != CheckParam.IP_STATUS_OK)
            {
                return false;
            }
            value = ConvertIp.ToInt(text.Trim());
            return true;
        }

        /// <summary>
        /// PCポートのサブネットマスク（上位から連続した1）
        /// </summary>
        private bool SubnetMaskPcPortCheck(string mask)
        {
            // Only the mask is supplied, and only RULE_MASK is requested, so the empty IP and
            // gateway are accepted.
            return IPAddrCheck(string.Empty, mask, string.Empty, CheckParam.RULE_MASK);
        }

        /// <summary>
        /// マルチキャストアドレス（クラスD）
        /// </summary>
        private bool MultiAddrCheck(string multiAddr)
        {
            if (CheckParam.IpFormat(multiAddr) != CheckParam.IP_STATUS_OK)
            {
                return false;
            }
            // The class D test runs only on text that already passed IpFormat.
            return CheckParam.IpClassD(ConvertIp.ToInt(multiAddr.Trim())) == CheckParam.CLASS_D;
        }

        /// <summary>
        /// HTTP/HTTPSポート番号（1～65535、必須）
        /// </summary>
        private bool PortNoCheck2(string port)
        {
            int value;
            // The value is required: empty, "0" and "65536" all fail.
            return TryParseWhole(port, out value) && PORT_MIN <= value && value <= PORT_MAX;
        }

        /// <summary>
        /// ユニキャスト/マルチキャストポート番号（空可。1024～50000 の偶数で、予約ポートでない）
        /// </summary>
        private bool MultiUnicastPortCheck(string port)
        {
            if (string.IsNullOrEmpty(port))
            {
                return true;
            }
            int value;
            // The checks run in order: digits only, range, then even. For example, "2001" fails on
            // the even check before any reserved-port lookup.
            if (!TryParseWhole(port, out value) || value < UNI_MULTI_PORT_MIN || UNI_MULTI_PORT_MAX < value || value % 2 != 0)
            {
                return false;
            }
            // A result of 0 from ProtocolPortNum is treated as not reserved.
            return CheckParam.ProtocolPortNum(value, SaCommonDefine.GetReservedPort_UniMulchCast()) == 0;
        }

        /// <summary>
        /// 通知・SMTP・Syslogのポート番号（空可。1～65535 で、通知の予約ポートでない。SMTPは25番を使える）
        /// </summary>
        /// <param name="column">項目</param>
        /// <param name="port">ポート番号</param>
        private bool NoticePortNoCheck(DevSettingData.DeviceProperty column, string port)
        {
            if (string.IsNullOrEmpty(port))
            {
                return true;
            }
            int value;
            if (!TryParseWhole(port, out value) || value < PORT_MIN || PORT_MAX < value)
            {
                return false;
            }
            int[] reserved = SaCommonDefine.GetReservedPort_Notice();
            if (column == DevSettingData.DeviceProperty.SmtpPortNum)
            {
                // Port 25 is removed from the reserved set only for the SMTP port column. The
                // other notice columns use the full list.
                reserved = reserved.Where(p => p != PORT_SMTP).ToArray();
            }
            return CheckParam.ProtocolPortNum(value, reserved) == 0;
        }

        /// <summary>
        /// 通知先・サーバのアドレス（空可。最大長以内のホスト名、またはIPv4/IPv6アドレス）
        /// </summary>
        private bool NoticeAddressCheck(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return true;
            }
            // The length limit applies before deciding between IPv6, IPv4 and host name.
            if (address.Length > (int)Define.eLimitLength.MaximumNoticeAdder)
            {
                return false;
            }
            // Any colon sends the value down the IPv6 path, and only an IPv6 parse result is
            // accepted.
            if (address.Contains(":"))
            {
                IPAddress v6;
                return IPAddress.TryParse(address, out v6) && v6.AddressFamily == AddressFamily.InterNetworkV6;
            }
            // Text made only of digits and dots is judged as IPv4 by IpFormat and never reaches
            // the host-name rule.
            if (address.All(c => char.IsDigit(c) || c == '.'))
            {
                return CheckParam.IpFormat(address) == CheckParam.IP_STATUS_OK;
            }
            // ホスト名：空のラベル（先頭・末尾・連続した "."）は不可
            return address.Split('.').All(label => label.Length > 0 && !label.StartsWith("-") && !label.EndsWith("-"));
        }

        #endregion

        #region 画質・ストリーム

        /// <summary>アダプティブブラックストレッチ（整数、最大桁数 Define.eLimitLength）</summary>
        private bool ImageAdaptiveBlackStretchCheck(string value)
        {
            // Each image item uses the same level rule with its own digit limit from
            // Define.eLimitLength.
            return IsLevel(value, (int)Define.eLimitLength.AdaptiveBlackStretchLength);
        }

        /// <summary>AGC</summary>
        private bool ImageAGCCheck(string value)
        {
            return IsLevel(value, (int)Define.eLimitLength.AGCLength);
        }

        /// <summary>DNR</summary>
        private bool ImageDNRCheck(string value)
        {
            return IsLevel(value, (int)Define.eLimitLength.DNRLength);
        }

        /// <summary>クロマゲインレベル</summary>
        private bool ImageChromaGainLevelCheck(string value)
        {
            return IsLevel(value, (int)Define.eLimitLength.ChromaLevelLength);
        }

        /// <summary>アパーチャレベル</summary>
        private bool ImageApertureLevelCheck(string value)
        {
            return IsLevel(value, (int)Define.eLimitLength.ApertureLevelLength);
        }

        /// <summary>ペデスタルレベル</summary>
        private bool ImagePedestalLevelCheck(string value)
        {
            return IsLevel(value, (int)Define.eLimitLength.PedestalLevelLength);
        }

        /// <summary>霧補正レベル</summary>
        private bool ImageFogCompensationLevelCheck(string value)
        {
            return IsLevel(value, (int)Define.eLimitLength.FogLevelLength);
        }

        /// <summary>HLCレベル</summary>
        private bool ImageHLCLevelCheck(string value)
        {
            return IsLevel(value, (int)Define.eLimitLength.HLCLevelLength);
        }

        /// <summary>
        /// 画質調整のレベル値：0以上の整数で、桁数が上限以内
        /// </summary>
        private static bool IsLevel(string value, int maxDigits)
        {
            int level;
            // Empty fails first, then length, then digits. With maxDigits 3, "255" passes, "1000"
            // fails on length, and "-1" fails because '-' is not a digit.
            return !string.IsNullOrEmpty(value) && value.Length <= maxDigits && TryParseWhole(value, out level) && level >= IMAGE_LEVEL_MIN;
        }

        /// <summary>
        /// ビットレートの自由入力（単位の文言を除いた整数が Define.eLimitFreeBandwidth の範囲）
        /// </summary>
        private bool H264BandwidthFreeInputCheck(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // The unit text is looked up in WordCtrl and removed wherever it appears. If the
            // lookup gives empty, the value is used unchanged.
            string unit = WordCtrl.GetWord(77000867);
            string number = string.IsNullOrEmpty(unit) ? value : value.Replace(unit, string.Empty);
            int bandwidth;
            // The remaining number is trimmed and must be a whole number within the inclusive
            // MinNum–MaxNum range.
            return TryParseWhole(number.Trim(), out bandwidth)
                && (int)Define.eLimitFreeBandwidth.MinNum <= bandwidth && bandwidth <= (int)Define.eLimitFreeBandwidth.MaxNum;
        }

        /// <summary>
        /// マルチキャストTTL（1～255）
        /// </summary>
        private bool H264MulticastTtlCheck(string value)
        {
            int ttl;
            // Required, with a length limit from TtlLength; "0" and "256" fail the 1–255 range.
            return !string.IsNullOrEmpty(value) && value.Length <= (int)Define.eLimitLength.TtlLength
                && TryParseWhole(value, out ttl) && MULTICAST_TTL_MIN <= ttl && ttl <= MULTICAST_TTL_MAX;
        }

        /// <summary>
        /// アラームマスク時間（Define.sLimitNumberAlarmMaskNo の範囲、小数は Define.LimitCheckDecCnt 桁まで）
        /// </summary>
        private bool AlarmMaskCheck(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            string text = value.Trim();
            int dot = text.IndexOf('.');
            // Counts the digits after the dot. "2.50" has length 4 and the dot at 1, giving 4 − 1
            // − 1 = 2 decimals, which is compared with LimitCheckDecCnt.
            if (dot >= 0 && text.Length - dot - 1 > Define.LimitCheckDecCnt)
            {
                return false;
            }
            double mask;
            // Only digits and a '.' decimal point are allowed: no sign, no thousands separator,
            // whatever the UI culture.
            if (!double.TryParse(text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out mask))
            {
                return false;
            }
            // Both range bounds are inclusive.
            return Define.sLimitNumberAlarmMaskNo.MinNum <= mask && mask <= Define.sLimitNumberAlarmMaskNo.MaxNum;
        }

        #endregion

        #region 拡張アプリ

        /// <summary>
        /// MPR ID（拡張アプリ画面と同じ入力規則）
        /// </summary>
        private bool MPRIDCheck(string value)
        {
            // The MPR ID and the registration key share the same rule and the 16-character length.
            return Utility.ExtTextBoxValidate(value, EXT_TEXT_LENGTH);
        }

        /// <summary>
        /// 登録キー（拡張アプリ画面と同じ入力規則）
        /// </summary>
        private bool RegistrationKeyCheck(string value)
        {
            return Utility.ExtTextBoxValidate(value, EXT_TEXT_LENGTH);
        }

        #endregion

        #region 日時

        /// <summary>
        /// スケジュールの日時（SaveCameraList の「月/週/曜日/時/午前午後」の文言）を DayTimeInfo にする
        /// </summary>
        /// <param name="text">ファイルの値</param>
        /// <param name="items">文言テーブル</param>
        /// <param name="dayTime">結果</param>
        /// <returns>true:成功 false:形式・文言が不正</returns>
        private bool DateTimeFormatChange(string text, ItemWordCtrl items, ref DayTimeInfo dayTime)
        {
            // Expects exactly five parts in the order month/week/weekday/hour/AM-PM; four or six
            // parts fail.
            string[] parts = text.Split('/');
            if (parts.Length != 5)
            {
                return false;
            }
            int month = 0;
            int week = 0;
            int weekday = 0;
            int hour = 0;
            int ampm = 0;
            // Each part is looked up in its own word table, and the first unknown word stops the
            // chain.
            if (!FindDateTimeValue(items, DevSettingData.DateTimeProperty.DateTime_Month, parts[0], ref month)
                || !FindDateTimeValue(items, DevSettingData.DateTimeProperty.DateTime_Week, parts[1], ref week)
                || !FindDateTimeValue(items, DevSettingData.DateTimeProperty.DateTime_Weekday, parts[2], ref weekday)
                || !FindDateTimeValue(items, DevSettingData.DateTimeProperty.DateTime_Hour, parts[3], ref hour)
                || !FindDateTimeValue(items, DevSettingData.DateTimeProperty.DateTime_Ampm, parts[4], ref ampm))
            {
                return false;
            }
            // dayTime is written only after all five lookups succeed, so a failure leaves it
            // unchanged.
            dayTime.Month = month;
            dayTime.Week = week;
            dayTime.Weekday = weekday;
            dayTime.Hour = hour;
            dayTime.AmPm = ampm;
            return true;
        }

        /// <summary>
        /// 日時の文言を値にする
        /// </summary>
        private static bool FindDateTimeValue(ItemWordCtrl items, DevSettingData.DateTimeProperty property, string word, ref int value)
        {
            List<LanguageItemInfo> list = null;
            // A missing table for the property counts as not found.
            items.GetDateTimeStringTable(property, ref list);
            if (list == null)
            {
                return false;
            }
            string target = word.Trim();
            // The trimmed word must equal ValueStr exactly, and the first matching entry supplies
            // the value.
            LanguageItemInfo found = list.Find(i => i.ValueStr == target);
            if (found == null)
            {
                return false;
            }
            value = found.Value;
            return true;
        }

        #endregion

        #region 共通

        /// <summary>
        /// 半角数字だけの文字列を整数にする（符号・空白・全角は不可）
        /// </summary>
        private static bool TryParseWhole(string text, out int value)
        {
            value = 0;
            // Only ASCII digits are allowed, so "+5", " 5" and full-width digits fail.
            if (string.IsNullOrEmpty(text) || !text.All(c => c >= '0' && c <= '9'))
            {
                return false;
            }
            // A digit string too large for int, such as "99999999999", still fails here and leaves
            // value at 0.
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value);
        }

        #endregion
    }
}
