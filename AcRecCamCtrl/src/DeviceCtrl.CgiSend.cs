/*
 * Runs the device setting jobs that a worker thread starts with one packed argument object:
 * reading the full setdata text, sending CGI tables or CGI lists by GET, sending IEEE802.1X
 * settings, and checking or registering the user authentication administrator. The 12-slot jobs go
 * through RunCgiWorker, which reads the DevSettingData slot and runs a body inside RunDevice with
 * the device, the cancel source and the record. The user authentication jobs read their own 4-slot
 * layout and call Finish themselves. Each request records the certificate state with
 * KeepCertExpiration and turns the reply into a code with ToRetCode, and the bodies write their
 * results into the shared DevSettingData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 設定値の取得・CGI送信・ユーザー認証設定
    /// </summary>
    public partial class DeviceCtrl
    {
        #region CGIパス

        /// <summary>全設定値（"key=value" 行のテキスト）</summary>
        internal const string CGI_SETDATA = "/cgi-bin/setdata?FILE=1";

        /// <summary>ユーザー認証の状態（"registered=0|1"。0 は管理者未登録）</summary>
        internal const string CGI_USERAUTH_STATUS = "/cgi-bin/userauth?mode=status";

        /// <summary>管理者の登録（POST フォーム: user, password）</summary>
        internal const string CGI_USERAUTH_REGISTER = "/cgi-bin/userauth?mode=register";

        #endregion

        #region 12要素の引数の位置

        /// <summary>[0]装置情報</summary>
        private const int P12_DEVINFO = 0;
        /// <summary>[2]設定構造体</summary>
        private const int P12_SETDATA = 2;
        /// <summary>[3]Pingチェック</summary>
        private const int P12_PING = 3;
        /// <summary>[4]状態変更通知</summary>
        private const int P12_CALLBACK = 4;
        /// <summary>[5]キャンセル</summary>
        private const int P12_CANCEL = 5;
        /// <summary>[6]保存先</summary>
        private const int P12_SAVEPATH = 6;
        /// <summary>[7]HTTP方式（0:http 1:https）</summary>
        private const int P12_HTTPMETHOD = 7;
        /// <summary>[8]応答を保存するか（1:保存）</summary>
        private const int P12_SAVERESP = 8;

        /// <summary>
        /// 12要素の引数の処理を共通の流れ（RunDevice）で実行する。設定構造体が無ければ何もしない
        /// </summary>
        private static void RunCgiWorker(object threadParm, string name, Func<TargetDeviceInfo, DevSettingData, CancellationTokenSource, int> body)
        {
            // The record is the only slot checked here. When it is missing, the job returns
            // without calling RunDevice, so this job reports nothing for the device.
            DevSettingData devData = Arg<DevSettingData>(threadParm, P12_SETDATA);
            if (devData != null)
            {
                // The body lambda captures devData, so every body works on the record packed in
                // slot [2]. The slot numbers tell RunDevice where the device, the callback, the
                // ping flag and the cancel source lie.
                RunDevice(threadParm, name, P12_DEVINFO, P12_CALLBACK, P12_PING, P12_CANCEL, (devInfo, cb, cts) => body(devInfo, devData, cts));
            }
        }

        #endregion

        #region CGI送信

        /// <summary>
        /// 設定CGIの送信。
        /// Slots: [0]TargetDeviceInfo [1]StGetInfo [2]DevSettingData [3]bool ping [4]callback
        /// [5]CancellationTokenSource [6]string save folder [9]SetdataConversion [10]CgiCreate.
        /// Sends every entry of DevSettingData.CgiSendTable (path and query) by GET, stops at the
        /// first failure, writes the replies to "&lt;save folder&gt;\&lt;model&gt;_&lt;ip&gt;_&lt;port&gt;_cgi.txt", then
        /// reads the device settings again into SetDataAfter.
        /// </summary>
        public static void ThreadNormalCgiSend(object threadParm)
        {
            // The save folder is read outside the body so that the lambda captures it. It is used
            // both for the reply log and as SaveFilePath.
            string savePath = Arg<string>(threadParm, P12_SAVEPATH);
            RunCgiWorker(threadParm, "ThreadNormalCgiSend", (devInfo, devData, cts) =>
            {
                ProtocolHttp http = MakeHttp(devInfo, HTTP_TIMEOUT_MS);
                StringBuilder log = new StringBuilder();
                // A cancel or the first failing entry ends the table early, and log then holds
                // only the entries sent up to that point.
                int result = SendCgiTable(http, devInfo, devData.CgiSendTable, cts, log);
                // The log is written before the result is checked, so a failed send still leaves
                // the replies up to the failure on disk, provided the folder is set and the log is
                // not empty.
                SaveResponseLog(savePath, DeviceFileKey(devInfo) + "_cgi.txt", log);

                // The settings are read again only after the whole table went through, so
                // SetDataAfter shows the device after every entry was applied.
                if (IsSuccess(result))
                {
                    string after;
                    int getResult = GetSetData(devInfo, out after);
                    // A failed re-read leaves SetDataAfter and SaveFilePath unchanged and does not
                    // alter the send result returned below.
                    if (IsSuccess(getResult))
                    {
                        devData.SetDataAfter = after;
                        devData.SaveFilePath = savePath;
                    }
                }
                return result;
            });
        }

        /// <summary>
        /// CGIリストの送信。
        /// Slots as ThreadNormalCgiSend, with [7]int scheme (0 http, 1 https) and [8]int save replies
        /// (1 saves them to "&lt;save folder&gt;\&lt;model&gt;_&lt;ip&gt;_&lt;port&gt;.txt"). Every line of DevSettingData.CGIList
        /// (path and query) is sent by GET; the result is that of the first failing line.
        /// </summary>
        public static void ThreadCGIListCgiSend(object threadParm)
        {
            string savePath = Arg<string>(threadParm, P12_SAVEPATH);
            // Any value other than 1 in slots [7] and [8] means http and no saved replies.
            bool https = Arg<int>(threadParm, P12_HTTPMETHOD) == 1;
            bool saveResp = Arg<int>(threadParm, P12_SAVERESP) == 1;
            RunCgiWorker(threadParm, "ThreadCGIListCgiSend", (devInfo, devData, cts) =>
            {
                // Unlike the other jobs, this uses the overload that takes the scheme as an
                // argument, so the scheme comes from slot [7] and not from the whole device
                // record.
                ProtocolHttp http = MakeHttp(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, https, HTTP_TIMEOUT_MS);
                StringBuilder log = new StringBuilder();
                int result = RetOk;
                // A null list is treated as empty. That gives RetOk with an empty log, and an
                // empty log is never saved.
                List<string> list = devData.CGIList ?? new List<string>();
                foreach (string line in list)
                {
                    // Cancel is checked before each line. Lines already sent stay sent, and the
                    // result becomes RetCanceled even if an earlier line failed.
                    if (IsCanceled(cts))
                    {
                        result = RetCanceled;
                        break;
                    }
                    int ret = SendOneCgi(http, devInfo, line, log);
                    // Unlike SendCgiTable, a failure does not stop the loop: every line is still
                    // sent and only the first failure is kept. For lines that give OK, E1, E2 the
                    // result is E1.
                    if (IsSuccess(result) && !IsSuccess(ret))
                    {
                        result = ret;
                    }
                }
                // Replies are logged for every line but written only when slot [8] is 1.
                if (saveResp)
                {
                    SaveResponseLog(savePath, DeviceFileKey(devInfo) + ".txt", log);
                }
                return result;
            });
        }

        /// <summary>
        /// IEEE802.1X設定の送信。
        /// Slots as ThreadNormalCgiSend ([6]..[11] unused). The CA certificate named in
        /// IEEE802_1x.CaCertificatePath is installed first when given; then the CGI built by
        /// CgiCreate.CreateCgiIEEE802_1x is sent.
        /// </summary>
        public static void ThreadIEEE802CgiSend(object threadParm)
        {
            RunCgiWorker(threadParm, "ThreadIEEE802CgiSend", (devInfo, devData, cts) =>
            {
                ProtocolHttp http = MakeHttp(devInfo, HTTP_TIMEOUT_MS);
                int result = RetOk;
                // A null IEEE802_1x part is treated as no certificate, so only the CGI is sent.
                string caPath = devData.IEEE802_1x != null ? devData.IEEE802_1x.CaCertificatePath : null;
                if (!string.IsNullOrEmpty(caPath))
                {
                    // The certificate goes first. If its POST fails, including a missing file that
                    // PostFile reports without any request, the CGI is neither built nor sent.
                    result = PostFile(http, CGI_CERT_INSTALL_IEEE802_CA, caPath, null);
                }
                if (IsSuccess(result))
                {
                    // The table sent next is the record's CgiSendTable as it stands after this
                    // call, which takes the record by ref.
                    new CgiCreate().CreateCgiIEEE802_1x(ref devData);
                    // The replies go into a builder that is never saved.
                    result = SendCgiTable(http, devInfo, devData.CgiSendTable, cts, new StringBuilder());
                }
                return result;
            });
        }

        #endregion

        #region 設定値取得

        /// <summary>
        /// 全設定値（setdata）の取得。
        /// Slots as ThreadNormalCgiSend ([7]..[11] unused). On success the reply text goes to
        /// DevSettingData.SetDataBefore, with SaveFilePath = [6] and SetDataFileName =
        /// "&lt;model&gt;_&lt;ip&gt;_&lt;port&gt;.txt"; an empty reply gives 2005/3021. A refused login marks the record
        /// "auth NG" (UserAuthState STATE_ERROR, which the device list and its error correction read);
        /// a later accepted one lifts the mark (Success).
        /// </summary>
        public static void ThreadSetDataCgiSend(object threadParm)
        {
            string savePath = Arg<string>(threadParm, P12_SAVEPATH);
            RunCgiWorker(threadParm, "ThreadSetDataCgiSend", (devInfo, devData, cts) =>
            {
                string text;
                int result = GetSetData(devInfo, out text);
                // An authentication refusal marks the record even though the call failed. The
                // check looks only at the detail part of the code, so that detail under any class
                // counts.
                if (GetDllErrDetail(result) == RetValErr.RESPONSE_ERROR_USER_AUTHENTICATION_FAIL)
                {
                    devData.UserAuthState = (int)DevSettingData.UserAuthStateValue.STATE_ERROR;
                }
                else if (IsSuccess(result) && devData.UserAuthState == (int)DevSettingData.UserAuthStateValue.STATE_ERROR)
                {
                    // Only a record that was marked STATE_ERROR is moved to Success; on success
                    // any other state is left as it was.
                    devData.UserAuthState = (int)DevSettingData.eUserAuthState.Success;
                }
                if (IsSuccess(result))
                {
                    // A reply that is empty or only white space counts as a parse failure even
                    // though the HTTP call succeeded, and SetDataBefore keeps its old value.
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        result = MakeDllRetCode(CLASS_PARSE, DETAIL_PARSE);
                    }
                    else
                    {
                        devData.SetDataBefore = text;
                        devData.SaveFilePath = savePath;
                        // The file name is keyed by model, address and port, matching the name
                        // used by the CGI send jobs with their own suffixes.
                        devData.SetDataFileName = DeviceFileKey(devInfo) + ".txt";
                    }
                }
                return result;
            });
        }

        /// <summary>
        /// 全設定値の取得（タイムアウトは TimeoutGetSetdata）
        /// </summary>
        internal static int GetSetData(TargetDeviceInfo devInfo, out string text)
        {
            // A new connection is made per call with TimeoutGetSetdata instead of HTTP_TIMEOUT_MS.
            ProtocolHttp.Response res = MakeHttp(devInfo, TimeoutGetSetdata).Get(CGI_SETDATA);
            KeepCertExpiration(devInfo, res);
            // On a failed reply text is set to string.Empty, and only the returned code reports
            // the error.
            text = res.IsOk ? res.Text : string.Empty;
            return ToRetCode(res, devInfo.Https);
        }

        #endregion

        #region ユーザー認証設定

        /// <summary>
        /// ユーザー認証状態の確認。
        /// Slots: [0]TargetDeviceInfo [1]callback [2]CancellationTokenSource [3]DevSettingData (may
        /// be null). Asks the device whether an administrator is registered: none gives
        /// UserAuthState Skip (the configuration can be sent), registered or 401 gives STATE_ERROR (the setup stops). Result is
        /// success when the device answered; a device that cannot be reached is ended with the
        /// failure result.
        /// </summary>
        public static void ThreadResolveUserAuthConfiguration(object threadParm)
        {
            // Slots are read by fixed position in this 4-slot layout, not with the P12 constants.
            TargetDeviceInfo devInfo = Arg<TargetDeviceInfo>(threadParm, 0);
            DelegateCallbackChangedExecuteState cb = Arg<DelegateCallbackChangedExecuteState>(threadParm, 1);
            CancellationTokenSource cts = Arg<CancellationTokenSource>(threadParm, 2);
            DevSettingData devData = Arg<DevSettingData>(threadParm, 3);
            // Without a device there is nothing to report to, so the job ends silently; a null
            // record is allowed and only skips storing the state.
            if (devInfo == null)
            {
                return;
            }
            try
            {
                if (IsCanceled(cts))
                {
                    Finish(devInfo, cb, RetCanceled);
                    return;
                }
                ProtocolHttp.Response res = MakeHttp(devInfo, HTTP_TIMEOUT_MS).Get(CGI_USERAUTH_STATUS);
                KeepCertExpiration(devInfo, res);
                // A 401 is taken as an answer too, and it is read as an administrator already
                // being registered.
                if (res.IsOk || res.StatusCode == 401)
                {
                    // Anything but the exact text "0" for registered counts as registered; only
                    // registered=0 gives Skip.
                    bool registered = res.StatusCode == 401 || Value(ParseKeyValues(res.Text), "registered") != "0";
                    if (devData != null)
                    {
                        devData.UserAuthState = registered ? (int)DevSettingData.UserAuthStateValue.STATE_ERROR : (int)DevSettingData.eUserAuthState.Skip;
                    }
                    // The answered path sets Result and returns without Finish or a callback.
                    // Finish is called here only for a cancel and for a request that got no usable
                    // answer.
                    devInfo.Result = RetOk;
                    return;
                }
                // Any status other than OK or 401, or no connection, ends the device with the
                // converted code, and UserAuthState is left unchanged.
                Finish(devInfo, cb, ToRetCode(res, devInfo.Https));
            }
            catch (Exception ex)
            {
                FinishByException(devInfo, cb, "ThreadResolveUserAuthConfiguration", ex);
            }
        }

        /// <summary>
        /// ユーザー認証設定（管理者の登録）の送信。
        /// Slots as ThreadResolveUserAuthConfiguration. Sends DevSettingData.UserAuth_User and
        /// UserAuth_Password; on success UserAuthState becomes Success. The device is reported with
        /// UserAuthChecked and then ended.
        /// </summary>
        public static void ThreadUserAuthConfiguration(object threadParm)
        {
            TargetDeviceInfo devInfo = Arg<TargetDeviceInfo>(threadParm, 0);
            DelegateCallbackChangedExecuteState cb = Arg<DelegateCallbackChangedExecuteState>(threadParm, 1);
            CancellationTokenSource cts = Arg<CancellationTokenSource>(threadParm, 2);
            DevSettingData devData = Arg<DevSettingData>(threadParm, 3);
            // Both the device and the record are needed, since the form is built from the record.
            if (devInfo == null || devData == null)
            {
                return;
            }
            try
            {
                if (IsCanceled(cts))
                {
                    Finish(devInfo, cb, RetCanceled);
                    return;
                }
                // User and password are sent as a form body that FormBody builds from the
                // name/value pairs.
                ProtocolHttp.Response res = MakeHttp(devInfo, HTTP_TIMEOUT_MS).Post(CGI_USERAUTH_REGISTER, FORM_CONTENT_TYPE,
                    FormBody("user", devData.UserAuth_User, "password", devData.UserAuth_Password), null);
                KeepCertExpiration(devInfo, res);
                int result = ToRetCode(res, devInfo.Https);
                // On failure UserAuthState keeps its earlier value.
                if (IsSuccess(result))
                {
                    devData.UserAuthState = (int)DevSettingData.eUserAuthState.Success;
                }
                // Result is set before Notify, so the devInfo reported as UserAuthChecked already
                // holds it. Finish then ends the device with the same code.
                devInfo.Result = result;
                Notify(devInfo, cb, SystemAdmin.eProgressDeviceStates.UserAuthChecked);
                Finish(devInfo, cb, result);
            }
            catch (Exception ex)
            {
                FinishByException(devInfo, cb, "ThreadUserAuthConfiguration", ex);
            }
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// CGI送信テーブルを順に送る（最初の失敗で止める）
        /// </summary>
        private static int SendCgiTable(ProtocolHttp http, TargetDeviceInfo devInfo, IEnumerable table, CancellationTokenSource cts, StringBuilder log)
        {
            // A null table means nothing to send and counts as success.
            if (table == null)
            {
                return RetOk;
            }
            foreach (object entry in table)
            {
                if (IsCanceled(cts))
                {
                    return RetCanceled;
                }
                // Null entries are passed as null, which SendOneCgi skips as success; other
                // entries are sent as their ToString text. For entries A, B, C where B fails, C is
                // never sent and B's code is returned.
                int ret = SendOneCgi(http, devInfo, entry == null ? null : entry.ToString(), log);
                if (!IsSuccess(ret))
                {
                    return ret;
                }
            }
            return RetOk;
        }

        /// <summary>
        /// 1つのCGI（パスとクエリ）をGETで送り、応答を記録する
        /// </summary>
        private static int SendOneCgi(ProtocolHttp http, TargetDeviceInfo devInfo, string cgi, StringBuilder log)
        {
            // Blank lines cause no request and no log entry.
            if (string.IsNullOrWhiteSpace(cgi))
            {
                return RetOk;
            }
            string path = cgi.Trim();
            ProtocolHttp.Response res = http.Get(path);
            KeepCertExpiration(devInfo, res);
            // Each reply is logged as three lines: the path after "> ", the status code, and the
            // body text.
            log.AppendLine("> " + path);
            log.AppendLine(res.StatusCode.ToString());
            log.AppendLine(res.Text);
            // The scheme for the code is taken from the connection, which ThreadCGIListCgiSend may
            // have set from slot [7].
            return ToRetCode(res, http.Https);
        }

        /// <summary>
        /// 応答記録をファイルに書く（保存先が空なら書かない）
        /// </summary>
        private static void SaveResponseLog(string folder, string fileName, StringBuilder log)
        {
            // Nothing is written when no folder is given or when nothing was logged.
            if (string.IsNullOrEmpty(folder) || log.Length == 0)
            {
                return;
            }
            // The log is written as UTF-8 bytes to folder\fileName through WriteFile.
            WriteFile(Path.Combine(folder, fileName), Encoding.UTF8.GetBytes(log.ToString()));
        }

        /// <summary>
        /// ファイルを本文にしてPOSTする
        /// </summary>
        internal static int PostFile(ProtocolHttp http, string pathAndQuery, string filePath, Action<int> progress)
        {
            // A missing path or file fails with REJECT_ERROR / LOST_FILE before any connection is
            // made.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_REJECT_ERROR, RetValErr.RESPONSE_ERROR_LOST_FILE);
            }
            // The whole file is read into memory and posted as one binary body; progress may be
            // null.
            ProtocolHttp.Response res = http.Post(pathAndQuery, BINARY_CONTENT_TYPE, File.ReadAllBytes(filePath), progress);
            return ToRetCode(res, http.Https);
        }

        #endregion
    }
}
