/*
 * Takes thumbnails from target devices as a ProcessBaseModel job. MakeMethodParam packs one
 * device, the save folder, fresh settings and flags into an array, and ProcessWorker unpacks it.
 * Devices without an ONVIF service URI go to the DeviceCtrl download routine, and the others to an
 * ONVIF snapshot.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// サムネイル
    /// </summary>
    public class ThumbnailModel : ProcessBaseModel
    {
        /// <summary>
        /// pingチェックするかどうか
        /// </summary>
        private bool _checkPing;

        /// <summary>
        /// Save folder, passed at index 1 of the parameter array; it stays empty until
        /// InitializeThumbnail sets it.
        /// </summary>
        private string _savePath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThumbnailModel()
        {
            _checkPing = true;
            _savePath = string.Empty;
        }


        /// <summary>
        /// Overwrites the constructor defaults, so only arrays built by MakeMethodParam after this
        /// call carry the new values.
        /// </summary>
        public void InitializeThumbnail(bool checkPing, string saveFolder)
        {
            _checkPing = checkPing;
            _savePath = saveFolder;
        }

        protected override void ProcessWorker(object[] threadParm)
        {
            TargetDeviceInfo device = (TargetDeviceInfo)threadParm[0];

            DevSettingData devSettingData = (DevSettingData)threadParm[2];

            // Without an ONVIF service URI, the same parameter array goes to the DeviceCtrl
            // routine instead.
            if (device.Onvif_ServiceUri == null)
            {
                DeviceCtrl.ThreadLogDownloadSub(threadParm);
                return;
            }

            OnvifDeviceCtrl onvifDeviceCtrl = (OnvifDeviceCtrl)devSettingData.OnvifDeviceCtrl;
            // The controller is created lazily and stored on the settings object, so later calls
            // sharing that object reuse it.
            if (onvifDeviceCtrl == null)
            {
                onvifDeviceCtrl = new OnvifDeviceCtrl();
                devSettingData.OnvifDeviceCtrl = onvifDeviceCtrl;
            }

            onvifDeviceCtrl.ThreadGetOnvifSnapshot(threadParm);
        }

        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            // Order matters because ProcessWorker reads the device at index 0 and the settings at
            // index 2, and each call gets a new DevSettingData.
            return new object[] { devInfo, _savePath, new DevSettingData(), this.CallbackChangedExecuteState, _checkPing, false, false, true, false, _cancelTokenSrc, true };
        }
    }
}
