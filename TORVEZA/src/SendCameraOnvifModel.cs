using System;
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Represents a model for sending camera ONVIF configuration.
    /// </summary>
    public class SendCameraOnvifModel : ProcessBaseModel
    {
        // Indicates whether to check the ping status.
        private bool _checkPing;

        // Dictionary containing device settings.
        private Dictionary<int, AcSettingCtrl.DevSettingData> _devDataDic;

        // The save path for the camera settings.
        private string _savePath;

        // Instance of SetdataConversion class.
        public AcSettingCtrl.SetdataConversion SetdataConvert;

        // Instance of CgiCreate class.
        public AcSettingCtrl.CgiCreate CgiCreate;

        /// <summary>
        /// Initializes a new instance of the <see cref="SendCameraOnvifModel"/> class.
        /// </summary>
        public SendCameraOnvifModel()
        {
            _checkPing = true;
            _devDataDic = new Dictionary<int, AcSettingCtrl.DevSettingData>();
            SetdataConvert = new AcSettingCtrl.SetdataConversion();
            CgiCreate = new AcSettingCtrl.CgiCreate();
        }

        /// <summary>
        /// Initializes the <see cref="SendCameraOnvifModel"/> with the specified parameters.
        /// </summary>
        /// <param name="checkPing">Indicates whether to check the ping status.</param>
        /// <param name="camDataDic">Dictionary containing device settings.</param>
        /// <param name="savePath">The save path for the camera settings.</param>
        public void InitializeSendCameraOnvifModel(bool checkPing, Dictionary<int, AcSettingCtrl.DevSettingData> camDataDic, string savePath)
        {
            _checkPing = checkPing;
            _devDataDic = camDataDic;
            DateTime now = DateTime.Now;
            // Each run gets its own folder named from the looked-up word plus the start time, e.g.
            // "_20240105_093012".
            _savePath = System.IO.Path.Combine(savePath, AcCommon.SharedInstance.Wording.GetWord(13100001) + now.ToString("_yyyyMMdd_HHmmss"));
        }

        /// <summary>
        /// The worker method for processing the ONVIF configuration.
        /// </summary>
        /// <param name="threadParm">The thread parameters.</param>
        protected override void ProcessWorker(object[] threadParm)
        {
            // Index 2 carries the setting data placed there by MakeMethodParam.
            AcSettingCtrl.DevSettingData setDatas = (AcSettingCtrl.DevSettingData)threadParm[2];
            // Devices without setting data or without an ONVIF controller are skipped silently, so
            // no send and no progress update happens for them here.
            if(!(setDatas is null) && !(setDatas.OnvifDeviceCtrl is null))
            {
                // Send ONVIF configuration to the device.
                ((OnvifDeviceCtrl)setDatas.OnvifDeviceCtrl).ThreadOnvifSend(threadParm);
            }
        }

        /// <summary>
        /// Creates the method parameters for the worker.
        /// </summary>
        /// <param name="devInfo">The target device information.</param>
        /// <returns>An object array containing the method parameters.</returns>
        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            AcSettingCtrl.DevSettingData setDatas;
            // A device missing from the dictionary gets a new empty setting object; with no ONVIF
            // controller set on it, ProcessWorker then sends nothing.
            if (_devDataDic.ContainsKey(devInfo.Id))
            {
                setDatas = _devDataDic[devInfo.Id];
            }
            else
            {
                setDatas = new AcSettingCtrl.DevSettingData();
            }
            // The layout matches the CGI model so the same thread parameter positions are read by
            // the ONVIF send.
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
