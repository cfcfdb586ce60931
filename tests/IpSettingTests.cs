using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// Set IP addresses of selected devices on the records that detection and get-data build: the
    /// edit, auto and MAC-IP CSV paths of the IP-setting page as MainController runs them, ending in
    /// StartIPAddrSetting's BOOTP change against the stand-in's BOOTP responder on 127.0.0.1.
    /// </summary>
    public class IpSettingTests
    {
        #region Edit individually

        [Fact]
        public void EditedAddressIsSetByBootpAndAnUnchangedDhcpRowIsNotSent()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice dev = cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                StandInDevice same = cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:57");
                lock (same)
                {
                    same.Settings.Dhcp = true;
                }
                DeviceJobs.DetectAndGetData(model);
                int id = DeviceJobs.Id(model, dev);

                // OpenIpSettingEdit: the checked, logged-in cameras are copied; OK on the dialog
                // with one row edited (the DHCP camera's row, connect mode included, left as shown).
                JobDevices.CheckAll(model);
                model.SetIPSetTargetDataToTmp(null);
                Assert.Equal(2, model.MakeTargetDeviceListForTmp(false, false, false).Count);
                DataTable edited = PageTable(model, Define.DataGridColumnID.CheckFwAssign, Define.DataGridColumnID.SubNetAidb,
                    Define.DataGridColumnID.GatewayAidb);
                DataRow row = edited.Rows.Cast<DataRow>().Single(r => (int)r[Define.DataGridColumnName.Index] == id);
                row[Define.DataGridColumnName.IPAddr] = "127.0.0.5";
                row[Define.DataGridColumnName.SubNet] = "255.255.255.0";
                model.ReflectIPSetting(edited, "", new List<int>(), true);

                Assert.Equal(new[] { id }, SetAddresses(model).Select(d => d.Id));
                lock (dev)
                {
                    Assert.Equal("127.0.0.5", dev.Settings.IPv4Address);
                    Assert.Equal(24, dev.Settings.PrefixLength);
                }
                lock (same)
                {
                    Assert.Equal("127.0.0.1", same.Settings.IPv4Address);
                    Assert.True(same.Settings.Dhcp);
                }
                Assert.Equal("127.0.0.5", JobDevices.Value(model.DevDataDic[id], DeviceProperty.IP));
            }
        }

        [Fact]
        public void DuplicateCheckOfTheEditDialogLeavesTheListsRecordsAlone()
        {
            // GetItemData_IpSettingEditView hands the dialog a clone of the list's records, and the
            // dialog moves an edited row's id to its new address on that clone.
            IPDuplicateManager records = new IPDuplicateManager();
            records.AddIPData("192.168.0.10", 1);
            records.AddIPData("192.168.0.10", 2);
            IPDuplicateManager dialog = records.Clone();
            dialog.AddIPData("192.168.0.11", 2);

            Assert.False(dialog.IsIPDupliData("192.168.0.10"));
            Assert.True(records.IsIPDupliData("192.168.0.10"));
        }

        #endregion

        #region Auto

        [Fact]
        public void AutoGivesTheCameraAFreeAddressOfThePcNetworkAndTheListKeepsWhatWasSent()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice dev = cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                DeviceJobs.DetectAndGetData(model);
                int id = DeviceJobs.Id(model, dev);

                // StartIPAutoSet: the page's values with the camera's HTTP port typed in, the
                // checked cameras, the ping sweep of the PC's network.
                JobDevices.CheckAll(model);
                List<ViewItemData> page = model.GetItemData_IpSetting();
                page.Single(v => v.ItemID == 10222).Value = dev.Port;
                model.SetItemData_IpSetting(page);
                model.SetIPSetTargetDataToTmp(null);
                IPAddrAutoSetModel auto = model.MakeIPAddrAutoSetModel();
                using (ManualResetEventSlim done = new ManualResetEventSlim())
                {
                    auto.CallbackEndProcess = () => done.Set();
                    auto.ProcessStart();
                    Assert.True(done.Wait(60000), "the address search did not end");
                }

                // OpenIpAutoSetConfirm: OK on the proposal, then StartIPAddrSetting.
                model.ReflectIPSetting(JobDevices.Grid(model), "", new List<int>(), false);
                Assert.Equal(new[] { id }, SetAddresses(model).Select(d => d.Id));
                DevSettingData record = model.DevDataDic[id];
                lock (dev)
                {
                    Assert.Equal(JobDevices.Value(record, DeviceProperty.IP), dev.Settings.IPv4Address);
                    Assert.NotEqual("127.0.0.1", dev.Settings.IPv4Address);
                    Assert.Equal(JobDevices.Value(record, DeviceProperty.SET_GATEWAY), dev.Settings.DefaultGateway);
                }
            }
        }

        [Fact]
        public void AutoPageAtAFirstStartWithNoAdapterUpOffersAMaskHoldingItsStartAndGateway()
        {
            // Initialize_SettingMenu fills the page at start; with no adapter up UpdatePCNicData reads
            // none, so the page keeps the built-in start address, subnet mask and gateway.
            MainModel model = TestEnvironment.StartMainModel();
            List<ViewItemData> page = model.GetItemData_IpSetting();
            int mask = ConvertIp.ToInt((string)page.Single(v => v.ItemID == 10224).Value);
            Assert.Equal(ConvertIp.ToInt((string)page.Single(v => v.ItemID == 10220).Value) & mask,
                ConvertIp.ToInt((string)page.Single(v => v.ItemID == 10225).Value) & mask);
        }

        [Fact]
        public void AutoWithFewerFreeAddressesThanCamerasChangesNoCamera()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:57");
                DeviceJobs.DetectAndGetData(model);

                // Two cameras and a PC on a /30 network, which has one host address besides the PC's.
                IPAddrAutoSetModel auto = new IPAddrAutoSetModel();
                auto.InitializeIPAddrAutoSet(model.DevDataDic, ConvertIp.ToInt("127.0.0.2"), 0, 80, 443,
                    ConvertIp.ToInt("127.0.0.1"), ConvertIp.ToInt("255.255.255.252"), 0);
                using (ManualResetEventSlim done = new ManualResetEventSlim())
                {
                    auto.CallbackEndProcess = () => done.Set();
                    auto.ProcessStart();
                    Assert.True(done.Wait(60000), "the address search did not end");
                }

                Assert.All(model.DevDataDic.Values, d => Assert.Equal("127.0.0.1", JobDevices.Value(d, DeviceProperty.IpAddr)));
            }
        }

        #endregion

        #region MAC-IP CSV

        [Fact]
        public void MacCsvSetsTheAddressOfItsRowKeepsThePortAndAMissingFileGivesTheOpenError()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice dev = cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                StandInDevice other = cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:57");
                DeviceJobs.DetectAndGetData(model);
                int id = DeviceJobs.Id(model, dev), otherId = DeviceJobs.Id(model, other);
                string csv = Path.Combine(SharedInstance.AppDataPath, "macip.csv");

                // A file that is not there: the code the page shows as the open error, and the log.
                Assert.Equal((int)Define.ErrCode.MacIpAssign_FileOpenErr, AssignMacIp(model, csv));
                string log = Directory.GetFiles(Path.Combine(model.OptionData.OutputDirPath, "WorkLog"), "*.log", SearchOption.AllDirectories).Single();
                Assert.Contains(csv, File.ReadAllText(log));

                // A row for one of the two checked cameras; OK on the confirm table
                // (ReflectMacIpSetting, ReflectIPSetting), then StartIPAddrSetting.
                File.WriteAllText(csv, "MAC,IP,Subnet mask,Default gateway\n00:80:45:12:34:56,192.168.0.10,255.255.255.0,192.168.0.1\n");
                Dictionary<int, DevSettingData> confirmed = new Dictionary<int, DevSettingData>();
                Assert.Equal(0, AssignMacIp(model, csv, confirmed));
                DataTable table = PageTable(model, Define.DataGridColumnID.CheckFwRegDelete, Define.DataGridColumnID.SubNetAidb,
                    Define.DataGridColumnID.GatewayAidb, Define.DataGridColumnID.IPAddrAfterChange, Define.DataGridColumnID.SubNetAfterChange,
                    Define.DataGridColumnID.GatewayAfterChange, Define.DataGridColumnID.HttpAfterChange);
                // The camera without a row has no new address: the check leaves it unchecked, its check
                // cell disabled, with the message that says so, while the camera with a row passes every check.
                Assert.Equal("", JobDevices.Value(confirmed[otherId], DeviceProperty.IPAddressAfterChange));
                string error = JobDevices.Value(confirmed[otherId], DeviceProperty.AllErrorMessage);
                Assert.NotEmpty(error);
                Assert.Equal(SharedInstance.Wording.GetWord((int)Define.WORDID.STR_INITIAL_INF_LAN055), error);
                Assert.Equal("", JobDevices.Value(confirmed[id], DeviceProperty.AllErrorMessage));
                Assert.Equal(new object[] { true, DataGridCustom.CELLSTYLE_NORMAL, false, DataGridCustom.CELLSTYLE_DISABLE }, new[] { id, otherId }
                    .SelectMany(i => new[] { Define.DataGridColumnName.Check, Define.DataGridColumnName.Check + Define.CELLSTYLE_INFO }
                    .Select(c => table.Rows.Cast<DataRow>().Single(r => (int)r[Define.DataGridColumnName.Index] == i)[c])));
                model.ReflectMacIpSetting(table);
                model.ReflectIPSetting(table, "", new List<int>(), true);

                Assert.Equal(new[] { id }, SetAddresses(model).Select(d => d.Id));
                lock (dev)
                {
                    Assert.Equal("192.168.0.10", dev.Settings.IPv4Address);
                    Assert.Equal(24, dev.Settings.PrefixLength);
                    Assert.Equal("192.168.0.1", dev.Settings.DefaultGateway);
                }
                lock (other)
                {
                    Assert.Equal("127.0.0.1", other.Settings.IPv4Address);
                }
                // The CSV has no port: the list keeps the camera's HTTP port.
                Assert.Equal(dev.Port.ToString(), JobDevices.Value(model.DevDataDic[id], DeviceProperty.HTTP));
            }
        }

        /// <summary>
        /// A CSV with rows for a manual camera and a DHCP one whose address is its gateway: MacIpCheckError
        /// refuses the DHCP row (13070031, 13070032, each on its own line, in the confirm grid's message cell)
        /// and leaves it unchecked, so its check cell is disabled; select-all, which skips
        /// disabled rows (DataGridCustom.CheckAll), and OK send only the other camera.
        /// </summary>
        [Fact]
        public void RowTheCheckRefusesIsDisabledSoSelectAllAndOkDoNotSendIt()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice dev = cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                StandInDevice dhcp = cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:57");
                lock (dhcp)
                {
                    dhcp.Settings.Dhcp = true;
                }
                DeviceJobs.DetectAndGetData(model);
                int id = DeviceJobs.Id(model, dev), dhcpId = DeviceJobs.Id(model, dhcp);
                string csv = Path.Combine(SharedInstance.AppDataPath, "site.csv");
                File.WriteAllText(csv, "MAC,IP,Subnet mask,Default gateway\n00:80:45:12:34:56,192.168.0.10,255.255.255.0,192.168.0.1\n"
                    + "00:80:45:12:34:57,192.168.7.1,255.255.255.0,192.168.7.1\n");
                Assert.Equal(0, AssignMacIp(model, csv));

                DataTable table = PageTable(model, Define.DataGridColumnID.CheckFwRegDelete, Define.DataGridColumnID.SubNetAidb,
                    Define.DataGridColumnID.GatewayAidb, Define.DataGridColumnID.MessageCell, Define.DataGridColumnID.IPAddrAfterChange,
                    Define.DataGridColumnID.SubNetAfterChange, Define.DataGridColumnID.GatewayAfterChange, Define.DataGridColumnID.HttpAfterChange);
                Assert.Equal(new[] { "", SharedInstance.Wording.GetWord((int)Define.WORDID.STR_MacAddressErr01) + "\n"
                    + SharedInstance.Wording.GetWord((int)Define.WORDID.STR_MacAddressErr03) + "\n" }, new[] { id, dhcpId }
                    .Select(i => table.Rows.Cast<DataRow>().Single(r => (int)r[Define.DataGridColumnName.Index] == i)[Define.DataGridColumnName.Message].ToString()));
                foreach (DataRow row in table.Rows.Cast<DataRow>()
                    .Where(r => ((int)r[Define.DataGridColumnName.Check + Define.CELLSTYLE_INFO] & DataGridCustom.CELLSTYLE_DISABLE) == 0))
                {
                    row[Define.DataGridColumnName.Check] = true;
                }
                model.ReflectMacIpSetting(table);
                model.ReflectIPSetting(table, "", new List<int>(), true);

                Assert.Equal(new[] { id }, SetAddresses(model).Select(d => d.Id));
                lock (dhcp)
                {
                    Assert.True(dhcp.Settings.Dhcp);
                    Assert.Equal("127.0.0.1", dhcp.Settings.IPv4Address);
                }
            }
        }

        /// <summary>
        /// OpenMacIpSettingConfirm up to the read (the page's file path); on an error the working
        /// list is dropped. <paramref name="confirmed"/> gets the records the confirm table shows.
        /// </summary>
        private static int AssignMacIp(MainModel model, string csv, Dictionary<int, DevSettingData> confirmed = null)
        {
            JobDevices.CheckAll(model);
            Dictionary<int, DevSettingData> records = model.MakeMacIpSetting_DevData(string.Empty, new List<int>());
            foreach (KeyValuePair<int, DevSettingData> pair in records)
            {
                confirmed?.Add(pair.Key, pair.Value);
            }
            model.SetItemData_MacIpAssign(new List<ViewItemData> { new ViewItemData { ItemID = 10230, Value = csv } });
            int result = model.MakeMacIpAssignData();
            if (result != 0)
            {
                model.DeleteAllTmpDevData();
            }
            return result;
        }

        #endregion

        #region Shared steps

        /// <summary>
        /// A dialog's table (DeviceListSubWindowViewModel / DeviceListConfirmViewModel.DeviceDataTable) as its page
        /// (GetItemData_IpSettingEditView, GetItemData_MacIpAssignConfirm) has DGDataManagerCGI build it from the
        /// working list with the model's words (its table and rows; the column definitions hold WPF values): Index,
        /// the page's check column, IP, connect mode and HTTP, then the page's <paramref name="columns"/>.
        /// </summary>
        private static DataTable PageTable(MainModel model, int check, params int[] columns)
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            DGDataManagerCGI grid = new DGDataManagerCGI();
            typeof(DGDataManagerCGI).GetField("_colIDList", own).SetValue(grid, new[] { Define.DataGridColumnID.Index, check,
                Define.DataGridColumnID.IPAddr, Define.DataGridColumnID.ConnectModeAidb, Define.DataGridColumnID.Http }.Concat(columns).ToList());
            object[] table = { null };
            typeof(DGDataManagerCGI).GetMethod("MakeDataTable", own).Invoke(grid, table);
            object[] rows = { table[0], typeof(MainModel).GetField("_tmpDevDataDic", own).GetValue(model),
                typeof(MainModel).GetField("_objItemWordCtrl", own).GetValue(model) };
            typeof(DGDataManagerCGI).GetMethod("PackDataTable", own, null,
                new[] { typeof(DataTable).MakeByRefType(), typeof(Dictionary<int, DevSettingData>), typeof(ItemWordCtrl) }, null).Invoke(grid, rows);
            return (DataTable)rows[0];
        }

        /// <summary>
        /// StartIPAddrSetting: the changed devices of the working list, BOOTP, and the state
        /// callback's IpSendCompletedWork; returns the devices as last reported, each a success.
        /// </summary>
        private static List<TargetDeviceInfo> SetAddresses(MainModel model)
        {
            List<TargetDeviceInfo> targets = model.MakeIPChangeTargetDeviceList();
            model.UpdatePCNicData();
            List<TargetDeviceInfo> ends = JobDevices.Run(model.MakeIPAddrSettingModel(targets, new CancellationTokenSource()), model.IpSendCompletedWork);
            Assert.All(ends, d => Assert.True(DeviceDataInfo.IsSuccess(d.Result)));
            Assert.True(model.IsDoneAllDevIpAddrChanging());
            return ends;
        }

        #endregion
    }
}
