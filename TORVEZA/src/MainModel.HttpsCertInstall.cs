/*
 * Runs three HTTPS certificate operations on a list of devices: installing a CA certificate,
 * deleting it, and setting the live protocol and certificate type. Each public method counts the
 * selected devices that are present in DevDataDic and opens a progress window. It then starts one
 * background task per device, which calls DeviceCtrl and records the device's IP in a shared
 * dictionary, and also in an error list on failure. A separate task polls that dictionary every
 * second. When the count of recorded devices equals the count of selected, present devices, it
 * closes the window on the UI thread, re-enables the main view, and either reports the failed IPs
 * or, after a clean install, advances the certificate stepper.
 */
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using ProgressWindowViewModel = Lorvolin.Bus.AdminConsole.AcWpfControl.ProgressWindowViewModel;
using Lorvolin.Bus.AdminConsole.IProSetting.Common;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        /// <summary>
        /// Install Ca Certificate Process By Https
        /// </summary>
        /// <param name="devList"> device List </param>
        /// <param name="mainWindow"> mainWindow </param>
        public void InstallCaCertificateProcessByHttps(List<TargetDeviceInfo> devList, MainWindowView mainWindow)
        {
            // errIpList collects the IP strings of failed devices. The worker tasks write to it
            // and the poller reads it, and workers add to it only while holding the lock on
            // cameraCtrKeyStatus.
            List<string> errIpList = new List<string>();
            // Every finished device adds one entry here, keyed by IP. Dictionary.Add throws on a
            // repeated key, so the selected devices must have distinct IP addresses.
            Dictionary<System.Net.IPAddress, bool> cameraCtrKeyStatus = new Dictionary<System.Net.IPAddress, bool>();
            // Must select check box
            var dbRes =
                from main in DevDataDic
                join sub in devList on main.Key equals sub.Id
                select sub.Id;
            // dbRes is a deferred LINQ query, so each Count() reruns the join against the current
            // DevDataDic. With no selected device present, the method returns before any window
            // opens.
            if (dbRes.Count() <= 0)
            {
                return;
            }

            // Processing without selecting camera type
            int subWindowTitleId = 11130047;
            // The returned view model stays open until the poller closes it. Title word id
            // 11130047 is shared by all three operations.
            ProgressWindowViewModel progressWindowVM = this.ConfirmationCrtKeyOpenProgressWindow(
                subWindowTitleId,
                mainWindow);
            foreach (var devInfo in devList)
            {
                // Each device gets its own pool task, so installs run in parallel. The lambda
                // captures devInfo, which is a fresh variable on each foreach pass.
                Task.Run(() =>
                {
                    bool isComplete = false;
                    int WaitLoop = WaitTime; // WaitTime second wait
                    // Here the presence check runs inside the task. An absent device records no
                    // entry, which matches dbRes leaving it out of the expected count.
                    if (DevDataDic.ContainsKey(devInfo.Id) == false)
                    {
                        return;   // The device is off and cannot be installed
                    }
                    // If the install request itself fails, the device is marked both finished and
                    // failed at once, and the confirmation wait is skipped.
                    if (!DeviceCtrl.InstallCaCertificateByHttps(devInfo.IpAddress, ConvertMAC.ToString(devInfo.MacAddr), devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, _itemValue.CertMngCaFilePath))
                    {
                        // The mutex obtained for this IP string is held around the shared update
                        // and released after the lock block.
                        System.Threading.Mutex mutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                        lock (cameraCtrKeyStatus)
                        {
                            errIpList.Add(ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                            cameraCtrKeyStatus.Add(devInfo.IpAddress, true);
                        }
                        CommonFunc.ReleaseLockGlobalMutex(mutex);
                        return;
                    }
                    else
                    {
                        // WaitLoop counts down from WaitTime to 0 inclusive, giving WaitTime + 1
                        // confirmation attempts with a 1 s sleep after each failed one. For
                        // example, WaitTime 3 gives attempts at 3, 2, 1 and 0, about 4 s in all
                        // before giving up.
                        while (0 <= WaitLoop)
                        {
                            if (DeviceCtrl.ConfirmationInstallCaCertificateByHttps(devInfo.IpAddress, ConvertMAC.ToString(devInfo.MacAddr), devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https))
                            {
                                isComplete = true;
                                break;
                            }
                            Thread.Sleep(1000);
                            WaitLoop--;
                        }
                    }
                    // Whether confirmed or timed out, the device gets a finished entry. It joins
                    // the error list only if no confirmation succeeded.
                    System.Threading.Mutex mutex2 = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                    lock (cameraCtrKeyStatus)
                    {
                        if (!isComplete)
                        {
                            errIpList.Add(ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                        }
                        cameraCtrKeyStatus.Add(devInfo.IpAddress, true);
                    }
                    CommonFunc.ReleaseLockGlobalMutex(mutex2);
                    return;
                });
            }

            // The poller counts entries under the same lock the workers use. Every stored value is
            // true, so the count equals the number of finished devices.
            Task.Run(() =>
            {
                while (true)
                {
                    int ct;
                    lock (cameraCtrKeyStatus)
                    {
                        ct = cameraCtrKeyStatus.Where(x => x.Value == true).Count();
                    }
                    // The target is a fresh evaluation of dbRes, and the loop keeps polling until
                    // the two match. For example, with three devices selected and two present, the
                    // target is 2 and the poller finishes after two entries.
                    if (ct == dbRes.Count())
                    {
                        // Dispatcher.Invoke runs this block on the UI thread, which the progress
                        // window and the main view model require. The poller returns only after
                        // the block has run.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            progressWindowVM.CloseWindow();
                            progressWindowVM = null;
                            ((MainWindowViewModel)mainWindow.DataContext).IsEnable_MainView = true;
                            if (errIpList.Count > 0)
                            {
                                // Failed IPs are joined with the ideographic comma, giving a
                                // message such as "A、B" for two failed devices.
                                this.ShowInstallErrorMessage(string.Join("、", errIpList.ToArray()));
                            }
                            else
                            {
                                // Only when no device failed does the certificate management
                                // stepper continue. After any failure it stays on its current step
                                // and the error message is shown instead.
                                var stepNext = App.Controller.CertManagementVM.Stepper.Controller;
                                stepNext.Continue();
                            }
                        }));
                        return;
                    }
                    Thread.Sleep(1000);
                }
            });
        }

        /// <summary>
        /// Delete the CA certificate on each device
        /// </summary>
        /// <param name="devList">devList</param>
        /// <param name="mainWindow">mainWindow</param>
        public void CertificateMngDeleteCa(List<TargetDeviceInfo> devList, MainWindowView mainWindow)
        {
            List<string> errIpList = new List<string>();
            Dictionary<System.Net.IPAddress, bool> cameraCtrKeyStatus = new Dictionary<System.Net.IPAddress, bool>();
            // Must select check box
            var dbRes =
                from main in DevDataDic
                join sub in devList on main.Key equals sub.Id
                select sub.Id;
            if (dbRes.Count() <= 0)
            {
                return;
            }

            // Processing without selecting camera type
            int subWindowTitleId = 11130047;
            ProgressWindowViewModel progressWindowVM = this.ConfirmationCrtKeyOpenProgressWindow(
                subWindowTitleId,
                mainWindow);
            // Unlike install, absent devices are skipped before a task starts. They are still left
            // out of dbRes, so the expected count matches.
            foreach (var devInfo in devList)
            {
                if (DevDataDic.ContainsKey(devInfo.Id) == false)
                {
                    continue;   // Equipment is OFF and cannot be deleted
                }
                Task.Run(() =>
                {
                    bool ret = true;
                    // The delete result only decides whether the IP joins the error list. The
                    // finished entry is added first, either way.
                    ret = DeviceCtrl.CertificateMngDeleteCa(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https);
                    System.Threading.Mutex mutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                    lock (cameraCtrKeyStatus)
                    {
                        cameraCtrKeyStatus.Add(devInfo.IpAddress, true);
                        if (!ret)
                        {
                            errIpList.Add(ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                            // Both branches release the mutex and return. Leaving the lock block
                            // on return releases the dictionary lock.
                            CommonFunc.ReleaseLockGlobalMutex(mutex);
                            return;
                        }
                        else
                        {
                            CommonFunc.ReleaseLockGlobalMutex(mutex);
                            return;
                        }
                    }
                });
            }

            //  Confirm loop ends
            System.Threading.Tasks.Task.Run(() =>
            {
                while (true)
                {
                    int ct;
                    lock (cameraCtrKeyStatus)
                    {
                        var pp = cameraCtrKeyStatus.Where(x => x.Value == true);
                        ct = pp.Count();
                    }
                    // The completion rule is the same as for install. On success nothing further
                    // happens; on failure the error list is shown.
                    if (ct == dbRes.Count())
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            progressWindowVM.CloseWindow();
                            progressWindowVM = null;
                            ((MainWindowViewModel)mainWindow.DataContext).IsEnable_MainView = true;

                            if (errIpList.Count > 0)
                            {
                                this.ShowInstallErrorMessage(string.Join("、", errIpList.ToArray()));
                            }
                        }));
                        return;
                    }
                    Thread.Sleep(1000);
                }
            });
        }

        /// <summary>
        /// Setting camera type
        /// </summary>
        /// <param name="devList"> device List </param>
        /// <param name="mainWindow"> mainWindow </param>
        public void CertificateSetHttps(List<TargetDeviceInfo> devList, MainWindowView mainWindow)
        {
            // The user must confirm before anything is queried or sent, and Cancel ends the
            // operation. SetHttpsConfirm returns an already completed task, so .Result does not
            // wait.
            if (SetHttpsConfirm(13130048).Result == MessageBoxResult.Cancel)
            {
                return;
            }

            // Must select check box
            var dbRes =
                from main in DevDataDic
                join sub in devList on main.Key equals sub.Id
                select sub.Id;
            if (dbRes.Count() <= 0)
            {
                return;
            }

            List<string> errIpList = new List<string>();
            Dictionary<System.Net.IPAddress, bool> cameraCtrKeyStatus = new Dictionary<System.Net.IPAddress, bool>();
            // Processing without selecting camera type
            int subWindowTitleId = 11130047;
            ProgressWindowViewModel progressWindowVM = this.ConfirmationCrtKeyOpenProgressWindow(
                subWindowTitleId,
                mainWindow);
            foreach (var devInfo in devList)
            {
                // As in delete, absent devices start no task and are not counted by dbRes.
                if (DevDataDic.ContainsKey(devInfo.Id) == false)
                {
                    continue;   // The device is off and cannot be installed
                }
                Task.Run(() =>
                {
                    // Builds the request parameters. live is HTTP when CertMngSelectHttpsItem is
                    // 0, else HTTPS. cert_type is m2m_factory when CertMngSelectTypeItem is 0,
                    // else ca. https_port takes CertMngHostNm. For example, items 1 and 0 with
                    // CertMngHostNm "443" give "&live=HTTPS&cert_type=m2m_factory&https_port=443".
                    StringBuilder contentRequest = new StringBuilder();
                    contentRequest.Append("&live=");
                    // The settings are read from _itemValue inside each task, so each device gets
                    // the values current when its task runs.
                    if (_itemValue.CertMngSelectHttpsItem == 0)
                    {
                        contentRequest.Append("HTTP");
                    }
                    else
                    {
                        contentRequest.Append("HTTPS");
                    }
                    contentRequest.Append("&cert_type=");
                    if (_itemValue.CertMngSelectTypeItem == 0)
                    {
                        contentRequest.Append("m2m_factory");
                    }
                    else
                    {
                        contentRequest.Append("ca");
                    }
                    contentRequest.Append("&https_port=");
                    contentRequest.Append(_itemValue.CertMngHostNm);

                    // As in delete, the finished entry is added whatever the result, and the IP
                    // joins the error list only when the call returns false.
                    bool res = DeviceCtrl.CertificateMngSetHttps(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, contentRequest.ToString());
                    System.Threading.Mutex mutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                    lock (cameraCtrKeyStatus)
                    {
                        cameraCtrKeyStatus.Add(devInfo.IpAddress, true);
                        if (!res)
                        {
                            errIpList.Add(ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                            CommonFunc.ReleaseLockGlobalMutex(mutex);
                            return;
                        }
                        else
                        {
                            CommonFunc.ReleaseLockGlobalMutex(mutex);
                            return;
                        }
                    }
                });
            }

            //  Confirm loop ends
            System.Threading.Tasks.Task.Run(() =>
            {
                while (true)
                {
                    int ct;
                    lock (cameraCtrKeyStatus)
                    {
                        var pp = cameraCtrKeyStatus.Where(x => x.Value == true);
                        ct = pp.Count();
                    }
                    // The completion check matches delete. Failures produce the joined IP message,
                    // and success needs no further step.
                    if (ct == dbRes.Count())
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            progressWindowVM.CloseWindow();
                            progressWindowVM = null;
                            ((MainWindowViewModel)mainWindow.DataContext).IsEnable_MainView = true;
                            if (errIpList.Count > 0)
                            {
                                this.ShowInstallErrorMessage(string.Join("、", errIpList.ToArray()));
                            }
                        }));
                        return;
                    }
                    Thread.Sleep(1000);
                }
            });
        }

        /// <summary>
        /// Install Setting Confirm
        /// </summary>
        /// <param name="wordId"> word Id </param>
        /// <returns>MessageBoxResult</returns>
        private Task<MessageBoxResult> SetHttpsConfirm(int wordId)
        {
            // The box takes the theme from ThemeLorD. Its title uses word 11130047, the same id as
            // the progress window title.
            MessageBoxManager messageBoxManager = new MessageBoxManager();
            messageBoxManager.ThemeType = ThemeLorD;

            string title = GetWord(11130047);
            string message = GetWord(wordId);

            messageBoxManager.WindowTitle = title;
            messageBoxManager.TextMessage = message;
            // The caller treats only Cancel as a refusal, so any other result lets the HTTPS
            // setting proceed.
            messageBoxManager.MsgBoxButton = MessageBoxButton.OKCancel;
            messageBoxManager.MsgBoxImage = MessageBoxImage.Asterisk;

            // OpenMessageBox runs before the return, so the task is already complete when the
            // caller reads Result.
            return Task.FromResult(messageBoxManager.OpenMessageBox());
        }

    }
}
