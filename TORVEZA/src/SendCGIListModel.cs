using System.Collections.Generic;
using System.Linq;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Represents a class for creating a model to send CGI commands to a camera.
    /// </summary>
    public class SendCGIListModel : ProcessBaseModel
    {
        // Variables
        private bool _checkPing;
        private Dictionary<int, AcSettingCtrl.DevSettingData> _devDataDic;
        private string _savePath;
        /// <summary>
        /// Passed through unchanged in slot 7 of the thread parameters; its values are interpreted
        /// by the list send.
        /// </summary>
        private int _httpMethods;
        /// <summary>
        /// Passed through in slot 8; it is an int, not a bool, and goes to the send as given.
        /// </summary>
        private int _isSaveResp;

        /// <summary>
        /// Initializes a new instance of the <see cref="SendCGIListModel"/> class.
        /// </summary>
        public SendCGIListModel()
        {
            // Set the default values for the variables
            _checkPing = true;
            _devDataDic = new Dictionary<int, AcSettingCtrl.DevSettingData>();
        }

        /// <summary>
        /// Initializes the model for sending CGI commands to a camera.
        /// </summary>
        /// <param name="checkPing">A flag indicating whether to check the ping status of the camera.</param>
        /// <param name="camDataDic">A dictionary containing the device setting data for the cameras.</param>
        /// <param name="savePath">The path to save the response from the camera.</param>
        /// <param name="httpMethods">The HTTP methods to use for the request.</param>
        /// <param name="isSaveResp">A flag indicating whether to save the response from the camera.</param>
        public void InitializeSendCGIListModel(bool checkPing, Dictionary<int, AcSettingCtrl.DevSettingData> camDataDic, string savePath, int httpMethods, int isSaveResp)
        {
            // Initialize the variables with the provided values
            _checkPing = checkPing;
            _devDataDic = camDataDic;
            // Unlike the other models, this path is used as given, with no timestamped subfolder
            // added.
            _savePath = savePath;
            _httpMethods = httpMethods;
            _isSaveResp = isSaveResp;
        }

        /// <summary>
        /// Processes the worker thread to send CGI commands to the camera.
        /// </summary>
        /// <param name="threadParm">An array of parameters for the thread.</param>
        protected override void ProcessWorker(object[] threadParm)
        {
            // All ping, send and progress reporting for this model is handled by the list send
            // itself.
            DeviceCtrl.ThreadCGIListCgiSend(threadParm);
        }

        /// <summary>
        /// Creates the parameters for the worker thread to send CGI commands to the camera.
        /// </summary>
        /// <param name="devInfo">The device information for the camera.</param>
        /// <returns>An array of parameters for the thread.</returns>
        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            // Get the device setting data for the camera, or create new data if not found
            AcSettingCtrl.DevSettingData 設定値;

            // Devices without an entry still run, using empty setting data.
            if (_devDataDic.ContainsKey(devInfo.Id))
            {
                設定値 = _devDataDic[devInfo.Id];
            }
            else
            {
                設定値 = new AcSettingCtrl.DevSettingData();
            }
            // Return the parameters for the worker thread
            return new object[] {
                devInfo,
                new DeviceCtrl.StGetInfo(),
                設定値 ,
                _checkPing,
                CallbackChangedExecuteState,
                _cancelTokenSrc,
                _savePath,
                _httpMethods,
                _isSaveResp,
                null,
                null,
                null
            };
        }
    }
}
