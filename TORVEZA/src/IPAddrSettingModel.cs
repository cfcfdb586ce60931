/*
 * Changes the IP settings of selected cameras through a BOOTP protocol object and reports each
 * device's outcome through base-class callbacks. InitializeIPAddrSettingModel supplies the device
 * data and a detection time in seconds, and then ProcessStart runs ProcessWorkerMain on a pool
 * thread. The worker picks the target devices, fills in a missing MAC, stocks one change request
 * per device and records its MAC as Request in a state table. StartChangeIP starts the batch with
 * CallbackChangeCamIP as the callback, which updates the matching entry of _devInfoList and sets
 * _finished. The worker polls until _finished is set or no table entry is still Request, and then
 * calls CallbackEndProcess.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System;

using AcCommon = Lorvolin.Bus.AdminConsole.AcCommon;
using AcSettingCtrl = Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using AcProtocol = Lorvolin.Bus.AdminConsole.AcProtocol;
using AcRecCamCtrl = Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Device results are not kept here; they go into the TargetDeviceInfo entries of _devInfoList
    /// and are passed on through CallbackChangedExecuteState.
    /// </summary>
    public class IPAddrSettingModel : ProcessBaseModel
    {
        #region PROPERTY
        /// <summary>
        /// 前回までに変更したカメラIP情報状態
        /// </summary>
        public enum AsynchronousState
        {
            /// <summary>
            /// 要求中
            /// </summary>
            Request = 0,
            /// <summary>
            /// OK
            /// </summary>
            Ok,
            /// <summary>
            /// NG
            /// </summary>
            Ng,
        }
        #endregion PROPERTY

        #region METHOD
        /// <summary>
        /// コンストラクタ1
        /// </summary>
        /// <param name="nicNo">ネットワークインターフェース枝番</param>
        public IPAddrSettingModel(int nicNo)
        {
            // The protocol object is bound to the given interface number and collects requests
            // until StartChangeIP starts them.
            _cameraBootP = new AcProtocol.BootpCamera(nicNo);
            _requestAsyncStateTable = new Hashtable();
            // With this empty dictionary, a run without InitializeIPAddrSettingModel stocks
            // nothing, skips the start call, and finishes after one poll of the wait loop.
            _devDataDic = new Dictionary<int, AcSettingCtrl.DevSettingData>();
        }

        /// <summary>
        /// IPAddrSettingModelの初期化
        /// </summary>
        /// <param name="devDataDic">デバイス設定データ</param>
        public void InitializeIPAddrSettingModel(
            Dictionary<int, AcSettingCtrl.DevSettingData> devDataDic, int detectTime)
        {
            // The caller's dictionary is kept by reference, so the worker sees its contents as
            // they are when the loop runs.
            _devDataDic = devDataDic;
            _detectTime = detectTime;
        }

        public override async void ProcessStart()
        {
            // Because the method is async void, the caller gets no Task, and an exception from the
            // worker, such as the negative detection time check, cannot be awaited.
            await Task.Run(() => ProcessWorkerMain());
        }

        /// <summary>
        /// スレッドメイン
        /// </summary>
        protected void ProcessWorkerMain()
        {
            foreach (AcSettingCtrl.DevSettingData devData in _devDataDic.Values)
            {
                if (IsTargetDataIPSend(devData))
                {
                    AcCommon.InfoIpAddr infoIp = devData.InfoIpAddress;

                    //MACが未設定の場合は取得後に設定する。
                    byte[] macDefault = new byte[6] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    // An all-zero MAC marks one that was never set; only then is the InfoMAC text
                    // read, and a null or empty text leaves the zero MAC in place.
                    if (AcCommon.ConvertMAC.Compare(infoIp.MacAddr, macDefault))
                    {
                        object strMAC = null;
                        devData.GetItemValue(
                            AcSettingCtrl.DevSettingData.DeviceProperty.InfoMAC,
                            ref strMAC);
                        // The cast requires the stored InfoMAC value to be a string or null.
                        if (!string.IsNullOrEmpty((string)strMAC))
                        {
                            infoIp.MacAddr = AcCommon.ConvertMAC.ToByteArry((string)strMAC);
                        }
                    }
                    // Each target is only stocked here; nothing is sent until StartChangeIP runs
                    // after the loop.
                    RequestCamChangeIP(infoIp);
                }
            }
            StartChangeIP();
        }

        /// <summary>
        /// IPアドレス変更要求（DLL）
        /// </summary>
        /// <param name="NewIpInfo">カメラ 新IPアドレス情報</param>
        private void RequestCamChangeIP(AcCommon.InfoIpAddr NewIpInfo)
        {
            _cameraBootP.StockChangeIPAddressRequest(
                new AcProtocol.BootpInfoDevice(NewIpInfo));
            string strNewMAC = AcCommon.ConvertMAC.ToString(NewIpInfo.MacAddr);
            // Two target devices with the same MAC string (or a second run) share one entry, which
            // is set back to Request; the request for each has already been stocked by then.
            _requestAsyncStateTable[strNewMAC] = (int)AsynchronousState.Request;
        }

        /// <summary>
        /// IPアドレス変更開始（DLL）
        /// </summary>
        /// <returns>変更開始成功(true)/失敗(false)</returns>
        private bool StartChangeIP()
        {
            // A new Mutex with a fixed name is created on each run. Because it is named, it is
            // shared with any Mutex opened under that name, including one in another process, and
            // it guards _requestAsyncStateTable for SetAsyncState and the wait loop.
            _devResMutex = new Mutex(false, STR_MUTEX);

            int nDetectTime = this._detectTime;
            if (nDetectTime < 0)
            {
                throw new System.InvalidOperationException("DetectionTime property is out of range.");
            }
            // The seconds value becomes milliseconds, so 5 becomes 5000 and 0 stays 0. Negative
            // values are rejected above, and in the default unchecked context a value above
            // 2147483 wraps.
            nDetectTime *= 1000;

            // The flag is reset before the change starts, so that the wait stops only on a
            // callback that signals the end (the worker's last callback can come at once).
            _finished = false;

            // When no request was stocked, the start call is skipped, and the wait loop decides
            // from the state table alone.
            if (0 < _cameraBootP.GetChangeIpRequestCount())
            {
                int nRet = _cameraBootP.StartChangeIPAddress(
                    nDetectTime, CallbackChangeCamIP, _cancelTokenSrc);
                // The IsSuccess result is not used, so the method waits and ends the process
                // whatever the start call returned.
                _cameraBootP.IsSuccess(nRet);
            }

            WaitForAsyncRequest();
            CallbackEndProcess();
            // Every path that does not throw returns true.
            return true;
        }

        /// <summary>
        /// グループコントロールDLLのコールバック関数。
        /// </summary>
        /// <param name="nRet">TCSグループ コントロールのエラーコード</param>
        /// <param name="pMacAddr">MACアドレス(nullチェック必要）</param>
        protected void CallbackChangeCamIP(
            int nRet, byte[] pMacAddr)
        {
            int devState = 0;
            // Code 202 keeps the wait going and maps to Request. Code 200 and every other code set
            // _finished, which ends the wait at its next poll.
            switch (nRet)
            {
                case 200:  //!<処理成功
                    _finished = true;
                    devState = (int)AsynchronousState.Ok;
                    break;
                case 202: //!<処理継続中(warning)
                    devState = (int)AsynchronousState.Request;
                    break;

                //処理失敗
                default:
                    _finished = true;
                    devState = (int)AsynchronousState.Ng;
                    break;
            }

            // A null MAC ends the whole batch. Every entry of _devInfoList gets ERR and a result
            // from MakeErrCode, even when nRet is 200.
            if (pMacAddr == null)
            {
                foreach (AcCommon.TargetDeviceInfo devInfo in _devInfoList)
                {
                    devInfo.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.ERR;
                    devInfo.Result = MakeErrCode(nRet);
                    CallbackChangedExecuteState(devInfo);
                }
                _finished = true;
                return;
            }

            //呼び出し元に状態を返す。
            String strDevMAC = AcCommon.ConvertMAC.ToString(pMacAddr);
            // A MAC with no matching device is ignored, and nothing is reported for it.
            AcCommon.TargetDeviceInfo devInfoTemp = GetDevInfo(strDevMAC);
            if (devInfoTemp == null)
            {
                return;
            }
            // Only code 202 leads here, and it is reported as FIN with MakeDllRetCode(200, 0).
            // Code 200 and the failure codes take the ERR branch, where MakeErrCode maps 200 to
            // that same (200, 0) result.
            if (devState == (int)AsynchronousState.Request)
            {
                devInfoTemp.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.FIN;
                devInfoTemp.Result = AcRecCamCtrl.DeviceCtrl.MakeDllRetCode(200, 0);
            }
            else
            {
                devInfoTemp.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.ERR;
                devInfoTemp.Result = MakeErrCode(nRet);
            }
            CallbackChangedExecuteState(devInfoTemp);
            return;
        }

        /// <summary>
        /// カメラ状態設定
        /// </summary>
        /// <param name="MacAddr">MACアドレス</param>
        /// <param name="nState">設定したい状態</param>
        private void SetAsyncState(byte[] MacAddr, int nState)
        {
            // The mutex is held only around the table access and is released on both return paths.
            // A MAC that is not already in the table is not added.
            _devResMutex.WaitOne();
            string strMAC = AcCommon.ConvertMAC.ToString(MacAddr);
            if (!_requestAsyncStateTable.ContainsKey(strMAC))
            {
                _devResMutex.ReleaseMutex();
                return;
            }
            _requestAsyncStateTable[strMAC] = nState;
            _devResMutex.ReleaseMutex();
        }

        /// <summary>
        /// 要求を送ったデバイスが返答を返すまで待機
        /// </summary>
        private void WaitForAsyncRequest()
        {
            // The loop polls every 100 ms and has no timeout of its own. With an empty table, it
            // ends after the first sleep because no entry is Request.
            bool isNotWait = false;
            while (!isNotWait)
            {
                System.Threading.Thread.Sleep(100);
                if (_finished)
                {
                    break;
                }

                // The _finished check above is made without the mutex; only the table scan is made
                // under it.
                _devResMutex.WaitOne();
                isNotWait = true;
                foreach (DictionaryEntry de in _requestAsyncStateTable)
                {
                    if ((int)de.Value == (int)AsynchronousState.Request)
                    {
                        isNotWait = false;
                        break;
                    }
                }
                _devResMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// IPアドレス変更対象のデータ取得
        /// </summary>
        /// <param name="devData">チェック対象のデータ</param>
        /// <returns>変更対象ならtrue、変更対象でないならfalse</returns>
        private bool IsTargetDataIPSend(AcSettingCtrl.DevSettingData devData)
        {
            //接続確認　MACアドレス確認
            object objIsChecked = false;
            // objIsChecked starts as false, and the cast below requires the stored value to be a
            // bool.
            devData.GetItemValue(
                AcSettingCtrl.DevSettingData.DeviceProperty.IsChecked,
                ref objIsChecked);
            if (!(bool)objIsChecked)
            {
                return false;
            }

            //IPアドレスに値が変更されていれば対象
            if (devData.GetValueChangeFlag(
                    AcSettingCtrl.DevSettingData.DeviceProperty.InfoIP) ||
                devData.GetValueChangeFlag(
                    AcSettingCtrl.DevSettingData.DeviceProperty.InfoSubnet) ||
                devData.GetValueChangeFlag(
                    AcSettingCtrl.DevSettingData.DeviceProperty.InfoGateway) ||
                devData.GetValueChangeFlag(
                    AcSettingCtrl.DevSettingData.DeviceProperty.InfoDHCP) ||
                devData.GetValueChangeFlag(
                    AcSettingCtrl.DevSettingData.DeviceProperty.NoUseDhcp) ||
                devData.GetValueChangeFlag(
                    AcSettingCtrl.DevSettingData.DeviceProperty.NoUseDns) ||
                devData.GetValueChangeFlag(
                    AcSettingCtrl.DevSettingData.DeviceProperty.Dns1) ||
                devData.GetValueChangeFlag(
                    AcSettingCtrl.DevSettingData.DeviceProperty.Dns2))
            {
                // A checked device is a target when any of these eight network properties has its
                // change flag set; changes to other properties do not make it one.
                return true;
            }

            return false;
        }

        /// <summary>
        /// MACアドレスに対応するデバイス情報取得
        /// </summary>
        /// <param name="macAddr">MACアドレス</param>
        /// <returns>デバイス情報（見つからない場合はnull）</returns>
        private AcCommon.TargetDeviceInfo GetDevInfo(string macAddr)
        {
            //MACアドレス+1の文字列
            string strNextMAC = AcCommon.ConvertMAC.ToString(
                AcCommon.ConvertMAC.Add(AcCommon.ConvertMAC.ToByteArry(macAddr), 1));
            // The first entry that matches either way is returned, so list order decides between
            // an exact match and a plus-one match. For example, a reported MAC ending in 10 also
            // matches a DevType 0 device whose stored MAC ends in 11.
            for (int i = 0; i < _devInfoList.Count; i++)
            {
                string strDevMAC = AcCommon.ConvertMAC.ToString(_devInfoList[i].MacAddr);
                if (strDevMAC == macAddr)
                {
                    return _devInfoList[i];
                }
                if (_devInfoList[i].DevType == 0 && strDevMAC == strNextMAC)
                {
                    return _devInfoList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// DLL戻り値からシステム管理用戻り値に変換
        /// </summary>
        /// <param name="nRet">変更結果（DLL戻り値)</param>
        /// <returns>変更結果（システム管理用戻り値）</returns>
        private int MakeErrCode(int nRet)
        {
            int nDevCtrlRetCode;
            // For example, 2030 gives MakeDllRetCode(2030, 5059), 2016 gives (2020, 2016), and an
            // unlisted code such as 500 gives (2020, 2020).
            switch (nRet)
            {
                case 200:
                    nDevCtrlRetCode = AcRecCamCtrl.DeviceCtrl.MakeDllRetCode(200, 0);
                    break;
                case 2030:
                    nDevCtrlRetCode =
                        AcRecCamCtrl.DeviceCtrl.MakeDllRetCode(2030, 5059);
                    break;
                case 2011:
                case 2013:
                case 2016:
                case 2018:
                case 2022:
                case 2034:
                    nDevCtrlRetCode =
                        AcRecCamCtrl.DeviceCtrl.MakeDllRetCode(2020, nRet);
                    break;
                default:
                    nDevCtrlRetCode =
                        AcRecCamCtrl.DeviceCtrl.MakeDllRetCode(2020, 2020);
                    break;
            }
            return nDevCtrlRetCode;
        }
        #endregion METHOD

        #region FIELD
        /// <summary> IPアドレス変更対象のデバイス情報 </summary>
        private Dictionary<int, AcSettingCtrl.DevSettingData> _devDataDic;
        /// <summary> 検出時間（秒単位） </summary>
        private int _detectTime;

        /// <summary>
        /// カメラIPアドレス取得用プロトコルメソッドをもったクラスのインスタンス
        /// </summary>
        private AcProtocol.BootpCamera _cameraBootP;

        /// <summary>
        /// 現在メモリ上にあるカメラ情報の変更状態記憶テーブル
        /// </summary>
        private Hashtable _requestAsyncStateTable;

        /// <summary>
        /// 処理を行っている共有資源に対して排他処理
        /// </summary>
        private Mutex _devResMutex;

        /// <summary>
        /// 処理完了状態
        /// </summary>
        private bool _finished;
        /// <summary>
        /// Every run uses this same name, so each StartChangeIP opens the same system-wide mutex.
        /// </summary>
        private const string STR_MUTEX = "SYSTEM_ADMIN_EXE_ASYNC_RES_MUTEX";
        #endregion FIELD
    }
}
