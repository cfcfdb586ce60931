using System.Collections.Generic;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 初期化設定（メンテナンスモード）モデル。
    /// MainModel.SetMaintenanceMode has already put the maintenance commands of the chosen mode into
    /// each device's DevSettingData.CgiSendTable; this model sends them through
    /// DeviceCtrl.ThreadNormalCgiSend, one device per worker. The state callback runs
    /// MainModel.AfterMaintenanceMode, which clears the mode flag of devices that succeeded.
    /// </summary>
    public class InitializeSettingModel : ProcessBaseModel
    {
        #region フィールド

        private bool _checkPing;
        private Dictionary<int, DevSettingData> _devDataDic;
        private string _savePath;

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InitializeSettingModel()
        {
            _checkPing = true;
            _devDataDic = new Dictionary<int, DevSettingData>();
            _savePath = string.Empty;
        }

        /// <summary>
        /// 設定反映
        /// </summary>
        /// <param name="pingCheck">Pingチェック</param>
        /// <param name="devDataDic">機器設定（メンテナンスCGIを持つ。同じインスタンスを使う）</param>
        /// <param name="savePath">応答の保存先（空なら保存しない）</param>
        public void InitializeInitializeSettingModel(bool pingCheck, Dictionary<int, DevSettingData> devDataDic, string savePath)
        {
            _checkPing = pingCheck;
            _devDataDic = devDataDic ?? new Dictionary<int, DevSettingData>();
            _savePath = savePath ?? string.Empty;
        }

        #endregion

        #region 処理

        /// <summary>
        /// メンテナンスCGIの送信
        /// </summary>
        protected override void ProcessWorker(object[] threadParm)
        {
            DeviceCtrl.ThreadNormalCgiSend(threadParm);
        }

        /// <summary>
        /// スレッド起動用 オブジェクト生成（DeviceCtrl.ThreadNormalCgiSend の12要素）
        /// </summary>
        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            DevSettingData setData;
            if (!_devDataDic.TryGetValue(devInfo.Id, out setData))
            {
                setData = null;
            }
            return new object[] {
                devInfo,                            // [0]対象機器
                new DeviceCtrl.StGetInfo(),         // [1]機器情報取得構造体
                setData,                            // [2]設定構造体
                this._checkPing,                    // [3]PINGチェック
                this.CallbackChangedExecuteState,   // [4]実行状態変更時のコールバック関数
                this._cancelTokenSrc,               // [5]キャンセルトークン
                this._savePath,                     // [6]応答の保存先
                null,                               // [7]--
                null,                               // [8]--
                null,                               // [9]--
                null,                               // [10]--
                null                                // [11]--
            };
        }

        /// <summary>
        /// 対象の判定：設定がない機器とONVIF機器は対象外（失敗として通知）
        /// </summary>
        protected override bool IsTargetModel(TargetDeviceInfo devInfo)
        {
            if (_devDataDic.ContainsKey(devInfo.Id) && devInfo.Onvif_ServiceUri == null)
            {
                return true;
            }
            devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.Failed;
            devInfo.Result = DeviceCtrl.MakeDllRetCode(5005, (int)DllRetCodeDltail.COMMAND_NO_TARGET);
            this.CallbackChangedExecuteState(devInfo);
            return false;
        }

        #endregion
    }
}
