/*
 * Collects extension software information from devices as a ProcessBaseModel worker:
 * InitializeExtensionSoftwareModel stores the ping flag and per-device setting data,
 * MakeMethodParam builds each device's argument array, and ProcessWorker passes it to
 * DeviceCtrl.ThreadExtensionApiInfo.
 */
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using AcCommon = Lorvolin.Bus.AdminConsole.AcCommon;
using AcSettingCtrl = Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張ソフトウェアの情報取得を行うクラス
    /// </summary>
    public class ExtensionSoftwareModel : ProcessBaseModel
    {
        bool _checkPing;
        /// <summary>
        /// The constructor leaves this null and the ping flag false, so
        /// InitializeExtensionSoftwareModel must run before MakeMethodParam, whose ContainsKey call
        /// needs a dictionary.
        /// </summary>
        private Dictionary<int, DevSettingData> _devDataDic;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtensionSoftwareModel()
        {

        }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="checkPing"></param>
        /// <param name="camDataDic"></param>
        public void InitializeExtensionSoftwareModel(bool checkPing, Dictionary<int, DevSettingData> camDataDic)
        {
            this._checkPing = checkPing;
            this._devDataDic = camDataDic;
        }

        /// <summary>
        /// 処理本体。
        /// 継承先にて実装
        /// </summary>
        /// <param name="threadParm"></param>
        protected override void ProcessWorker(object[] threadParm)
        {
            DeviceCtrl.ThreadExtensionApiInfo(threadParm);
        }

        /// <summary>
        /// ProcessWorkerのパラメータ生成
        /// </summary>
        /// <param name="devInfo">処理対象のデバイス情報</param>
        /// <returns>パラメータ</returns>
        protected override object[] MakeMethodParam(AcCommon.TargetDeviceInfo devInfo)
        {
            DevSettingData settingData;

            // Devices without an entry get a new DevSettingData.
            if (this._devDataDic.ContainsKey(devInfo.Id))
            {
                settingData = this._devDataDic[devInfo.Id];
            }
            else
            {
                settingData = new DevSettingData();
            }

            // The order differs from the certificate model: settings come before the callback and
            // ping flag, five elements in all, matching what ThreadExtensionApiInfo receives.
            var methodParm = new object[]
            {
                devInfo,
                settingData,
                this.CallbackChangedExecuteState,
                this._checkPing,
                this._cancelTokenSrc
            };
            return methodParm;
        }
    }
}
