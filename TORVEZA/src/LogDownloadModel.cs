using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ログ（機器情報）ダウンロードモデル。
    /// Each device's chosen items (system log, settings, JPEG image, scene file) are fetched by
    /// DeviceCtrl.ThreadLogDownloadSub into the run's DeviceInfo\yyyyMMdd_HHmmss folder, one
    /// subfolder per device. When every device has ended, a result log (tab-separated UTF-16) is
    /// written to the day's WorkLog folder and CallbackEndProcess is raised. ONVIF devices have no
    /// such files and are skipped (reported as skipped, not failed).
    /// </summary>
    public class LogDownloadModel : ProcessBaseModel
    {
        #region 定数

        /// <summary>
        /// スレッドメソッドパラメータIndex（DeviceCtrl.ThreadLogDownloadSub の並び）
        /// </summary>
        private enum eParmLogDownload
        {
            /// <summary>対象機器</summary>
            DeviceInfo = 0,
            /// <summary>出力フォルダ</summary>
            OutputPath,
            /// <summary>設定構造体</summary>
            DevSettingData,
            /// <summary>状態変更通知</summary>
            Callback,
            /// <summary>Pingチェック</summary>
            PingCheck,
            /// <summary>ログ</summary>
            Log,
            /// <summary>設定値</summary>
            Config,
            /// <summary>スナップショット</summary>
            SnapShot,
            /// <summary>シーンファイル</summary>
            Scene,
            /// <summary>キャンセル</summary>
            Cancel,
            /// <summary>バックグラウンド実行</summary>
            Background,
            /// <summary>JPEG 640固定</summary>
            Jpeg640Fixed,
            /// <summary>要素数</summary>
            Max,
        }

        /// <summary>ログファイル名の文言（ファイルのダウンロード）</summary>
        private const int WORD_LOG_NAME = 13150013;

        #endregion

        #region フィールド

        private string _pathDeviceInfo;
        private bool _checkPing;
        private bool _dlLog;
        private bool _dlConfig;
        private bool _dlSnapShot;
        private bool _dlScene;
        private string _pathWorkingLog;
        private string _myIp;
        private Dictionary<int, DevSettingData> _devDataDic;
        private bool _jpeg640Fixed;
        private DateTime _dateStart;
        private DateTime _dateEnd;

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LogDownloadModel()
        {
            _pathDeviceInfo = string.Empty;
            _pathWorkingLog = string.Empty;
            _myIp = string.Empty;
            _checkPing = true;
            _devDataDic = new Dictionary<int, DevSettingData>();
        }

        /// <summary>
        /// 設定反映
        /// </summary>
        /// <param name="pathDeviceInfo">機器情報の出力フォルダ（OutputDir\DeviceInfo\yyyyMMdd_HHmmss）</param>
        /// <param name="pingCheck">Pingチェック</param>
        /// <param name="dlLog">ログを取得する</param>
        /// <param name="dlConfig">設定値を取得する</param>
        /// <param name="dlSnapShot">JPEG画像を取得する</param>
        /// <param name="dlScene">シーンファイルを取得する</param>
        /// <param name="pathWorkingLog">作業ログの出力フォルダ（OutputDir\WorkLog\yyyyMMdd）</param>
        /// <param name="myIp">PCのIPアドレス（作業ログに記録する）</param>
        /// <param name="devDataDic">機器設定</param>
        /// <param name="jpeg640Fixed">JPEG画像を640幅で取得する</param>
        public void InitializeLogDownload(string pathDeviceInfo, bool pingCheck, bool dlLog, bool dlConfig, bool dlSnapShot, bool dlScene, string pathWorkingLog, string myIp, Dictionary<int, DevSettingData> devDataDic, bool jpeg640Fixed)
        {
            _pathDeviceInfo = pathDeviceInfo;
            _checkPing = pingCheck;
            _dlLog = dlLog;
            _dlConfig = dlConfig;
            _dlSnapShot = dlSnapShot;
            _dlScene = dlScene;
            _pathWorkingLog = pathWorkingLog;
            _myIp = myIp ?? string.Empty;
            _devDataDic = devDataDic ?? new Dictionary<int, DevSettingData>();
            _jpeg640Fixed = jpeg640Fixed;
        }

        #endregion

        #region 処理

        /// <summary>
        /// 全機器の取得後、作業ログを書いて終了を通知する
        /// </summary>
        public override async void ProcessStart()
        {
            _dateStart = DateTime.Now;
            List<Task> taskList = new List<Task>();
            foreach (TargetDeviceInfo devInfo in _devInfoList)
            {
                object[] threadParm = MakeMethodParam(devInfo);
                taskList.Add(Task.Run(() => ProcessWorkerMain(devInfo, threadParm)));
            }
            await WaitAllDeviceTasks(taskList);
            _dateEnd = DateTime.Now;

            SaveResultLogFile();
            CallbackEndProcess();
        }

        /// <summary>
        /// 1台分の取得
        /// </summary>
        protected override void ProcessWorker(object[] threadParm)
        {
            DeviceCtrl.ThreadLogDownloadSub(threadParm);
        }

        /// <summary>
        /// スレッド起動用 オブジェクト生成
        /// </summary>
        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            DevSettingData devData;
            if (!_devDataDic.TryGetValue(devInfo.Id, out devData))
            {
                devData = new DevSettingData();
            }
            return new object[(int)eParmLogDownload.Max]
            {
                devInfo,                            // 機器情報
                _pathDeviceInfo,                    // 出力パス
                devData,                            // デバイス設定情報
                this.CallbackChangedExecuteState,   // 処理結果更新処理
                _checkPing,                         // Ping送出可
                _dlLog,                             // ログ
                _dlConfig,                          // 設定値
                _dlSnapShot,                        // スナップショット
                _dlScene,                           // シーンファイル
                _cancelTokenSrc,                    // キャンセル可能オブジェクト
                true,                               // バックグラウンド実行
                _jpeg640Fixed,                      // JPEG 640固定
            };
        }

        /// <summary>
        /// ONVIF機器は取得できるファイルがないためスキップする
        /// </summary>
        protected override bool IsTargetModel(TargetDeviceInfo devInfo)
        {
            if (devInfo.Onvif_ServiceUri == null)
            {
                return true;
            }
            devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.Skip;
            devInfo.Result = DeviceCtrl.MakeDllRetCode(200, (int)DllBaseError.SuccessProcess);
            CallbackChangedExecuteState(devInfo);
            return false;
        }

        #endregion

        #region 作業ログ

        /// <summary>
        /// 作業ログ（タブ区切り UTF-16）を保存する。
        /// The first line holds the start and end time and the PC address, then a header line and
        /// one line per device: IP address, model, MAC address, version, result code, message.
        /// </summary>
        /// <returns>保存できたか</returns>
        private bool SaveResultLogFile()
        {
            string fileName = SharedInstance.Wording.GetWord(WORD_LOG_NAME) + "_" + _dateStart.ToString("yyyyMMdd_HHmmss") + ".log";
            return WorkLogFile.Save(_pathWorkingLog, fileName, WorkLogFile.Times(_dateStart, _dateEnd, _myIp, _pathDeviceInfo),
                new[] { 11130039, 0, 11130042 }, _devInfoList, d => new[] { d.Version, WorkLogFile.ResultCode(d), d.Message }, "ファイルのダウンロード");
        }

        #endregion
    }
}
