using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.ReportTool;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Lorvolin.Bus.AdminConsole.TORVEZA.MacIp;
using Xunit;
using RecView = Lorvolin.Bus.AdminConsole.TORVEZA.AcGlobalDefine.IDGROUP.REC_SETTING_VIEW;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// The file jobs as MainController joins them: recorder data conversion, file upload, log
    /// download, the status report and the MAC-IP CSV read of the IP-setting job.
    /// </summary>
    public class FileJobTests
    {
        #region Recorder data conversion

        /// <summary>
        /// RunBinaryConvert (MainController.SettingAndFileJobs): the recorder-settings view hands the model, language
        /// and file to MainModel, which converts the file beside it; a missing file gives a non-zero
        /// result with a message.
        /// </summary>
        [Fact]
        public void RecorderDataIsConvertedBesideTheFileAndAMissingFileFails()
        {
            MainModel model = TestEnvironment.StartMainModel();
            string bin = Path.Combine(SharedInstance.AppDataPath, "analysis.bin");
            File.WriteAllBytes(bin, new byte[] { 0x41, 0x42, 0x00, 0xFF, 0x43 });
            model.SetItemData_RecModelSettings(new List<ViewItemData>
            {
                new ViewItemData { ItemID = (int)RecView.ID_CONVERT_REC, Value = (int)Define.ModelCode.KIDS_ENDO },
                new ViewItemData { ItemID = (int)RecView.ID_LANGUAGE, Value = (int)WordingCtrl.LanguageType.ENGLISH },
                new ViewItemData { ItemID = (int)RecView.ID_SAVE_BIN_TXT, Value = bin },
            });

            string message = string.Empty;
            Assert.Equal(0, model.RunBinaryConvert(ref message));
            string text = File.ReadAllText(Path.Combine(SharedInstance.AppDataPath, "analysis.txt"));
            Assert.Contains("41 42 00 FF 43", text);
            Assert.Contains("|AB..C|", text);

            File.Delete(bin);
            message = string.Empty;
            Assert.NotEqual(0, model.RunBinaryConvert(ref message));
            Assert.NotEmpty(message);
        }

        #endregion

        #region Upload a file

        /// <summary>
        /// StartUploadFile (MainController.UploadFirmwareAndOnvifWindows): the upload view's category and file, the
        /// checked devices, the check of the chosen file of the setup folder (a group file is refused
        /// for cameras, message 900306104), then FileUploadModel: the device stores the file with the
        /// view's flags, a device whose password is wrong fails, and the result log names each column
        /// and gives the failed device's result code and reason.
        /// </summary>
        [Fact]
        public void SettingFileIsUploadedAndAGroupFileIsRefusedForCameras()
        {
            MainModel model = TestEnvironment.StartMainModel();
            using (CameraStandIn cam = new CameraStandIn())
            {
                StandInDevice dev = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                StandInDevice locked = cam.AddDevice("admin", "other999", JobDevices.CameraModel, "00:80:45:12:34:57");
                cam.Start();
                JobDevices.Add(model, dev);
                int lockedId = JobDevices.Add(model, locked, dev.Password);
                // A setup folder is named after the model and holds its files: the chosen one is
                // checked and sent, not the first by name.
                string setup = Path.Combine(SharedInstance.AppDataPath, JobDevices.CameraModel);
                Directory.CreateDirectory(setup);
                string group = Path.Combine(setup, "b_setting.grp");
                File.WriteAllText(group, "group=1\n");
                string file = Path.Combine(setup, "a_setting.pcs");
                File.WriteAllText(file, "camtitle=Gate\n");

                JobDevices.CheckAll(model);
                System.Action<string> pick = path => model.SetItemData_UploadFileView(new List<ViewItemData>
                {
                    new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_cb_UploadCategory_SelectedValue, Value = (int)SystemAdmin.UpFileCategory.Camera },
                    new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_txt_UploadFilePath, Value = path },
                    new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_chk_IsCamTitle, Value = true },
                    new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_chk_IsH264MLADD, Value = false },
                    new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_chk_IsRecNetwork, Value = false },
                });
                pick(group);
                List<TargetDeviceInfo> devInfos = model.MakeTargetDeviceList(true, true, true, 0, false);
                Assert.True(model.SetDevInfoFromUpdata(ref devInfos));
                string error = string.Empty;
                Assert.False(model.IsUpdateUsableFile(ref error));
                Assert.Equal(model.GetWord(900306104), error);

                pick(file);
                Assert.True(model.IsUpdateUsableFile(ref error));
                FileUploadModel run = model.MakeFileUploadModel(devInfos, new CancellationTokenSource());
                Assert.True(model.ExistsUploadFile());
                // Each state change gets its progress message, as UploadFileStateCallBack does.
                int level = 2;
                List<TargetDeviceInfo> ends = JobDevices.Run(run, d => model.GetProgressMessage(d, ref level));

                Assert.True(DeviceDataInfo.IsSuccess(ends.Single(d => d.Id != lockedId).Result));
                TargetDeviceInfo refused = ends.Single(d => d.Id == lockedId);
                Assert.False(DeviceDataInfo.IsSuccess(refused.Result));
                Assert.NotEmpty(refused.Message);
                lock (dev)
                {
                    UploadedFile stored = dev.Uploads.Single();
                    Assert.Equal("a_setting.pcs", stored.FileName);
                    Assert.Equal((int)SystemAdmin.UpFileCategory.Camera, stored.Category);
                    Assert.StartsWith("camtitle=1&h264add=0", stored.Flags);
                }
                string[] log = File.ReadAllLines(Directory.GetFiles(Path.Combine(model.OptionData.OutputDirPath, "WorkLog"), "*.log", SearchOption.AllDirectories).Single(), Encoding.Unicode);
                Assert.Equal("IP address\tModel\tMAC address\tVersion\t\tMessage", log[1]);
                string code = DeviceDataInfo.GetDllErrClass(refused.Result) + "/" + DeviceDataInfo.GetDllErrDetail(refused.Result);
                Assert.EndsWith("\t" + code + "\t" + refused.Message, log.Single(l => l.Contains("00-80-45-12-34-57")));
            }
        }

        /// <summary>
        /// StartUploadFile with the Group category on detected cameras: the setup folder's .grp file,
        /// the one kind IsUpdateUsableFile takes for it, reaches every checked camera with its
        /// category, so the run ends as UploadFileEndCallBack expects of a group file (successes,
        /// message 900118169, DeleteGroupFileUpload).
        /// </summary>
        [Fact]
        public void GroupRecordingFileReachesTheCameras()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice[] devs =
                {
                    cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56"),
                    cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:57"),
                };
                DeviceJobs.DetectAndGetData(model);
                string setup = Path.Combine(SharedInstance.AppDataPath, JobDevices.CameraModel);
                Directory.CreateDirectory(setup);
                string group = Path.Combine(setup, "dock_group.grp");
                File.WriteAllText(group, "group=1\n");

                // The group category is the one the page's list offers only while the GroupFileUpload marker is there.
                List<int> plain = model.GetComboList_UploadFileView().Select(c => c.Value).ToList();
                File.WriteAllText(Path.Combine(SharedInstance.AppDataPath, Define.GROUPFILEUPLOAD), string.Empty);
                int category = model.GetComboList_UploadFileView().Select(c => c.Value).Except(plain).Single();

                JobDevices.CheckAll(model);
                model.SetItemData_UploadFileView(new List<ViewItemData>
                {
                    new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_cb_UploadCategory_SelectedValue, Value = category },
                    new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_txt_UploadFilePath, Value = group },
                    new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_chk_IsCamTitle, Value = false },
                    new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_chk_IsH264MLADD, Value = false },
                    new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_chk_IsRecNetwork, Value = false },
                });
                List<TargetDeviceInfo> devInfos = model.MakeTargetDeviceList(true, true, true, 0, false);
                Assert.True(model.SetDevInfoFromUpdata(ref devInfos));
                string error = string.Empty;
                Assert.True(model.IsUpdateUsableFile(ref error));
                Assert.True(model.ExistsUploadFile());
                List<TargetDeviceInfo> ends = JobDevices.Run(model.MakeFileUploadModel(devInfos, new CancellationTokenSource()));

                Assert.Equal(2, ends.Count(d => DeviceDataInfo.IsSuccess(d.Result)));
                Assert.True(model.IsGrpFileCategory());
                model.DeleteGroupFileUpload();
                foreach (StandInDevice dev in devs)
                {
                    lock (dev)
                    {
                        UploadedFile stored = dev.Uploads.Single();
                        Assert.Equal("dock_group.grp", stored.FileName);
                        Assert.Equal(category, stored.Category);
                        Assert.Equal("group=1\n", Encoding.UTF8.GetString(stored.Data));
                    }
                }
            }
        }

        /// <summary>
        /// StartUploadFile with the server007 category, whose path is a folder of .conf files: a folder that
        /// is not there is refused with the check's message (MsgBoxWarning), not thrown.
        /// </summary>
        [Fact]
        public void AMissingServerFolderIsRefusedWithTheFolderMessage()
        {
            MainModel model = TestEnvironment.StartMainModel();
            model.SetItemData_UploadFileView(new List<ViewItemData>
            {
                new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_cb_UploadCategory_SelectedValue, Value = (int)SystemAdmin.UpFileCategory.server007 },
                new ViewItemData { ItemID = (int)ItemName.ucfUploadFile_txt_UploadFilePath, Value = Path.Combine(SharedInstance.AppDataPath, "server") },
            });
            string error = string.Empty;
            Assert.False(model.IsUpdateUsableFile(ref error));
            Assert.Equal(model.GetWord(900118152), error);
        }

        #endregion

        #region Collect logs / device information

        /// <summary>
        /// StartDownloadLog (MainController.SettingAndFileJobs): the download view's choices, the checked devices,
        /// LogDownloadModel: log, settings and image of each device land in
        /// OutputDir\DeviceInfo\&lt;timestamp&gt;\&lt;device&gt;, the work log lists every device, and a
        /// device whose password is wrong fails without files.
        /// </summary>
        [Fact]
        public void DeviceFilesLandInTheDeviceInfoFolderAndAWrongPasswordFails()
        {
            MainModel model = TestEnvironment.StartMainModel();
            using (CameraStandIn cam = new CameraStandIn())
            {
                StandInDevice dev = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                StandInDevice locked = cam.AddDevice("admin", "other999", "WV-X1", "00:80:45:12:34:57");
                dev.SystemLog.Add("2024-05-01 10:00:00 power on");
                cam.Start();
                int devId = JobDevices.Add(model, dev);
                int lockedId = JobDevices.Add(model, locked);
                model.DevDataDic[lockedId].SetItemValue(DevSettingData.DeviceProperty.PASSWORD, dev.Password);

                JobDevices.CheckAll(model);
                model.SetItemData_DownloadConfigView(new List<ViewItemData>
                {
                    new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_LOGFILE, Value = true },
                    new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_CAMERASET, Value = true },
                    new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_SNAPSHOTS, Value = true },
                    new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_SCENELOG, Value = false },
                });
                List<TargetDeviceInfo> targets = model.MakeTargetDeviceList(true, true, true, 0, false);
                LogDownloadModel run = model.MakeLogDownloadModel(targets, new CancellationTokenSource());
                List<TargetDeviceInfo> ends = JobDevices.Run(run);

                Assert.True(DeviceDataInfo.IsSuccess(ends.Single(d => d.Id == devId).Result));
                Assert.False(DeviceDataInfo.IsSuccess(ends.Single(d => d.Id == lockedId).Result));
                string device = Directory.GetDirectories(Directory.GetDirectories(Path.Combine(model.OptionData.OutputDirPath, "DeviceInfo")).Single()).Single();
                Assert.Contains("power on", File.ReadAllText(Directory.GetFiles(device, "*_system.log").Single()));
                Assert.Single(Directory.GetFiles(device, "*_setdata.txt"));
                Assert.Equal(0xD8, File.ReadAllBytes(Directory.GetFiles(device, "*.jpg").Single())[1]);
                string log = Directory.GetFiles(Path.Combine(model.OptionData.OutputDirPath, "WorkLog"), "*.log", SearchOption.AllDirectories).Single();
                Assert.Equal(4, File.ReadAllLines(log, Encoding.Unicode).Length);
            }
        }

        #endregion

        #region Status report

        /// <summary>
        /// StartReporting / OpenReportCoverView: the cover view's texts (MainModel keeps them in the
        /// report settings file) and the checked devices make the Excel report the way
        /// ReportingModel.OutputReportFile hands it to the report tool; that method itself builds
        /// WPF colours, and the XPS file is WPF only. With no device checked there is nothing to
        /// report.
        /// </summary>
        [Fact]
        public void ExcelReportHoldsTheCoverAndTheCheckedDevicesAndNoCheckedDeviceGivesNoTarget()
        {
            MainModel model = TestEnvironment.StartMainModel();
            StandInDevice dev = new StandInDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
            JobDevices.Add(model, dev);
            model.DevDataDic.Values.Single().SetItemValue(DevSettingData.DeviceProperty.VERSION, "1.00");
            model.ReflectDevListStatus(JobDevices.Grid(model, false), "", new List<int>());
            Assert.Empty(model.MakeTargetDeviceList(true, true, true, 0, false));

            JobDevices.CheckAll(model);
            model.SetSaveReportSetting(new List<ViewItemData>
            {
                new ViewItemData { ItemID = 10184, Value = "North gate works" },
            });
            ReportSettingDataClass cover = new ReportSettingDataClass();
            cover.Load(SharedInstance.AppDataPath);
            ReportController report = new ReportController();
            report.SaveDirPath = Path.Combine(model.OptionData.OutputDirPath, "Report");
            report.FrontPageInfo = new ReportFrontPageInfo { Title = cover.ReportTitle, Installer = cover.Installer };
            report.DeviceInfoCameraList = new ReportDeviceInfo { Title = model.GetWord(11130005) };
            report.DeviceInfoCameraList.ItemTitleList.Add(new ReportColumnData(0, model.GetWord(11130031), true, true));
            report.DeviceInfoCameraList.ItemTitleList.Add(new ReportColumnData(1, model.GetWord(11140025), true, true));
            foreach (TargetDeviceInfo info in model.MakeTargetDeviceList(true, true, true, 0, false))
            {
                report.DeviceInfoCameraList.ItemInfoList.Add(report.DeviceInfoCameraList.ItemInfoList.Count, new List<ReportColumnData>
                {
                    new ReportColumnData(0, ConvertIp.ToString(ConvertIp.ToInt(info.IpAddress)), false, false),
                    new ReportColumnData(1, info.ModelName, false, false),
                });
            }
            report.ReportFileType = ReportController.FileType.Excel;
            report.SaveReportFile();

            string text = File.ReadAllText(report.SavedFilePath);
            Assert.Contains("North gate works", text);
            Assert.Contains(">127.0.0.1<", text);
            Assert.Contains(">" + JobDevices.CameraModel + "<", text);
        }

        #endregion

        #region MAC-IP CSV of the IP-setting job

        /// <summary>
        /// OpenMacIpSettingConfirm (MainController.SettingAndFileJobs): the checked cameras become the working list,
        /// the IP-setting view hands the CSV path, MakeMacIpAssignData reads it
        /// (TORVEZA.MacIp.MacIpCsvDataClass) and puts the new address on the device with that MAC.
        /// A CSV with an invalid address is refused and the problem is written to the work log.
        /// </summary>
        [Fact]
        public void MacIpCsvAssignsTheAddressByMacAndAnInvalidAddressIsRefused()
        {
            MainModel model = TestEnvironment.StartMainModel();
            StandInDevice dev = new StandInDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
            int id = JobDevices.Add(model, dev);
            // The record as detection and get-data leave it: the MAC as detection stores it, and the
            // LAN mode get-data writes for a camera with a fixed address (setdata dhcp 0, one item
            // with NWConnectMode, which MacIpCheckError unboxes).
            DevSettingData data = model.DevDataDic[id];
            data.SetItemValue(DevSettingData.DeviceProperty.MacAddress, "00-80-45-12-34-56");
            data.SetItemValue(DevSettingData.DeviceProperty.NWConnectMode, (int)DevSettingData.eNWSettingMode.Manual);
            string csv = Path.Combine(SharedInstance.AppDataPath, "macip.csv");

            // With no file chosen the page offers the shipped sample, which reads (its MAC is on no listed device).
            string offered = (string)model.GetItemData_IpSetting().Single(i => i.ItemID == 10230).Value;
            Assert.Equal((int)Define.eMacIPSetResult.NotFound, AssignMacIp(model, offered));

            File.WriteAllText(csv, "MAC,IP,Subnet mask,Default gateway\n00:80:45:12:34:56,192.168.0.300,255.255.255.0,192.168.0.1\n");
            Assert.Equal(MacIpCsvDataClass.RESULT_ERR_INVALID_VALUE, AssignMacIp(model, csv));
            string log = Directory.GetFiles(Path.Combine(model.OptionData.OutputDirPath, "WorkLog"), "*.log", SearchOption.AllDirectories).Single();
            Assert.Contains("192.168.0.300", File.ReadAllText(log));

            // A row matches a listed device only by its MAC (the confirm table that shows the new
            // address is built with WPF column data).
            File.WriteAllText(csv, "MAC,IP,Subnet mask,Default gateway\n00:80:45:12:34:99,192.168.0.10,255.255.255.0,192.168.0.1\n");
            Assert.Equal((int)Define.eMacIPSetResult.NotFound, AssignMacIp(model, csv));
            File.WriteAllText(csv, "MAC,IP,Subnet mask,Default gateway\n00:80:45:12:34:56,192.168.0.10,255.255.255.0,192.168.0.1\n\n");
            Assert.Equal((int)Define.eMacIPSetResult.Success, AssignMacIp(model, csv));
        }

        /// <summary>The steps of OpenMacIpSettingConfirm up to the read; returns its result.</summary>
        private static int AssignMacIp(MainModel model, string csv)
        {
            JobDevices.CheckAll(model);
            model.MakeMacIpSetting_DevData(string.Empty, new List<int>());
            Assert.NotEmpty(model.MakeTargetDeviceListForTmp(false, false, false));
            model.SetItemData_MacIpAssign(new List<ViewItemData> { new ViewItemData { ItemID = 10230, Value = csv } });
            return model.MakeMacIpAssignData();
        }

        #endregion
    }
}
