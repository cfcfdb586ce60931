/*
 * Sends simple settings to each device through the base class's task-per-device flow.
 * InitializeSetDataRequestModel stores the ping flag, the settings keyed by device Id and a
 * timestamped save folder. MakeMethodParam packs these into a 12-slot array per device.
 * IsTargetModel rejects unsupported devices and reports them as Failed. ProcessWorker sends
 * through DeviceCtrl for ordinary devices and through an OnvifDeviceCtrl for devices of type
 * SETDATA_ONVIF.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 簡易設定要求モデル
    /// </summary>
    public class SetDataRequestModel : ProcessBaseModel
    {
        // コールバック関数
        /// <summary>ONVIFバインディング。</summary>
        public DelegateCallbackOnvifBinding CallbackOnvifBinding { get; set; }

        /// <summary>
        /// Handed to the senders at index 3 of each parameter array.
        /// </summary>
        private bool _checkPing;
        /// <summary>
        /// Keyed by DeviceInfoBasic.Id; a device with no entry gets a new, empty DevSettingData in
        /// MakeMethodParam.
        /// </summary>
        Dictionary<int, DevSettingData> _devDataDic;
        private string _savePath;

        public SetDataRequestModel()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="checkPing"></param>
        /// <param name="camDataDic"></param>
        /// <param name="savePath"></param>
        public void InitializeSetDataRequestModel(bool checkPing, Dictionary<int, DevSettingData> camDataDic, string savePath)
        {
            _checkPing = checkPing;
            _devDataDic = camDataDic;
            DateTime dt = DateTime.Now;
            // Only the folder path is built here, from a word plus a _yyyyMMdd_HHmmss stamp; it
            // reaches the senders at index 6.
            _savePath = Path.Combine(savePath, SharedInstance.Wording.GetWord((int)MessageKeyIDs.ID_11130013) + dt.ToString("_yyyyMMdd_HHmmss"));
        }

        /// <summary>
        /// ONVIF機器とそれ以外で設定送信処理を分岐して実行する
        /// </summary>
        /// <param name="threadParm"></param>
        protected override void ProcessWorker(object[] threadParm)
        {
            TargetDeviceInfo devInfo = null;
            bool isOnvif = false;
            // With a null array, isOnvif stays false and the null array is passed on to
            // DeviceCtrl.ThreadSetDataCgiSend.
            if (threadParm != null)
            {
                devInfo = (TargetDeviceInfo)threadParm[0];
                if (((DeviceInfoBasic)devInfo).DevType == (int)eTargetDevType.SETDATA_ONVIF)
                {
                    isOnvif = true;
                }
            }

            if (isOnvif == false)
            {
                DeviceCtrl.ThreadSetDataCgiSend(threadParm);
            }
            else
            {
                // The ONVIF branch reports Executing itself before sending.
                devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.Executing;
                this.CallbackChangedExecuteState(devInfo);

                DevSettingData devSettingData = (DevSettingData)threadParm[2];
                // The OnvifDeviceCtrl lives on the settings object. It is created on first use and
                // stored back, so later sends with the same settings reuse it.
                OnvifDeviceCtrl onvifDev = (OnvifDeviceCtrl)devSettingData.OnvifDeviceCtrl;
                if (onvifDev == null)
                {
                    onvifDev = new OnvifDeviceCtrl();
                    devSettingData.OnvifDeviceCtrl = onvifDev;
                }
                // Progress from the ONVIF sender is passed through UpdateIconStatusDisplayCallBack
                // to CallbackChangedExecuteState.
                onvifDev.CallbackPointer += UpdateIconStatusDisplayCallBack;
                onvifDev.ThreadSetDataSend(threadParm);
            }
        }

        /// <summary>
        /// 呼出し元へ通知する関数
        /// </summary>
        /// <param name="devInfo"></param>
        public void UpdateIconStatusDisplayCallBack(TargetDeviceInfo devInfo)
        {
            // Null notifications are dropped instead of being passed to the callback.
            if (devInfo != null)
            {
                this.CallbackChangedExecuteState(devInfo);
            }
        }

        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            DevSettingData setData;
            // A device whose Id has no entry is sent a default settings object.
            if (_devDataDic.ContainsKey(((DeviceInfoBasic)devInfo).Id) == true)
            {
                setData = _devDataDic[((DeviceInfoBasic)devInfo).Id];
            }
            else
            {
                setData = new DevSettingData();
            }

            // Slot order is fixed and read by position: device, info struct, settings, ping flag,
            // state callback, cancel source and save folder, followed by five null slots, 12 in
            // all.
            DeviceCtrl.StGetInfo StGetInfo = new DeviceCtrl.StGetInfo();

            // スレッド起動用 オブジェクト生成
            return new object[] {
                devInfo,                        // [0]対象機器
		        StGetInfo,           		    // [1]機器情報取得構造体
		        setData,                        // [2]設定構造体
		        this._checkPing,                // [3]PINGチェック
                this.CallbackChangedExecuteState,   // [4]実行状態変更時のコールバック関数
		        this._cancelTokenSrc,				// [5]キャンセルトークン
		        this._savePath,	              	    // [6]一時保存領域
		        null,                        	    // [7]--
                null,								// [8]--
		        null,							    // [9]--
		        null,								// [10]--
		        null								// [11]--
            };
        }

        /// <summary>
        /// 対象モデルの判定
        /// </summary>
        /// <param name="devInfo"></param>
        /// <returns>true ターゲットに登録</returns>
        protected override bool IsTargetModel(TargetDeviceInfo devInfo)
        {
            // A rejection is reported here so that ProcessWorkerMain can simply return.
            bool isTargetModel = IsSetDataTargetModel(devInfo);
            if (isTargetModel == false)
            {
                // コールバックメッセージをセットして終了
                if (((DeviceInfoBasic)devInfo).ModelNo == 193 || ((DeviceInfoBasic)devInfo).ModelNo == 145)
                {
                    // Model numbers 193 and 145 fail with the ONVIF_NO_TARGET_EXTENSION detail,
                    // and other rejected devices with COMMAND_NO_TARGET. Both use module code 5005
                    // and are reported through the callback.
                    devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.Failed;
                    ((DeviceInfoBasic)devInfo).Result = DeviceCtrl.MakeDllRetCode(
                        5005,
                        (int)DllRetCodeDltail.ONVIF_NO_TARGET_EXTENSION);
                    this.CallbackChangedExecuteState(devInfo);
                }
                else
                {
                    devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.Failed;
                    ((DeviceInfoBasic)devInfo).Result = DeviceCtrl.MakeDllRetCode(
                        5005,
                        (int)DllRetCodeDltail.COMMAND_NO_TARGET);
                    this.CallbackChangedExecuteState(devInfo);
                }
            };
            // False keeps ProcessWorker from running for this device.
            return isTargetModel;
        }

        /// <summary>
        /// 対象モデルの判定
        /// </summary>
        /// <param name="devInfo"></param>
        /// <returns></returns>
        public bool IsSetDataTargetModel(TargetDeviceInfo devInfo)
        {
            bool ok = true;
            // Cameras pass unless NoTargetCamera or the value-camera test rejects them. Recorders
            // and ONVIF devices always pass, and any other type is rejected.
            switch (((DeviceInfoBasic)devInfo).DevType)
            {
                case (int)eTargetDevType.CAMERA:
                    if (base.NoTargetCamera(((DeviceInfoBasic)devInfo).ModelNo))
                    {	// CCなどのカメラは対象外
                        ok = false;
                        break;
                    }
                    // バリューカメラは対象外
                    if (DeviceInfoBasic.IsModelCameraValueCam((SystemAdmin.ModelCamera)((DeviceInfoBasic)devInfo).ModelNo))
                    {
                        ok = false;
                        break;
                    }
                    break;
                case (int)eTargetDevType.RECORDER:
                    break;
                case (int)eTargetDevType.SETDATA_ONVIF:
                    break;
                default:
                    // Unknown device types are never sent settings.
                    ok = false;
                    break;
            }
            return ok;
        }

        /// <summary>
        /// Onvif接続の為のデバイス情報にBindingを追加するイベント
        /// </summary>
        /// <param name="devInfo"></param>
        /// <param name="binding"></param>
        public delegate void DelegateCallbackOnvifBinding(TargetDeviceInfo devInfo, out ONVIFBinding binding);




    }
}
