/*
 * Runs three certificate operations against a list of target devices while a progress window
 * disables the main view. One queries certificate status from each device found in DevDataDic on a
 * background thread, shows the results, and can append them to a CSV file the user picks. The
 * other two push a CA certificate or a private key to each device over IEEE 802 port
 * authentication in concurrent tasks, poll each device for confirmation, and record one entry per
 * address in a shared map. In those two, a monitor task compares the map's size with the number of
 * known devices. When they match, it closes the progress window and either lists the failed
 * addresses or advances the certificate-management stepper.
 */
using System;
using System.Net;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using AcCommon = Lorvolin.Bus.AdminConsole.AcCommon;
using AcRecCamCtrl = Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using AcSettingCtrl = Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.IProSetting.Common;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using System.Windows.Markup;
using System.Net.NetworkInformation;
using MahApps.Metro.Controls;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        /// <summary>
        /// Confirmation
        /// </summary>
        public void CertificateMngConfirm(List<AcCommon.TargetDeviceInfo> devList, MainWindowView mainWindow)
        {
            // Keyed from 1 upward. It is filled only on the worker thread and read on the
            // dispatcher after the loop has finished.
            var confirmRes = new Dictionary<int, AcSettingCtrl.DevSettingData>();
            // Header row for the CSV export: 15 localized labels, each written with a trailing
            // comma.
            List<string> title = new List<string>() {
                GetWord(WinMsgCode.I11114_LabelIpAddress),
                GetWord(WinMsgCode.I12112_r2c9_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r2c10_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r2c11_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r3c2_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r3c4_AuthInfo_LabelSelect),
                GetWord(WinMsgCode.I12112_r3c9_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r3c11_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r8c2_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r8c4_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r8c7_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r8c10_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r8c13_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r8c16_AuthInfo_LabelEq),
                GetWord(WinMsgCode.I12112_r8c19_AuthInfo_LabelEq)
            };

            // Stays open until the dispatcher callback below closes it and re-enables the main
            // view.
            var progressWindowVM = ConfirmationCrtKeyOpenProgressWindow(WinMsgCode.I11130047_billboard, mainWindow);

            // Device queries run on this dedicated thread, so the method returns as soon as the
            // thread starts and the UI thread stays free.
            Thread wait = new Thread(() =>
            {
                // Counter used both as the stored serial number and, after incrementing, as the
                // result key.
                int i = 0;
                foreach (var devInfo in devList)
                {
                    // Devices with no stored data are skipped and produce no row.
                    if (DevDataDic.ContainsKey(devInfo.Id))
                    {
                        var devData = DevDataDic[devInfo.Id];
                        object cameraPass = string.Empty;

                        // Reads the stored administrator password through the ref holder; it is
                        // passed along with the status request.
                        devData.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.ADMIN_PASS, ref cameraPass);

                        AcSettingCtrl.DevSettingData data =
                            AcRecCamCtrl.DeviceCtrl.CertificateMngConfirm(devInfo, cameraPass.ToString(), devInfo.Https);

                        // A null result adds no row and leaves the counter unchanged.
                        if (data != null)
                        {
                            // Post-increment: the first stored result gets serial 0 and key 1, the
                            // second serial 1 and key 2, so keys stay unique.
                            data.SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.SERIAL_NO, i++);
                            confirmRes.Add(i, data);
                        }
                    }
                }

                // Invoke blocks the worker until all UI work, including any file dialog, has
                // finished.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // Any exception in the UI steps, such as a file write error, is shown in a
                    // message box instead of escaping the dispatcher callback.
                    try
                    {
                        progressWindowVM.CloseWindow();
                        progressWindowVM = null;
                        ((MainWindowViewModel)mainWindow.DataContext).IsEnable_MainView = true;

                        // Export is only offered when this view returns false; a true result ends
                        // the operation here.
                        if (!AcWpfUtility.OpenSimpleWindowView(new CertificateConfirmViewModel(confirmRes), WinMsgCode.I11130047_billboard, Utility.GetWindowIcon()))
                        {

                            // .Result waits for the confirmation prompt; any answer other than
                            // Cancel leads to the save dialog.
                            if (SetHttpsConfirm(WinMsgCode.I12112_ConfirmationConfirmationTitle).Result != MessageBoxResult.Cancel)
                            {
                                // Windows Forms dialog. RestoreDirectory puts the process's
                                // current directory back after the dialog closes, and FilterIndex
                                // 1 selects the first filter.
                                var sfd = new System.Windows.Forms.SaveFileDialog();
                                sfd.RestoreDirectory = true;
                                sfd.FilterIndex = 1;
                                sfd.Filter = GetWord(WinMsgCode.I11160014_SaveCsvfileSelect);
                                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    // The second argument opens the file in append mode, so an
                                    // existing file keeps its contents and gains a new header plus
                                    // rows at its end.
                                    using (var outFile = new StreamWriter(sfd.FileName, true, Encoding.UTF8))
                                    {
                                        foreach (var item in title)
                                        {
                                            outFile.Write(item + ",");
                                        }
                                        outFile.Write(outFile.NewLine);
                                        // One holder is reused for every field of every row, and
                                        // each GetItemValue call overwrites it through ref.
                                        object value = "";
                                        // Writes one line per stored result, with 17 fields in the
                                        // fixed order below.
                                        foreach (var item in confirmRes)
                                        {
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.DEVICE_IP, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.CA_CERT_STATUS_KIKAKU_TEKI, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.CRT_CERT_STATUS_KIKAKU_TEKI, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.ADMIN_PASS, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.SECRET_TYPE, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.SECRET_CERT_STATUS_KIKAKU_TEKI, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.VALID_FROM_OBJECT1, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.VALID_FROM_OBJECT2, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.SERIAL_NUMBER_OBJECT1, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.SERIAL_NUMBER_OBJECT2, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.VALID_UNTIL_OBJECT1, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.VALID_UNTIL_OBJECT2, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.ISSUED_BY_OBJECT1, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.ISSUED_BY_OBJECT2, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.ISSUED_TO_OBJECT1, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.ISSUED_TO_OBJECT2, ref value);
                                            outFile.Write(value.ToString() + ",");
                                            item.Value.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.ALGORITHM_TYPE_OBJECT1, ref value);
                                            // The last field is written without a comma before the
                                            // line break, unlike the header row.
                                            outFile.Write(value.ToString());
                                            outFile.Write(outFile.NewLine);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is shown; the progress window has normally
                        // been closed by this point.
                        MessageBox.Show(ex.Message);
                    }

                    return;
                });
            });


            // As a background thread, it does not keep the process alive if the application exits.
            wait.IsBackground = true;
            wait.Start();
            return;
        }
        /// <summary>
        /// InstallCaCertificate
        /// </summary>
        public void InstallCaCertificateProcessByIEEE802(List<AcCommon.TargetDeviceInfo> devList, MainWindowView mainWindow)
        {
            // Collects the addresses of devices whose install or confirmation failed, formatted
            // for the error message.
            List<string> errIpList = new List<string>();
            // Holds one entry per finished device task; the monitor task counts these entries.
            Dictionary<IPAddress, bool> cameraCtrKeyStatus = new Dictionary<IPAddress, bool>();

            // A deferred query, so each Count() reruns the join against the current DevDataDic. It
            // yields one Id per devList entry whose Id is a key there; for example, 3 devices with
            // 2 known gives 2.
            var dbRes = from main in DevDataDic
                        join sub in devList
                            on main.Key equals sub.Id into temp
                        from t in temp
                        select t.Id;

            // With no known devices, the method returns before any progress window opens.
            if (dbRes.Count() <= 0)
            {
                return;
            }

            ProgressWindowViewModel progressWindowVM = null;
            progressWindowVM = ConfirmationCrtKeyOpenProgressWindow(WinMsgCode.I11130047_billboard, mainWindow);

            foreach (var devInfo in devList)
            {
                // Starts one task per device; all run concurrently and the loop does not wait for
                // them.
                Task.Run(() =>
                {
                    bool sendSuccess = false;
                    // Polling budget: confirmation is tried while waitCnt >= 0, so a WaitTime of 3
                    // allows 4 attempts about one second apart.
                    int waitCnt = WaitTime;

                    // Unknown devices end without reporting, which matches their absence from
                    // dbRes.
                    if (!DevDataDic.ContainsKey(devInfo.Id))
                    {
                        return;
                    }

                    // Sends the certificate file chosen in _itemValue. If the send returns false,
                    // no polling happens and the device is reported as failed.
                    if (AcRecCamCtrl.DeviceCtrl.InstallCaCertificateByIEEE802(devInfo.IpAddress, AcCommon.ConvertMAC.ToString(devInfo.MacAddr, ""), devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, _itemValue.CertMngCertSelectFilePathInstall))
                    {
                        while (waitCnt >= 0)
                        {
                            // Confirmation
                            if (AcRecCamCtrl.DeviceCtrl.ConfirmationInstallCaCertificateByIEEE802(devInfo.IpAddress, AcCommon.ConvertMAC.ToString(devInfo.MacAddr, ""), devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https))
                            {
                                // sucess
                                sendSuccess = true;
                                break;
                            }
                            // Waits one second before the next confirmation attempt.
                            Thread.Sleep(1000);
                            --waitCnt;
                        }
                    }

                    // The error list and status map are shared by all device tasks. Updates are
                    // made while holding the mutex obtained for this address and a lock on the map.
                    var mutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                    lock (cameraCtrKeyStatus)
                    {
                        if (!sendSuccess)
                        {
                            // The address is added as text from its raw bytes, and that text
                            // appears in the error message.
                            errIpList.Add(AcCommon.ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                        }
                        // Every finished task adds its address with the value true, whether it
                        // succeeded or failed. Dictionary.Add throws if that address is already a
                        // key.
                        cameraCtrKeyStatus.Add(devInfo.IpAddress, true);
                    }
                    CommonFunc.ReleaseLockGlobalMutex(mutex);

                });
            }

            // Monitor task that polls once a second until every known device has reported.
            Task.Run(() =>
            {
                while (true)
                {
                    bool allReported;
                    lock (cameraCtrKeyStatus)
                    {
                        // Compares recorded entries with the known-device count; for example, with
                        // 2 known devices the loop ends once the second address is stored.
                        allReported = cameraCtrKeyStatus.Where(x => x.Value == true).Count() == dbRes.Count();
                    }
                    if (allReported)
                    {
                        // Marshalled to the UI thread because the progress window and main window
                        // belong to it.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            progressWindowVM.CloseWindow();
                            progressWindowVM = null;
                            ((MainWindowViewModel)mainWindow.DataContext).IsEnable_MainView = true;

                            if (errIpList.Count > 0)
                            {
                                // Joins the failed addresses with the ideographic comma into one
                                // message.
                                string message = string.Join("、", errIpList.ToArray());
                                ShowInstallErrorMessage(message);
                            }
                            else
                            {
                                // Runs only when every device succeeded, moving the stepper to its
                                // next step.
                                App.Controller.CertManagementVM.Stepper.Controller.Continue();
                            }
                        });
                        // Stops polling once the UI update has run.
                        break;
                    }
                    Thread.Sleep(1000);
                }
            });
        }
        /// <summary>
        /// InstallPrikey
        /// </summary>
        public void InstallPrikeyProcessByIEEE802(List<AcCommon.TargetDeviceInfo> devList, MainWindowView mainWindow)
        {
            List<string> errIpList = new List<string>();
            Dictionary<IPAddress, bool> cameraCtrKeyStatus = new Dictionary<IPAddress, bool>();

            // Same deferred join as in the CA-certificate method; its count is the target the
            // monitor waits for.
            var dbRes = from main in DevDataDic
                        join sub in devList
                            on main.Key equals sub.Id into temp
                        from t in temp
                        select t.Id;

            if (dbRes.Count() <= 0)
            {
                return;
            }

            ProgressWindowViewModel progressWindowVM = null;
            progressWindowVM = ConfirmationCrtKeyOpenProgressWindow(WinMsgCode.I11130047_billboard, mainWindow);

            foreach (var devInfo in devList)
            {
                // Runs one concurrent task per device, as in the CA-certificate method.
                Task.Run(() =>
                {
                    bool sendSuccess = false;
                    // Allows WaitTime + 1 confirmation attempts about one second apart.
                    int waitCnt = WaitTime;

                    if (!DevDataDic.ContainsKey(devInfo.Id))
                    {
                        // Unknown devices never report, matching their absence from dbRes.
                        return;
                    }

                    // Sends the secret file and its password taken from _itemValue. A false return
                    // skips polling and marks the device as failed.
                    if (AcRecCamCtrl.DeviceCtrl.InstallPortauthInstallPrikeyByIEEE802(devInfo.IpAddress, AcCommon.ConvertMAC.ToString(devInfo.MacAddr, ""), devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, _itemValue.CertMngCertSelectFilePathSecret, _itemValue.CertMngCertSelectPassword))
                    {
                        while (waitCnt >= 0)
                        {
                            // Confirmation
                            if (AcRecCamCtrl.DeviceCtrl.ConfirmationInstallPortauthInstallPrikeyByIEEE802(devInfo.IpAddress, AcCommon.ConvertMAC.ToString(devInfo.MacAddr, ""), devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https))
                            {
                                // sucess
                                sendSuccess = true;
                                break;
                            }
                            // Waits one second before the next confirmation attempt.
                            Thread.Sleep(1000);
                            --waitCnt;
                        }
                    }

                    // Shared list and map are updated under the mutex obtained for this device's
                    // address and a lock on the map.
                    var mutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                    lock (cameraCtrKeyStatus)
                    {
                        if (!sendSuccess)
                        {
                            errIpList.Add(AcCommon.ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                        }
                        // Recorded for success and failure alike; Dictionary.Add throws on an
                        // address that is already present.
                        cameraCtrKeyStatus.Add(devInfo.IpAddress, true);
                    }
                    CommonFunc.ReleaseLockGlobalMutex(mutex);

                });
            }

            // Polls once a second until the map holds as many entries as dbRes counts.
            Task.Run(() =>
            {
                while (true)
                {
                    bool allReported;
                    lock (cameraCtrKeyStatus)
                    {
                        // Reads the count under the same lock the device tasks use when adding
                        // entries.
                        allReported = cameraCtrKeyStatus.Where(x => x.Value == true).Count() == dbRes.Count();
                    }
                    if (allReported)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            progressWindowVM.CloseWindow();
                            progressWindowVM = null;
                            ((MainWindowViewModel)mainWindow.DataContext).IsEnable_MainView = true;

                            if (errIpList.Count > 0)
                            {
                                // Shows the failed addresses together, separated by the
                                // ideographic comma.
                                string message = string.Join("、", errIpList.ToArray());
                                ShowInstallErrorMessage(message);
                            }
                            else
                            {
                                // Runs only when no device failed, advancing the stepper.
                                App.Controller.CertManagementVM.Stepper.Controller.Continue();
                            }
                        });
                        break;
                    }
                    Thread.Sleep(1000);
                }
            });
        }
    }
}
