using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// The device list: get device data, manual add, new list, filter, thumbnails and error-device
    /// correction, run through MainModel and the process models in the
    /// order MainController runs them, against the camera stand-in; and the database rule (SelectDB).
    /// </summary>
    public class DeviceListTests
    {
        #region Get device data

        [Fact]
        public void GetDeviceDataFillsTheRecordsAndAWrongPasswordIsRefused()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice cgi = cameras.AddDevice("admin", "pass1234", "SC-NAVI101", "00:80:45:00:00:01");
                StandInDevice onvif = cameras.AddDevice("admin", "pass1234", "OtherCam", "00:11:22:00:00:02");
                onvif.AnswersBootp = false;
                StandInDevice locked = cameras.AddDevice("admin", "other999", "SC-NAVI101", "00:80:45:00:00:03");
                lock (cgi)
                {
                    cgi.Name = "Gate";
                }
                // Detection, the result window's OK with the camera login, StartSetDataRequest(isTmp).
                List<TargetDeviceInfo> ends = DeviceJobs.DetectAndGetData(model);

                Assert.Equal(3, ends.Count);
                Assert.True(DeviceDataInfo.IsSuccess(ends.Single(d => d.HttpPort == cgi.Port).Result));
                Assert.Contains("display_name=Gate", DeviceJobs.Record(model, cgi).SetDataBefore);
                TargetDeviceInfo onvifEnd = ends.Single(d => d.HttpPort == onvif.Port);
                Assert.True(DeviceDataInfo.IsSuccess(onvifEnd.Result));
                Assert.Equal(onvif.SerialNumber, onvifEnd.SerialNo);
                Assert.False(DeviceDataInfo.IsSuccess(ends.Single(d => d.HttpPort == locked.Port).Result));
                Assert.Equal(string.Empty, DeviceJobs.Record(model, locked).SetDataBefore);

                // The camera's answer in its record's items; the MAC keeps the list's form, which
                // the duplicate check of a later detection compares.
                DevSettingData record = DeviceJobs.Record(model, cgi);
                Assert.Equal("Gate", JobDevices.Value(record, DevSettingData.DeviceProperty.DISPLAY_NAME));
                lock (cgi)
                {
                    Assert.Equal(cgi.Settings.NtpServers.Single(), JobDevices.Value(record, DevSettingData.DeviceProperty.NTPSERVER_ADDR));
                    Assert.Equal(cgi.FirmwareVersion, JobDevices.Value(record, DevSettingData.DeviceProperty.VERSION));
                }
                Assert.Equal("SC-NAVI101", JobDevices.Value(record, DevSettingData.DeviceProperty.MODEL_NAME));
                Assert.Equal("00-80-45-00-00-01", JobDevices.Value(record, DevSettingData.DeviceProperty.MAC));

                // The usage report's unit list (ConnectDeviceProc's EnrollSendList after get-data): no
                // answer names the camera's mode, so nothing is listed.
                model.EnrollSendList(record);
                Assert.Empty((List<string>)typeof(MainModel).GetField("_sendInformList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model));
            }
        }

        #endregion

        #region Manual add

        [Fact]
        public void ManualAddListsTheRangeAndSkipsListedAndLoopbackAddresses()
        {
            MainModel model = DeviceJobs.StartMainModel();

            DeviceJobs.ManualAdd(model, "198.51.100.10", "198.51.100.12");
            // A range overlapping the list, and a loopback address, which no device can have.
            DeviceJobs.ManualAdd(model, "198.51.100.12", "198.51.100.13");
            DeviceJobs.ManualAdd(model, "127.0.0.1", "0.0.0.0");

            Assert.Equal(new[] { "198.51.100.10", "198.51.100.11", "198.51.100.12", "198.51.100.13" },
                model.DevDataDic.Values.Select(d => JobDevices.Value(d, DevSettingData.DeviceProperty.IP)).OrderBy(ip => ip));
            DevSettingData first = model.DevDataDic.Values.First();
            Assert.Equal("80", JobDevices.Value(first, DevSettingData.DeviceProperty.HTTP));
            Assert.Equal("admin", JobDevices.Value(first, DevSettingData.DeviceProperty.USERNAME));
            Assert.Equal("SC-NAVI101", JobDevices.Value(first, DevSettingData.DeviceProperty.MODEL_NAME));
        }

        [Fact]
        public void AManualAddWhileADetectionWaitsForItsOkKeepsBothDevices()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                cameras.AddDevice("admin", "pass1234", "SC-NAVI101", "00:80:45:00:00:01");
                DeviceJobs.Detect(model);
                DeviceJobs.ManualAdd(model, "198.51.100.10", "198.51.100.10");
                model.SetTmpToOfficial();

                Assert.Equal(new[] { "127.0.0.1", "198.51.100.10" },
                    model.DevDataDic.Values.Select(d => JobDevices.Value(d, DevSettingData.DeviceProperty.IP)).OrderBy(ip => ip));
            }
        }

        #endregion

        #region New list

        [Fact]
        public void NewListEmptiesTheListAfterTheSaveQuestion()
        {
            MainModel model = DeviceJobs.StartMainModel();
            // With no device, NewDataDeviceList clears at once (no "save?" question).
            Assert.False(model.IsChangeDevSettingData());
            DeviceJobs.ManualAdd(model, "198.51.100.10", "198.51.100.11");

            // With devices, the "save?" question comes first (No), then the list is cleared.
            Assert.True(model.IsChangeDevSettingData());
            model.DeleteAllDeviceData();
            Assert.Empty(model.DevDataDic);
            Assert.Empty(model.MakeTargetDeviceListForTmp(false, false, false));
        }

        #endregion

        #region Filter

        [Fact]
        public void ATypedFilterLeavesOnlyTheCheckedDevicesStillShownToTheJobs()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice gate = cameras.AddDevice("admin", "pass1234", "SC-NAVI101", "00:80:45:00:00:01");
                StandInDevice yard = cameras.AddDevice("admin", "pass1234", "SC-NAVI101", "00:80:45:00:00:02");
                lock (gate)
                {
                    gate.Name = "Gate";
                }
                lock (yard)
                {
                    yard.Name = "Yard";
                }
                DeviceJobs.DetectAndGetData(model);

                // "Gate" typed in the filter box: the grid hands over the ids of the rows it still
                // shows (the title holds the word), both rows being checked.
                List<int> shown = DeviceJobs.Filter(model, "Gate");
                Assert.True(model.ReflectDevListStatus(JobDevices.Grid(model), "Gate", shown));

                Assert.Equal(new[] { DeviceJobs.Id(model, gate) }, model.MakeTargetDeviceList(true, true, true, 0, false).Select(d => d.Id));
                // FilterManager searches the list's String and StringGroup columns; the title column (447) is made as
                // TEXT (DGDataManagerOnvif.FirmwareAndAppColumns.cs). Column definitions hold WPF values, which Mono can't make.
                Assert.Equal(DataGridCustomColumnData.ColumnType.String, DataGridCustomColumnData.ColumnType.TEXT);
            }
        }

        [Fact]
        public void TheTitleColumnAndTheFilterFollowTheNameGetDataAndTheRangeSearchRead()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice gate = cameras.AddDevice("admin", "pass1234", "SC-NAVI101", "00:80:45:00:00:01");
                StandInDevice yard = cameras.AddDevice("admin", "pass1234", "SC-NAVI101", "00:80:45:00:00:02");
                lock (gate)
                {
                    gate.Name = "Gate-North";
                }
                DeviceJobs.DetectAndGetData(model);
                int gateId = DeviceJobs.Id(model, gate);

                // Renamed on the device, then "update device data" for the checked list: the title column shows the
                // new name, and "Gate-North-2" typed in the filter box leaves that row.
                lock (gate)
                {
                    gate.Name = "Gate-North-2";
                }
                JobDevices.CheckAll(model);
                DeviceJobs.GetDeviceData(model, model.MakeTargetDeviceList(true, true, true, 0, false), false);
                Assert.Equal(new[] { gateId }, DeviceJobs.Filter(model, "Gate-North-2"));

                // An IP-range search over the listed camera and over one renamed since detection: each record it
                // lists carries the name it read.
                lock (yard)
                {
                    yard.Name = "Gate-South";
                }
                DeviceJobs.RangeSearch(model, gate);
                DeviceJobs.RangeSearch(model, yard);
                Assert.Equal(new[] { gateId, DeviceJobs.Id(model, yard) }.OrderBy(i => i), DeviceJobs.Filter(model, "Gate").OrderBy(i => i));
            }
        }

        [Fact]
        public void AnOnvifCameraTheRangeSearchFindsIsListedUnderTheNameItRead()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice door = cameras.AddDevice("admin", "pass1234", "OtherCam", "00:11:22:00:00:03");
                lock (door)
                {
                    door.AnswersBootp = false;
                    door.Name = "Gate-East";
                }
                DeviceJobs.RangeSearchOnvif(model, door);
                Assert.Equal(new[] { DeviceJobs.Id(model, door) }, DeviceJobs.Filter(model, "Gate-East"));
            }
        }

        #endregion

        #region Thumbnails

        [Fact]
        public void ThumbnailsAreFetchedIntoTheThumbnailFolderAndALockedDeviceGivesNone()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice cgi = cameras.AddDevice("admin", "pass1234", "SC-NAVI101", "00:80:45:00:00:01");
                StandInDevice locked = cameras.AddDevice("admin", "other999", "SC-NAVI101", "00:80:45:00:00:03");
                StandInDevice onvif = cameras.AddDevice("admin", "pass1234", "OtherCam", "00:11:22:00:00:02");
                onvif.AnswersBootp = false;
                DeviceJobs.DetectAndGetData(model);

                // StartThumbnail: checked devices of the list, then the thumbnail model (as
                // MakeThumbnailModel makes it, with MainModel's thumbnail folder; its thumbnail-list
                // update needs WPF images).
                JobDevices.CheckAll(model);
                List<TargetDeviceInfo> targets = model.MakeTargetDeviceList(true, true, true, 0, false);
                ThumbnailModel run = new ThumbnailModel();
                run.InitializeBasic(targets, model.OptionData.ParallelCnt, new CancellationTokenSource());
                string folder = System.IO.Path.Combine(SharedInstance.AppDataPath, "ThumbnailTmp");
                run.InitializeThumbnail(model.OptionData.PingCheck, folder);
                List<TargetDeviceInfo> ends = JobDevices.Run(run);

                Assert.True(DeviceDataInfo.IsSuccess(ends.Single(d => d.HttpPort == cgi.Port).Result));
                Assert.False(DeviceDataInfo.IsSuccess(ends.Single(d => d.HttpPort == locked.Port).Result));
                // The ONVIF camera's snapshot lies where ReadJpegFile looks for it (model, address, version).
                TargetDeviceInfo onvifEnd = ends.Single(d => d.HttpPort == onvif.Port);
                string onvifJpeg = System.IO.Path.Combine(folder, string.Format("{0}_{1}_v{2}", onvifEnd.ModelName, onvifEnd.IpAddress, onvifEnd.Version),
                    string.Format("{0}_{1}.jpg", onvifEnd.ModelName, onvifEnd.IpAddress));
                string[] jpegs = System.IO.Directory.GetFiles(folder, "*.jpg", System.IO.SearchOption.AllDirectories);
                Assert.Equal(2, jpegs.Length);
                Assert.Contains(onvifJpeg, jpegs);
                foreach (string jpeg in jpegs)
                {
                    Assert.Equal(new byte[] { 0xFF, 0xD8 }, System.IO.File.ReadAllBytes(jpeg).Take(2));
                }

                // A new list empties MainModel's thumbnail folder, the ONVIF snapshot with it.
                model.DeleteAllDeviceData();
                Assert.False(System.IO.File.Exists(onvifJpeg));
            }
        }

        #endregion

        #region Error-device correction

        [Fact]
        public void ErrorCorrectionPicksTheRefusedDeviceNothingForAGoodOneAndADeviceThatStopsAnswering()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice good = cameras.AddDevice("admin", "pass1234", "SC-NAVI101", "00:80:45:00:00:01");
                StandInDevice locked = cameras.AddDevice("admin", "other999", "SC-NAVI101", "00:80:45:00:00:03");
                DeviceJobs.DetectAndGetData(model);
                JobDevices.CheckAll(model);
                int goodId = DeviceJobs.Id(model, good);
                int lockedId = DeviceJobs.Id(model, locked);

                // "Fix all" on the list tab (tab 1): the refused device, by entering its login again
                // (3, the detection result window).
                int kind = 0;
                List<int> ids = new List<int>();
                model.ErrCorrectionDeviceListData(goodId, false, ref kind, ref ids, 1);
                Assert.Equal(3, kind);
                Assert.Equal(new[] { lockedId }, ids);

                // OpenSubwindowDetectResult(false, ids): OK with the device's login, then
                // StartSetDataRequest(false, ids); the device answers and needs no fixing any more.
                model.SetItemData_DetectResultView(DeviceJobs.Login("admin", "other999"), model.MakeTargetDeviceList(ids), false);
                Assert.True(DeviceDataInfo.IsSuccess(DeviceJobs.GetDeviceData(model, model.MakeTargetDeviceList(ids), false).Single().Result));
                model.ErrCorrectionDeviceListData(lockedId, true, ref kind, ref ids, 1);
                Assert.Equal(0, kind);

                // "Fix selected" on a device without error: nothing to do.
                model.ErrCorrectionDeviceListData(goodId, true, ref kind, ref ids, 1);
                Assert.Equal(0, kind);
                Assert.Empty(ids);

                // The device stops answering: get-data's refused connection gives the HTTP class
                // message with its code, the record keeps the error and "fix selected" re-runs the job.
                cameras.Dispose();
                TargetDeviceInfo silent = DeviceJobs.GetDeviceData(model, model.MakeTargetDeviceList(new List<int> { goodId }), false).Single();
                Assert.StartsWith(model.GetWord(20000003) + " [code:", silent.Message);
                Assert.Equal("20000003", JobDevices.Value(model.DevDataDic[goodId], DevSettingData.DeviceProperty.DETAIL_ERROR_ID));
                model.ErrCorrectionDeviceListData(goodId, true, ref kind, ref ids, 1);
                Assert.Equal(8, kind);
                Assert.Equal(new[] { goodId }, ids);
            }
        }

        #endregion

        #region Device-list file

        [Fact]
        public void TheListFileColumnsTheExportCastsHoldTheirTypesAfterDetectionGetDataAndExtensionRefresh()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice camera = cameras.AddDevice("admin", "pass1234", "HD951A-1", "00:80:45:12:34:56");
                camera.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10"));
                DeviceJobs.DetectAndGetData(model);
                // The extension refresh (StartExtensionSoftwareUpdate) of the checked camera, its working
                // copy made from the checked ids.
                JobDevices.CheckAll(model);
                List<int> ids = model.GetTargetExtSoft(JobDevices.Grid(model), "", new List<int>());
                model.SetExtensionSoftwareTargetDataToTmp(ids);
                JobDevices.Run(model.MakeExtensionSoftwareModel(model.MakeTargetDeviceList(ids), new CancellationTokenSource()), model.CopyExtSoft_TmpToMain);
                DevSettingData record = DeviceJobs.Record(model, camera);
                Assert.Contains((ExtensionAppInfo[])Slot(record, 353), a => a.InstallId == "install1");

                // SaveCameraList's data row casts these columns by number: the user/password pairs it
                // hashes and the MPR columns to string, column 2 to bool, the bit rates to int, 365 to
                // DateTime; a value of another type fails the whole save.
                List<int> text = new List<int> { 15, 16, 278, 279, 349, 350 };
                for (int user = 0; user < 18; user++)
                {
                    text.Add(214 + 3 * user);
                    text.Add(215 + 3 * user);
                }
                foreach (int slot in text)
                {
                    Assert.True(Slot(record, slot) == null || Slot(record, slot) is string, slot + " holds " + Slot(record, slot));
                }
                Assert.IsType<bool>(Slot(record, 2));
                foreach (int slot in new[] { 69, 101, 120, 139 })
                {
                    Assert.True(Slot(record, slot) == null || Slot(record, slot) is int, slot + " holds " + Slot(record, slot));
                }
                Assert.True(Slot(record, 365) == null || Slot(record, 365) is System.DateTime);
            }
        }

        /// <summary>
        /// A new list, then LoadCameraList's rows read the device-list file of a manually added camera (the
        /// loader refuses a stand-in's loopback address) with the columns SaveCameraList writes for it: names and
        /// labels by number, column 2 as its yes/no word (the save casts it to bool), the user name hashed with
        /// key 3, the password with key 4 (the pass phrases the program's settings ship). The camera is back with the login, HTTP port and flag it was saved
        /// with. SaveCameraList's rows come from the thumbnail list, whose WPF images Mono can't make, and
        /// LoadCameraList(file) sets up the words with a WPF FontSizeConverter: the format line it reads first
        /// is read here.
        /// </summary>
        [Fact]
        public void AListFileRowLoadsBackWithTheLoginAndHttpPortItWasSavedWith()
        {
            MainModel model = DeviceJobs.StartMainModel();
            ExtScene.UseProgramSettings();
            DeviceJobs.ManualAdd(model, "198.51.100.10", "198.51.100.10");
            DevSettingData saved = model.DevDataDic.Values.Single();
            int[] columns = { 0, 2, 3, 4, 13, 15, 16 };
            string[] cells = columns.Select(n => n == 15 ? new AESCryptographyManager(3).EncodeHash((string)Slot(saved, n))
                : n == 16 ? new AESCryptographyManager(4).EncodeHash((string)Slot(saved, n))
                : n == 2 ? model.GetWord((bool)Slot(saved, n) ? 11130014 : 11130015) : Slot(saved, n).ToString()).ToArray();
            string file = Path.Combine(SharedInstance.AppDataPath, "DeviceConfig.csv");
            File.WriteAllText(file, string.Format("CameraConfig2\t1\tLanguage\t{0}\n{1}\n{2}\n{3}\n", SharedInstance.Language,
                string.Join("\t", columns.Select(n => ((DevSettingData.DeviceProperty)n).ToString())),
                string.Join("\t", columns.Select(n => DGDataManager.GetWordDevProp((DevSettingData.DeviceProperty)n))),
                string.Join("\t", cells)), Encoding.Unicode);

            model.DeleteAllDeviceData();
            using (StreamReader reader = new StreamReader(file, Encoding.Unicode))
            {
                reader.ReadLine();
                StreamWriter log = new StreamWriter(file + ".log", false, Encoding.Unicode);
                Assert.True((bool)typeof(MainModel).GetMethod("LoadCameraList", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(model, new object[] { reader, log }));
            }

            DevSettingData loaded = model.DevDataDic.Values.Single();
            Assert.Equal(new[] { "198.51.100.10", "80", "admin", "pass1234" }, new[] { DevSettingData.DeviceProperty.IP, DevSettingData.DeviceProperty.HTTP,
                DevSettingData.DeviceProperty.USERNAME, DevSettingData.DeviceProperty.PASSWORD }.Select(p => JobDevices.Value(loaded, p)));
            Assert.True((bool)Slot(loaded, 2));
        }

        /// <summary>The value of a record's item by the number the export reads it with.</summary>
        private static object Slot(DevSettingData record, int number)
        {
            object value = null;
            record.GetItemValue((DevSettingData.DeviceProperty)number, ref value);
            return value;
        }

        #endregion

        #region Database rule

        [Fact]
        public void SelectDbReadsTheShippedModelsAndABadQueryGivesAnEmptyTable()
        {
            TestEnvironment.StartMainModel();
            // The database MainModel built at start-up, opened as MainModel opens it.
            dbAccess.DBCtrl db = new dbAccess.DBCtrl();
            System.Data.DataTable table = new System.Data.DataTable();

            Assert.True(db.SelectDB(table, "select * from t_model_info where model_types = 0 or model_types = 1 order by model_value;"));
            Assert.Contains(table.Rows.Cast<System.Data.DataRow>(), r => (string)r["model_name"] == "SC-NAVI101");

            Assert.False(db.SelectDB(table, "select * from t_no_such_table;"));
            Assert.Equal(0, table.Rows.Count);
        }

        #endregion
    }

    /// <summary>
    /// Steps of the device-list jobs shared by the tests, taken as MainController takes them.
    /// </summary>
    internal static partial class DeviceJobs
    {
        /// <summary>What DetectResultViewModel.GetItemData gives for a camera login.</summary>
        internal static List<ViewItemData> Login(string user, string password)
        {
            return new List<ViewItemData>
            {
                new ViewItemData { ItemID = 10311, Value = user },
                new ViewItemData { ItemID = 10312, Value = JobDevices.Secure(password) },
            };
        }

        /// <summary>
        /// Get device data as StartSetDataRequest runs it: the model, the state callback
        /// (SetDataRequestStateCallBack: progress message, then SetDataConvert) and the end callback
        /// (SetDataRequestEndCallBack: temporary data becomes official). SetDataConvert's work,
        /// ConnectDeviceProc, reads App.Controller (App is a WPF Application), so Mono can't compile
        /// it: its normalization of each answered record (the setdata text into the items, as their
        /// baseline) runs here as it runs it. Returns the devices as last reported.
        /// </summary>
        internal static List<TargetDeviceInfo> GetDeviceData(MainModel model, List<TargetDeviceInfo> targets, bool isTmp)
        {
            SetDataRequestModel run = model.MakeSetDataRequestModel(targets, new CancellationTokenSource(), isTmp);
            List<TargetDeviceInfo> reported = JobDevices.Run(run, devInfo =>
            {
                int level = 1;
                model.GetProgressMessage(devInfo, ref level);
            });
            model.SetTmpToOfficial();
            foreach (TargetDeviceInfo devInfo in reported.Where(d => d.DevType != 5 && new SetDataRequestModel().IsSetDataTargetModel(d)))
            {
                DevSettingData record;
                if (model.DevDataDic.TryGetValue(devInfo.Id, out record) && model.ObjSetdataConversion.Clone().SetdataConversionProc(ref record))
                {
                    record.ValueChangeFlagClear();
                    record.DiffErrorDevicePropertyClear();
                }
            }
            return reported;
        }

        /// <summary>
        /// Manual add as DeviceAddManual runs it after OK: the view's values (what
        /// ManualAddViewModel.GetItemData gives: model SC-NAVI101, addresses, HTTP port 80, camera
        /// login admin/pass1234), then ManualAddDevice.
        /// </summary>
        internal static void ManualAdd(MainModel model, string start, string end)
        {
            List<ViewItemData> login = Login("admin", "pass1234");
            List<ViewItemData> view = new List<ViewItemData>();
            view.Add(new ViewItemData { ItemID = 10329, Value = "SC-NAVI101" });
            view.Add(new ViewItemData { ItemID = 10331, Value = start });
            view.Add(new ViewItemData { ItemID = 10332, Value = end });
            view.Add(new ViewItemData { ItemID = 10333, Value = false });
            view.Add(new ViewItemData { ItemID = 10334, Value = 80 });
            view.Add(new ViewItemData { ItemID = 10335, Value = 443 });
            view.Add(new ViewItemData { ItemID = 10336, Value = login[0].Value });
            view.Add(new ViewItemData { ItemID = 10337, Value = login[1].Value });
            model.SetItemData_ManualAddView(view);
            model.ManualAddDevice();
        }

        /// <summary>
        /// Detection and get device data in a row: detection, the result window's OK with the camera login
        /// admin/pass1234, and the device data of the found devices into the list.
        /// </summary>
        internal static List<TargetDeviceInfo> DetectAndGetData(MainModel model)
        {
            Detect(model);
            model.SetItemData_DetectResultView(Login("admin", "pass1234"), model.MakeTargetDeviceListForTmp(false, false, false), true);
            return GetDeviceData(model, model.MakeTargetDeviceListForTmp(true, true, true), true);
        }

        /// <summary>
        /// The device list's rows that a word typed in the filter box leaves, by their Index: the list's title column
        /// (447) as DGDataManagerCGI builds the list's table and rows (its column definitions hold WPF values), filtered
        /// as DataGridCustom filters a column (the value contains the word).
        /// </summary>
        internal static List<int> Filter(MainModel model, string word)
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            DGDataManagerCGI grid = new DGDataManagerCGI();
            typeof(DGDataManagerCGI).GetField("_colIDList", own).SetValue(grid, new List<int> { Define.DataGridColumnID.Index, Define.DataGridColumnID.CamTitle });
            object[] table = { null };
            typeof(DGDataManagerCGI).GetMethod("MakeDataTable", own).Invoke(grid, table);
            object[] rows = { table[0], model.DevDataDic, typeof(MainModel).GetField("_objItemWordCtrl", own).GetValue(model) };
            typeof(DGDataManagerCGI).GetMethod("PackDataTable", own, null,
                new[] { typeof(System.Data.DataTable).MakeByRefType(), typeof(Dictionary<int, DevSettingData>), typeof(ItemWordCtrl) }, null).Invoke(grid, rows);
            return ((System.Data.DataTable)rows[0]).Select(string.Format("Convert([{0}], 'System.String') LIKE '%{1}%'", Define.DataGridColumnName.CamTitle, word))
                .Select(r => (int)r[Define.DataGridColumnName.Index]).ToList();
        }

        /// <summary>
        /// An IP-range search of 127.0.0.1 on a stand-in device's port with the camera login admin/pass1234 and "ONVIF
        /// cameras only" (StartIPRangeSearch's IDeviceDetectMode.Onvif): the range, the view's values, the search model
        /// as StartIPRangeSearch makes it, its worker's ONVIF branch (VerifyOnvifDevice: probe, identification, the items
        /// it writes, ONVIF get-data; the worker itself reads App.Controller, which Mono can't compile), and the found
        /// record into the list (SetIPRangeDetectData).
        /// </summary>
        internal static void RangeSearchOnvif(MainModel model, StandInDevice device)
        {
            RangeSearchView(model, device);
            model.UpdatePCNicData();
            List<TargetDeviceInfo> targets = model.MakeTargetDeviceListForIPRange();
            IPRangeSearchModel search = model.MakeIPRangeSearchModel(targets, new CancellationTokenSource());
            search.IPRangeSearchModelIdentify = model.ModelIdentify;
            object[] args = { targets.Single(), new AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(d => { }), null };
            Assert.Equal(AcRecCamCtrl.DeviceCtrl.MakeDllRetCode(200, 0),
                typeof(IPRangeSearchModel).GetMethod("VerifyOnvifDevice", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(search, args));
            ((DevSettingData)args[2]).SetItemValue(DevSettingData.DeviceProperty.COMMENT, 1);
            model.SetIPRangeDetectData(new System.Collections.Hashtable { { targets[0].Id.ToString(), args[2] } },
                new System.Collections.Concurrent.ConcurrentQueue<TargetDeviceInfo>());
        }

        /// <summary>The list id of the record that points at a stand-in device.</summary>
        internal static int Id(MainModel model, StandInDevice device)
        {
            return model.DevDataDic.Single(p => p.Value == Record(model, device)).Key;
        }

        /// <summary>The record of the device list that points at a stand-in device (by port).</summary>
        internal static DevSettingData Record(MainModel model, StandInDevice device)
        {
            return model.DevDataDic.Values.Single(d =>
            {
                object port = null;
                d.GetItemValue(DevSettingData.DeviceProperty.HTTP, ref port);
                return (string)port == device.Port.ToString();
            });
        }
    }
}
