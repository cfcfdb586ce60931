/*
 * Runs a firmware update for a list of target devices on one background thread. Each device can
 * take up to five firmware files, sent one at a time, and each file is confirmed after a wait.
 * InitializeFirmVerup sets the log paths and the ping and log options. The base class's
 * InitializeBasic must already have supplied the device list, thread count and cancel source
 * before ProcessStart is called. ThreadUpdateFirmware keeps one lane of transfer threads and one
 * of confirm threads, moving each device forward through paired Result flags (odd: transfer
 * started, even: confirmation started). It writes the result log and calls CallbackEndProcess once
 * nothing is pending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ファーム更新処理モデル
    /// </summary>
    public class FirmVerupModel : ProcessBaseModel
    {
        /// <summary>
        /// Timestamped folder under the chosen log folder. It stays empty until InitializeFirmVerup
        /// runs, and each device's CameraLogPath is set to it when that device's first file is
        /// chosen.
        /// </summary>
        private string _logSaveFolder;
        /// <summary>
        /// Full path of the result log inside _logSaveFolder, written by SaveResultLogFile after
        /// the scheduling loop ends.
        /// </summary>
        private string _logSaveFile;
        /// <summary>
        /// Handed to every transfer and confirm thread at index 3 of its parameter array.
        /// </summary>
        private bool _checkPing;
        /// <summary>
        /// Handed to every worker thread at index 5 of its parameter array.
        /// </summary>
        private bool _isDLLog;
        /// <summary>
        /// PC address placed in the first line of the result log.
        /// </summary>
        private string _myIPAddr;
        /// <summary>
        /// Start and end of the whole run; both go into the log's first line through
        /// WorkLogFile.Times.
        /// </summary>
        private DateTime _dateStart;
        private DateTime _dateEnd;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public FirmVerupModel()
        {
            // Ping checking defaults to on, so workers receive true if InitializeFirmVerup is
            // never called.
            _checkPing = true;      //PINGチェックする
            _logSaveFolder = string.Empty;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="logSaveFolder"></param>
        /// <param name="chkBoxPing"></param>
        /// <param name="isDLLog"></param>
        /// <param name="myIPAddr"></param>
        public void InitializeFirmVerup(string logSaveFolder, bool chkBoxPing, bool isDLLog, string myIPAddr)
        {
            // One timestamp feeds both the folder and the file name, so the log file's name ends
            // in the same yyyyMMdd_HHmmss stamp as its folder.
            DateTime dt = DateTime.Now;

            // ログ保存フォルダ作成
            string saveFolder = Path.Combine(logSaveFolder, SharedInstance.Wording.GetWord((int)MessageKeyIDs.ID_13160001) + dt.ToString("_yyyyMMdd_HHmmss"));
            
            // The file name adds its underscore here, while the folder name gets it from the
            // format string; both end in the same stamp.
            string saveFile = SharedInstance.Wording.GetWord((int)MessageKeyIDs.ID_13160001) + "_" + dt.ToString("yyyyMMdd_HHmmss") + ".log";
            _logSaveFolder = saveFolder;
            // Only the paths are fixed here; the folder is created in ThreadUpdateFirmware just
            // before the log is written.
            _logSaveFile = Path.Combine(saveFolder, saveFile);

            // These options are copied into each worker's parameter array, so changing them after
            // ProcessStart affects only threads started later.
            _checkPing = chkBoxPing;
            _isDLLog = isDLLog;
            _myIPAddr = myIPAddr;
        }

        /// <summary>
        /// ファーム更新 バックグラウンド実行準備
        /// </summary>
        public override void ProcessStart()
        {
            // The start time is taken before the scheduling thread exists, so the logged span
            // covers all scheduling and waiting.
            _dateStart = DateTime.Now;

            // 本処理スレッド数の準備
            DeviceCtrl.ExecutiveParallelCount = _processCnt;

            // 更新処理を行うスレッドを開始
            Thread thread = new Thread(this.ThreadUpdateFirmware);
            // ProcessStart returns at once and the base class's task-per-device flow is not used.
            // The thread receives the same list object that _devInfoList refers to, so both names
            // see the same entries and flag changes.
            thread.Start(this._devInfoList);
        }

        /// <summary>
        /// ファーム更新 スレッドスタート
        /// </summary>
        /// <param name="threadParameter"></param>
        protected void ThreadUpdateFirmware(object threadParameter)
        {
            List<TargetDeviceInfo> devInfoList = (List<TargetDeviceInfo>)threadParameter;

            // Number of devices scanned on every pass; the list is not resized during the run.
            int devCount = devInfoList.Count();	// 走査する対象機器数
            // 要求機器が0なら無操作
            if (devCount <= 0)
            {
                // An empty list ends the thread without creating the folder, writing a log or
                // calling CallbackEndProcess.
                return;
            }

            DeviceCtrl deviceCtrl = new DeviceCtrl();

            object[] threadParm;
            // Each array slot is one lane sized by the static ExecutiveParallelCount. For example,
            // with a count of 4, at most four transfer threads and four confirm threads run at the
            // same time.
            Thread[] workerSendFirm = new Thread[DeviceCtrl.ExecutiveParallelCount];
            Thread[] workerConfirm = new Thread[DeviceCtrl.ExecutiveParallelCount];
            int n;
            // confirmEnd stays false while any device still has a confirmation ahead or in
            // progress. After a pass that leaves it true, the loop only waits for the confirm
            // threads to stop.
            bool confirmEnd = false;
            // Polls without sleeping. Each pass starts at most one new transfer and one new
            // confirmation per free lane.
            while (true)
            {
                if (!confirmEnd)
                {
                    ////////////////////////////////////////////////////////
                    // ファーム転送
                    ////////////////////////////////////////////////////////
                    for (int nKeyFirmSend = 0; nKeyFirmSend < DeviceCtrl.ExecutiveParallelCount; ++nKeyFirmSend)
                    {
                        // A lane is free if it was never used or its thread has stopped; a lane
                        // that is still running is left alone on this pass.
                        if ((workerSendFirm[nKeyFirmSend] == null) || (workerSendFirm[nKeyFirmSend].ThreadState == System.Threading.ThreadState.Stopped))
                        {
                            // Scans in list order and takes the first eligible device, so earlier
                            // devices are served first.
                            for (n = 0; n < devCount; n++)
                            {
                                TargetDeviceInfo devInfo = devInfoList[n];
                                // Null entries and devices whose FirmUpdate flag is set are
                                // skipped here; devices with FirmUpdate set are the ones the
                                // confirm scan acts on.
                                if (devInfo == null || ((DeviceInfoBasic)devInfo).FirmUpdate)
                                {
                                    continue;
                                }

                                // Read through _devInfoList (the same list) and passed by ref so
                                // IsMakeFirmVerupTask can set its flags and return the chosen
                                // file.
                                TargetDeviceInfo info = _devInfoList[n];
                                string targetFirm = string.Empty;
                                // Returns false when the device has failed, all five files are
                                // already taken, or the next path in order is empty.
                                if (IsMakeFirmVerupTask(ref info, ref targetFirm)==false)
                                {
                                    continue;
                                }
                                // The confirmation for this transfer may not start until 15
                                // minutes from now. IsMakeConfirmTask compares DateTime.Now with
                                // RebootConfirm.
                                TimeSpan ts = new TimeSpan(0, 15, 0);
                                ((DeviceInfoBasic)info).RebootConfirm = DateTime.Now + ts;
                                // The flags were set before this thread starts, so the next pass
                                // will not pick the same file again.
                                threadParm = MakeMethodParamFirmVerup(info, targetFirm);

                                workerSendFirm[nKeyFirmSend] = new Thread(DeviceCtrl.ThreadUpdateFirmSub);
                                workerSendFirm[nKeyFirmSend].Start(threadParm);
                                // One device per free lane per pass; the next free lane rescans
                                // from the start of the list.
                                break;
                            }
                        }
                    }


                    ////////////////////////////////////////////////////////
                    // 確認
                    ////////////////////////////////////////////////////////
                    confirmEnd = true;
                    // confirmEnd was just set to true. Any device still pending, or any busy
                    // confirm lane, sets it back to false.
                    for (int nConfirm = 0; nConfirm < DeviceCtrl.ExecutiveParallelCount; ++nConfirm)
                    {
                        if ((workerConfirm[nConfirm] == null) || (workerConfirm[nConfirm].ThreadState == System.Threading.ThreadState.Stopped))
                        {
                            for (n = 0; n < devCount; n++)
                            {
                                TargetDeviceInfo info = _devInfoList[n];
                                // IsMakeConfirmTask may clear confirmEnd itself for devices that
                                // are still waiting, even when it returns false.
                                if (IsMakeConfirmTask(ref info, ref confirmEnd) == false)
                                {
                                    continue;
                                }
                                // A confirmation is starting, so the run cannot end on this pass.
                                confirmEnd = false;
                                threadParm = MakeMethodParamConfirmUpdated(info);

                                workerConfirm[nConfirm] = new Thread(DeviceCtrl.ThreadConfirmUpdatedFirm);
                                workerConfirm[nConfirm].Start(threadParm);
                                break;
                            }
                        }
                        else
                        {
                            // A confirm thread still running also keeps the run open.
                            confirmEnd = false;
                        }
                    }
                }
                else
                {
                    // Reached only after a full pass found nothing pending. Only the confirm lanes
                    // are checked before leaving the loop.
                    bool allEnd = true;
                    for (int i = 0; i < DeviceCtrl.ExecutiveParallelCount; i++)
                    {
                        if (workerConfirm[i] != null && workerConfirm[i].ThreadState != System.Threading.ThreadState.Stopped)
                        {
                            allEnd = false;
                            break;
                        }
                    }
                    if (allEnd)
                    {
                        break;
                    }
                }
                
            }
            // The end time is taken after the last confirm thread has stopped.
            _dateEnd = DateTime.Now;

            //作成するフォルダチェック
            if (System.IO.Directory.Exists(_logSaveFolder) == false)
            {
                // The log folder exists only from this point; earlier steps only store its path in
                // CameraLogPath.
                System.IO.Directory.CreateDirectory(_logSaveFolder);
            }

            // 処理後のログ出力。
            SaveResultLogFile();

            // The only place this model calls the end callback, and it comes after the log is
            // saved.
            this.CallbackEndProcess();
        }

        /// <summary>
        /// スレッドファーム更新 
        /// </summary>
        /// <param name="devInfo">ファーム更新対象</param>
        /// <param name="targetFirm">ファーム名</param>
        /// <returns>スレッド起動オブジェクト配列</returns>
        protected object[] MakeMethodParamFirmVerup(TargetDeviceInfo devInfo, string targetFirm)
        {
            // This layout is shared with MakeMethodParamConfirmUpdated, and the workers read it by
            // position: [0] device, [1] firmware file, [2] state callback, [3] ping flag, [4]
            // cancel source, [5] log flag.
            object[] threadParm = new object[6];
            threadParm[0] = devInfo;
            threadParm[1] = targetFirm;
            threadParm[2] = this.CallbackChangedExecuteState;
            threadParm[3] = this._checkPing;
            threadParm[4] = this._cancelTokenSrc;
            threadParm[5] = this._isDLLog;
            return threadParm;
        }

        /// <summary>
        /// スレッド起動用 オブジェクト生成(ファーム更新完了確認)
        /// </summary>
        /// <param name="devInfo">ファーム更新対象</param>
        /// <returns>スレッド起動オブジェクト配列</returns>
        protected object[] MakeMethodParamConfirmUpdated(TargetDeviceInfo devInfo)
        {
            object[] threadParm = new object[6];
            threadParm[0] = devInfo;
            // A confirmation names no file; the other slots match the transfer layout so both
            // workers receive the same shape.
            threadParm[1] = string.Empty;
            threadParm[2] = this.CallbackChangedExecuteState;
            threadParm[3] = this._checkPing;
            threadParm[4] = this._cancelTokenSrc;
            threadParm[5] = this._isDLLog;
            return threadParm;
        }

        /// <summary>
        /// ファーム転送実行有無の判定処理
        /// </summary>
        /// <returns>true: 実行 / false:実行対象外</returns>
        private bool IsMakeFirmVerupTask(ref TargetDeviceInfo devInfo, ref string targetFirm)
        {
            // 失敗済みは処理対象外
            if (devInfo.DeviceState == SystemAdmin.eProgressDeviceStates.Failed)
            {
                // A failed device gets no further transfers, so its remaining Result flags stay
                // unset.
                return false;
            }

            // 工程状態が完了や起動準備完に今は変更しない
            if (((DeviceInfoBasic)devInfo).Result1 == false)
            {
                // The log folder is attached to the device only when its first file is chosen.
                devInfo.CameraLogPath = _logSaveFolder;
                // Paths are taken in order through Result1, 3, 5, 7 and 9, and the first unset
                // flag picks the file. For example, with Result1 set and Result3 unset,
                // FirmwarePath2 is chosen and Result3 is set. An empty chosen path returns false
                // and leaves its flag unset, so later paths are never reached.
                targetFirm = devInfo.FirmwarePath1;
                if (!string.IsNullOrEmpty(targetFirm))
                    ((DeviceInfoBasic)devInfo).Result1 = true;
                else
                    return false;

            }
            else if (((DeviceInfoBasic)devInfo).Result3 == false)
            {
                // Second file, chosen only after the first has been taken.
                targetFirm = devInfo.FirmwarePath2;
                if (!string.IsNullOrEmpty(targetFirm))
                    ((DeviceInfoBasic)devInfo).Result3 = true;
                else
                    return false;

            }
            else if (((DeviceInfoBasic)devInfo).Result5 == false)
            {
                // Third file, chosen only after the first two have been taken.
                targetFirm = devInfo.FirmwarePath3;
                if (!string.IsNullOrEmpty(targetFirm))
                    ((DeviceInfoBasic)devInfo).Result5 = true;
                else
                    return false;
            }
            else if (((DeviceInfoBasic)devInfo).Result7 == false)
            {
                // Fourth file.
                targetFirm = devInfo.FirmwarePath4;
                if (!string.IsNullOrEmpty(targetFirm))
                    ((DeviceInfoBasic)devInfo).Result7 = true;
                else
                    return false;
            }
            else if (((DeviceInfoBasic)devInfo).Result9 == false)
            {
                // Fifth and last possible file.
                targetFirm = devInfo.FirmwarePath5;
                if (!string.IsNullOrEmpty(targetFirm))
                    ((DeviceInfoBasic)devInfo).Result9 = true;
                else
                    return false;
            }
            else
            {
                // All five flags are set, so there is nothing left to transfer.
                return false;
            }

            ((DeviceInfoBasic)devInfo).FirmUpdate = true;
            // Marks a transfer as outstanding: the transfer scan now skips this device and the
            // confirm scan may pick it up.
            return true;
        }

        /// <summary>
        /// スレッドファーム更新 起動有無判定
        /// </summary>
        /// <param name="devInfo">スレッド起動の判定対象</param>
        /// <param name="confirmEnd"></param>
        /// <returns>true: 起動対象 / false:非対象</returns>
        private bool IsMakeConfirmTask(ref TargetDeviceInfo devInfo, ref bool confirmEnd)
        {
            // With FirmUpdate unset, this only checks whether the last non-empty path has been
            // confirmed, looking from FirmwarePath5 down. For example, if paths 1 to 3 are set,
            // Result6 unset keeps the run open.
            if (((DeviceInfoBasic)devInfo).FirmUpdate == false)
            {
                // 最終ファイルの確認が未完了なら完了待機を継続
                if (devInfo.FirmwarePath5 != "")
                {
                    if (((DeviceInfoBasic)devInfo).Result10 == false)
                        confirmEnd = false;
                }
                else if (devInfo.FirmwarePath4 != "")
                {
                    if (((DeviceInfoBasic)devInfo).Result8 == false)
                        confirmEnd = false;
                }
                else if (devInfo.FirmwarePath3 != "")
                {
                    if (((DeviceInfoBasic)devInfo).Result6 == false)
                        confirmEnd = false;
                }
                else if (devInfo.FirmwarePath2 != "")
                {
                    if (((DeviceInfoBasic)devInfo).Result4 == false)
                        confirmEnd = false;
                }
                else if (devInfo.FirmwarePath1 != "")
                {
                    if (((DeviceInfoBasic)devInfo).Result2 == false)
                        confirmEnd = false;
                }

                // Always false on this branch; a confirmation is started only while FirmUpdate is
                // set.
                return false;
            }

            //確認時間に達していない場合は無視
            if (((DeviceInfoBasic)devInfo).RebootConfirm <= DateTime.MinValue)
            {
                // A RebootConfirm at or below MinValue means no transfer deadline was set. Such a
                // device neither starts a confirmation nor holds the run open.
                return false;
            }
            if (DateTime.Now < ((DeviceInfoBasic)devInfo).RebootConfirm)
            {
                // The 15-minute wait has not passed, so the run stays open and no confirmation
                // starts yet.
                confirmEnd = false;
                return false;
            }
            // Counts the non-empty paths to decide which confirmation is the last. For example,
            // with paths 1 and 2 set, fileCount is 2, so the step that sets Result4 also sets
            // FirmwareLastFile.
            int fileCount = 0;
            if (devInfo.FirmwarePath1.Length > 0)
            {
                ++fileCount;
            }
            if (devInfo.FirmwarePath2.Length > 0)
            {
                ++fileCount;
            }
            if (devInfo.FirmwarePath3.Length > 0)
            {
                ++fileCount;
            }
            if (devInfo.FirmwarePath4.Length > 0)
            {
                ++fileCount;
            }
            if (devInfo.FirmwarePath5.Length > 0)
            {
                ++fileCount;
            }

            // Pairs are checked in order, and the first sent-but-unconfirmed pair gets its
            // confirmation. RebootOK is cleared before the confirm thread starts.
            if (((DeviceInfoBasic)devInfo).Result1 && !((DeviceInfoBasic)devInfo).Result2)
            {
                ((DeviceInfoBasic)devInfo).Result2 = true;
                ((DeviceInfoBasic)devInfo).RebootOK = false;

                // A single configured file makes this first confirmation the last one.
                if (fileCount == 1)
                    devInfo.FirmwareLastFile = true;
            }
            else if (((DeviceInfoBasic)devInfo).Result3 && !((DeviceInfoBasic)devInfo).Result4)
            {
                ((DeviceInfoBasic)devInfo).Result4 = true;
                ((DeviceInfoBasic)devInfo).RebootOK = false;
                // Two files: the second confirmation is the last.
                if (fileCount == 2)
                    devInfo.FirmwareLastFile = true;
            }
            else if (((DeviceInfoBasic)devInfo).Result5 && !((DeviceInfoBasic)devInfo).Result6)
            {
                ((DeviceInfoBasic)devInfo).Result6 = true;
                ((DeviceInfoBasic)devInfo).RebootOK = false;
                // Three files: the third confirmation is the last.
                if (fileCount == 3)
                    devInfo.FirmwareLastFile = true;
            }
            else if (((DeviceInfoBasic)devInfo).Result7 && !((DeviceInfoBasic)devInfo).Result8)
            {
                ((DeviceInfoBasic)devInfo).Result8 = true;
                ((DeviceInfoBasic)devInfo).RebootOK = false;
                // Four files: the fourth confirmation is the last.
                if (fileCount == 4)
                    devInfo.FirmwareLastFile = true;
            }
            else if (((DeviceInfoBasic)devInfo).Result9 && !((DeviceInfoBasic)devInfo).Result10)
            {
                ((DeviceInfoBasic)devInfo).Result10 = true;
                ((DeviceInfoBasic)devInfo).RebootOK = false;
                // Five files: the fifth confirmation is the last.
                if (fileCount == 5)
                    devInfo.FirmwareLastFile = true;
            }
            else
            {
                // Every started transfer already has a confirmation, so only a missing RebootOK
                // keeps the run open.
                if (!((DeviceInfoBasic)devInfo).RebootOK)
                    confirmEnd = false;

                return false;
            }

            // The caller builds the confirm parameters and starts
            // DeviceCtrl.ThreadConfirmUpdatedFirm for this device.
            return true;
        }

        /// <summary>エラーメッセージ種類。</summary>
        private enum eErrMsg
        {
            /// <summary>
            /// Each member's value is a message resource key, cast to int and passed to
            /// Wording.GetWord. Members share values with MessageKeyIDs and have no numbering of
            /// their own.
            /// </summary>
            Dummy = 0,
			// リソースからメッセージを表示する MessageKeyIDs/MessageKeyIDs.csと一致させ、管理する。
            lblTitleError                            = (int)MessageKeyIDs.ID_11130050,                // エラー
            lblTitleConfirm                          = (int)MessageKeyIDs.ID_11130047,                // 確認
            lblTitleDuplicateError                   = (int)MessageKeyIDs.ID_11130052,                // 重複エラー

            msgErrFailByIPduplication                = (int)MessageKeyIDs.ID_11150060,                // IPアドレス重複
            msgErrFileFormatMismatch                 = (int)MessageKeyIDs.ID_11150061,                // ファイルフォーマット不一致
            msgErrUnsupportedModel                   = (int)MessageKeyIDs.ID_11150007,                // 未サポート機器
            msgErrInvalidFileExt                     = (int)MessageKeyIDs.ID_11150062,                // ファイル拡張子不正
            msgErrFilePathMultibyte                  = (int)MessageKeyIDs.ID_11150063,                // ファイルパスマルチバイト
            msgErrSaveLogFile                        = (int)MessageKeyIDs.ID_11150064,                // ログファイル保存エラー
            msgErrFailOpenFile                       = (int)MessageKeyIDs.ID_11150065,                // ファイルオープンエラー
            msgErrLoadDevInfoFile                    = (int)MessageKeyIDs.ID_11150066,                // 機器情報ファイル読み込みエラー
            msgErrSaveDevInfoFile                    = (int)MessageKeyIDs.ID_11150067,                // 機器情報ファイル保存エラー

            msgErrConnectionWithCode                 = (int)MessageKeyIDs.ID_11150068,                // 接続タイムアウト#code

            msgErrAuthorization                      = (int)MessageKeyIDs.ID_11150006,                // IDまたはパスワードが不正です
            msgErrSameFirmVersion                    = (int)MessageKeyIDs.ID_11150069,                // 未更新：設定と同じファームウェアバージョン
            msgErrFWverUpDevice                      = (int)MessageKeyIDs.ID_11150070,                // バージョンアップ非対象機器です
            msgErrNoIPAddrInRange                    = (int)MessageKeyIDs.ID_11150071,                // 指定範囲内にIPアドレスが存在しません
            msgConfirmClearSelectedValue             = (int)MessageKeyIDs.ID_11150072,                // 設定値をクリアしますか？
            msgErrVerupExtUnitNotSupport             = (int)MessageKeyIDs.ID_11150073,                // バージョンアップ非対象機器がExtUnit接続されています

            msgErrFirmwareNotFound                   = (int)MessageKeyIDs.ID_11150074,                // ファームウェア未検出
            msgErrGetDeviceSettings                  = (int)MessageKeyIDs.ID_11150075,                // 機器設定値取得エラー
            msgErrDeviceNotSupported                 = (int)MessageKeyIDs.ID_11150076,                // サポートしていない機器です
            msgErrFailDetectDevice                   = (int)MessageKeyIDs.ID_11150077,                // 機器検出に失敗
            msgErrIPAddressOverlap                   = (int)MessageKeyIDs.ID_11150078,                // IPアドレスが重複
            msgErrIPAddrOverlapPC                    = (int)MessageKeyIDs.ID_11150079,                // 装置のIPアドレスが重複しています。
            msgErrInitDevToUncheck                   = (int)MessageKeyIDs.ID_11150080,                // 未確定：初期化のため次回更新時にチェックを外してください
            msgErrDetectFailByOtherApp               = (int)MessageKeyIDs.ID_11150081,                // 機器検出に失敗しました（他のアプリが使用中です）
            msgErrForLegacyModel                     = (int)MessageKeyIDs.ID_11150082,                // バージョン変更はレガシーモデルには設定できません
            msgErrSaveConfig                         = (int)MessageKeyIDs.ID_11150083,                // 設定情報の保存に失敗しました
            msgErrV9_99NotApplicable                 = (int)MessageKeyIDs.ID_11150084,                // 設定ファイルが最終バージョン（V9.99）用のため当該画面ではレガシーモデルをスキャンできません
            msgErrToApplyV9_99AtFirst                = (int)MessageKeyIDs.ID_11150085,                // 最新バージョン（V9.99）を先に適用してください
            msgErrToApplyV4_00AtFirst                = (int)MessageKeyIDs.ID_11150086,                // 設定ファイルはバージョン（V9.99）が通過する以前のモデル用のため、バージョン（V4.00）を先に適用してください
            msgErrToApplyV2_xxAtFirst                = (int)MessageKeyIDs.ID_11150087,                // 設定ファイルはバージョン（V9.99とV4.00）が通過する以前のモデル用のため、バージョン（V2.xx）を先に適用してください
            msgErrUnsuppotedOrUnauthorized           = (int)MessageKeyIDs.ID_11150088,                // 認証情報無しまたは対応していない機器です。
            msgErrPTZDriverFirmUpBootError           = (int)MessageKeyIDs.ID_11150089,                // PTZドライバの切替を行いましたが、復帰不能となりました。
        }



        /// <summary>
        /// エラーコードを表示用エラーメッセージに変換する
        /// </summary>
        /// <param name="nErrorCode">エラーコード</param>
        /// <returns>エラーメッセージ</returns>
        public string ChangeErrorText(int nErrorCode)
        {
            // An empty result means there is nothing to display.
            string errText = string.Empty;

            // 機器操作の処理結果判定
            if (ReturnValue.IsErrorClass(ModuleTypes.AcRecCamCtrl, DeviceCtrl.GetDllErrClass(nErrorCode)))
            {
                // The detail part of the code picks the text, but only after the success or
                // failure split. The same detail therefore reads differently on each side.
                int judgeCode = DeviceCtrl.GetDllErrDetail(nErrorCode);

                // A success can still carry text: when the device reports the same firmware
                // version, the message says the firmware was not updated.
                if (DeviceCtrl.IsSuccess(nErrorCode))
                {	// 処理成功時

                    // 同じファームウェアバージョン
                    if ((int)DllRetCodeDltail.CGIERROR_FIRM_UPDATE == judgeCode)
                    {
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrSameFirmVersion));                     // 未更新：設定と同じファームウェアバージョン
                    }
                    else
                    {
                        // Any other success detail shows no message.
                        errText = string.Empty;             // 処理成功時、上記以外はエラー内容無し
                    }
                }
                else
                {	// 処理失敗時

                    // 認証エラー
                    if ((int)DllRetCodeDltail.HTTP_STATUS_UNAUTHORIZED == judgeCode)
                    {
                        // Failure details are matched one by one; named constants and bare numbers
                        // are each tied to exactly one message.
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrAuthorization));                       // IDまたはパスワードが不正です
                    }
                    // JPEG画像取得エラー
                    else if ((int)DllRetCodeDltail.JPEG_GET_FAIL == judgeCode)
                    {
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrDeviceNotSupported));                  // サポートしていない機器です
                    }
                    else if (5044 == judgeCode)
                    {
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrForLegacyModel));                      // バージョン変更はレガシーモデルには設定できません
                    }
                    else if (5050 == judgeCode)
                    {
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrV9_99NotApplicable));                  // 最終バージョン（V9.99）用のためレガシーモデル不可
                    }
                    else if (5051 == judgeCode)
                    {
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrToApplyV9_99AtFirst));                 // 最新バージョン（V9.99）を先に適用
                    }
                    else if (5052 == judgeCode)
                    {
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrToApplyV4_00AtFirst));                 // バージョン（V4.00）を先に適用
                    }
                    else if (5054 == judgeCode)
                    {
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrToApplyV2_xxAtFirst));                 // バージョン（V2.xx）を先に適用
                    }
                    else if (5056 == judgeCode)
                    {
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrUnsuppotedOrUnauthorized));            // 認証情報無しまたは対応していない機器です。
                    }
                    else if ((int)DllRetCodeDltail.REBOOT_BOOT_ERROR == judgeCode)
                    {
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrPTZDriverFirmUpBootError));           // PTZドライバの切替を行いましたが、復帰不能となりました。
                    }
                    // ファームウェア未検出
                    else if (5017 == judgeCode || 5007 == judgeCode)
                    {
                        // Two different bare detail codes share the firmware-not-found message.
                        errText = SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrFirmwareNotFound));                    // ファームウェア未検出
                    }
                    else
                    {	// その他は一律で通信エラー
                        // Any other failure detail shows the connection message with the whole
                        // nErrorCode formatted into it, not just the detail.
                        errText = string.Format(SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrConnectionWithCode)), nErrorCode);	// 接続タイムアウト#code
                    }
                }
            }
            else if (ReturnValue.IsErrorClass(ModuleTypes.AcFileIO, AcFileIO.FileCtrl.GetDllErrClass(nErrorCode)))
            {
                // Codes from the file I/O module only split into success and failure; there are no
                // per-detail texts.
                if (AcFileIO.FileCtrl.IsSuccess(nErrorCode))
                {	// 処理成功時
                    errText = string.Empty;             // 処理成功時、エラー無し
                }
                else
                {	// 処理失敗時
                    errText = string.Format(SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrConnectionWithCode)), nErrorCode);	// 接続タイムアウト#code
                }
            }
            else
            {
                // エラーコード不明
                errText = string.Format(SharedInstance.Wording.GetWord((int)(eErrMsg.msgErrConnectionWithCode)), nErrorCode);	// 接続タイムアウト#code
            }
            // Codes from any other module also fall back to the connection message above.
            return errText;
        }
        /// <summary>
        /// 結果をログファイルに保存する（タブ区切り UTF-16）。
        /// The first line holds the start and end time and the PC address, then a header line and
        /// one line per device.
        /// </summary>
        /// <returns>保存結果(TRUE=成功,FALSE=失敗)</returns>
        private bool SaveResultLogFile()
        {
            // Writes the log into the folder and name taken from _logSaveFile. The three numbers
            // are header word keys, and each device adds its Version, AfterVersion and Message
            // columns. ThreadUpdateFirmware ignores the returned bool.
            return WorkLogFile.Save(Path.GetDirectoryName(_logSaveFile), Path.GetFileName(_logSaveFile), WorkLogFile.Times(_dateStart, _dateEnd, _myIPAddr),
                new[] { 11130039, 11130026, 11130042 }, _devInfoList, d => new[] { d.Version, d.AfterVersion, d.Message }, string.Empty);
        }
    }
}
