/*
 * Downloads a firmware package for each target device in parallel, checks its SHA-256 hash,
 * unpacks it beside the download and reports progress and results per device through the base
 * model's callbacks. ProcessStart builds for each device a parameter array holding the device and
 * a WebClientCustom wired to the progress and completion handlers, then runs ProcessWorkerMain on
 * the thread pool. A worker takes a semaphore slot, ends at once when cancellation was requested,
 * and otherwise only starts the asynchronous download; FirmDownloadFileCompleted then finishes the
 * device, counts it and frees the slot. The shared counter _terminatCnt and the lock-guarded
 * _isCallEnd flag let CallbackEndProcess run once, from whichever path counts the last device.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ファームダウンロード
    /// </summary>
    public class FirmDownloadModel : ProcessBaseModel
    {
        /// <summary>
        /// スレッドメソッドパラメータIndex
        /// </summary>
        public enum eParmFirmDownloadProperty
        {
            /// <summary>
            /// Indexes into the array built by MakeMethodParam; Max is its length, 2.
            /// </summary>
            DeviceInfo = 0,
            WebClient,
            Max,
        }

        /// <summary>
        /// ダウンロード保存フォルダ
        /// </summary>
        private string _saveFolder;

        /// <summary>
        /// 処理終了
        /// </summary>
        private int _terminatCnt;

        /// <summary>
        /// Recxファーム名へのUX挿入有無
        /// </summary>
        private bool _isRecFirmNameAddUX;

        /// <summary>
        /// コールバック有無
        /// </summary>
        private bool _isCallEnd;

        /// <summary>
        /// 終了コールバック判定の排他（各機器の完了は別スレッドで届く）
        /// </summary>
        private readonly object _callEndLock = new object();

        /// <summary>
        /// 初期化
        /// </summary>
        public FirmDownloadModel()
        {
            /*
             * メンバー値初期化
             */
            _terminatCnt = 0;
            // True means the end callback is still owed; it is cleared under _callEndLock the
            // first time that callback is made.
            _isCallEnd = true;
            // UX renaming stays off until InitializeFirmDownload enables it.
            _isRecFirmNameAddUX = false;
        }

        /// <summary>
        /// 設定反映
        /// </summary>
        /// <param name="saveFolder"></param>
        public void InitializeFirmDownload(string saveFolder, bool isRecFirmNameAddUX)
        {
            /*
             * ダウンロードフォルダ設定
             */
            _saveFolder = saveFolder;

            // RecxファームにUXが設定されているフラグ
            _isRecFirmNameAddUX = isRecFirmNameAddUX;

        }

        /// <summary>
        /// 処理開始プロセス
        /// </summary>
        public async override void ProcessStart()
        {
            // Declared async void, so the caller gets no task to await; the end of all downloads
            // is signalled only through CallbackEndProcess.
            List<Task> taskList = new List<Task>();

            foreach (TargetDeviceInfo devInfo in _devInfoList)
            {
                // The parameters, and the WebClient inside them, are built on the calling thread
                // before the task starts, so each task gets its own client.
                object[] threadParm = MakeMethodParam(devInfo);

                Task task = Task.Run(() =>
                {
                    return ProcessWorkerMain(devInfo, threadParm);
                });
                taskList.Add(task);
            }

            // 処理終了待ち → イベント登録(非同期で待機)
            await Task.WhenAll(taskList.ToArray());
            // A worker task ends as soon as its download has started, so here the count covers
            // only cancelled devices and downloads already finished; the others reach the end
            // callback from FirmDownloadFileCompleted. With an empty device list the count 0 meets
            // the limit 0 and the end callback runs at once.
            if (_terminatCnt >= _devInfoList.Count)
            {
                lock (_callEndLock)
                {
                    if (_isCallEnd)
                    {
                        _isCallEnd = false;
                        CallbackEndProcess();
                    }
                }
            }
        }

        protected async override Task ProcessWorkerMain(TargetDeviceInfo devInfo, object[] threadParm)
        {
            // スレッドセマフォ
            await _semaphore.WaitAsync();

            if (_cancelTokenSrc != null)
                {
                    if (_cancelTokenSrc.Token.IsCancellationRequested)
                    {
                        /*
                        * 製造元ファーム情報ダウンロード処理情報設定
                        */
                        devInfo.DeviceState = eProgressDeviceStates.OperationEnded;
                        // Progress -1 with OperationEnded is the same failure state the download
                        // error, hash mismatch and corrupt package paths set.
                        devInfo.Quantity = -1;
                        devInfo.Result = DeviceCtrl.MakeDllRetCode(18001, 5059);
                        CallbackChangedExecuteState(devInfo);

                        // A cancelled device is counted here but does not check for the end;
                        // ProcessStart does that once every worker task has returned.
                        Interlocked.Increment(ref _terminatCnt);

                        // スレッドセマフォの解放
                        _semaphore.Release();
                        return;
                    }
                }

            // The download only begins here; the semaphore slot is held until
            // FirmDownloadFileCompleted runs, also for a download that could not start.
            try
            {
                // When starting throws, for example from a malformed FirmwarePath1 in the Uri
                // constructor, the completion handler logs the error, deletes any file, sets the
                // failure state, counts the device and frees the slot.
                ProcessWorker(threadParm);
            }
            catch (Exception ex)
            {
                // 開始できない（アドレス不正など）ダウンロードはエラーとして完了処理へ
                FirmDownloadFileCompleted(threadParm[(int)eParmFirmDownloadProperty.WebClient], new AsyncCompletedEventArgs(ex, false, null));
            }
        }


        protected override void ProcessWorker(Object[] threadParm)
        {
            WebClientCustom webClient = (WebClientCustom)threadParm[(int)eParmFirmDownloadProperty.WebClient];
            // FirmwarePath1 is the source URL and FirmwarePath2 the local target file; the
            // completion handler reads the expected hash from FirmwarePath3.
            Uri downloadUrl = new Uri(webClient.DevInfo.FirmwarePath1);
            webClient.DevInfo.DeviceState = eProgressDeviceStates.Loading;
            webClient.DevInfo.Quantity = 0;
            // FirmUpEnd doubles as the time of the last progress report, so progress within the
            // first 500 ms after the start is not shown.
            webClient.DevInfo.FirmUpEnd = DateTime.Now;
            CallbackChangedExecuteState(webClient.DevInfo);
            // DownloadFileAsync returns once the download has started; progress and completion
            // arrive through the client's events.
            webClient.DownloadFileAsync(downloadUrl, webClient.DevInfo.FirmwarePath2);
        }

        protected override Object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            Object[] paramArray = new Object[(int)eParmFirmDownloadProperty.Max]
            {
                devInfo,
                null,
            };

            // The client carries its device, so the shared handlers find the device from the
            // sender alone.
            WebClientCustom webClient = new WebClientCustom(devInfo);
            webClient.DownloadProgressChanged += FirmDownloadProgressChanged;
            webClient.DownloadFileCompleted += FirmDownloadFileCompleted;

            paramArray[(int)eParmFirmDownloadProperty.WebClient] = webClient;
            
            return paramArray;
        }

        /// <summary>
        /// ファームダウンロード進捗情報
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public void FirmDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ダウンロード進捗情報をUIへ通知
            WebClientCustom webClient = sender as WebClientCustom;
            if (webClient == null)
            {
                return;
            }

            // Progress is reported only when the percentage rises and at least 500 ms have passed
            // since the last report. Example: 10% reported at 0 ms, 20% at 300 ms dropped, 25% at
            // 600 ms reported; the final 100% is set by the completion handler.
            if (webClient.DevInfo.Quantity < e.ProgressPercentage)
            {
                if ((DateTime.Now - webClient.DevInfo.FirmUpEnd).TotalMilliseconds < 500)
                {
                    return;
                }
                webClient.DevInfo.FirmUpEnd = DateTime.Now;

                webClient.DevInfo.Quantity = e.ProgressPercentage;
                CallbackChangedExecuteState(webClient.DevInfo);
            }
        }

        /// <summary>
        /// ファームダウンロード完了情報
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FirmDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                WebClientCustom webClient = sender as WebClientCustom;
                // Returning here still runs the finally block, so the device is counted and the
                // slot released.
                if (webClient == null)
                {
                    return;
                }

                string zipFilePath = webClient.DevInfo.FirmwarePath2;
                // On a transfer error the partial file is removed, the hash check is skipped and
                // the device ends in the failure state.
                if (e.Error != null)
                {
                    AppLogCtrl.LogLevel mode = AppLogCtrl.LogLevel.Error;
                    SharedInstance.AppLog.Write(mode, webClient.DevInfo.ModelName, "", "ファームのダウンロード",
                        MethodBase.GetCurrentMethod().Name, "ファームダウンロードエラー", e.Error.Message, e.Error.HResult.ToString());
                    //ファイルが残っていたら削除する
                    try { File.Delete(zipFilePath); } catch (Exception) { }
                    webClient.DevInfo.Quantity = -1;
                    webClient.DevInfo.DeviceState = eProgressDeviceStates.OperationEnded;
                    webClient.DevInfo.Message = e.Error.Message;
                    webClient.DevInfo.Result = DeviceCtrl.MakeDllRetCode(5006, 28043);
                    CallbackChangedExecuteState(webClient.DevInfo);
                }
                else
                {
                    // FirmwarePath3 must hold the expected SHA-256 as lowercase hex, since the
                    // digest is formatted byte by byte with x2 (0x0A becomes "0a") and compared
                    // case-sensitively. An exception while reading or hashing the file is not
                    // caught in this method, but the finally block still counts the device and
                    // frees the slot.
                    string checkValue = webClient.DevInfo.FirmwarePath3;

                    //ImgageHashValueを取得する
                    SHA256CryptoServiceProvider cryptoServiceProvider = new SHA256CryptoServiceProvider();
                    //ImgageバイトデータをbyteArrayに格納する
                    byte[] imgByteArray = File.ReadAllBytes(zipFilePath);
                    //ハッシュ値を作成する
                    byte[] hashByteArray = cryptoServiceProvider.ComputeHash(imgByteArray);
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < hashByteArray.Length; i++)
                    {
                        sb.AppendFormat("{0:x2}", hashByteArray[i]);
                    }
                    string dlValue = sb.ToString();

                    if (checkValue == dlValue)
                    {
                        //フォルダ名
                        string folderName = Path.Combine(Path.GetDirectoryName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));

                        // The target folder has the file's name without its extension and sits
                        // beside it. Example: a download pkg.zip unpacks into a folder pkg, and
                        // any existing pkg folder is deleted first.
                        try
                        {
                            //同名フォルダ（または前回ダウンロードしたフォルダ）があるなら削除
                            if (System.IO.Directory.Exists(folderName))
                            {
                                System.IO.Directory.Delete(folderName, true);
                            }

                            // DAのHttp返却ファイルはzipなしの可能性あり
                            if (!Path.GetFileName(zipFilePath).Contains(".zip"))
                            {
                                // The check looks for ".zip" anywhere in the name, not only at the
                                // end. A file without it gets ".zip" appended and FirmwarePath2
                                // follows the rename, because extraction reads FirmwarePath2 while
                                // zipFilePath keeps the old name.
                                string updatedFolderName = zipFilePath + ".zip";
                                File.Move(zipFilePath, updatedFolderName);
                                webClient.DevInfo.FirmwarePath2 = updatedFolderName; // 解凍用
                            }

                            System.IO.Compression.ZipFile.ExtractToDirectory(webClient.DevInfo.FirmwarePath2, folderName);

                            // Applies only when UX naming was enabled in InitializeFirmDownload
                            // and the device has IsUxFlg. The last path part is split on '_' and
                            // rebuilt from its first two parts only, with "UX_" between them.
                            // Example: folder A_B becomes AUX_B.
                            if (this._isRecFirmNameAddUX && webClient.DevInfo.IsUxFlg && (folderName.Length > 0))
                            {
                                string[] oldFolderNameArray = folderName.Split('\\');
                                string oldFolderName = oldFolderNameArray[oldFolderNameArray.Length - 1];
                                string[] folderNameArray = oldFolderName.Split('_');

                                if (folderNameArray.Length > 1)
                                {
                                    StringBuilder sbFolderName = new StringBuilder();
                                    sbFolderName.Append(folderNameArray[0]);
                                    sbFolderName.Append("UX_");
                                    sbFolderName.Append(folderNameArray[1]);
                                    string UXFolderName = sbFolderName.ToString();

                                    StringBuilder sbUXFolderPath = new StringBuilder();
                                    sbUXFolderPath.Append(Path.GetDirectoryName(folderName));
                                    sbUXFolderPath.Append("\\");
                                    sbUXFolderPath.Append(UXFolderName);
                                    string UXFolderPath = sbUXFolderPath.ToString();

                                    // REC_Xn_xxx_Vxx としてフォルダ作成
                                    Directory.Move(folderName, UXFolderPath);

                                    StringBuilder sbOldFirmPath = new StringBuilder();
                                    sbOldFirmPath.Append(UXFolderPath);
                                    sbOldFirmPath.Append("\\");
                                    sbOldFirmPath.Append(oldFolderName); // REC_X_xxx_Vxx
                                    string oldFirmPath = sbOldFirmPath.ToString();

                                    // If the package unpacked into a subfolder with the old name,
                                    // that subfolder takes the new name too. Example: AUX_B\A_B
                                    // becomes AUX_B\AUX_B.
                                    if (Directory.Exists(oldFirmPath))
                                    {
                                        StringBuilder sbNewFirmPath = new StringBuilder();
                                        sbNewFirmPath.Append(UXFolderPath);
                                        sbNewFirmPath.Append("\\");
                                        sbNewFirmPath.Append(UXFolderName);
                                        string newFirmPath = sbNewFirmPath.ToString();

                                        // REC_XN_xxx_Vxx フォルダの中が REC_X_xxx_Vxx だったらファーム名変更
                                        Directory.Move(oldFirmPath, newFirmPath);
                                    }

                                }


                            }
                        }
                        catch (Exception)
                        {
                            // ダウンロードしたZIPファイルが正常じゃない
                            webClient.DevInfo.Message = SharedInstance.Wording.GetWord(11150097);
                            // Any failure while deleting, renaming, unpacking or moving folders
                            // ends the device as a corrupt package; the finally block still counts
                            // it.
                            webClient.DevInfo.Result = DeviceCtrl.MakeDllRetCode(5006, 28043);
                            webClient.DevInfo.Quantity = -1;
                            webClient.DevInfo.DeviceState = eProgressDeviceStates.OperationEnded;
                            CallbackChangedExecuteState(webClient.DevInfo);
                            return;
                        }

                        // ダウンロード完了通知
                        webClient.DevInfo.Quantity = 100;
                        // Reached only when unpacking succeeded; a failure ends above with
                        // progress -1.
                        webClient.DevInfo.DeviceState = eProgressDeviceStates.OperationEnded;
                        CallbackChangedExecuteState(webClient.DevInfo);

                    }
                    else
                    {
                        try
                        {
                            // On a hash mismatch the downloaded file is deleted and the device
                            // gets the same message and result code as a corrupt package.
                            File.Delete(zipFilePath);
                        }
                        catch (Exception) { };

                        webClient.DevInfo.Message = SharedInstance.Wording.GetWord(11150097);
                        webClient.DevInfo.Result = DeviceCtrl.MakeDllRetCode(5006, 28043);

                        webClient.DevInfo.Quantity = -1;
                        webClient.DevInfo.DeviceState = eProgressDeviceStates.OperationEnded;
                        CallbackChangedExecuteState(webClient.DevInfo);
                        
                    }
                }
            }
            finally
            {
                // Runs for every outcome, including the early return and uncaught exceptions.
                // Interlocked.Increment returns the new count, so the handler that brings it to
                // the number of devices enters the lock, and _isCallEnd lets only one of this path
                // and ProcessStart call CallbackEndProcess.
                if (Interlocked.Increment(ref _terminatCnt) >= _devInfoList.Count)
                {
                    lock (_callEndLock)
                    {
                        if (_isCallEnd)
                        {
                            _isCallEnd = false;
                            CallbackEndProcess();
                        }
                    }
                }
                // スレッドセマフォの解放
                _semaphore.Release();
            }
        }
    }

    /// <summary>
    /// WEBClientへのユーザー情報取得用インスタンス追加
    /// </summary>
    public class WebClientCustom : WebClient
    {
        /// <summary>
        /// Lets the progress and completion handlers find the device a download belongs to from the
        /// sender.
        /// </summary>
        public TargetDeviceInfo DevInfo { get; set; }

        public WebClientCustom(TargetDeviceInfo devInfo)
        {
            this.DevInfo = devInfo;
        }
    }

}
