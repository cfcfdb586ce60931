/*
 * Configures user authentication on each target camera as a ProcessBaseModel worker.
 * MakeMethodParam packs the device, the state callback, the cancel token source and the device's
 * setting data into a four-slot array; an empty setting is used when the Id has no entry.
 * ProcessWorker reads that array, optionally pings the device, then acts on the setting data's
 * UserAuthState. Until InitializeUserAuthConfigModel is called, pinging is on and the dictionary
 * is empty.
 */
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class UserAuthConfigModel : ProcessBaseModel
    {
        private bool _checkPing;
        private Dictionary<int, AcSettingCtrl.DevSettingData> _devDataDic;
        private PingControl _pingCtrl;

        public UserAuthConfigModel()
        {
            _checkPing = true;
            _devDataDic = new Dictionary<int, DevSettingData>();
            _pingCtrl = new PingControl();
        }

        public void InitializeUserAuthConfigModel(bool checkPing, Dictionary<int, DevSettingData> camDataDic)
        {
            _checkPing = checkPing;
            _devDataDic = camDataDic;
        }

        protected override void ProcessWorker(object[] threadParm)
        {
            var devInfo = (TargetDeviceInfo)threadParm[0];
            var setDatas = (DevSettingData)threadParm[3];

            devInfo.DeviceState = eProgressDeviceStates.SENDING;

            if(_checkPing)
            {
                devInfo.Result = DeviceCtrl.MakeDllRetCode(200, 28027);
                CallbackChangedExecuteState(devInfo);
                _pingCtrl.PingDevices(devInfo);
                // If the result is not a success after the ping, this device ends in ERROR and
                // every auth step is skipped.
                if(!DeviceCtrl.IsSuccess(devInfo.Result))
                {
                    devInfo.DeviceState = eProgressDeviceStates.ERROR;
                    CallbackChangedExecuteState(devInfo);
                    return;
                }
            }

            // State 3 is resolved first. If that leaves state 2, the device errors out; if it
            // becomes 1, configuration runs in the same call. Any other state leaves the device at
            // SENDING.
            if (setDatas.UserAuthState == 3)
            {
                DeviceCtrl.ThreadResolveUserAuthConfiguration(threadParm);
                if(setDatas.UserAuthState == 2)
                {
                    devInfo.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.ERROR;
                    devInfo.Result = DeviceCtrl.MakeDllRetCode(200, 28031);
                    CallbackChangedExecuteState(devInfo);
                    return;
                }
            }
            if(setDatas.UserAuthState == 1)
            {
                DeviceCtrl.ThreadUserAuthConfiguration(threadParm);
            }
        }

        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            AcSettingCtrl.DevSettingData setDatas;

            if (_devDataDic.ContainsKey(devInfo.Id))
            {
                setDatas = _devDataDic[devInfo.Id];
            }
            else
            {
                setDatas = new AcSettingCtrl.DevSettingData();
            }

            // ProcessWorker reads slot 0 and slot 3, so this order must stay in step with it and
            // with the DeviceCtrl methods that receive the array.
            return new object[]
            {
                devInfo,
                CallbackChangedExecuteState,
                _cancelTokenSrc,
                setDatas//DevSettingData
            };
        }
    }
}
