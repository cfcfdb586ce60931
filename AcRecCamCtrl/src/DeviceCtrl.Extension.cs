/*
 * Manages extension applications on a camera through adam.cgi method calls: reading the installed
 * list, installing and removing apps, asking a license server for a key and registering or
 * deleting it, and running the IoT extension module operations. Each thread job runs through
 * RunExtensionWorker, which calls a body inside RunDevice with the device, a DevSettingData (a
 * fresh one when the slot is empty) and the whole argument object, so bodies can read extra slots
 * such as server URLs or the IoT operation. After a successful install, uninstall, key
 * registration or key deletion, RefreshAppList reads the list again. It stores the raw list, a
 * list merged per app kind, the plate recognition flag and the extension module state in the
 * record. The two query helpers that take an address use http; start and stop take the scheme as
 * an argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 拡張アプリ（/cgi-bin/adam.cgi）・拡張モジュール・ライセンスキーの操作
    /// </summary>
    public partial class DeviceCtrl
    {
        #region CGIパス

        /// <summary>拡張アプリのCGI（methodName などを続ける）</summary>
        internal const string CGI_ADAM = "/cgi-bin/adam.cgi?methodName=";

        /// <summary>ナンバー認識アプリの拡張種別（TORVEZA の Define.ExtKinds.XAE202W）</summary>
        private const string LPR_EXT_KIND = "xae202";

        #endregion

        #region 9要素の引数の位置

        /// <summary>[0]装置情報</summary>
        private const int P9_DEVINFO = 0;
        /// <summary>[1]設定構造体</summary>
        private const int P9_SETDATA = 1;
        /// <summary>[2]状態変更通知（null可）</summary>
        private const int P9_CALLBACK = 2;
        /// <summary>[3]Pingチェック</summary>
        private const int P9_PING = 3;
        /// <summary>[4]拡張設定モジュール未インストール</summary>
        private const int P9_EXT_NOT_INSTALLED = 4;
        /// <summary>[5]キャンセル</summary>
        private const int P9_CANCEL = 5;
        /// <summary>[6]拡張ソフトサーバーURL</summary>
        private const int P9_SERVER_URL = 6;
        /// <summary>[7]拡張ソフトサーバーURL（予備）</summary>
        private const int P9_SERVER_URL2 = 7;
        /// <summary>[8]IoT操作の種類</summary>
        private const int P9_IOT_TYPE = 8;

        #endregion

        #region 拡張アプリ情報

        /// <summary>
        /// インストール済み拡張アプリの取得。
        /// Slots: [0]TargetDeviceInfo [1]DevSettingData [2]callback [3]bool ping
        /// [4]CancellationTokenSource. The list (methodName=getApplicationList) goes to the
        /// properties EXTENSION_APP_INFO and EXTENSION_APP_INFO_LIST as ExtensionAppInfo[].
        /// </summary>
        public static void ThreadExtensionApiInfo(object threadParm)
        {
            DevSettingData devData = Arg<DevSettingData>(threadParm, 1);
            if (devData != null)
            {
                // This job passes its own slot positions (device 0, callback 2, ping 3, cancel 4)
                // rather than the P9 constants, following the 5-slot layout given in the summary.
                RunDevice(threadParm, "ThreadExtensionApiInfo", 0, 2, 3, 4, (devInfo, cb, cts) => RefreshAppList(devInfo, devData));
            }
        }

        /// <summary>
        /// 拡張アプリ一覧を取得して設定構造体に入れる。
        /// EXTENSION_APP_INFO gets the device's list as read. EXTENSION_APP_INFO_LIST is the
        /// device's list per app kind (the kinds of the program's catalogue, filled in when the
        /// record is made): each entry takes the install state of the installed app of its kind
        /// (kind compared without case) or is marked not installed, and the device's key when it
        /// has one (the program looks every entry up in its catalogue, so apps of other kinds are
        /// not added). Without such a list it is the device's list. LprInfo_OnOff (plate capture's
        /// camera) tells whether the number recognition app (LPR_EXT_KIND) is installed. The state of
        /// the extension module (edge container) is read with it (ReadExtData).
        /// </summary>
        private static int RefreshAppList(TargetDeviceInfo devInfo, DevSettingData devData)
        {
            int maxApps;
            List<ExtensionAppInfo> apps;
            ProtocolHttp http = MakeHttp(devInfo, HTTP_TIMEOUT_MS);
            // When the list cannot be read, nothing in the record changes, including the module
            // state.
            int result = GetAppList(http, out apps, out maxApps);
            if (IsSuccess(result))
            {
                // The module state is read on the same connection before the lists are stored. Its
                // reply is not checked here, and a failed read leaves the old module fields.
                ReadExtData(http, devData);
                // EXTENSION_APP_INFO gets the list exactly as the device sent it, in reply order.
                devData.SetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO, apps.ToArray());
                object value = null;
                // The per-kind list is read back, merged in place and stored again, so its entry
                // objects keep their identity.
                devData.GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, ref value);
                devData.SetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, MergeAppList(value as ExtensionAppInfo[], apps));
                // The flag is true only when some installed app has the kind xae202, compared
                // without case.
                devData.SetItemValue(DevSettingData.DeviceProperty.LprInfo_OnOff, apps.Any(a => string.Equals(a.ExtKind, LPR_EXT_KIND, StringComparison.OrdinalIgnoreCase)));
            }
            return result;
        }

        /// <summary>
        /// 種類ごとの拡張アプリ一覧に機器の拡張アプリ一覧を反映する
        /// </summary>
        private static ExtensionAppInfo[] MergeAppList(ExtensionAppInfo[] kinds, List<ExtensionAppInfo> installed)
        {
            // With no catalogue of kinds yet, the device's own list is used, apps of any kind
            // included.
            if (kinds == null || kinds.Length == 0)
            {
                return installed.ToArray();
            }
            foreach (ExtensionAppInfo entry in kinds)
            {
                // Entries without a kind never match, so they are reset like apps that are not
                // installed. When two installed apps share a kind, the first in reply order is
                // used.
                ExtensionAppInfo app = entry == null || string.IsNullOrEmpty(entry.ExtKind) ? null
                    : installed.FirstOrDefault(a => string.Equals(a.ExtKind, entry.ExtKind, StringComparison.OrdinalIgnoreCase));
                if (entry != null)
                {
                    // A device funcId replaces the catalogue one only when it is not empty.
                    if (app != null && !string.IsNullOrEmpty(app.FuncId))
                    {
                        entry.FuncId = app.FuncId;
                    }
                    // Without a match, the install fields are reset to empty ids and version and
                    // zero key state and trial time, so an app removed from the device shows as
                    // not installed. For example, with catalogue kinds xae202 and abc and an
                    // installed XAE202 with installId 3, the xae202 entry gets 3 and that app's
                    // version, while abc gets the empty values.
                    entry.InstallId = app != null ? app.InstallId : string.Empty;
                    entry.AplVersion = app != null ? app.AplVersion : string.Empty;
                    entry.RegKeyState = app != null ? app.RegKeyState : 0;
                    entry.RemainTraialTime = app != null ? app.RemainTraialTime : 0;
                    // A key entered for the app and not registered yet stays.
                    if (app != null && !string.IsNullOrEmpty(app.RegistrationKey))
                    {
                        entry.RegistrationKey = app.RegistrationKey;
                    }
                }
            }
            // The same array object is returned after being changed in place; null entries stay in
            // it.
            return kinds;
        }

        /// <summary>
        /// 拡張アプリ一覧の取得。
        /// Reply lines: maxApplications=n, then per app N (from 1) appN_funcId, appN_installId,
        /// appN_version, appN_extKind, appN_remainTrialTime, appN_regKeyState,
        /// appN_registrationKey, appN_aiCapable.
        /// </summary>
        private static int GetAppList(ProtocolHttp http, out List<ExtensionAppInfo> apps, out int maxApps)
        {
            // Both outputs are set first, so callers get an empty list and 0 even on failure.
            apps = new List<ExtensionAppInfo>();
            maxApps = 0;
            ProtocolHttp.Response res = http.Get(CGI_ADAM + "getApplicationList");
            // The code is computed from the reply in either case; only an OK reply is parsed.
            int result = ToRetCode(res, http.Https);
            if (!res.IsOk)
            {
                return result;
            }
            Dictionary<string, string> v = ParseKeyValues(res.Text);
            maxApps = IntValue(v, "maxApplications");
            // Apps are numbered from 1 and read until the first missing appN_funcId, so a gap ends
            // the list. With app1, app2 and app4 present, only two apps are read.
            for (int n = 1; v.ContainsKey("app" + n + "_funcId"); n++)
            {
                string p = "app" + n + "_";
                ExtensionAppInfo info = new ExtensionAppInfo();
                info.FuncId = Value(v, p + "funcId");
                info.InstallId = Value(v, p + "installId");
                info.AplVersion = Value(v, p + "version");
                info.ExtKind = Value(v, p + "extKind");
                info.RemainTraialTime = IntValue(v, p + "remainTrialTime");
                info.RegKeyState = IntValue(v, p + "regKeyState");
                info.RegistrationKey = Value(v, p + "registrationKey");
                // Only the exact value "1" marks AI support.
                info.IsSupport = Value(v, p + "aiCapable") == "1";
                apps.Add(info);
            }
            return result;
        }

        /// <summary>
        /// AI対応の拡張アプリがインストールされているか
        /// </summary>
        /// <param name="result">true:インストールされている</param>
        /// <returns>戻り値</returns>
        public static int IsIncludeExtAppResponse(IPAddress ip, int port, string user, string pass, ref bool result)
        {
            List<ExtensionAppInfo> apps;
            int maxApps;
            // Always http here, with the standard timeout.
            int ret = GetAppList(MakeHttp(ip, port, user, pass, false, HTTP_TIMEOUT_MS), out apps, out maxApps);
            // The result is false when the list could not be read, while ret carries the error.
            result = IsSuccess(ret) && apps.Any(a => a.IsSupport);
            return ret;
        }

        /// <summary>
        /// インストールできる拡張アプリ数の上限に達しているか
        /// </summary>
        /// <param name="result">true:上限に達している</param>
        /// <returns>戻り値</returns>
        public static int IsInstalledMaxAppNumber(IPAddress ip, int port, string user, string pass, ref bool result)
        {
            List<ExtensionAppInfo> apps;
            int maxApps;
            int ret = GetAppList(MakeHttp(ip, port, user, pass, false, HTTP_TIMEOUT_MS), out apps, out maxApps);
            // Only apps with a non-empty version count as installed, and a maxApplications of 0
            // never reports the limit. For example, a limit of 2 with two versioned apps gives
            // true.
            result = IsSuccess(ret) && maxApps > 0 && apps.Count(a => !string.IsNullOrEmpty(a.AplVersion)) >= maxApps;
            return ret;
        }

        /// <summary>
        /// 拡張アプリを開始する（methodName=startApplication&amp;installId=）
        /// </summary>
        public static int StartApplication(IPAddress ip, int port, string user, string pass, string installId, bool https)
        {
            ProtocolHttp http = MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS);
            // The install id is escaped into the query, and the code comes from the reply alone.
            return ToRetCode(http.Get(CGI_ADAM + "startApplication&installId=" + Esc(installId)), https);
        }

        /// <summary>
        /// 拡張アプリを停止する（methodName=stopApplication&amp;installId=）
        /// </summary>
        public static int StopExtApplication(IPAddress ip, int port, string user, string pass, string installId, bool https)
        {
            ProtocolHttp http = MakeHttp(ip, port, user, pass, https, HTTP_TIMEOUT_MS);
            // Stopping uses the same query form as starting and likewise does not read the list
            // again.
            return ToRetCode(http.Get(CGI_ADAM + "stopApplication&installId=" + Esc(installId)), https);
        }

        #endregion

        #region 拡張アプリのインストール・削除・キー

        /// <summary>
        /// 拡張アプリのインストール（確認画面経由）。
        /// Slots: [0]TargetDeviceInfo [1]DevSettingData [2]callback [3]bool ping [4]bool
        /// [5]CancellationTokenSource [6]/[7] server URLs [8]eThreadCamIotSetType. The file in
        /// FirmwarePath1 is sent by POST to methodName=installApplication&amp;funcId=..&amp;fileName=..;
        /// the application list is read again afterwards.
        /// </summary>
        public static void ThreadExtensionApiInstall(object threadParm)
        {
            // Both install jobs share InstallApplication and differ only in the name passed for
            // reporting.
            RunExtensionWorker(threadParm, "ThreadExtensionApiInstall", InstallApplication);
        }

        /// <summary>
        /// 拡張アプリのインストール（ファイル指定）。引数と送信内容は ThreadExtensionApiInstall と同じ。
        /// </summary>
        public static void ThreadExtensionApiInstallDirect(object threadParm)
        {
            RunExtensionWorker(threadParm, "ThreadExtensionApiInstallDirect", InstallApplication);
        }

        /// <summary>
        /// 拡張アプリの削除（methodName=uninstallApplication&amp;installId=）。
        /// The install id is that of the installed application whose FuncId is KMS_FuncID.
        /// </summary>
        public static void ThreadExtensionApiUninstall(object threadParm)
        {
            RunExtensionWorker(threadParm, "ThreadExtensionApiUninstall", (devInfo, devData, p) =>
            {
                // The id comes from EXTENSION_APP_INFO as stored by the last refresh. If no app
                // has KMS_FuncID, an empty id is sent.
                string installId = FindInstallId(devData, devInfo.KMS_FuncID);
                ProtocolHttp http = MakeHttp(devInfo, HTTP_TIMEOUT_MS);
                int result = ToRetCode(http.Get(CGI_ADAM + "uninstallApplication&installId=" + Esc(installId)), devInfo.Https);
                if (IsSuccess(result))
                {
                    // The refresh result is ignored; the job returns the uninstall result.
                    RefreshAppList(devInfo, devData);
                }
                return result;
            });
        }

        /// <summary>
        /// ライセンスキーの発行をライセンスサーバーに依頼する。
        /// The request goes by POST (form: serial, mac, model, funcId, mprId, and akNo / cryptNo: the AK
        /// and encryption numbers typed for the app, in its EXTENSION_APP_INFO_LIST entry) to the server URL in
        /// slot [6], or [7] when [6] cannot be reached, with the user and password in the device
        /// record as the server account. A reply "key=..." is stored in RegKey; any refusal is a
        /// failure (401/403: the account is refused, RESPONSE_OTHER_ERR_KMS_INVALID_USER). No key is
        /// made here.
        /// </summary>
        public static void ThreadExtensionApiKeyGet(object threadParm)
        {
            RunExtensionWorker(threadParm, "ThreadExtensionApiKeyGet", (devInfo, devData, p) =>
            {
                // Slot [6] is tried first, and slot [7] only as a fallback.
                string[] urls = { Arg<string>(p, P9_SERVER_URL), Arg<string>(p, P9_SERVER_URL2) };
                // Without an entry for the function id, a blank ExtensionAppInfo supplies the AK
                // and crypt numbers.
                ExtensionAppInfo typed = FindApp(devData, DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, devInfo.KMS_FuncID) ?? new ExtensionAppInfo();
                // The MAC is written with "-" separators, and the same body goes to each server
                // tried.
                byte[] body = FormBody("serial", devInfo.SerialNo, "mac", ConvertMAC.ToString(devInfo.MacAddr, "-"),
                    "model", devInfo.ModelName, "funcId", devInfo.KMS_FuncID, "mprId", devInfo.MprId, "akNo", typed.AkNo, "cryptNo", typed.CryptNo);
                // This default is returned only when neither URL is usable, that is empty or not
                // an absolute URI.
                int result = MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_NOTHING_HOST, RetValErr.RESPONSE_OTHER_ERR_KMS_INVALID_CONFIG);
                foreach (string url in urls)
                {
                    Uri uri;
                    if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
                    {
                        continue;
                    }
                    ProtocolHttp.Response res = PostToServer(uri, devInfo.UserName, devInfo.Password, body);
                    // Only an unreachable or timed-out server moves on to the next URL, keeping
                    // its code. If both fail this way, the second one's code is returned.
                    if (res.ConnectFailed || res.TimedOut)
                    {
                        result = ToRetCode(res, uri.Scheme == Uri.UriSchemeHttps);
                        continue;
                    }
                    string key = Value(ParseKeyValues(res.Text), "key");
                    if (res.StatusCode == 401 || res.StatusCode == 403)
                    {
                        // The server refuses the account (or the request).
                        return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.RESPONSE_OTHER_ERR_KMS_INVALID_USER);
                    }
                    // Any other non-OK status ends the job with its code, without trying the
                    // second server.
                    if (!res.IsOk)
                    {
                        return ToRetCode(res, uri.Scheme == Uri.UriSchemeHttps);
                    }
                    // An OK reply without key=... is treated the same as a refused account.
                    if (string.IsNullOrEmpty(key))
                    {
                        return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.RESPONSE_OTHER_ERR_KMS_INVALID_USER);
                    }
                    // The key goes into RegKey, which ThreadExtensionApiKeyRegist and ModuleKey
                    // read, and into every matching list entry.
                    devInfo.RegKey = key;
                    SetRegistrationKey(devData, devInfo.KMS_FuncID, key);
                    return RetOk;
                }
                return result;
            });
        }

        /// <summary>
        /// ライセンスキーの登録（methodName=registerLicense&amp;funcId=..&amp;key=RegKey）
        /// </summary>
        public static void ThreadExtensionApiKeyRegist(object threadParm)
        {
            RunExtensionWorker(threadParm, "ThreadExtensionApiKeyRegist", (devInfo, devData, p) =>
            {
                ProtocolHttp http = MakeHttp(devInfo, HTTP_TIMEOUT_MS);
                // RegKey must already hold the key, normally set by ThreadExtensionApiKeyGet; an
                // empty one is still sent as key=.
                int result = ToRetCode(http.Get(CGI_ADAM + "registerLicense&funcId=" + Esc(devInfo.KMS_FuncID) + "&key=" + Esc(devInfo.RegKey)), devInfo.Https);
                if (IsSuccess(result))
                {
                    RefreshAppList(devInfo, devData);
                }
                return result;
            });
        }

        /// <summary>
        /// ライセンスキーの削除（methodName=deleteLicense&amp;funcId=）
        /// </summary>
        public static void ThreadExtensionApiKeyUnregist(object threadParm)
        {
            RunExtensionWorker(threadParm, "ThreadExtensionApiKeyUnregist", (devInfo, devData, p) =>
            {
                ProtocolHttp http = MakeHttp(devInfo, HTTP_TIMEOUT_MS);
                // A successful deletion refreshes the list so that the entries show the new key
                // state.
                int result = ToRetCode(http.Get(CGI_ADAM + "deleteLicense&funcId=" + Esc(devInfo.KMS_FuncID)), devInfo.Https);
                if (IsSuccess(result))
                {
                    RefreshAppList(devInfo, devData);
                }
                return result;
            });
        }

        #endregion

        #region IoT・拡張モジュール

        /// <summary>
        /// IoT・エッジコンテナ（拡張モジュール）の操作。Slots as ThreadExtensionApiInstall; [8] picks:
        /// GetExtData (the use-start setting: setModuleMode&amp;mode= the chosen IotExtContainerMode, then
        /// methodName=getExtData; extName/status/containerMode go to IotExtName,
        /// IotExtStatus, IotExtContainerMode), ExtModuleInstall (POST installModule, file
        /// FirmwarePath1), ExtModuleKeyEntry (registerModuleKey&amp;key=, see ModuleKey), ExtModuleSpecificSetting
        /// (POST setModuleSetting, file FirmwarePath1), ExtModuleUninstall (uninstallModule),
        /// ExtModuleSoftwareSetting (setModuleMode&amp;mode=IotExtContainerMode). Key entry and specific
        /// setting need the module: [4] true (not installed) fails with RESPONSE_APPUPDATE_NO_APP.
        /// </summary>
        public static void ThreadSetIotDataCgiSend(object threadParm)
        {
            RunExtensionWorker(threadParm, "ThreadSetIotDataCgiSend", (devInfo, devData, p) =>
            {
                eThreadCamIotSetType type = Arg<eThreadCamIotSetType>(p, P9_IOT_TYPE);
                bool notInstalled = Arg<bool>(p, P9_EXT_NOT_INSTALLED);
                // Every operation here, not only the uploads, uses TimeoutSendVersionUpFile.
                ProtocolHttp http = MakeHttp(devInfo, TimeoutSendVersionUpFile);
                switch (type)
                {
                    case eThreadCamIotSetType.GetExtData:
                        {
                            // The mode is written before the state is read. A failed write skips
                            // the read and returns its own code.
                            int set = ToRetCode(http.Get(CGI_ADAM + "setModuleMode&mode=" + devInfo.IotExtContainerMode), devInfo.Https);
                            if (!IsSuccess(set))
                            {
                                return set;
                            }
                            // The read's response is turned into the code. On failure the record's
                            // module fields stay as they were.
                            return ToRetCode(ReadExtData(http, devData), devInfo.Https);
                        }
                    case eThreadCamIotSetType.ExtModuleInstall:
                        // Upload progress goes to the callback in slot [2]. A null FirmwarePath1
                        // gives an empty file name, and PostFile then fails with LOST_FILE without
                        // a request.
                        return PostFile(http, CGI_ADAM + "installModule&fileName=" + Esc(Path.GetFileName(devInfo.FirmwarePath1 ?? string.Empty)),
                            devInfo.FirmwarePath1, pct => Progress(devInfo, Arg<DelegateCallbackChangedExecuteState>(p, P9_CALLBACK), pct));
                    case eThreadCamIotSetType.ExtModuleKeyEntry:
                        // The not-installed flag comes from the caller's slot [4]; the device is
                        // not asked.
                        if (notInstalled)
                        {
                            return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.RESPONSE_APPUPDATE_NO_APP);
                        }
                        // The key is taken from RegKey or the CH1 list as ModuleKey decides, and
                        // may be empty.
                        return ToRetCode(http.Get(CGI_ADAM + "registerModuleKey&key=" + Esc(ModuleKey(devInfo, devData))), devInfo.Https);
                    case eThreadCamIotSetType.ExtModuleSpecificSetting:
                        if (notInstalled)
                        {
                            return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.RESPONSE_APPUPDATE_NO_APP);
                        }
                        return PostFile(http, CGI_ADAM + "setModuleSetting&fileName=" + Esc(Path.GetFileName(devInfo.FirmwarePath1 ?? string.Empty)),
                            devInfo.FirmwarePath1, null);
                    case eThreadCamIotSetType.ExtModuleUninstall:
                        return ToRetCode(http.Get(CGI_ADAM + "uninstallModule"), devInfo.Https);
                    case eThreadCamIotSetType.ExtModuleSoftwareSetting:
                        return ToRetCode(http.Get(CGI_ADAM + "setModuleMode&mode=" + devInfo.IotExtContainerMode), devInfo.Https);
                    default:
                        // Any other operation type is refused as not supported, with no request
                        // sent.
                        return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.RESPONSE_ERROR_NOT_SUPPORTED);
                }
            });
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 9要素の引数の拡張処理を共通の流れ（RunDevice）で実行する
        /// </summary>
        private static void RunExtensionWorker(object threadParm, string name, Func<TargetDeviceInfo, DevSettingData, object, int> body)
        {
            // A missing record is replaced by a fresh one so that bodies never see null, but
            // whatever they store in it is not visible to the caller.
            DevSettingData devData = Arg<DevSettingData>(threadParm, P9_SETDATA) ?? new DevSettingData();
            // The whole argument object is passed to the body, which reads further slots itself.
            RunDevice(threadParm, name, P9_DEVINFO, P9_CALLBACK, P9_PING, P9_CANCEL, (devInfo, cb, cts) => body(devInfo, devData, threadParm));
        }

        /// <summary>
        /// FirmwarePath1 の拡張アプリをインストールする
        /// </summary>
        private static int InstallApplication(TargetDeviceInfo devInfo, DevSettingData devData, object threadParm)
        {
            DelegateCallbackChangedExecuteState cb = Arg<DelegateCallbackChangedExecuteState>(threadParm, P9_CALLBACK);
            ProtocolHttp http = MakeHttp(devInfo, TimeoutSendVersionUpFile);
            // funcId and the file-name part of FirmwarePath1 are escaped into the query, and the
            // file's contents form the POST body.
            string query = CGI_ADAM + "installApplication&funcId=" + Esc(devInfo.KMS_FuncID)
                + "&fileName=" + Esc(Path.GetFileName(devInfo.FirmwarePath1 ?? string.Empty));
            int result = PostFile(http, query, devInfo.FirmwarePath1, pct => Progress(devInfo, cb, pct));
            if (IsSuccess(result))
            {
                // On success the list is read again, so FindInstallId can later find the new app's
                // InstallId for an uninstall.
                RefreshAppList(devInfo, devData);
            }
            return result;
        }

        /// <summary>
        /// 拡張モジュールの状態（methodName=getExtData）を設定構造体に入れる: extName/status/containerMode を
        /// IotExtName/IotExtStatus/IotExtContainerMode に。containerMode が -1 でなければエッジコンテナ対応
        /// （IsSupportEdgeContainer、機器一覧ファイルの読み込みと同じ判定）。
        /// </summary>
        private static ProtocolHttp.Response ReadExtData(ProtocolHttp http, DevSettingData devData)
        {
            ProtocolHttp.Response res = http.Get(CGI_ADAM + "getExtData");
            if (res.IsOk)
            {
                Dictionary<string, string> v = ParseKeyValues(res.Text);
                devData.IotExtName = Value(v, "extName");
                devData.IotExtStatus = IntValue(v, "status");
                // A missing containerMode gives -1, so IsSupportEdgeContainer becomes false. Any
                // other value, 0 included, marks support.
                devData.IotExtContainerMode = IntValue(v, "containerMode", -1);
                devData.IsSupportEdgeContainer = devData.IotExtContainerMode != -1;
            }
            // The response is returned for the caller to turn into a code; RefreshAppList ignores
            // it.
            return res;
        }

        /// <summary>
        /// 機能IDの拡張アプリのインストールIDを探す（なければ空文字）
        /// </summary>
        private static string FindInstallId(DevSettingData devData, string funcId)
        {
            ExtensionAppInfo app = FindApp(devData, DevSettingData.DeviceProperty.EXTENSION_APP_INFO, funcId);
            return app == null ? string.Empty : app.InstallId;
        }

        /// <summary>
        /// 拡張アプリ一覧（ExtensionAppInfo[] の項目）から機能IDのアプリを探す（なければ null）
        /// </summary>
        private static ExtensionAppInfo FindApp(DevSettingData devData, DevSettingData.DeviceProperty list, string funcId)
        {
            object value = null;
            devData.GetItemValue(list, ref value);
            // FuncId is compared exactly and with case, unlike the kind match in MergeAppList. A
            // list of another type, or no list, gives null.
            return (value as ExtensionAppInfo[])?.FirstOrDefault(a => a != null && a.FuncId == funcId);
        }

        /// <summary>
        /// 拡張モジュールに登録するキー: 装置情報の RegKey、無ければ拡張モジュールの拡張アプリ一覧
        /// （EXTENSION_APP_INFO_LIST_CH1、一覧表で入力されたキー）の最初のキー
        /// </summary>
        private static string ModuleKey(TargetDeviceInfo devInfo, DevSettingData devData)
        {
            // A RegKey in the device record takes precedence over any key in the list.
            if (!string.IsNullOrEmpty(devInfo.RegKey))
            {
                return devInfo.RegKey;
            }
            object value = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST_CH1, ref value);
            ExtensionAppInfo[] apps = value as ExtensionAppInfo[];
            // The first entry with a non-empty key is used, whatever its function id.
            ExtensionAppInfo app = apps == null ? null : apps.FirstOrDefault(a => a != null && !string.IsNullOrEmpty(a.RegistrationKey));
            return app == null ? string.Empty : app.RegistrationKey;
        }

        /// <summary>
        /// 発行されたキーを拡張アプリ一覧に記録する
        /// </summary>
        private static void SetRegistrationKey(DevSettingData devData, string funcId, string key)
        {
            object value = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, ref value);
            ExtensionAppInfo[] apps = value as ExtensionAppInfo[];
            // Without a stored list there is nowhere to record the key, and the record is left
            // unchanged.
            if (apps == null)
            {
                return;
            }
            // Every entry with that function id gets the key, not only the first.
            foreach (ExtensionAppInfo app in apps.Where(a => a != null && a.FuncId == funcId))
            {
                app.RegistrationKey = key;
            }
            devData.SetItemValueFlag(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, apps);
        }

        /// <summary>
        /// ライセンスサーバーへPOSTする
        /// </summary>
        private static ProtocolHttp.Response PostToServer(Uri uri, string user, string pass, byte[] body)
        {
            // A new connection is made for each server URL, with the device record's user and
            // password as the server account.
            ProtocolHttp http = new ProtocolHttp(uri, user, pass);
            http.TimeoutMs = HTTP_TIMEOUT_MS;
            // Only the path and query are passed, since the host and scheme come from the uri
            // given to the constructor.
            return http.Post(uri.PathAndQuery, FORM_CONTENT_TYPE, body, null);
        }

        #endregion
    }
}
