/*
 * Runs two batch jobs against the selected devices over HTTP(S): creating a certificate and key on
 * each device, and running a certificate-authority process that posts subject fields (country,
 * state, locality, organization) to each device. Both public methods follow the same path. They
 * count the selected devices known in DevDataDic and open a centred progress window through
 * ConfirmationCrtKeyOpenProgressWindow. They then start one task per device, which sends a create
 * request and polls a confirmation call once per second, plus a monitor task. The device tasks
 * share an error list and a status dictionary, guarded by a lock on that dictionary and by a
 * per-IP global mutex. When every counted device has reported, the monitor closes the window on
 * the UI thread and either lists the failed addresses or advances the certificate stepper.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.IProSetting.Common;
using System.Threading;
using System.Text;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using System.IO;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインメニューのModel
    /// </summary>
    public partial class MainModel
    {
        /// <summary>
        /// http 証明書・鍵生成処理
        /// <param name="devList">機器情報</param>
        /// <param name="mainWindow">メニューWindow</param>
        /// </summary>
        public void CreateCrtKeyByHttps(List<TargetDeviceInfo> devList, MainWindowView mainWindow)
        {
            // errIpList collects the dotted addresses of failed devices; cameraCtrKeyStatus marks
            // finished devices; both are written by device tasks and read by the monitor only
            // under lock(cameraCtrKeyStatus).
            List<string> errIpList = new List<string>();
            Dictionary<IPAddress, bool> cameraCtrKeyStatus = new Dictionary<IPAddress, bool>();
            // Yields one Id per devList entry whose Id is a DevDataDic key, so three selected
            // devices of which one is unknown count as 2; the query is lazy and is re-evaluated on
            // each Count().
            var dbRes = DevDataDic.GroupJoin(devList, main => main.Key, sub => sub.Id, (main, temp) => new { main, temp }).SelectMany(a => a.temp, (a, t) => t.Id);
            // Returning here opens no progress window and starts no task.
            if (dbRes.Count() <= 0)
            {
                return;
            }

            // プログレスバー
            var progressWindowVM = this.ConfirmationCrtKeyOpenProgressWindow(11130047, mainWindow);

            // カメラ認証鍵証明書動作スレッドを産む
            foreach (var devInfo in devList)
            {
                // One task per device; a device whose Id is not in DevDataDic returns without
                // reporting, which matches its absence from dbRes.
                Task.Run(() =>
                {
                    bool isCreateFlg = false;
                    // The loop below runs while availableCount is at least 0, so confirmation is
                    // tried WaitTime+1 times with a one-second sleep after each miss; WaitTime 3
                    // gives 4 tries, about 4 seconds.
                    int availableCount = WaitTime;

                    if (!DevDataDic.ContainsKey(devInfo.Id))
                    {
                        return;
                    }

                    // 鍵証明書処理
                    if (!DeviceCtrl.CreateHttpsCrtKeyByHttps(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password,devInfo.Https))
                    {
                        // 作成できませんでした。
                        var crtMutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                        // A failed create request records the device as an error and marks it
                        // finished at once, so the monitor still counts it and no polling happens.
                        lock (cameraCtrKeyStatus)
                        {
                            errIpList.Add(ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                            cameraCtrKeyStatus.Add(devInfo.IpAddress,true);
                        }
                        CommonFunc.ReleaseLockGlobalMutex(crtMutex);
                        return;
                    }
                    // 作成処理
                    while (availableCount >= 0)
                    {
                        if (DeviceCtrl.ConfirmationCrtKeyByHttps(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName,
                            devInfo.Password, devInfo.Https))
                        {
                            isCreateFlg = true;
                            break;
                        }

                        //１秒待機
                        Thread.Sleep(1000);
                        availableCount--;
                    }
                    // カメラごとにmutexを取得して処理排他を行う

                    var mutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());

                    //エラーIPに追加(エラーがなくても、ステータスだけ真)
                    lock (cameraCtrKeyStatus)
                    {
                        // A device that timed out is listed as an error but still marked true,
                        // because true means finished rather than succeeded.
                        if (!isCreateFlg)
                        {
                            errIpList.Add(ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                        }
                        cameraCtrKeyStatus.Add(devInfo.IpAddress, true);
                    }
                    CommonFunc.ReleaseLockGlobalMutex(mutex);
                });
            }
            // 監視スレッドを産む
            //全部のスレッドが終わったらプログレスバーを閉じる
            //スレッドが動く間ループさせる
            Task.Run(() =>
            {
                while (true)
                {
                    int doneCount;
                    lock (cameraCtrKeyStatus)
                    {
                        // Every stored value is true, so this is the number of devices that have
                        // reported.
                        doneCount = cameraCtrKeyStatus.Where(x => x.Value == true).Count();
                    }
                    // Equality is the loop's only exit, so the monitor keeps polling while any
                    // counted device has not reported.
                    if (doneCount == dbRes.Count())
                    {
                        //プログレスバーの閉じ
                        Application.Current.Dispatcher.Invoke(delegate
                        {
                            //WindowClose & インスタンス解放
                            progressWindowVM.CloseWindow();
                            // Closing the window and setting IsEnable_MainView back to true must
                            // run on the UI thread, which is why this runs inside
                            // Dispatcher.Invoke; it undoes the overlay set when the window opened.
                            progressWindowVM = null;
                            ((MainWindowViewModel)mainWindow.DataContext).IsEnable_MainView = true;
                            // The stepper advances only when no device failed; otherwise the
                            // failed addresses, joined with "、", are shown and the step stays put.
                            if (errIpList.Count > 0)
                            {
                                this.ShowInstallErrorMessage(string.Join("、", errIpList.ToArray()));
                            }
                            else
                            {
                                //以下対象機器が一つもエラーがなく処理が完了したら、継続フラグを立てる
                                App.Controller.CertManagementVM.Stepper.Controller.Continue();
                            }

                        }
                        );
                        break;
                    }
                    // Polls once per second until all devices have reported.
                    System.Threading.Thread.Sleep(1000);
                }
            });
        }
        /// <summary>
        /// プログレスバーを出力し、ビューを返却
        /// </summary>
        private ProgressWindowViewModel ConfirmationCrtKeyOpenProgressWindow(int titleWordID, MainWindowView mainWindow)
        {
            GetWord(11130068);
            //プレグレスバーの表示
            ProgressWindowView progressWindowView = new ProgressWindowView();
            // The view model comes from the new view's DataContext and is returned so the caller
            // can close the window later.
            var progWinVM = (ProgressWindowViewModel)progressWindowView.DataContext;
            progWinVM.WindowTitleWordID = titleWordID;

            progWinVM.HorizontalAlignment = HorizontalAlignment.Center;
            progWinVM.HorizontalAlignmentSub = HorizontalAlignment.Center;

            // タイトルバー文字色を設定する
            progWinVM.TitleForeGround = (SolidColorBrush)Application.Current.Resources["TitleForeGroundBase"];

            // プログレスバーをメインウィンドウの中央に表示させる様に座標の設定をする
            // Ownerセットする前に座標の調整を行う
            // 最大化されている場合はプログレスバーが中央に表示されない為、mainWindowの座標を(0,0)に調整する
            progressWindowView.Owner = mainWindow;
            progressWindowView.Icon = null;
            // The main window's Top and Left are saved so that the temporary zeroing below can be
            // undone before it stays visible.
            double tempT = mainWindow.Top;
            double tempL = mainWindow.Left;
            // When maximized, the centre is computed from an origin of (0,0) instead of the stored
            // Top/Left.
            if (mainWindow.WindowState == WindowState.Maximized)
            {
                mainWindow.Top = 0;
                mainWindow.Left = 0;
            }
            // With Top 100, Height 800 and ViewHeight 200, the result is 100 + 400 − 100 = 400;
            // the int casts drop half pixels.
            progressWindowView.Top = (mainWindow.Top + (int)(mainWindow.Height / 2)) - (int)(progWinVM.ViewHeight / 2);
            progressWindowView.Left = (mainWindow.Left + (int)(mainWindow.Width / 2)) - (int)(progWinVM.ViewWidth / 2);
            mainWindow.Top = tempT;
            mainWindow.Left = tempL;
            // Dim表示でオーバレイを設定
            ((MainWindowViewModel)mainWindow.DataContext).IsEnable_MainView = false;

            // The main view stays disabled until the monitor task of the calling method re-enables
            // it.
            progWinVM.OpenWindow(mainWindow);
            return progWinVM;
        }

        /// <summary>
        /// http　認証局証明書Process生成処理
        /// <param name="devList">機器情報</param>
        /// <param name="mainWindow">メニューWindow</param>
        /// </summary>
        public void CreateCaProcessByHttps(List<TargetDeviceInfo> devList, MainWindowView mainWindow)
        {
            // Same shared error list and status dictionary as in CreateCrtKeyByHttps, with the
            // same locking.
            List<string> errIpList = new List<string>();
            Dictionary<IPAddress, bool> cameraCtrKeyStatus = new Dictionary<IPAddress, bool>();
            // Counts the selected devices known in DevDataDic, as the key-creation method does.
            var dbRes = DevDataDic.GroupJoin(devList, main => main.Key, sub => sub.Id, (main, temp) => new { main, temp }).SelectMany(a => a.temp, (a, t) => t.Id);
            if (dbRes.Count() <= 0)
            {
                return;
            }
            //プログレスバー
            var progressWindowVM = this.ConfirmationCrtKeyOpenProgressWindow(11130047, mainWindow);
            //URLと共通処理を生成
            StringBuilder postValueData = new StringBuilder();

            // The {0} placeholder for common_name is filled per device by string.Format; the other
            // subject fields come from _itemValue and are the same for every device.
            postValueData.Append("&common_name={0}");
            postValueData.Append("&country=");
            postValueData.Append(_itemValue.CertMngCountryNm);
            postValueData.Append("&state=");
            postValueData.Append(_itemValue.CertMngPrefecturesNm);
            postValueData.Append("&locality=");
            postValueData.Append(_itemValue.CertMngCityNm);
            postValueData.Append("&organization=");
            postValueData.Append(_itemValue.CertMngOrganizationNm);
            postValueData.Append("&organization_unit=");
            postValueData.Append(_itemValue.CertMngDepartmentNm);
            //保存場所の生成
            string filePath = string.Empty;
            // One folder, named with the yyyyMMdd_HHmmss time of this run, is created once and
            // shared by every device task.
            filePath = Path.Combine(_optionData.OutputDirPath, "CSR", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            if(!Directory.Exists(filePath))
            {
                //ディレクトリがない場合はディレクトリを作成
                Directory.CreateDirectory(filePath);
            }
            // カメラ認証鍵証明書動作スレッドを産む
            foreach (var devInfo in devList)
            {
                Task.Run(() =>
                {
                    bool isCreateFlg = false;
                    int availableCount = WaitTime;
                    if (!DevDataDic.ContainsKey(devInfo.Id))
                    {
                        return;
                    }

                    //URLの生成
                    var caPostvalue = string.Format(postValueData.ToString(), devInfo.IpAddress);

                    //作成処理呼び出し
                    if (!DeviceCtrl.CreateCaProcessByHttps(devInfo.IpAddress, devInfo.HttpPort, devInfo.UserName, devInfo.Password, devInfo.Https, caPostvalue))
                    {
                        //作成できませんでした。
                        var crtMutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                        // A failed create request marks the device as both an error and finished,
                        // so the monitor's count can still be reached.
                        lock (cameraCtrKeyStatus)
                        {
                            errIpList.Add(ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                            cameraCtrKeyStatus.Add(devInfo.IpAddress, true);
                        }
                        CommonFunc.ReleaseLockGlobalMutex(crtMutex);
                        return;
                    }

                    // Same retry rule as key creation; each confirmation call also gets the MAC
                    // address as a string with no separators and the shared folder path.
                    while (availableCount >= 0)
                    {
                        //1秒ごとに失敗とするか成功とするか確認
                        if (DeviceCtrl.ConfirmationCaProcessByHttps(devInfo.IpAddress, ConvertMAC.ToString(devInfo.MacAddr, ""),  devInfo.HttpPort, devInfo.UserName, devInfo.Password, filePath, devInfo.Https))
                        {
                            isCreateFlg = true;
                            break;
                        }

                        //１秒待機
                        Thread.Sleep(1000);
                        availableCount--;
                    }
                    //エラーIPに追加(エラーがなくても、ステータスだけ真)
                    var mutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                    lock (cameraCtrKeyStatus)
                    {
                        if (!isCreateFlg)
                        {
                            // A device that timed out is listed as an error yet still counted as
                            // finished.
                            errIpList.Add(ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                        }
                        cameraCtrKeyStatus.Add(devInfo.IpAddress, true);
                    }
                    CommonFunc.ReleaseLockGlobalMutex(mutex);

                });
            }
            //監視スレッドを産む
            //全部のスレッドが終わったらプログレスバーを閉じる
            //スレッドが動く間ループさせる
            Task.Run(() =>
            {
                while (true)
                {
                    int doneCount;
                    lock (cameraCtrKeyStatus)
                    {
                        // Counts the devices that have reported, all of which are stored as true.
                        doneCount = cameraCtrKeyStatus.Where(x => x.Value == true).Count();
                    }
                    // Closes the window only when every device counted in dbRes has reported.
                    if (doneCount == dbRes.Count())
                    {
                        //プログレスバーの閉じ
                        Application.Current.Dispatcher.Invoke(delegate
                        {
                            //WindowClose & インスタンス解放
                            progressWindowVM.CloseWindow();
                            progressWindowVM = null;
                            ((MainWindowViewModel)mainWindow.DataContext).IsEnable_MainView = true;
                            if (errIpList.Count > 0)
                            {
                                // Failed addresses are shown joined with "、"; the stepper
                                // continues only on full success.
                                this.ShowInstallErrorMessage(string.Join("、", errIpList.ToArray()));
                            }
                            else
                            {
                                //以下対象機器が一つもエラーがなく処理が完了したら、継続フラグを立てる
                                App.Controller.CertManagementVM.Stepper.Controller.Continue();
                            }

                        }
                        );
                        break;
                    }
                    // Polls once per second until all devices have reported.
                    System.Threading.Thread.Sleep(1000);
                }
            });
        }
    }
}
