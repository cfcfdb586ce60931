/*
 * Runs per-device camera log analysis as a ProcessBaseModel worker, choosing the platform or PSSC+
 * routine by the mode given at initialization. InitializeCamStatusDispModel stores the ping flag,
 * save folder and mode. IsTargetModel filters devices and marks rejected ones NotSupported through
 * the inherited state callback. MakeMethodParam packs the stored fields with the device into the
 * object array that ProcessWorker hands to AcRecCamCtrl.DeviceCtrl. The mode field is read by both
 * the filter and the worker, so it must be set before either runs.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// カメラ状態を表示するクラス
    /// </summary>
    public class CamStatusDispModel : ProcessBaseModel
    {
        /// <summary>
        /// プラットフォームモード
        /// </summary>
        private const int PlatformMode = 1;

        /// <summary>
        /// プラットフォームモード（E2Eフェイルオーバー）
        /// </summary>
        private const int PlatformModeE2EFailover = 8120053;

        /// <summary>
        /// Defaults are ping check on, no save path and mode 0; mode 0 matches neither platform
        /// constant, so an instance that was never initialized takes the PSSC+ paths.
        /// </summary>
        bool _checkPing;
        string _savePath;
        int _platMode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CamStatusDispModel()
        {
            this._checkPing = true;

            this._platMode = 0;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="checkPing">Pingチェックを行うか</param>
        /// <param name="savePath">保存先フォルダ</param>
        /// <param name="platMode">動作モード</param>
        public void InitializeCamStatusDispModel(bool checkPing, string savePath, 
            int platMode)
        {
            this._checkPing = checkPing;
            this._savePath = savePath;
            this._platMode = platMode;
        }

        /// <summary>
        /// 処理本体。
        /// 継承先にて実装
        /// </summary>
        /// <param name="threadParm"></param>
        protected override void ProcessWorker(object[] threadParm)
        {
            // Both platform constants share one branch; any other value, including the constructor
            // default 0, falls to the PSSC+ routine.
            switch (this._platMode)
            {
                case PlatformMode:
                case PlatformModeE2EFailover:
                    // プラットフォーム
                    AcRecCamCtrl.DeviceCtrl.ThreadCamLogAnalysisPlatSub(threadParm);
                    break;

                default:
                    // PSSC+
                    AcRecCamCtrl.DeviceCtrl.ThreadCamLogAnalysisSub(threadParm);
                    break;
            }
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
            // The element order is what the DeviceCtrl routine receives as threadParm: device,
            // state callback, ping flag, save folder, cancellation source; _savePath is null here
            // if initialization was skipped.
            var methodParm = new object[]
            {
                devInfo,
                this.CallbackChangedExecuteState,
                this._checkPing,
                this._savePath,
                this._cancelTokenSrc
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
            // Starts true so the manager branch only has to clear it; the camera branch ends false
            // unless it reaches and passes the UNIPHIER S2 test.
            bool bFlg = true;

            switch (devInfo.DevType)
            {
                // Camera checks run in order: the maximum-value model and the
                // IsModelCameraValueCam group are rejected before the UNIPHIER S2 test, and a
                // camera failing all three is rejected by the fall-through assignment.
                case ((int)AcCommon.SystemAdmin.DeviceType.Camera):
                    // カメラ
                    if ((int)AcCommon.SystemAdmin.ModelCamera.MaximumValue == devInfo.ModelNo)
                    {
                        // 最大機種の場合はNG
                        bFlg = false;
                        break;
                    }
                    else if (AcCommon.DeviceInfoBasic.IsModelCameraValueCam((AcCommon.SystemAdmin.ModelCamera)devInfo.ModelNo))
                    {
                        // AW-NE系の機種はNG
                        bFlg = false;
                        break;
                    }
                    else if (AcCommon.DeviceInfoBasic.IsModelUniphierS2((AcCommon.SystemAdmin.ModelCamera)devInfo.ModelNo))
                    {
                        // UNIPHIER S2の機種はOK
                        break;
                    }
                    bFlg = false;

                    break;

                // In platform mode the accepted manager models are numbers 3 and 10 through 18;
                // for example ModelNo 5 is rejected in mode 1 but accepted in mode 0, where every
                // manager passes.
                case ((int)AcCommon.SystemAdmin.DeviceType.Manager):
                    // マネージャー
                    if ((this._platMode == PlatformMode) || (this._platMode == PlatformModeE2EFailover))
                    {
                        // プラットフォーム

                        // 対象のマネージャー系機種
                        if ((devInfo.ModelNo == 10) ||
                            (devInfo.ModelNo == 11) ||
                            (devInfo.ModelNo == 3) ||
                            (devInfo.ModelNo == 12) ||
                            (devInfo.ModelNo == 14) ||
                            (devInfo.ModelNo == 13) ||
                            (devInfo.ModelNo == 18) ||
                            (devInfo.ModelNo == 16) ||
                            (devInfo.ModelNo == 17) ||
                            (devInfo.ModelNo == 15))
                        {
                            // OK
                            bFlg = true;
                        }
                        else
                        {
                            bFlg = false;
                        }
                    }
                    else
                    {
                        // PSSC+
                        bFlg = true;
                    }
                    break;

                default:
                    // 以下のデバイス
                    // ・H.265カメラ
                    // ・デコーダ
                    bFlg = false;
                    break;
            }

            // チェック結果で対象外だった場合
            if ( bFlg == false )
            {
                // ツリー状態変更

                // 未対応
                devInfo.DeviceState = AcCommon.SystemAdmin.eProgressDeviceStates.NotSupported;

                //「未サポート機種。」
                if (this._platMode == PlatformMode || this._platMode == PlatformModeE2EFailover)
                {
                    // プラットフォーム
                    devInfo.Result = AcRecCamCtrl.DeviceCtrl.MakeDllRetCode(5033, 5086);
                }
                else
                {
                    // PSSC+
                    devInfo.Result = AcRecCamCtrl.DeviceCtrl.MakeDllRetCode((int)AcCommon.OperateResult.RETOPEFAILED, 28049);
                }

                //表示用カラムを更新する
                CallbackChangedExecuteState(devInfo);
                // A rejected device now carries NotSupported and a result code chosen by mode, the
                // platform pair or the PSSC+ pair, and the change has already been sent through
                // the callback before false is returned.
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
