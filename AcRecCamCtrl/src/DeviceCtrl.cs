/*
 * Shared plumbing for per-device HTTP(S) CGI operations: packing and splitting result codes,
 * reading positional thread arguments, reporting state and progress to the caller's callback, and
 * building and interpreting requests. RunDevice ties the pieces together. It pulls the device
 * record, callback and cancellation source out of the object[] by slot index. It calls BeginDevice
 * for the start notice, cancel check and optional ping, runs the supplied body, and finishes with
 * the body's code, or with RetException after logging. Key/value parsing, file naming and file
 * writing are also used by DiffControl.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// カメラ・レコーダーのHTTP(S) CGIによる操作。
    /// Every ThreadXxx(object) worker runs synchronously for one device: it reads its arguments by
    /// position from an object[], writes DeviceState/Result (and sometimes Quantity, Message) into
    /// the device record, and reports through the DelegateCallbackChangedExecuteState slot. The
    /// caller owns threading and cancellation. Addresses, ports, users, passwords and the HTTPS
    /// choice always come from the device record (TargetDeviceInfo) or the caller's arguments.
    /// </summary>
    public partial class DeviceCtrl
    {
        #region デリゲート

        /// <summary>
        /// 装置ごとの実行状態変更通知
        /// </summary>
        /// <param name="devInfo">装置情報</param>
        public delegate void DelegateCallbackChangedExecuteState(TargetDeviceInfo devInfo);

        #endregion

        #region 内部クラス・列挙型

        /// <summary>
        /// 機器情報取得構造体（スレッド引数の[1]に置く）
        /// </summary>
        public class StGetInfo
        {
        }

        /// <summary>
        /// getinfo の応答（1装置分）
        /// </summary>
        public class StGetInfoOutSeg
        {
            /// <summary>機種名</summary>
            public string name = string.Empty;
            /// <summary>異名機種名</summary>
            public string altname = string.Empty;
            /// <summary>MACアドレス</summary>
            public string mac = string.Empty;
            /// <summary>ソフトウェアバージョン</summary>
            public string ver = string.Empty;
            /// <summary>シリアル番号</summary>
            public string serialNo = string.Empty;
            /// <summary>ファームウェア種別</summary>
            public string firmware = string.Empty;
            /// <summary>登録済み機種か</summary>
            public bool isDbRegCamera;
            /// <summary>取得が禁止された（403）</summary>
            public bool forbidden;
            /// <summary>認証に失敗した（401）</summary>
            public bool unauth;
        }

        /// <summary>
        /// IoT・エッジコンテナ（拡張モジュール）操作の種類。画面が渡す種類（UserSet～UnInstall）と、同じ操作を
        /// MainModel が比べる名前は同じ値
        /// </summary>
        public enum eThreadCamIotSetType
        {
            /// <summary>未指定</summary>
            Unknown = 0,
            /// <summary>拡張データ取得</summary>
            GetExtData,
            /// <summary>拡張モジュールインストール</summary>
            ExtModuleInstall,
            /// <summary>拡張モジュールキー登録</summary>
            ExtModuleKeyEntry,
            /// <summary>拡張モジュール固有設定</summary>
            ExtModuleSpecificSetting,
            /// <summary>拡張モジュールアンインストール</summary>
            ExtModuleUninstall,
            /// <summary>拡張モジュールソフトウェア設定</summary>
            ExtModuleSoftwareSetting,
            /// <summary>ユーザー設定</summary>
            UserSet,
            /// <summary>インストール</summary>
            Install,
            /// <summary>固有設定</summary>
            SpecificSetting,
            /// <summary>アプリ設定</summary>
            AppSetting,
            /// <summary>シリアル認証</summary>
            SerialAuth,
            /// <summary>アンインストール</summary>
            UnInstall,
            /// <summary>モジュールのセット</summary>
            eSetMoudle = UserSet,
            /// <summary>アプリのインストール</summary>
            eInstallAPL = Install,
            /// <summary>固有設定のセット</summary>
            eSetSpecificSetting = SpecificSetting,
            /// <summary>拡張設定画面の起動</summary>
            eStartExtForm = AppSetting,
            /// <summary>エッジコンテナ設定</summary>
            EXTEDGE_CONTAINER_SETTING = UserSet,
            /// <summary>ユーティリティアプリの削除</summary>
            REMOVE_UTILITY_APP = UnInstall,
            /// <summary>AI人物検知の停止</summary>
            AI_PERSON_DETECTION_STOP,
            /// <summary>拡張ソフト設定</summary>
            EXT_SOFT_SETTING = AppSetting,
            /// <summary>キー登録の追加</summary>
            ADD_KEY_ENTRY = SerialAuth,
        }

        /// <summary>
        /// 処理のエラークラス（AcCommon.RetValErr.eErrClasses の値）
        /// </summary>
        public enum eErrClass
        {
            /// <summary>処理（成功クラス）</summary>
            Process = DeviceDataInfo.SUCCESS_CLASS,
        }

        /// <summary>
        /// 処理のエラー詳細（AcCommon.RetValErr.eErrDetails の値）
        /// </summary>
        public enum eProcessErrDetail
        {
            /// <summary>エラーなし</summary>
            NoError = RetValErr.RESPONSE_OK,
        }

        /// <summary>
        /// エッジコンテナ設定のエラークラス
        /// </summary>
        public enum eErrClass_ExEdgeContainerSet
        {
            /// <summary>モジュールアプリのセット</summary>
            ExEdgeContainer_SetModuleApp = 4301,
        }

        /// <summary>
        /// エッジコンテナ設定のエラー詳細
        /// </summary>
        public enum eErrDetail_ExEdgeContainerSet
        {
            /// <summary>50/60fps設定中はモジュールをセットできない</summary>
            NotSetInUseSetAps = 4401,
        }

        /// <summary>
        /// 拡張ソフト処理の結果（進捗画面の結果レベルと比較する）
        /// </summary>
        public enum RESULT_CODE
        {
            /// <summary>インストール完了</summary>
            EXTENSION_API_EXTINSTALL = 1,
            /// <summary>アンインストール完了</summary>
            EXTENSION_API_EXTUNINSTALL = 3,
            /// <summary>自動インストール無効</summary>
            EXTENSION_API_EXTAUTOINSTALLDISABLE = 4,
        }

        /// <summary>
        /// 共通モジュールの戻り値
        /// </summary>
        public static class ModuleCommon
        {
            /// <summary>
            /// 戻り値クラス
            /// </summary>
            public enum RetCode
            {
                /// <summary>DLL共通エラー（対象外機種など）</summary>
                LE_SYS_DLL_COM = 6001,
            }
        }

        /// <summary>
        /// 装置操作モジュールの戻り値
        /// </summary>
        public static class ModuleDevice
        {
            /// <summary>
            /// 装置操作のエラー詳細
            /// </summary>
            public enum ErrCode
            {
                /// <summary>転送の認証に失敗した</summary>
                LE_DEV_COM_FTPCONNERR = 6101,
                /// <summary>他のユーザーがアップロード中</summary>
                LE_DEV_COM_MULTIACCESS = 6102,
                /// <summary>ファイルの拡張子が .pcs / .csv でない</summary>
                LE_DEV_COM_FILE_EXTNAME = 6103,
                /// <summary>ファイルの拡張子が .csv でない</summary>
                LE_DEV_FILE_EXTNAMEERR = 6104,
                /// <summary>ファイル形式が不正</summary>
                LE_DEV_FILE_FORMATERR = 6105,
                /// <summary>ファイルのデータが不正</summary>
                LE_DEV_FILE_DATAERR = 6106,
                /// <summary>アップロード中にディスクが挿抜された</summary>
                LE_DEV_COM_FILEMOVE = 6107,
                /// <summary>アップロードできないファイル（未対応・認証なし）</summary>
                LE_DEV_COM_UPLOADFILE = 6108,
                /// <summary>対象外の機種</summary>
                LE_DEV_COM_FILE_PROPERTY = 6109,
                /// <summary>必要なライセンスがない</summary>
                LE_DEV_COM_IMPROPER_VERSION = 6110,
                /// <summary>レガシーモード・シリアル不一致</summary>
                LE_DEV_COM_LEGACY = 6111,
            }
        }

        #endregion

        #region 定数

        /// <summary>キャンセルのエラークラス</summary>
        internal const int CLASS_CANCEL = 18001;

        /// <summary>例外のエラークラス</summary>
        internal const int CLASS_EXCEPTION = 2001;

        /// <summary>ファイル・応答の解析エラーのクラス</summary>
        internal const int CLASS_PARSE = 2005;

        /// <summary>解析エラーの詳細</summary>
        internal const int DETAIL_PARSE = 3021;

        /// <summary>Pingのタイムアウト[ms]</summary>
        internal const int PING_TIMEOUT_MS = 3000;

        /// <summary>通常の要求のタイムアウト[ms]</summary>
        internal const int HTTP_TIMEOUT_MS = 10000;

        #endregion

        #region 静的設定

        /// <summary>並行して処理する装置数</summary>
        public static int ExecutiveParallelCount { get; set; } = 4;

        /// <summary>設定ファイルアップロードの選択（[0]カメラタイトル [1]H.264追加 [2]レコーダーネットワーク）</summary>
        public static bool[] UploadCam { get; set; } = new bool[] { false, false, false };

        /// <summary>ナンバー認識結果の取得周期[ms]</summary>
        public static int LprResultCgiCycTime { get; set; } = 1000;

        /// <summary>ナンバー認識結果の取得件数</summary>
        public static int LprResultNum { get; set; } = 10;

        /// <summary>バージョンアップファイル送信のタイムアウト[ms]</summary>
        public static int TimeoutSendVersionUpFile { get; set; } = 1200000;

        /// <summary>設定値（setdata）取得のタイムアウト[ms]</summary>
        public static int TimeoutGetSetdata { get; set; } = 60000;

        /// <summary>バージョンアップ後の再起動待ちのタイムアウト[ms]</summary>
        public static int TimeoutSetup_verup { get; set; } = 600000;

        /// <summary>利用情報の送信を許可する</summary>
        internal static bool IsUserInfo { get; private set; }

        /// <summary>
        /// 利用情報（匿名）の送信を許可するか設定する
        /// </summary>
        /// <param name="isUserInfo">true:許可</param>
        public static void SetIsUserInfo(bool isUserInfo)
        {
            // The property's setter is private, so this is the only way to change the flag; being
            // static, it applies to every caller in the process at once.
            IsUserInfo = isUserInfo;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 作成する（メンバーはすべて静的）
        /// </summary>
        public DeviceCtrl()
        {
        }

        #endregion

        #region 戻り値

        /// <summary>
        /// エラークラスと詳細から戻り値を作る（AcCommon.DeviceDataInfo と同じ形式）
        /// </summary>
        public static int MakeDllRetCode(int errClass, int errDetail)
        {
            // Packing goes through DeviceDataInfo so that codes built here decode correctly with
            // GetDllErrClass, GetDllErrDetail and IsSuccess, which wrap the same class.
            return DeviceDataInfo.MakeDllRetCode(errClass, errDetail);
        }

        /// <summary>
        /// 戻り値からエラークラスを取り出す
        /// </summary>
        public static int GetDllErrClass(int code)
        {
            return DeviceDataInfo.GetDllErrClass(code);
        }

        /// <summary>
        /// 戻り値から詳細を取り出す
        /// </summary>
        public static int GetDllErrDetail(int code)
        {
            return DeviceDataInfo.GetDllErrDetail(code);
        }

        /// <summary>
        /// 戻り値が成功か（詳細は問わない）
        /// </summary>
        public static bool IsSuccess(int code)
        {
            return DeviceDataInfo.IsSuccess(code);
        }

        /// <summary>
        /// 拡張アプリの開始・停止の戻り値が成功か
        /// </summary>
        public static bool IsSuccessKMS(int code)
        {
            // Stricter than IsSuccess: a code in a success class whose detail is anything other
            // than RESPONSE_OK is rejected here.
            return IsSuccess(code) && GetDllErrDetail(code) == RetValErr.RESPONSE_OK;
        }

        /// <summary>成功の戻り値</summary>
        internal static int RetOk
        {
            // Built on each read from the OK class and the OK detail, so it always compares equal
            // to a freshly made success code.
            get { return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, RetValErr.RESPONSE_OK); }
        }

        #endregion

        #region スレッド引数・進捗の共通処理

        /// <summary>
        /// スレッド引数から位置指定で値を取り出す（ない・型違いは既定値）
        /// </summary>
        internal static T Arg<T>(object threadParm, int index)
        {
            // Anything that is not an object[] (including null) yields the default value instead
            // of throwing.
            object[] parms = threadParm as object[];
            if (parms == null || index < 0 || index >= parms.Length)
            {
                // An index outside the array gives default(T), so a caller that passes a shorter
                // array gets null, false or 0 for the missing slots.
                return default(T);
            }
            // No conversion is attempted: a null slot, or a boxed int read as long, also returns
            // default(T); for example, Arg<bool> on a null slot is false.
            return parms[index] is T ? (T)parms[index] : default(T);
        }

        /// <summary>
        /// 状態を設定して通知する
        /// </summary>
        internal static void Notify(TargetDeviceInfo devInfo, DelegateCallbackChangedExecuteState cb, SystemAdmin.eProgressDeviceStates state)
        {
            // The state is stored before the callback runs, so the callback always reads the new
            // state from the record it receives.
            devInfo.DeviceState = state;
            if (cb != null)
            {
                cb(devInfo);
            }
        }

        /// <summary>
        /// 結果を設定して処理終了を通知する
        /// </summary>
        internal static void Finish(TargetDeviceInfo devInfo, DelegateCallbackChangedExecuteState cb, int result)
        {
            // Result is written before the ProcessEnd notice, so a callback reacting to ProcessEnd
            // already sees the final code.
            devInfo.Result = result;
            Notify(devInfo, cb, SystemAdmin.eProgressDeviceStates.ProcessEnd);
        }

        /// <summary>
        /// 進捗[%]を設定して通知する
        /// </summary>
        internal static void Progress(TargetDeviceInfo devInfo, DelegateCallbackChangedExecuteState cb, int percent)
        {
            // Clamped to 0..100, e.g. 130 becomes 100 and -5 becomes 0; DeviceState is left
            // unchanged, so this notice only refreshes progress.
            devInfo.Quantity = Math.Max(0, Math.Min(100, percent));
            // Each progress report also stamps FirmUpEnd with the current time, so it holds the
            // time of the latest report.
            devInfo.FirmUpEnd = DateTime.Now;
            if (cb != null)
            {
                cb(devInfo);
            }
        }

        /// <summary>
        /// キャンセル要求があるか
        /// </summary>
        internal static bool IsCanceled(CancellationTokenSource cts)
        {
            // A null source means the operation cannot be cancelled and is treated as not
            // cancelled.
            return cts != null && cts.IsCancellationRequested;
        }

        /// <summary>キャンセルの戻り値</summary>
        internal static int RetCanceled
        {
            // The cancel code pairs CLASS_CANCEL with the REBOOT_CONFIRM_CANCEL detail; every
            // worker that stops on cancellation reports this same value.
            get { return MakeDllRetCode(CLASS_CANCEL, (int)DllRetCodeDltail.REBOOT_CONFIRM_CANCEL); }
        }

        /// <summary>例外の戻り値</summary>
        internal static int RetException
        {
            // Pairs CLASS_EXCEPTION with detail 1; it is the single result used for any unexpected
            // exception.
            get { return MakeDllRetCode(CLASS_EXCEPTION, 1); }
        }

        /// <summary>
        /// 開始時の共通処理：開始通知、キャンセル確認、Ping確認
        /// </summary>
        /// <returns>true:続行 false:終了済み（結果を通知した）</returns>
        internal static bool BeginDevice(TargetDeviceInfo devInfo, DelegateCallbackChangedExecuteState cb, bool checkPing, CancellationTokenSource cts)
        {
            // ProcessStart is always sent first, even when the run is already cancelled, so the
            // caller always sees a start before the matching end.
            Notify(devInfo, cb, SystemAdmin.eProgressDeviceStates.ProcessStart);
            if (IsCanceled(cts))
            {
                // Finish records the result and sends ProcessEnd; returning false tells the caller
                // not to finish a second time.
                Finish(devInfo, cb, RetCanceled);
                return false;
            }
            if (checkPing)
            {
                // A failed ping result becomes the device's final Result unchanged, so the caller
                // gets the ping's own error code rather than a generic one.
                int ping = PingControl.PingAddress(devInfo.IpAddress, PING_TIMEOUT_MS, 128);
                if (!IsSuccess(ping))
                {
                    Finish(devInfo, cb, ping);
                    return false;
                }
            }
            // Reached only when not cancelled and, if requested, the ping succeeded.
            return true;
        }

        /// <summary>
        /// 装置1台のスレッド処理の共通の流れ：引数の位置から装置情報・状態変更通知・キャンセルを取り出し、
        /// 開始時の共通処理（BeginDevice）の後、<paramref name="body"/> の結果で終了を通知する。
        /// 装置情報が無ければ何もしない。例外はログに残して結果にする
        /// </summary>
        internal static void RunDevice(object threadParm, string name, int devSlot, int cbSlot, int pingSlot, int cancelSlot,
            Func<TargetDeviceInfo, DelegateCallbackChangedExecuteState, CancellationTokenSource, int> body)
        {
            // Each slot index is chosen by the calling worker, so different workers can lay out
            // their argument arrays differently.
            TargetDeviceInfo devInfo = Arg<TargetDeviceInfo>(threadParm, devSlot);
            DelegateCallbackChangedExecuteState cb = Arg<DelegateCallbackChangedExecuteState>(threadParm, cbSlot);
            CancellationTokenSource cts = Arg<CancellationTokenSource>(threadParm, cancelSlot);
            // Without a device record there is nothing to store a state in, so no notice is sent
            // at all.
            if (devInfo == null)
            {
                return;
            }
            try
            {
                // A missing or non-bool ping slot reads as false, so no ping is made unless the
                // caller asks for it.
                if (BeginDevice(devInfo, cb, Arg<bool>(threadParm, pingSlot), cts))
                {
                    // The body returns a code instead of finishing itself; that code becomes
                    // Result together with the ProcessEnd notice.
                    Finish(devInfo, cb, body(devInfo, cb, cts));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from BeginDevice, from the body or from the callbacks all end here,
                // so the device still receives a final RetException result.
                FinishByException(devInfo, cb, name, ex);
            }
        }

        /// <summary>
        /// 例外をログに残して結果にする
        /// </summary>
        internal static void FinishByException(TargetDeviceInfo devInfo, DelegateCallbackChangedExecuteState cb, string process, Exception ex)
        {
            // Logged before Finish so the entry exists by the time the ProcessEnd notice goes out.
            WriteLog(AppLogCtrl.LogLevel.Error, devInfo, process, ex.Message, ex.StackTrace);
            Finish(devInfo, cb, RetException);
        }

        /// <summary>
        /// ログ出力（ログ未初期化時は何もしない）
        /// </summary>
        internal static void WriteLog(AppLogCtrl.LogLevel level, TargetDeviceInfo devInfo, string process, string message, string detail)
        {
            try
            {
                // A null shared log means logging is not set up yet; the call simply returns.
                AppLogCtrl log = SharedInstance.AppLog;
                if (log == null)
                {
                    return;
                }
                // Missing device or address data is logged as empty strings rather than causing an
                // error.
                string ip = (devInfo != null && devInfo.IpAddress != null) ? devInfo.IpAddress.ToString() : string.Empty;
                string model = devInfo != null ? devInfo.ModelName : string.Empty;
                // The source is fixed as "DeviceCtrl" and a null detail is written as empty.
                log.Write(level, model, ip, "DeviceCtrl", process, message, detail ?? string.Empty);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region HTTPの共通処理

        /// <summary>
        /// 装置への要求を作る（装置情報のアドレス・ポート・HTTPS・ユーザー・パスワードを使う）
        /// </summary>
        internal static ProtocolHttp MakeHttp(TargetDeviceInfo devInfo, int timeoutMs)
        {
            // Connection data comes only from the device record, so changing the record's port,
            // credentials or Https flag changes every later request.
            return MakeHttp(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, timeoutMs);
        }

        /// <summary>
        /// 装置への要求を作る
        /// </summary>
        internal static ProtocolHttp MakeHttp(IPAddress ip, int port, string user, string pass, bool https, int timeoutMs)
        {
            // A zero or negative port selects the scheme default, e.g. port 0 with https true
            // gives 443, otherwise 80.
            if (port <= 0)
            {
                port = https ? 443 : 80;
            }
            ProtocolHttp http = new ProtocolHttp(ip, port, https, user, pass);
            // Each request carries its own timeout, so long operations can pass a larger value
            // than HTTP_TIMEOUT_MS.
            http.TimeoutMs = timeoutMs;
            return http;
        }

        /// <summary>
        /// HTTP応答を戻り値にする
        /// </summary>
        internal static int ToRetCode(ProtocolHttp.Response res, bool https)
        {
            // The checks run in a fixed order: timeout, certificate, connection failure, success,
            // then status code; so a timed-out response is reported as a timeout whatever else it
            // carries.
            if (res.TimedOut)
            {
                // The error class depends on the scheme, so HTTP and HTTPS timeouts stay
                // distinguishable in the result.
                return MakeDllRetCode(https ? SettingDefine.ERR_CODE_HTTPS_TIMEOUT : SettingDefine.ERR_CODE_HTTP_TIMEOUT, RetValErr.HTTP_MESSAGE_RECEIVE_KEEP_ALIVE);
            }
            if (res.CertificateRejected)
            {
                // An expiry is trusted only when known (not MinValue) and already past; any other
                // rejection is reported as a root certificate error.
                if (res.CertExpiration != DateTime.MinValue && res.CertExpiration < DateTime.Now)
                {
                    return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.ERROR_CERT_EXPIRAT_DATE);
                }
                return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.RESPONSE_ERROR_ROOT_CERT);
            }
            // A status of 0 means no HTTP answer was received and is treated like a failed
            // connection.
            if (res.ConnectFailed || res.StatusCode == 0)
            {
                return MakeDllRetCode(https ? SettingDefine.ERR_CODE_HTTPS_INVALID : SettingDefine.ERR_CODE_HTTP_INVALID, (int)WebExceptionStatus.ConnectFailure);
            }
            if (res.IsOk)
            {
                return RetOk;
            }
            // Known statuses map to reject or busy codes; for example, both 404 and 501 become
            // "not supported".
            switch (res.StatusCode)
            {
                case 401:
                    return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.RESPONSE_ERROR_USER_AUTHENTICATION_FAIL);
                case 403:
                    return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.RESPONSE_ERROR_API_FORBIDDEN);
                case 404:
                case 501:
                    return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.RESPONSE_ERROR_NOT_SUPPORTED);
                case 503:
                    return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_TOO_MANY_CLIENT, RetValErr.RESPONSE_ERROR_EXECUTING_ANOTHER);
                default:
                    // Any other status is kept as the detail, e.g. 500 over HTTPS gives
                    // ERR_CODE_HTTPS_INVALID with detail 500.
                    return MakeDllRetCode(https ? SettingDefine.ERR_CODE_HTTPS_INVALID : SettingDefine.ERR_CODE_HTTP_INVALID, res.StatusCode);
            }
        }

        /// <summary>
        /// 応答の証明書有効期限を装置情報に記録する
        /// </summary>
        internal static void KeepCertExpiration(TargetDeviceInfo devInfo, ProtocolHttp.Response res)
        {
            // MinValue means the response had no certificate data, so the previously recorded
            // expiry is kept.
            if (res.CertExpiration != DateTime.MinValue)
            {
                devInfo.CertExpiratDate = res.CertExpiration;
            }
        }

        /// <summary>
        /// "key=value" 行の応答を解析する（同じキーは後の値）
        /// </summary>
        internal static Dictionary<string, string> ParseKeyValues(string text)
        {
            // Keys compare ignoring case, so "Res" and "res" address the same entry.
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(text))
            {
                // Null or empty text gives an empty dictionary, never null.
                return values;
            }
            // Splitting on both CR and LF with empty entries removed handles LF and CRLF line ends
            // alike.
            foreach (string raw in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int pos = raw.IndexOf('=');
                // Lines without '=' or starting with '=' (empty key) are skipped.
                if (pos <= 0)
                {
                    continue;
                }
                // Only the first '=' splits the line, so "a = b=c" stores key "a" with value
                // "b=c"; a repeated key is overwritten by the later line.
                values[raw.Substring(0, pos).Trim()] = raw.Substring(pos + 1).Trim();
            }
            return values;
        }

        /// <summary>
        /// 解析結果から値を取り出す（なければ既定値）
        /// </summary>
        internal static string Value(Dictionary<string, string> values, string key, string defaultValue = "")
        {
            string v;
            // A missing key returns the given default, which is an empty string unless one is
            // supplied.
            return values.TryGetValue(key, out v) ? v : defaultValue;
        }

        /// <summary>
        /// 解析結果から数値を取り出す（なければ既定値）
        /// </summary>
        internal static int IntValue(Dictionary<string, string> values, string key, int defaultValue = 0)
        {
            int v;
            // A missing key or non-numeric text such as "30x" yields the default rather than
            // throwing.
            return int.TryParse(Value(values, key), out v) ? v : defaultValue;
        }

        /// <summary>
        /// クエリ値をエスケープする
        /// </summary>
        internal static string Esc(string value)
        {
            // Null is encoded as an empty string; reserved characters are percent-encoded, e.g. a
            // space becomes %20.
            return Uri.EscapeDataString(value ?? string.Empty);
        }

        /// <summary>
        /// フォーム形式の本文を作る
        /// </summary>
        internal static byte[] FormBody(params string[] keyValues)
        {
            StringBuilder sb = new StringBuilder();
            // Arguments are read in name/value pairs; a trailing unpaired name is ignored, so
            // ("a","1","b") gives "a=1".
            for (int i = 0; i + 1 < keyValues.Length; i += 2)
            {
                if (sb.Length > 0)
                {
                    sb.Append('&');
                }
                // Both names and values are escaped, so '&' or '=' inside a value cannot split a
                // field.
                sb.Append(Esc(keyValues[i])).Append('=').Append(Esc(keyValues[i + 1]));
            }
            // The body is UTF-8 bytes, matching FORM_CONTENT_TYPE when sent.
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        /// <summary>フォーム形式の Content-Type</summary>
        internal const string FORM_CONTENT_TYPE = "application/x-www-form-urlencoded";

        /// <summary>バイナリの Content-Type</summary>
        internal const string BINARY_CONTENT_TYPE = "application/octet-stream";

        /// <summary>
        /// 装置のファイル名に使う "機種名_IPアドレス_ポート番号"（同じIPアドレスでポートの異なる装置も別のファイルにする）
        /// </summary>
        internal static string DeviceFileKey(TargetDeviceInfo devInfo)
        {
            // A missing address becomes an empty segment instead of throwing.
            string ip = devInfo.IpAddress != null ? ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()) : string.Empty;
            // The port is part of the name, so two devices behind the same address but on
            // different ports write separate files.
            return SafeFileName(string.Format("{0}_{1}_{2}", devInfo.ModelName, ip, devInfo.HttpPort));
        }

        /// <summary>
        /// ファイル名に使えない文字を置き換える
        /// </summary>
        internal static string SafeFileName(string name)
        {
            // Each character that is invalid in a file name is replaced with '_', e.g. "A/B"
            // becomes "A_B".
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }

        /// <summary>
        /// フォルダを作ってファイルに書く
        /// </summary>
        internal static void WriteFile(string path, byte[] data)
        {
            // A bare file name has no directory part, so nothing is created and the file goes to
            // the current directory.
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // An existing file is overwritten, not appended to.
            File.WriteAllBytes(path, data);
        }

        #endregion
    }
}
