/*
 * Sends IEEE 802 related CGI settings to cameras as a ProcessBaseModel worker.
 * InitializeCertificateMngModel stores the ping flag and a dictionary of per-device setting data
 * keyed by device Id. MakeMethodParam looks up each device's entry and packs it with the inherited
 * callback and cancellation source, and ProcessWorker passes that array to
 * DeviceCtrl.ThreadIEEE802CgiSend. IsTargetModel admits only H.265 cameras outside the excluded
 * groups and marks all others NotSupported.
 */
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using AcCommon = Lorvolin.Bus.AdminConsole.AcCommon;
using AcSettingCtrl = Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 証明書管理する、スレッド用クラス
    /// </summary>
    public class CertificateMngModel : ProcessBaseModel
    {
        bool _checkPing;
        /// <summary>
        /// Starts as an empty dictionary so lookups work before initialization;
        /// InitializeCertificateMngModel replaces it with the caller's dictionary object itself, so
        /// later changes made by the caller are seen here.
        /// </summary>
        Dictionary<int, AcSettingCtrl.DevSettingData> _devDataDic;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CertificateMngModel()
        {
            this._checkPing = true;

            this._devDataDic = new Dictionary<int, AcSettingCtrl.DevSettingData>();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="checkPing">Pingチェックを行うか</param>
        /// <param name="camDataDic">カメラ情報のディクショナリ</param>
        public void InitializeCertificateMngModel(bool checkPing,
            Dictionary<int, AcSettingCtrl.DevSettingData> camDataDic)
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
            DeviceCtrl.ThreadIEEE802CgiSend(threadParm);
            return;
        }

        /// <summary>
        /// ProcessWorkerのパラメータ生成
        /// 継承先にて実装
        /// </summary>
        /// <param name="devInfo">処理対象のデバイス情報</param>
        /// <returns>パラメータ</returns>
        protected override object[] MakeMethodParam(AcCommon.TargetDeviceInfo devInfo)
        {
            AcSettingCtrl.DevSettingData settingData;

            // A device whose Id has no entry gets a freshly constructed DevSettingData, so a
            // missing Id still yields a settings object in the third slot.
            if (this._devDataDic.ContainsKey(devInfo.Id))
            {
                settingData = this._devDataDic[devInfo.Id];
            }
            else
            {
                settingData = new AcSettingCtrl.DevSettingData();
            }

            // Twelve positions in a fixed order for ThreadIEEE802CgiSend: device, a new StGetInfo,
            // settings, ping flag, callback, cancellation source, then six null slots.
            var methodParm = new object[]
            {
                devInfo,
                new DeviceCtrl.StGetInfo(),
                settingData,
                this._checkPing,
                this.CallbackChangedExecuteState,
                this._cancelTokenSrc,
                null,
                null,
                null,
                null,
                null,
                null
            };

            return methodParm;
        }

        /// <summary>
        /// 対象の機種かどうか
        /// </summary>
        /// <param name="devInfo"></param>
        /// <returns>対象の機種である場合はtrue</returns>
        protected override bool IsTargetModel(AcCommon.TargetDeviceInfo devInfo)
        {
            // Starts false; only an H.265 camera outside the IsModelCameraValueCam group sets it
            // true, and the AW_UE40CG and AW_UE40CWG test runs afterwards so it overrides that
            // result.
            bool bFlg = false;

            switch (devInfo.DevType)
            {
                case ((int)AcCommon.SystemAdmin.DeviceType.Camera):
                    // カメラ
                    if (AcCommon.DeviceInfoBasic.IsModelH265((AcCommon.SystemAdmin.ModelCamera)devInfo.ModelNo))
                    {
                        // H.265 カメラ

                        //S2液晶シリーズ、NE2は除外する
                        if (!AcCommon.DeviceInfoBasic.IsModelCameraValueCam((AcCommon.SystemAdmin.ModelCamera)devInfo.ModelNo))
                        {
                            bFlg = true;
                        }

                        // Example: an AW_UE40CG that passes the H.265 test is first set true
                        // above, then reset to false here.
                        if((devInfo.ModelNo == (int)AcCommon.SystemAdmin.ModelCamera.AW_UE40CG)
                            || (devInfo.ModelNo == (int)AcCommon.SystemAdmin.ModelCamera.AW_UE40CWG))
                        {
                            //AW-UE40
                            bFlg = false;
                        }
                    }
                    else
                    {
                        bFlg = false;
                    }
                    break;

                default:
                    // 以下のデバイス
                    // ・H.265以外のカメラ
                    // ・マネージャー
                    // ・デコーダ
                    bFlg = false;
                    break;
            }

            // チェック結果で対象外だった場合
            if (bFlg == false)
            {
                // ツリー状態変更

                // 未対応
                devInfo.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.NotSupported;

                //「未サポート機種」
                devInfo.Result = AcRecCamCtrl.DeviceCtrl.MakeDllRetCode((int)AcCommon.OperateResult.RETOPEFAILED, 28049);

                //表示用カラムを更新する
                CallbackChangedExecuteState(devInfo);
                // Unlike the camera status model, the unsupported result code here does not depend
                // on any mode.
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    
}
