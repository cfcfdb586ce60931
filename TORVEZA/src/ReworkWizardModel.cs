/*
 * Runs the rework wizard over the detected devices: each device gets firmware, a restart wait and
 * check, and then a new network connect mode. ProcessStart first fills _newIpAddrDic with free
 * fixed addresses when the mode is ADVANCED, then starts one task per device; MakeMethodParam
 * packs each device's setting data and assigned address, and ProcessWorker runs the steps through
 * DeviceCtrl, stopping at the first failure with End. The firmware list is built once in
 * InitializeReworkWizardModel and read by all tasks. When every task is done, a tab-separated
 * result log is written and the end of the whole process is reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.TORVEZA.Model;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// リワークウィザードモデル。
    /// For each replaced device found by the BootP detection: the firmware chosen in the wizard
    /// (the file itself when ReworkIsFirmDirect, otherwise the device's firmware found in
    /// ReworkFirmPath as FirmSearchModel does) is sent with DeviceCtrl.ThreadUpdateFirmSub; after
    /// ReworkReStart seconds the restart is confirmed with DeviceCtrl.ThreadConfirmUpdatedFirm; then
    /// the network connect mode is applied by the setting CGI (CgiCreate + DeviceCtrl.ThreadNormalCgiSend):
    /// DHCP, or ADVANCED = a fixed address from IpAutoStartIP upwards that answers no ping, with the
    /// PC's subnet mask and gateway. A result log goes to the day's WorkLog folder at the end.
    /// </summary>
    public class ReworkWizardModel : ProcessBaseModel
    {
        #region 定数

        /// <summary>
        /// スレッドメソッドパラメータIndex
        /// </summary>
        private enum eParmRework
        {
            /// <summary>対象機器</summary>
            DeviceInfo = 0,
            /// <summary>設定構造体</summary>
            DevSettingData,
            /// <summary>割り当てるIPアドレス（ADVANCED。0 は未割当て）</summary>
            NewIpAddr,
            /// <summary>要素数</summary>
            Max,
        }

        /// <summary>ネットワーク個別設定（0:固定アドレス 1:DHCP）</summary>
        private const int CHK_NETWORK_DHCP = 1;

        /// <summary>ネットワーク個別設定（固定アドレス）</summary>
        private const int CHK_NETWORK_STATIC = 0;

        /// <summary>ファーム未検出の詳細コード</summary>
        private const int DETAIL_FIRM_NOT_FOUND = 5017;

        /// <summary>作業ログ名の先頭</summary>
        private const string LOG_NAME = "ReworkWizard";

        #endregion

        #region フィールド

        /// <summary>
        /// Device setting data keyed by device Id; ProcessWorker writes the network settings into
        /// these objects before the CGI send.
        /// </summary>
        private Dictionary<int, DevSettingData> _devDataDic;
        /// <summary>
        /// Only PingCheck and FirmUpWithLog are read from the options in this class.
        /// </summary>
        private OptionDataClass _option;
        private ItemInitValueDataClass _itemInfo;
        private CgiCreate _cgiCreate;
        private string _workLogDir;
        /// <summary>
        /// Firmware files found in ReworkFirmPath, built once per initialization and shared by all
        /// device tasks; left empty when a single file is chosen.
        /// </summary>
        private List<FirmSearchModel.FirmEntry> _firmList;
        /// <summary>
        /// Device Id to the fixed address assigned in ADVANCED mode; a device with no entry gets 0,
        /// meaning unassigned.
        /// </summary>
        private Dictionary<int, int> _newIpAddrDic;
        /// <summary>
        /// Start time of the run, used only in the log file name.
        /// </summary>
        private DateTime _dateStart;

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReworkWizardModel()
        {
            // Every field starts non-null, so a model used before InitializeReworkWizardModel does
            // not fail on nulls.
            _devDataDic = new Dictionary<int, DevSettingData>();
            _option = new OptionDataClass();
            _itemInfo = new ItemInitValueDataClass();
            _cgiCreate = new CgiCreate();
            _workLogDir = string.Empty;
            _firmList = new List<FirmSearchModel.FirmEntry>();
            _newIpAddrDic = new Dictionary<int, int>();
        }

        /// <summary>
        /// 設定反映
        /// </summary>
        /// <param name="devDataDic">検出した機器の設定（ネットワーク設定を書き込む）</param>
        /// <param name="option">オプション（複製。Pingチェック・ファーム更新時のログ取得を使う）</param>
        /// <param name="itemInfo">ウィザードの選択とPCのネットワーク設定</param>
        /// <param name="cgiCreate">設定CGIの作成</param>
        /// <param name="workLogDir">作業ログの出力フォルダ（OutputDir\WorkLog\yyyyMMdd）</param>
        public void InitializeReworkWizardModel(Dictionary<int, DevSettingData> devDataDic, OptionDataClass option, ItemInitValueDataClass itemInfo, CgiCreate cgiCreate, string workLogDir)
        {
            // Each null argument is replaced by an empty or default object, so the later steps
            // never null-check these fields.
            _devDataDic = devDataDic ?? new Dictionary<int, DevSettingData>();
            _option = option ?? new OptionDataClass();
            _itemInfo = itemInfo ?? new ItemInitValueDataClass();
            _cgiCreate = cgiCreate ?? new CgiCreate();
            _workLogDir = workLogDir ?? string.Empty;
            // Listing the folder once here, not once per device, means all devices choose from the
            // same snapshot of ReworkFirmPath.
            _firmList = _itemInfo.ReworkIsFirmDirect ? new List<FirmSearchModel.FirmEntry>() : FirmSearchModel.ListFirmEntries(_itemInfo.ReworkFirmPath);
        }

        #endregion

        #region 処理

        /// <summary>
        /// アドレスを割り当ててから各機器を処理し、作業ログを書いて終了を通知する
        /// </summary>
        public override async void ProcessStart()
        {
            // Taken before address assignment so the log name shows when the run began.
            _dateStart = DateTime.Now;
            if (_itemInfo.ReworkConnectMode == AC.PSS.ReworkConnectMode.ADVANCED)
            {
                // Addresses must be assigned before MakeMethodParam below runs, because each
                // device's parameter array reads _newIpAddrDic once and never sees later changes;
                // the Ping checks run off the calling thread.
                await Task.Run(() => AssignAddresses());
            }
            List<Task> taskList = new List<Task>();
            foreach (TargetDeviceInfo devInfo in _devInfoList)
            {
                // Built on the calling thread before the task starts, so every task gets its own
                // array with that device's setting data and address.
                object[] threadParm = MakeMethodParam(devInfo);
                // Since C# 5 each foreach iteration has its own devInfo variable, so every lambda
                // captures its own device.
                taskList.Add(Task.Run(() => ProcessWorkerMain(devInfo, threadParm)));
            }
            await WaitAllDeviceTasks(taskList);
            // The log is written only after all device tasks are awaited, so it records each
            // device's final result and, after a successful ADVANCED run, its new IP address.
            SaveResultLogFile();
            CallbackEndProcess();
        }

        /// <summary>
        /// 1台分：ファーム更新、再起動確認、接続方法の設定
        /// </summary>
        protected override void ProcessWorker(object[] threadParm)
        {
            // The array layout follows eParmRework and is filled only by MakeMethodParam, so these
            // casts, including the unboxing of the int address, match.
            TargetDeviceInfo devInfo = (TargetDeviceInfo)threadParm[(int)eParmRework.DeviceInfo];
            DevSettingData devData = (DevSettingData)threadParm[(int)eParmRework.DevSettingData];
            int newIpAddr = (int)threadParm[(int)eParmRework.NewIpAddr];
            DeviceCtrl.DelegateCallbackChangedExecuteState callback = this.CallbackChangedExecuteState;
            // 途中の工程の終了は通知しない（最後の設定送信の終了だけを通知する）
            DeviceCtrl.DelegateCallbackChangedExecuteState stepCallback = d =>
            {
                if (d.DeviceState != SystemAdmin.eProgressDeviceStates.ProcessEnd)
                {
                    callback(d);
                }
            };

            // ファーム
            string firmPath = SelectFirmware(devInfo);
            // An empty path means the chosen file is missing or no firmware in the folder fits the
            // device; the device fails with DETAIL_FIRM_NOT_FOUND before anything is sent.
            if (string.IsNullOrEmpty(firmPath))
            {
                End(devInfo, SystemAdmin.eProgressDeviceStates.Failed, DeviceCtrl.MakeDllRetCode((int)OperateResult.RETOPEFAILED, DETAIL_FIRM_NOT_FOUND));
                return;
            }
            devInfo.FirmwarePath1 = firmPath;
            devInfo.CameraLogPath = _workLogDir;
            devInfo.FirmwareLastFile = false;
            // The same array is passed to ThreadConfirmUpdatedFirm below, with the firmware path
            // cleared first.
            object[] firmParm = new object[] { devInfo, firmPath, stepCallback, _option.PingCheck, _cancelTokenSrc, _option.FirmUpWithLog };
            DeviceCtrl.ThreadUpdateFirmSub(firmParm);
            // Failure here is read from DeviceState; after the confirm step it is read from the
            // Result code instead.
            if (devInfo.DeviceState == SystemAdmin.eProgressDeviceStates.Failed)
            {
                End(devInfo, SystemAdmin.eProgressDeviceStates.Failed, devInfo.Result);
                return;
            }

            // 再起動を待ってから確認する
            WaitRestart();
            // The confirm call gets the same device, callback, ping flag and cancel source, but an
            // empty firmware path.
            firmParm[1] = string.Empty;
            DeviceCtrl.ThreadConfirmUpdatedFirm(firmParm);
            if (!DeviceCtrl.IsSuccess(devInfo.Result))
            {
                End(devInfo, SystemAdmin.eProgressDeviceStates.Failed, devInfo.Result);
                return;
            }
            // Cancellation is checked only here, after the restart has been confirmed; earlier
            // steps see it through the token passed in the parameter arrays and through
            // WaitRestart.
            if (IsCanceled())
            {
                End(devInfo, SystemAdmin.eProgressDeviceStates.Failed, DeviceCtrl.MakeDllRetCode(18001, (int)DllRetCodeDltail.REBOOT_CONFIRM_CANCEL));
                return;
            }

            // 接続方法（ネットワーク設定）
            if (!ApplyConnectMode(devData, newIpAddr))
            {
                End(devInfo, SystemAdmin.eProgressDeviceStates.Failed, DeviceCtrl.MakeDllRetCode(5005, (int)DllRetCodeDltail.COMMAND_NO_TARGET));
                return;
            }
            // devData is passed by ref, so the following CGI send uses whatever object
            // CgiCreateProc leaves in the variable.
            _cgiCreate.CgiCreateProc(ref devData);
            // This call has no filtered callback: the end reported by the CGI send is the device's
            // final state on the screen.
            object[] cgiParm = new object[]
            {
                devInfo, new DeviceCtrl.StGetInfo(), devData, _option.PingCheck, callback, _cancelTokenSrc, _workLogDir,
                null, null, null, null, null,
            };
            DeviceCtrl.ThreadNormalCgiSend(cgiParm);
            // After a successful send in ADVANCED mode the device's address is changed to the new
            // one, so the result log shows the address the device now has.
            if (DeviceCtrl.IsSuccess(devInfo.Result) && newIpAddr != 0)
            {
                devInfo.IpAddress = IPAddress.Parse(ConvertIp.ToString(newIpAddr));
            }
        }

        /// <summary>
        /// スレッド起動用 オブジェクト生成
        /// </summary>
        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            DevSettingData devData;
            // A device without setting data gets an empty DevSettingData instead of being skipped.
            if (!_devDataDic.TryGetValue(devInfo.Id, out devData))
            {
                devData = new DevSettingData();
            }
            int newIpAddr;
            // Devices left out by AssignAddresses, and every device in DHCP mode, get 0.
            if (!_newIpAddrDic.TryGetValue(devInfo.Id, out newIpAddr))
            {
                newIpAddr = 0;
            }
            return new object[(int)eParmRework.Max] { devInfo, devData, newIpAddr };
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 送るファーム：ファイル指定ならそのファイル、フォルダ指定なら機器に合うもの（なければ空）
        /// </summary>
        private string SelectFirmware(TargetDeviceInfo devInfo)
        {
            // With a single chosen file every device gets that file, whatever its model; it must
            // still exist when each device reaches this step.
            if (_itemInfo.ReworkIsFirmDirect)
            {
                return File.Exists(_itemInfo.ReworkFirmFilePath) ? _itemInfo.ReworkFirmFilePath : string.Empty;
            }
            // FirmSearchModel works on a copy, so a failed search leaves devInfo unchanged; on
            // success only AfterVersion and the chosen path are taken over.
            TargetDeviceInfo work = devInfo.Clone();
            int ret = FirmSearchModel.SelectFirmware(work, _firmList);
            if (DeviceCtrl.GetDllErrDetail(ret) != (int)DefineEx.DllErrDetailType.TYPE_OK)
            {
                return string.Empty;
            }
            devInfo.AfterVersion = work.AfterVersion;
            return work.FirmwarePath1;
        }

        /// <summary>
        /// 再起動までの時間（ReworkReStart 秒）待つ（キャンセルで打ち切る）
        /// </summary>
        private void WaitRestart()
        {
            // A negative ReworkReStart counts as 0, and seconds are turned into milliseconds, e.g.
            // 90 gives 90000.
            int waitMs = Math.Max(0, _itemInfo.ReworkReStart) * 1000;
            if (_cancelTokenSrc != null)
            {
                try
                {
                    // Waiting on the token's handle ends early on cancellation; the cancellation
                    // itself is acted on after the restart check.
                    _cancelTokenSrc.Token.WaitHandle.WaitOne(waitMs);
                    return;
                }
                catch (ObjectDisposedException)
                {
                }
            }
            // Reached when there is no cancel source or it was already disposed; then the full
            // time is waited without any way to stop early.
            Thread.Sleep(waitMs);
        }

        /// <summary>
        /// ADVANCED：IpAutoStartIP から、Pingに応答しないアドレスを台数分割り当てる（見つからない機器は0）
        /// </summary>
        private void AssignAddresses()
        {
            // The dictionary is rebuilt on each run, so addresses from an earlier run are never
            // reused.
            _newIpAddrDic = new Dictionary<int, int>();
            if (_devInfoList.Count == 0)
            {
                return;
            }
            // 開始アドレスをホスト部（リトルエンディアン）に変換する（IPAddrAutoSetModel と同じ）
            int startHost = ~_itemInfo.MySubnet & _itemInfo.IpAutoStartIP;
            // ANDing with the inverted mask keeps only the host bytes, and the swap reverses the
            // byte order, e.g. 0x64000000 becomes 0x00000064 (100). The 0xFF000000 literal is a
            // uint, so the first term is computed as long and the top byte moves down without sign
            // extension.
            startHost = (int)((startHost & 0xFF000000) >> 24) | (startHost & 0x00FF0000) >> 8 | (startHost & 0x0000FF00) << 8 | (startHost & 0x000000FF) << 24;
            int[] freeAddrs = null;
            IPAddrAutoSetModel autoSet = new IPAddrAutoSetModel();
            autoSet.InitializeIPAddrAutoSet(_devDataDic, _itemInfo.IpAutoStartIP, 0, _itemInfo.IpAutoHttp, _itemInfo.IpAutoHttps, _itemInfo.MyIPAddr, _itemInfo.MySubnet, _itemInfo.MyGateway);
            // When the search fails or returns no array, the dictionary stays empty and every
            // device then fails in ApplyConnectMode.
            if (autoSet.GetPossibleForUseIpAddresses(_itemInfo.MyIPAddr, _itemInfo.MySubnet, startHost, _devInfoList.Count, 0, ref freeAddrs) != 0 || freeAddrs == null)
            {
                return;
            }
            // Addresses go out in _devInfoList order; if fewer free addresses are found than there
            // are devices, the last devices get none and keep 0.
            for (int i = 0; i < _devInfoList.Count && i < freeAddrs.Length; i++)
            {
                _newIpAddrDic[_devInfoList[i].Id] = freeAddrs[i];
            }
        }

        /// <summary>
        /// 接続方法を設定構造体に書き込む（変更フラグ付き）
        /// </summary>
        /// <returns>false: ADVANCED でアドレスを割り当てられなかった</returns>
        private bool ApplyConnectMode(DevSettingData devData, int newIpAddr)
        {
            // DHCP sets only the connect mode; the device's address, mask and gateway fields are
            // left as they were.
            if (_itemInfo.ReworkConnectMode == AC.PSS.ReworkConnectMode.DHCP)
            {
                devData.SetItemValueFlag(DevSettingData.DeviceProperty.ChkNetwork, CHK_NETWORK_DHCP);
                return true;
            }
            if (newIpAddr == 0)
            {
                return false;
            }
            // Without a PC gateway, 0x01000000 is ORed into the PC's network part to form a
            // default one; the subnet mask is always the PC's own.
            int gateway = _itemInfo.MyGateway != 0 ? _itemInfo.MyGateway : ((_itemInfo.MyIPAddr & _itemInfo.MySubnet) | 0x01000000);
            devData.SetItemValueFlag(DevSettingData.DeviceProperty.ChkNetwork, CHK_NETWORK_STATIC);
            devData.SetItemValueFlag(DevSettingData.DeviceProperty.IpAddr, ConvertIp.ToString(newIpAddr));
            devData.SetItemValueFlag(DevSettingData.DeviceProperty.SubnetMask, ConvertIp.ToString(_itemInfo.MySubnet));
            devData.SetItemValueFlag(DevSettingData.DeviceProperty.Gateway, ConvertIp.ToString(gateway));
            return true;
        }

        /// <summary>
        /// キャンセル要求があるか
        /// </summary>
        private bool IsCanceled()
        {
            // False when there is no cancel source at all.
            return _cancelTokenSrc != null && _cancelTokenSrc.IsCancellationRequested;
        }

        /// <summary>
        /// 結果を設定して通知する
        /// </summary>
        private void End(TargetDeviceInfo devInfo, SystemAdmin.eProgressDeviceStates state, int result)
        {
            // Result is set before DeviceState so the callback sees both already updated.
            devInfo.Result = result;
            devInfo.DeviceState = state;
            CallbackChangedExecuteState(devInfo);
        }

        /// <summary>
        /// 作業ログ（タブ区切り UTF-16）：IPアドレス、機種、MACアドレス、版数、更新後の版数、結果コード、メッセージ
        /// </summary>
        private void SaveResultLogFile()
        {
            // The name is "ReworkWizard_" plus the start time as yyyyMMdd_HHmmss, so each run gets
            // its own file; for each device the lambda gives four values: version, version after
            // update, result code and message.
            WorkLogFile.Save(_workLogDir, LOG_NAME + "_" + _dateStart.ToString("yyyyMMdd_HHmmss") + ".log", null, new[] { 11130039, 11130026, 0, 11130042 },
                _devInfoList, d => new[] { d.Version, d.AfterVersion, WorkLogFile.ResultCode(d), d.Message }, "リワークウィザード");
        }

        #endregion
    }
}
