/*
 * Shows the IP address and model of each given ONVIF device and lets the user reboot,
 * software-reset or hardware-reset all of them. After an OK in the confirmation box, each button
 * resets the counters, makes a new OnvifDeviceCtrl per device, registers
 * deleteCameraAndShowMessage on it and starts the reset on a thread-pool task. It then calls
 * CallbackPointer with -1 and closes without waiting for the tasks. deleteCameraAndShowMessage
 * counts replies and gathers their non-empty messages under a static mutex, and shows one message
 * box once the reply count reaches the started count.
 */
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcCommon;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;

namespace IctConsole.ViewSubPage.ONVIFMainte
{
    /// <summary>
    /// ONVIFMainteSub.xaml の相互作用ロジック
    /// </summary>
    public partial class ONVIFMainteSub : MetroWindow
    {
        /// <summary>
        /// Every button walks this whole list, but the constructor checks only its first entry for
        /// null.
        /// </summary>
        public List<TargetDeviceInfo> _devInfos;
        OnvifDeviceCtrl _devCtrl;
        MainController _maincontroller;
        /// <summary>
        /// The button handlers call this without a null check, so the caller must set it before any
        /// click.
        /// </summary>
        public DeleteDeviceCBType CallbackPointer = null;

        public delegate void DeleteDeviceCBType(int devIndex);
        String window_message = SharedInstance.Wording.GetWord(20000018);
        /// <summary>
        /// Holds one line per device whose callback message was not empty.
        /// </summary>
        string err_message = "";
        /// <summary>
        /// camera_cnt counts resets started by the current click, and camera_rtn_cnt counts
        /// callbacks received; when they are equal, every started device has replied.
        /// </summary>
        int camera_cnt;
        int camera_rtn_cnt;

        string ResultMessage = "";

        /// <summary>
        /// Static, so every instance of this window shares the mutex made by the first constructor;
        /// it guards the reply count and err_message across worker threads.
        /// </summary>
        static Mutex _mutex;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ONVIFMainteSub(List<TargetDeviceInfo> devInfos, MainController maincontroller)
        {
            InitializeComponent();
            this.OnvifMainteFunc.Title = SharedInstance.Wording.GetWord(20000026);
            this.rebootButton.Content = SharedInstance.Wording.GetWord(20000027);
            this.swResetButton.Content = SharedInstance.Wording.GetWord(20000028);
            this.hwResetresetButton.Content = SharedInstance.Wording.GetWord(20000029);

            if (_mutex == null)
            {
                _mutex = new Mutex();
            }


            _devInfos = devInfos;
            _maincontroller = maincontroller;

            // A null list or a null first entry returns before _devCtrl is set and leaves the
            // camera list empty.
            if (_devInfos != null && _devInfos[0] != null)
            {
                foreach (var _dev in _devInfos)
                {
                    //カメラ一覧リスト（ボックス）にIPアドレスとモデル名を出力する。
                    string item = _dev.IpAddress.ToString();
                    // Pads the address to 16 characters so model names line up: a 12-character
                    // address gets 4 spaces before " : ".
                    item = item.PadRight(16, ' ');
                    item = item + " : " + _dev.ModelName.ToString();
                    this.CameraList.Items.Add(item);
                }
            }
            else
            {
                return;
            }

            // 初期化
            _devCtrl = new OnvifDeviceCtrl();
        }

        /// <summary>
        /// カメラをソフトウェアリセット
        /// </summary>
        private void swResetButton_Click(object sender, RoutedEventArgs e)
        {
            // Reset before the confirmation, so a cancelled dialog leaves both counters at zero.
            camera_cnt = 0;
            camera_rtn_cnt = 0;
            err_message = "";

            string message = null;


            if (System.Windows.Forms.MessageBox.Show(window_message, "", MessageBoxButtons.OKCancel, MessageBoxIcon.None) == System.Windows.Forms.DialogResult.OK)
            {
                message = null;
                err_message = "";
                foreach (var dev in _devInfos)
                {
                    // A null entry returns at once, so CallbackPointer is not called and the
                    // window stays open, while resets already started keep running.
                    if (dev == null)
                    {
                        return;
                    }
                    camera_cnt = camera_cnt + 1;

                    _devCtrl = new OnvifDeviceCtrl();
                    _devCtrl.deleteCameraCallbackPointer += deleteCameraAndShowMessage;

                    // The task is not awaited; any result for this device comes back through
                    // deleteCameraAndShowMessage.
                    Task.Run(() => _devCtrl.ONVIFCameraReset(OnvifDeviceCtrl.CameraResetType.SWreset, dev, ref message));

                }

                // This runs as soon as the tasks are queued, before any reset finishes.
                CallbackPointer(-1);
                this.Close();
            }
        }

        /// <summary>
        /// カメラを初期化
        /// </summary>
        private void hwResetButton_Click(object sender, RoutedEventArgs e)
        {
            camera_cnt = 0;
            camera_rtn_cnt = 0;
            err_message = "";

            string message = null;


            if (System.Windows.Forms.MessageBox.Show(window_message, "", MessageBoxButtons.OKCancel, MessageBoxIcon.None) == System.Windows.Forms.DialogResult.OK)
            {
                message = null;
                err_message = "";

                //カメラ初期化
                foreach (var dev in _devInfos)
                {
                    if (dev == null)
                    {
                        return;
                    }

                    camera_cnt = camera_cnt + 1;

                    _devCtrl = new OnvifDeviceCtrl();
                    _devCtrl.deleteCameraCallbackPointer += deleteCameraAndShowMessage;

                    // Same flow as the software reset, but with the HWreset type.
                    Task.Run(() => _devCtrl.ONVIFCameraReset(OnvifDeviceCtrl.CameraResetType.HWreset, dev, ref message));
                }

                CallbackPointer(-1);
                this.Close();
            }
        }

        /// <summary>カメラリブート</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rebootButton_Click(object sender, RoutedEventArgs e)
        {
            camera_cnt = 0;
            camera_rtn_cnt = 0;
            err_message = "";

            string message = null;


            if (System.Windows.Forms.MessageBox.Show(window_message, "", MessageBoxButtons.OKCancel, MessageBoxIcon.None) == System.Windows.Forms.DialogResult.OK)
            {
                message = null;
                err_message = "";

                // カメラをリブート
                foreach (var dev in _devInfos)
                {
                    if (dev == null)
                    {
                        return;
                    }
                    camera_cnt = camera_cnt + 1;

                    _devCtrl = new OnvifDeviceCtrl();
                    _devCtrl.deleteCameraCallbackPointer += deleteCameraAndShowMessage;

                    // Same flow as the other two buttons, but with the Reboot type.
                    Task.Run(() => _devCtrl.ONVIFCameraReset(OnvifDeviceCtrl.CameraResetType.Reboot, dev, ref message));
                }

                CallbackPointer(-1);
                this.Close();
            }
        }


        private void deleteCameraAndShowMessage(TargetDeviceInfo devInfo, string message, int rtn)
        {
            // Unlike the list entries, this label has no padding.
            string item = devInfo.IpAddress.ToString() + " : " + devInfo.ModelName.ToString();
            // WaitOne with no timeout blocks until the mutex is free and returns true when it is
            // acquired.
            bool flag = _mutex.WaitOne();
            if (flag == true)
            {
                camera_rtn_cnt = camera_rtn_cnt + 1;

                // A null or empty message counts as success, so only the reply count goes up.
                if (string.IsNullOrEmpty(message))
                {
                    _mutex.ReleaseMutex();
                }
                else
                {
                    err_message = err_message + item + "　" + message + "\n";

                    _mutex.ReleaseMutex();
                }
            }

            // Example: three devices, two reporting text; after the third reply the box lists both
            // lines. If no device reports text, nothing is shown.
            if (camera_rtn_cnt == camera_cnt && !string.IsNullOrEmpty(err_message))
            {
                System.Windows.Forms.MessageBox.Show(err_message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
            }
        }
    }
}
