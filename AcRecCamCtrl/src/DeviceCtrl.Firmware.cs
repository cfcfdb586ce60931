/*
 * Runs firmware updates and settings-file uploads on worker threads, each of which receives its
 * arguments as an object array of numbered slots. Updating with one firmware file takes two thread
 * calls in order: ThreadUpdateFirmSub posts the file and stores the device's verdict in
 * devInfo.Result, then ThreadConfirmUpdatedFirm polls getinfo until the rebooted device answers,
 * records the new version and either finishes the device or leaves it in progress for the next
 * file. The two steps share state only through devInfo, chiefly Result, the device state set by
 * Notify and the per-file step flags. A failure in the first step is passed on, and the second
 * step then ends the whole sequence. Device replies of the form "result=..." are turned into
 * return codes by FirmReplyToRetCode and UploadReplyToRetCode. ThreadPropUploadSub checks the file
 * locally and posts it inside RunDevice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// ファームウェア更新と設定ファイルのアップロード
    /// </summary>
    public partial class DeviceCtrl
    {
        #region CGIパス

        /// <summary>ファームウェアの送信（POST 本文がファイル。file にファイル名。応答 "result=..."）</summary>
        internal const string CGI_FIRMUP = "/cgi-bin/firmup?file=";

        /// <summary>設定ファイルのアップロード（POST 本文がファイル。応答 "result=..."）</summary>
        internal const string CGI_UPLOAD = "/cgi-bin/upload";

        /// <summary>装置ログの取得（type を続ける）</summary>
        internal const string CGI_LOG = "/cgi-bin/log?type=";

        /// <summary>再起動確認の問い合わせ間隔[ms]</summary>
        private const int REBOOT_POLL_MS = 5000;

        /// <summary>装置が拒否したときのエラークラス</summary>
        private const int CLASS_DEVICE_REJECT = (int)OperateResult.RETOPEFAILED;

        #endregion

        #region ファームウェア更新

        /// <summary>
        /// ファームウェアファイル1つの送信。
        /// Slots: [0]TargetDeviceInfo [1]string firmware file [2]callback [3]bool ping
        /// [4]CancellationTokenSource [5]bool download log. Progress goes to Quantity. On success
        /// the device stays in progress with detail UpgradeApply_WaitReady (or CGIERROR_FIRM_UPDATE
        /// when the device already runs this version) until ThreadConfirmUpdatedFirm. On failure the
        /// device is marked Failed and its confirmation is due at once, so the sequence ends there.
        /// </summary>
        public static void ThreadUpdateFirmSub(object threadParm)
        {
            // Slots are read by position; slot 3 (ping) is read later and slot 5 is not used by
            // this step.
            TargetDeviceInfo devInfo = Arg<TargetDeviceInfo>(threadParm, 0);
            string firmPath = Arg<string>(threadParm, 1);
            DelegateCallbackChangedExecuteState cb = Arg<DelegateCallbackChangedExecuteState>(threadParm, 2);
            CancellationTokenSource cts = Arg<CancellationTokenSource>(threadParm, 4);
            // Without a device there is nothing to report progress on, so the thread simply
            // returns.
            if (devInfo == null)
            {
                return;
            }
            try
            {
                // The version before the update is saved first, so it is kept even when the send
                // fails.
                devInfo.PreVersionLog = devInfo.Version;
                Notify(devInfo, cb, SystemAdmin.eProgressDeviceStates.ProcessStart);
                // Cancellation before any traffic is handled as a failed send, which makes the
                // confirmation step end the sequence with RetCanceled.
                if (IsCanceled(cts))
                {
                    FailFirmSend(devInfo, cb, RetCanceled);
                    return;
                }
                // The ping check runs only when slot 3 is true; a failed ping's own code becomes
                // the device result.
                if (Arg<bool>(threadParm, 3))
                {
                    int ping = PingControl.PingAddress(devInfo.IpAddress, PING_TIMEOUT_MS, 128);
                    if (!IsSuccess(ping))
                    {
                        FailFirmSend(devInfo, cb, ping);
                        return;
                    }
                }
                // A missing firmware file is reported with detail 5017, the same code the device's
                // "nofirm" reply maps to.
                if (string.IsNullOrEmpty(firmPath) || !File.Exists(firmPath))
                {
                    FailFirmSend(devInfo, cb, MakeDllRetCode(CLASS_DEVICE_REJECT, 5017));
                    return;
                }

                // Uses the longer file-send timeout instead of HTTP_TIMEOUT_MS because the whole
                // firmware image goes in one request.
                ProtocolHttp http = MakeHttp(devInfo, TimeoutSendVersionUpFile);
                // Only the escaped file name goes into the query, the whole file is read into
                // memory, and upload progress is passed on through Progress.
                ProtocolHttp.Response res = http.Post(CGI_FIRMUP + Esc(Path.GetFileName(firmPath)), BINARY_CONTENT_TYPE,
                    File.ReadAllBytes(firmPath), p => Progress(devInfo, cb, p));
                KeepCertExpiration(devInfo, res);
                int result = FirmReplyToRetCode(res, devInfo.Https);
                // Rejection codes end the step here, while "ok" and "same" replies carry the OK
                // class and continue.
                if (!IsSuccess(result))
                {
                    FailFirmSend(devInfo, cb, result);
                    return;
                }
                // Result keeps the detail code, which ThreadConfirmUpdatedFirm reads to recognise
                // a same-version reply.
                devInfo.Result = result;
                Notify(devInfo, cb, SystemAdmin.eProgressDeviceStates.ProcessStart);
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into a failed send, so the confirmation step
                // still ends the sequence.
                WriteLog(AppLogCtrl.LogLevel.Error, devInfo, "ThreadUpdateFirmSub", ex.Message, ex.StackTrace);
                FailFirmSend(devInfo, cb, RetException);
            }
        }

        /// <summary>
        /// ファームウェア送信後の再起動と新バージョンの確認。
        /// Slots as ThreadUpdateFirmSub ([1] is ""). Polls getinfo until the device answers or
        /// TimeoutSetup_verup passes, stores the running version in AfterVersion, downloads the
        /// system log to CameraLogPath when [5] is set, and sets RebootOK. The device ends after its
        /// last file (FirmwareLastFile), or at once after a failure; a failed device gets the
        /// remaining file steps marked done so no further file is sent.
        /// </summary>
        public static void ThreadConfirmUpdatedFirm(object threadParm)
        {
            // Uses the same slot layout as ThreadUpdateFirmSub; slot 5 decides whether the system
            // log is downloaded.
            TargetDeviceInfo devInfo = Arg<TargetDeviceInfo>(threadParm, 0);
            DelegateCallbackChangedExecuteState cb = Arg<DelegateCallbackChangedExecuteState>(threadParm, 2);
            CancellationTokenSource cts = Arg<CancellationTokenSource>(threadParm, 4);
            bool isDLLog = Arg<bool>(threadParm, 5);
            if (devInfo == null)
            {
                return;
            }
            try
            {
                // A send that already failed ends the sequence with the result stored by the send
                // step, marking the remaining file steps done.
                if (devInfo.DeviceState == SystemAdmin.eProgressDeviceStates.Failed)
                {
                    EndFirmSequence(devInfo, cb, devInfo.Result);
                    return;
                }

                // Decided from the send step's result: only the "same" reply left
                // CGIERROR_FIRM_UPDATE as its detail.
                bool sameVersion = GetDllErrDetail(devInfo.Result) == (int)DllRetCodeDltail.CGIERROR_FIRM_UPDATE;
                // The deadline is fixed once before polling, so time spent inside GetInfo counts
                // against it.
                DateTime limit = DateTime.Now.AddMilliseconds(TimeoutSetup_verup);
                StGetInfoOutSeg info = null;
                // Cancellation is only noticed between polls, so it can take up to one sleep plus
                // one request timeout to take effect.
                while (!IsCanceled(cts))
                {
                    info = GetInfo(devInfo);
                    // && binds tighter than ||, so the loop stops on a usable answer (not null,
                    // not 401, not 403) or once the deadline has passed; a 401 or 403 reply counts
                    // as not ready yet. If TimeoutSetup_verup were 60000, roughly twelve polls 5 s
                    // apart would be made.
                    if (info != null && !info.unauth && !info.forbidden || DateTime.Now >= limit)
                    {
                        break;
                    }
                    Thread.Sleep(REBOOT_POLL_MS);
                }
                // Checked again because the loop may have ended by cancellation rather than by an
                // answer.
                if (IsCanceled(cts))
                {
                    EndFirmSequence(devInfo, cb, RetCanceled);
                    return;
                }
                // The last poll still had no usable answer when the deadline passed, which is
                // reported as a boot error after reboot.
                if (info == null || info.unauth || info.forbidden)
                {
                    EndFirmSequence(devInfo, cb, MakeDllRetCode(CLASS_DEVICE_REJECT, (int)DllRetCodeDltail.REBOOT_BOOT_ERROR));
                    return;
                }

                devInfo.AfterVersion = info.ver;
                // Upgrade_Starting with the OK class is reported while the log download and final
                // steps still run.
                devInfo.Result = MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, (int)DevErrDetail.Upgrade_Starting);
                devInfo.FirmUpEnd = DateTime.Now;
                Notify(devInfo, cb, SystemAdmin.eProgressDeviceStates.ProcessStart);

                // The log is fetched only when slot 5 is set and a log folder is known; a failed
                // log request is ignored and does not change the result.
                if (isDLLog && !string.IsNullOrEmpty(devInfo.CameraLogPath))
                {
                    ProtocolHttp.Response log = MakeHttp(devInfo, HTTP_TIMEOUT_MS).Get(CGI_LOG + "system");
                    if (log.IsOk)
                    {
                        // The file name is the device key from DeviceFileKey followed by
                        // "_system.log".
                        WriteFile(Path.Combine(devInfo.CameraLogPath, DeviceFileKey(devInfo) + "_system.log"), log.Body);
                    }
                }

                devInfo.RebootOK = true;
                devInfo.FirmUpdate = false;
                // A same-version update is reported with the OK class plus the
                // CGIERROR_FIRM_UPDATE detail, so it stays a success but can still be told apart
                // from a real upgrade.
                int result = sameVersion ? MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, (int)DllRetCodeDltail.CGIERROR_FIRM_UPDATE) : RetOk;
                // Only the last file finishes the device; otherwise it stays in progress with this
                // result so the next file's send can follow.
                if (devInfo.FirmwareLastFile)
                {
                    Finish(devInfo, cb, result);
                }
                else
                {
                    devInfo.Result = result;
                    Notify(devInfo, cb, SystemAdmin.eProgressDeviceStates.ProcessStart);
                }
            }
            catch (Exception ex)
            {
                // An exception here ends the whole sequence, so no further file is sent.
                WriteLog(AppLogCtrl.LogLevel.Error, devInfo, "ThreadConfirmUpdatedFirm", ex.Message, ex.StackTrace);
                EndFirmSequence(devInfo, cb, RetException);
            }
        }

        /// <summary>
        /// ファームウェア送信の失敗：失敗状態にして確認を即時にする
        /// </summary>
        private static void FailFirmSend(TargetDeviceInfo devInfo, DelegateCallbackChangedExecuteState cb, int result)
        {
            // Quantity -1 marks the failure in the progress value, and setting RebootConfirm to
            // now makes the confirmation step due at once.
            devInfo.Result = result;
            devInfo.Quantity = -1;
            devInfo.RebootConfirm = DateTime.Now;
            // Sends the Failed state, which ThreadConfirmUpdatedFirm checks to end the sequence.
            Notify(devInfo, cb, SystemAdmin.eProgressDeviceStates.Failed);
        }

        /// <summary>
        /// 更新の連続処理を終える（残りのファイルは送らない）
        /// </summary>
        private static void EndFirmSequence(TargetDeviceInfo devInfo, DelegateCallbackChangedExecuteState cb, int result)
        {
            // All ten step flags are set through the DeviceInfoBasic view, so the remaining file
            // steps count as done and no further file is sent.
            DeviceInfoBasic basic = devInfo;
            basic.Result1 = basic.Result2 = basic.Result3 = basic.Result4 = basic.Result5 = true;
            basic.Result6 = basic.Result7 = basic.Result8 = basic.Result9 = basic.Result10 = true;
            basic.RebootOK = true;
            basic.FirmUpdate = false;
            Finish(devInfo, cb, result);
        }

        /// <summary>
        /// ファームウェア送信の応答を戻り値にする。
        /// result=ok / same / legacy (5044) / v999_only (5050) / need_v999 (5051) / need_v400 (5052)
        /// / need_v2xx (5054) / unsupported (5056) / nofirm (5017); 401 gives HTTP_STATUS_UNAUTHORIZED.
        /// </summary>
        private static int FirmReplyToRetCode(ProtocolHttp.Response res, bool https)
        {
            // 401 is checked before IsOk so that it gets the dedicated unauthorized detail instead
            // of the general mapping in ToRetCode.
            if (res.StatusCode == 401)
            {
                return MakeDllRetCode(CLASS_DEVICE_REJECT, (int)DllRetCodeDltail.HTTP_STATUS_UNAUTHORIZED);
            }
            if (!res.IsOk)
            {
                return ToRetCode(res, https);
            }
            // "ok" is passed as the fallback, so a successful HTTP reply without a result line
            // counts as an accepted firmware.
            switch (Value(ParseKeyValues(res.Text), "result", "ok"))
            {
                case "ok":
                    return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, (int)DevErrDetail.UpgradeApply_WaitReady);
                case "same":
                    return MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, (int)DllRetCodeDltail.CGIERROR_FIRM_UPDATE);
                case "legacy":
                    return MakeDllRetCode(CLASS_DEVICE_REJECT, 5044);
                case "v999_only":
                    return MakeDllRetCode(CLASS_DEVICE_REJECT, 5050);
                case "need_v999":
                    return MakeDllRetCode(CLASS_DEVICE_REJECT, 5051);
                case "need_v400":
                    return MakeDllRetCode(CLASS_DEVICE_REJECT, 5052);
                case "need_v2xx":
                    return MakeDllRetCode(CLASS_DEVICE_REJECT, 5054);
                case "nofirm":
                    return MakeDllRetCode(CLASS_DEVICE_REJECT, 5017);
                // "unsupported" and any word not listed above all give 5056.
                default:
                    return MakeDllRetCode(CLASS_DEVICE_REJECT, 5056);
            }
        }

        #endregion

        #region 設定ファイルのアップロード

        /// <summary>
        /// 設定ファイル（.pcs / .csv、グループ録画のカテゴリは .grp）のアップロード。
        /// Slots: [0]TargetDeviceInfo [1]DevSettingData [2]int model of the file (-1 any) [3]callback
        /// [4]bool ping [5]string file [6]int category [7]CancellationTokenSource. The file goes by
        /// POST to /cgi-bin/upload?category=n&amp;camtitle=0|1&amp;h264add=0|1&amp;recnetwork=0|1&amp;file=name
        /// (flags from UploadCam); errors carry ModuleDevice.ErrCode details.
        /// </summary>
        public static void ThreadPropUploadSub(object threadParm)
        {
            // These slots are read outside the lambda; the indices 0, 3, 4 and 7 given to
            // RunDevice are the device, callback, ping and cancellation slots, and the lambda's
            // return value is the result code.
            int modelNo = Arg<int>(threadParm, 2);
            string filePath = Arg<string>(threadParm, 5);
            int category = Arg<int>(threadParm, 6);
            RunDevice(threadParm, "ThreadPropUploadSub", 0, 3, 4, 7, (devInfo, cb, cts) =>
            {
                // The extension is lowercased, so ".PCS" is accepted; a null path yields an empty
                // extension and is rejected.
                string ext = Path.GetExtension(filePath ?? string.Empty).ToLowerInvariant();
                // The Group category accepts only ".grp", and every other category accepts only
                // ".pcs" or ".csv"; for example "a.grp" sent with a non-group category is rejected
                // as a bad extension.
                if (category == (int)SystemAdmin.UpFileCategory.Group ? ext != ".grp" : ext != ".pcs" && ext != ".csv")
                {
                    return UploadError(ModuleDevice.ErrCode.LE_DEV_COM_FILE_EXTNAME);
                }
                // A file that is missing after the extension check is reported as a data error.
                if (!File.Exists(filePath))
                {
                    return UploadError(ModuleDevice.ErrCode.LE_DEV_FILE_DATAERR);
                }
                byte[] data = File.ReadAllBytes(filePath);
                // An empty file is rejected as a format error before any request is made.
                if (data.Length == 0)
                {
                    return UploadError(ModuleDevice.ErrCode.LE_DEV_FILE_FORMATERR);
                }
                // modelNo -1 accepts any device model; otherwise it must equal the device's
                // ModelNo.
                if (modelNo >= 0 && devInfo.ModelNo != modelNo)
                {
                    return UploadError(ModuleDevice.ErrCode.LE_DEV_COM_FILE_PROPERTY);
                }

                // A null UploadCam counts as all flags off; for example { true } gives camtitle=1,
                // h264add=0, recnetwork=0.
                bool[] flags = UploadCam ?? new bool[0];
                // Only the file name is escaped; the category goes in as its integer value.
                string query = string.Format("{0}?category={1}&camtitle={2}&h264add={3}&recnetwork={4}&file={5}",
                    CGI_UPLOAD, category, Flag(flags, 0), Flag(flags, 1), Flag(flags, 2), Esc(Path.GetFileName(filePath)));
                ProtocolHttp.Response res = MakeHttp(devInfo, TimeoutSendVersionUpFile).Post(query, BINARY_CONTENT_TYPE, data, p => Progress(devInfo, cb, p));
                // Called for every upload response, including failed ones, before the reply is
                // mapped.
                KeepCertExpiration(devInfo, res);
                return UploadReplyToRetCode(res, devInfo.Https);
            });
        }

        /// <summary>
        /// フラグ配列の値を "0"/"1" にする
        /// </summary>
        private static string Flag(bool[] flags, int index)
        {
            // An index beyond the array end reads as "0", so shorter flag arrays are allowed.
            return index < flags.Length && flags[index] ? "1" : "0";
        }

        /// <summary>
        /// アップロードのエラー戻り値
        /// </summary>
        private static int UploadError(ModuleDevice.ErrCode code)
        {
            // The ErrCode value becomes the detail, paired with the device-reject class.
            return MakeDllRetCode(CLASS_DEVICE_REJECT, (int)code);
        }

        /// <summary>
        /// アップロードの応答を戻り値にする。
        /// result=ok / busy / extname / csvonly / format / data / filemove / unsupported / property
        /// / license / legacy; 401 gives LE_DEV_COM_FTPCONNERR (authentication).
        /// </summary>
        private static int UploadReplyToRetCode(ProtocolHttp.Response res, bool https)
        {
            // An authentication failure is reported with LE_DEV_COM_FTPCONNERR instead of the
            // generic HTTP mapping.
            if (res.StatusCode == 401)
            {
                return UploadError(ModuleDevice.ErrCode.LE_DEV_COM_FTPCONNERR);
            }
            if (!res.IsOk)
            {
                return ToRetCode(res, https);
            }
            // Maps each result word the device can return to the ErrCode reported for it.
            Dictionary<string, ModuleDevice.ErrCode> map = new Dictionary<string, ModuleDevice.ErrCode>
            {
                { "busy", ModuleDevice.ErrCode.LE_DEV_COM_MULTIACCESS },
                { "extname", ModuleDevice.ErrCode.LE_DEV_COM_FILE_EXTNAME },
                { "csvonly", ModuleDevice.ErrCode.LE_DEV_FILE_EXTNAMEERR },
                { "format", ModuleDevice.ErrCode.LE_DEV_FILE_FORMATERR },
                { "data", ModuleDevice.ErrCode.LE_DEV_FILE_DATAERR },
                { "filemove", ModuleDevice.ErrCode.LE_DEV_COM_FILEMOVE },
                { "unsupported", ModuleDevice.ErrCode.LE_DEV_COM_UPLOADFILE },
                { "property", ModuleDevice.ErrCode.LE_DEV_COM_FILE_PROPERTY },
                { "license", ModuleDevice.ErrCode.LE_DEV_COM_IMPROPER_VERSION },
                { "legacy", ModuleDevice.ErrCode.LE_DEV_COM_LEGACY },
            };
            // A successful HTTP reply without a result line is read as "ok".
            string reply = Value(ParseKeyValues(res.Text), "result", "ok");
            ModuleDevice.ErrCode code;
            if (reply == "ok")
            {
                return RetOk;
            }
            // A result word missing from the map gives LE_DEV_COM_UPLOADFILE, the same code as
            // "unsupported".
            return map.TryGetValue(reply, out code) ? UploadError(code) : UploadError(ModuleDevice.ErrCode.LE_DEV_COM_UPLOADFILE);
        }

        #endregion
    }
}
