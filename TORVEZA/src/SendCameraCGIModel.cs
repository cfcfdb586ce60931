using System;
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// A class for controlling the process of sending camera CGI commands.
    /// It extends the ProcessBaseModel class.
    /// </summary>
    public class SendCameraCGIModel : ProcessBaseModel
    {
        // A flag to determine whether to check the ping status of the camera.
        private bool _checkPing;

        // A dictionary containing the device setting data.
        private Dictionary<int, AcSettingCtrl.DevSettingData> _devDataDic;

        // The save path for the camera settings.
        private string _savePath;

        // An instance of the SetdataConversion class to convert data.
        public AcSettingCtrl.SetdataConversion SetdataConvert;

        // An instance of the CgiCreate class to create CGI commands.
        public AcSettingCtrl.CgiCreate CgiCreate;

        /// <summary>
        /// Initializes a new instance of the SendCameraCGIModel class.
        /// </summary>
        public SendCameraCGIModel()
        {
            // Ping checking is on by default, so a model used without calling the initializer
            // still pings each device first.
            _checkPing = true;
            _devDataDic = new Dictionary<int, AcSettingCtrl.DevSettingData>();
            SetdataConvert = new AcSettingCtrl.SetdataConversion();
            CgiCreate = new AcSettingCtrl.CgiCreate();
        }

        /// <summary>
        /// Initializes the SendCameraCGIModel with the given parameters.
        /// </summary>
        /// <param name="checkPing">A flag to determine whether to check the ping status of the camera.</param>
        /// <param name="camDataDic">A dictionary containing the device setting data.</param>
        /// <param name="savePath">The save path for the camera settings.</param>
        public void InitializeSendCameraCGIModel(bool checkPing, Dictionary<int, AcSettingCtrl.DevSettingData> camDataDic, string savePath)
        {
            _checkPing = checkPing;
            _devDataDic = camDataDic;
            DateTime now = DateTime.Now;
            // The folder name is a looked-up word plus the start time, e.g. "_20240105_093012" for
            // 9:30:12, so each run writes to its own timestamped folder under the given path.
            _savePath = System.IO.Path.Combine(savePath, AcCommon.SharedInstance.Wording.GetWord(13100001) + now.ToString("_yyyyMMdd_HHmmss"));
        }

        /// <summary>
        /// The worker method that processes the CGI command.
        /// </summary>
        /// <param name="threadParm">An array containing the thread parameters.</param>
        protected override void ProcessWorker(object[] threadParm)
        {
            // Index 2 must stay the setting data, matching the order built in MakeMethodParam.
            AcSettingCtrl.DevSettingData setDatas = (AcSettingCtrl.DevSettingData)threadParm[2];
            // When an admin step is pending, the admin table is sent first and the normal table is
            // parked in CgiSendTable_Next so it can be restored afterwards.
            if (setDatas.AdminRegistFlag)
            {
                // If the AdminRegistFlag is set, send the admin command and then the normal CGI command.
                setDatas.CgiSendTable_Next = setDatas.CgiSendTable;
                setDatas.CgiSendTable = setDatas.AdminCgiSendTable;
                DeviceCtrl.ThreadNormalCgiSend(threadParm);
                // The flag is cleared after the admin send so that a later run on the same setting
                // data does not repeat the admin step.
                setDatas.AdminRegistFlag = false;
                // With no normal commands, the method stops here; CgiSendTable is then left
                // holding the admin table.
                if (setDatas.CgiSendTable_Next.Count == 0)
                {
                    return ;
                }
                setDatas.CgiSendTable = setDatas.CgiSendTable_Next;
            }
            // Send the normal CGI command.
            DeviceCtrl.ThreadNormalCgiSend(threadParm);
        }

        /// <summary>
        /// Creates the necessary object parameters for the ThreadNormalCgiSend method.
        /// </summary>
        /// <param name="devInfo">The camera device information.</param>
        /// <returns>An object array containing the necessary parameters.</returns>
        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            // Get the device setting data.
            AcSettingCtrl.DevSettingData setDatas;
            // A device with no entry gets empty setting data rather than failing, so every
            // selected device still runs.
            if (_devDataDic.ContainsKey(devInfo.Id))
            {
                setDatas = _devDataDic[devInfo.Id];
            }
            else
            {
                setDatas = new AcSettingCtrl.DevSettingData();
            }
            // Create and return the object parameters.
            return new object[] {
                devInfo,
                new DeviceCtrl.StGetInfo(),
                setDatas ,
                _checkPing,
                CallbackChangedExecuteState,
                _cancelTokenSrc,
                _savePath,
                null,
                null,
                SetdataConvert,
                CgiCreate,
                null
            };
        }
    }
}
