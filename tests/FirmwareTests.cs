using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// The firmware jobs as MainController joins them (MainController.UploadFirmwareAndOnvifWindows.cs): version-up of the
    /// listed devices, download of new firmware from the maker's server, and the CU980 version-up.
    /// </summary>
    public class FirmwareTests
    {
        #region Version-up of listed devices

        /// <summary>
        /// FirmVersionupConfirm: the checked devices, the firmware search in the chosen folder, the
        /// confirm table (the user ticks the row), then FirmVerupModel with the controller's state
        /// callback. The device takes the file and reports the new version, the stored version
        /// follows, and the result log is written; a device with a wrong password is refused, and a
        /// folder without the model's firmware gives "firmware not found".
        /// </summary>
        [Fact]
        public void FirmwareIsSentTheNewVersionIsReadBackAndAWrongPasswordIsRefused()
        {
            MainModel model = TestEnvironment.StartMainModel();
            using (CameraStandIn cam = new CameraStandIn())
            {
                StandInDevice good = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                StandInDevice locked = cam.AddDevice("admin", "other999", JobDevices.CameraModel, "00:80:45:12:34:57");
                cam.Start();
                int goodId = JobDevices.Add(model, good);
                JobDevices.Add(model, locked);
                // The running version, as "get device data" stores it.
                foreach (DevSettingData data in model.DevDataDic.Values)
                {
                    data.SetItemValue(DevSettingData.DeviceProperty.VERSION, "1.00");
                }
                // The list holds the password typed for the first device for both.
                model.DevDataDic.Values.Last().SetItemValue(DevSettingData.DeviceProperty.PASSWORD, good.Password);
                string folder = Path.Combine(SharedInstance.AppDataPath, "firm");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, good.Model + "_2.00.bin"), "model=" + good.Model + "\nversion=2.00\n");

                JobDevices.CheckAll(model);
                List<TargetDeviceInfo> devInfos = model.FilterTargetFirmUpDevList(model.MakeTargetDeviceList(true, true, true, 0, false));
                Assert.Equal(2, devInfos.Count);
                model.GetFirmUploadType(devInfos);
                Assert.Equal(5017, DeviceDataInfo.GetDllErrDetail(Search(devInfos, Path.Combine(folder, "none"))[0].Result));
                foreach (TargetDeviceInfo found in Search(devInfos, folder))
                {
                    Assert.True(DeviceDataInfo.IsSuccess(found.Result));
                    Assert.Equal("2.00", found.AfterVersion);
                }

                // The confirm view (GetItemData_FirmConfirmView builds WPF icons) shows one row per
                // model and version; the user ticks it.
                DataTable confirm = new DataTable();
                confirm.Columns.Add(Define.DataGridColumnName.Check, typeof(bool));
                confirm.Columns.Add(Define.DataGridColumnName.ModelName, typeof(string));
                confirm.Columns.Add(Define.DataGridColumnName.CurrentVersion, typeof(string));
                confirm.Rows.Add(true, good.Model, "1.00");
                List<TargetDeviceInfo> targets = model.MakeFirmVerupDevList(devInfos, confirm);
                // MakeFirmVerupModel copies its timeouts into DeviceCtrl's shared ones; without the
                // configuration file two of them are 0, so they are put back for later tests.
                int setdataTimeout = DeviceCtrl.TimeoutGetSetdata;
                int verupTimeout = DeviceCtrl.TimeoutSetup_verup;
                List<TargetDeviceInfo> ends;
                try
                {
                    FirmVerupModel run = model.MakeFirmVerupModel(targets, new CancellationTokenSource(), 0);
                    ends = JobDevices.Run(run, d =>
                    {
                        // FirmVerupStateCallBack; the model checks the restart 15 minutes after the
                        // transfer, which the test brings forward once the transfer is reported.
                        model.FirmUpComplete(d);
                        if (DeviceDataInfo.GetDllErrDetail(d.Result) == (int)DevErrDetail.UpgradeApply_WaitReady && !d.Result2)
                        {
                            d.RebootConfirm = DateTime.Now;
                        }
                    });
                }
                finally
                {
                    DeviceCtrl.TimeoutGetSetdata = setdataTimeout;
                    DeviceCtrl.TimeoutSetup_verup = verupTimeout;
                }

                TargetDeviceInfo done = ends.Single(d => d.Id == goodId);
                Assert.True(DeviceDataInfo.IsSuccess(done.Result));
                Assert.Equal("2.00", done.AfterVersion);
                lock (good)
                {
                    Assert.Equal("2.00", good.FirmwareVersion);
                }
                object stored = null;
                model.DevDataDic[goodId].GetItemValue(DevSettingData.DeviceProperty.BeforeUpgradeFirmVer, ref stored);
                Assert.Equal("2.00", stored);
                TargetDeviceInfo refused = ends.Single(d => d.Id != goodId);
                Assert.False(DeviceDataInfo.IsSuccess(refused.Result));
                Assert.Equal(model.GetWord(11150006), new FirmVerupModel().ChangeErrorText(refused.Result));
                string log = Directory.GetFiles(Path.Combine(model.OptionData.OutputDirPath, "WorkLog"), "*.log", SearchOption.AllDirectories).Single();
                Assert.Contains("\t2.00\t", File.ReadAllText(log, Encoding.Unicode));
            }
        }

        /// <summary>FirmSearchModel as FirmVersionupConfirm runs it.</summary>
        private static List<TargetDeviceInfo> Search(List<TargetDeviceInfo> devInfos, string folder)
        {
            FirmSearchModel search = new FirmSearchModel();
            search.InitializeBasic(devInfos, 4, new CancellationTokenSource());
            search.InitializeFirmSearch(folder);
            search.ProcessStart();
            return devInfos;
        }

        #endregion

        #region Download from the maker's server

        /// <summary>
        /// FirmDownloadConfirm and StartFirmDownload against the maker's server, with the catalog the
        /// program read at start-up: a detected and read device at 1.00 needs 3.00 and, first, 2.00 (the catalog's minimum version); both zips are fetched into
        /// the download folder, the one matching its catalog hash is unpacked and the damaged one is
        /// deleted with message 11150097.
        /// </summary>
        [Fact]
        public void NewFirmwareAndItsIntermediateAreDownloadedAndADamagedFileIsRefused()
        {
            string makerFolder = Path.Combine(Path.GetTempPath(), "AdminConsoleTests", Guid.NewGuid().ToString("N"));
            string content = Path.Combine(makerFolder, "content");
            Directory.CreateDirectory(content);
            File.WriteAllText(Path.Combine(content, "firm.bin"), "version=3.00");
            System.IO.Compression.ZipFile.CreateFromDirectory(content, Path.Combine(makerFolder, "NAVI_300.zip"));
            System.IO.Compression.ZipFile.CreateFromDirectory(content, Path.Combine(makerFolder, "NAVI_200.zip"));
            using (MakerServerStandIn maker = new MakerServerStandIn(makerFolder))
            {
                maker.Start();
                MainModel model = DeviceJobs.StartMainModel();
                List<TargetDeviceInfo> rows;
                List<TargetDeviceInfo> ends = Download(model, maker, out rows,
                    FirmEntry("3.00", maker.UriOf("NAVI_300.zip").ToString(), HashOf(makerFolder, "NAVI_300.zip"), "2.00"),
                    FirmEntry("2.00", maker.UriOf("NAVI_200.zip").ToString(), "0badhash", ""));

                Assert.Equal(new[] { "3.00", "2.00" }, rows.Select(r => r.AfterVersion));
                string folder = model.GetFirmDownloadPath();
                Assert.Equal("version=3.00", File.ReadAllText(Path.Combine(folder, "NAVI_300", "firm.bin")));
                Assert.Equal(100, ends.Single(e => e.AfterVersion == "3.00").Quantity);
                TargetDeviceInfo damaged = ends.Single(e => e.AfterVersion == "2.00");
                Assert.Equal(model.GetWord(11150097), damaged.Message);
                Assert.False(File.Exists(Path.Combine(folder, "NAVI_200.zip")));
            }
        }

        /// <summary>
        /// Downloads that fail end as errors, not at 100 percent, and the job still ends: the camera at 1.00 needs
        /// 4.00, whose address in the catalog is malformed, then 3.00, whose archive matches its hash but does not
        /// unpack, then 2.00, which the server gives as a .bin file: that one is kept as a .zip and unpacked.
        /// </summary>
        [Fact]
        public void AMalformedAddressAndACorruptArchiveFailAndAFileWithoutZipIsUnpacked()
        {
            string makerFolder = Path.Combine(Path.GetTempPath(), "AdminConsoleTests", Guid.NewGuid().ToString("N"));
            string content = Path.Combine(makerFolder, "content");
            Directory.CreateDirectory(content);
            File.WriteAllText(Path.Combine(content, "firm.bin"), "version=2.00");
            System.IO.Compression.ZipFile.CreateFromDirectory(content, Path.Combine(makerFolder, "NAVI_200.bin"));
            File.WriteAllText(Path.Combine(makerFolder, "NAVI_300.zip"), "version=3.00");
            using (MakerServerStandIn maker = new MakerServerStandIn(makerFolder))
            {
                maker.Start();
                MainModel model = DeviceJobs.StartMainModel();
                List<TargetDeviceInfo> rows;
                List<TargetDeviceInfo> ends = Download(model, maker, out rows,
                    FirmEntry("4.00", maker.UriOf("NAVI_400.zip").ToString().Replace("http://", "http//"), "", "3.00"),
                    FirmEntry("3.00", maker.UriOf("NAVI_300.zip").ToString(), HashOf(makerFolder, "NAVI_300.zip"), "2.00"),
                    FirmEntry("2.00", maker.UriOf("NAVI_200.bin").ToString(), HashOf(makerFolder, "NAVI_200.bin"), ""));

                Assert.Equal(new[] { "4.00", "3.00", "2.00" }, rows.Select(r => r.AfterVersion));
                Assert.Equal(-1, ends.Single(e => e.AfterVersion == "4.00").Quantity);
                TargetDeviceInfo corrupt = ends.Single(e => e.AfterVersion == "3.00");
                Assert.Equal(-1, corrupt.Quantity);
                Assert.Equal(model.GetWord(11150097), corrupt.Message);
                string folder = model.GetFirmDownloadPath();
                Assert.Equal(100, ends.Single(e => e.AfterVersion == "2.00").Quantity);
                Assert.Equal("version=2.00", File.ReadAllText(Path.Combine(folder, "NAVI_200", "firm.bin")));
                Assert.True(File.Exists(Path.Combine(folder, "NAVI_200.bin.zip")));
            }
        }

        /// <summary>
        /// The download job as FirmDownloadConfirm and StartFirmDownload run it against the maker's server, with
        /// the catalog of <paramref name="entries"/> read at start-up and a detected and read camera at 1.00: the
        /// confirm view's rows (<paramref name="rows"/>), then the job. Returns the devices as last reported.
        /// </summary>
        private static List<TargetDeviceInfo> Download(MainModel model, MakerServerStandIn maker, out List<TargetDeviceInfo> rows, params FirmInfoData[] entries)
        {
            WriteCatalog(maker.RootFolder, JobDevices.CameraModel, entries);
            // The catalog's address, as the settings file sets it (its reader can't run under
            // Mono); the start-up load (MainController.Initialize) reads the catalog.
            object itemValue = typeof(MainModel).GetField("_itemValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model);
            ((ItemInitValueDataClass)itemValue).FirmVerDataURL = maker.UriOf("catalog.json").ToString();
            model.Initialize();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                // A camera running 1.00, only detected and read: get-data stores the version the
                // download list reads.
                cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                DeviceJobs.DetectAndGetData(model);
            }

            JobDevices.CheckAll(model);
            rows = model.MakeFirmDownloadDevDispList(model.MakeFirmDownloadDevList(true));
            FirmDownloadModel run = model.MakeFirmDownloadModel(model.MakeFirmDownloadDevList(rows), new CancellationTokenSource());
            return JobDevices.Run(run);
        }

        /// <summary>The catalog's hash of a file in the server's folder (SHA-256, lowercase hex).</summary>
        private static string HashOf(string folder, string file)
        {
            return string.Concat(SHA256.Create().ComputeHash(File.ReadAllBytes(Path.Combine(folder, file))).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// The maker's catalog (catalog.json in the server's folder) for one model: the firmware
        /// address and id of each entry encrypted with the firmware-information key (the pass phrase
        /// the program's settings ship).
        /// </summary>
        private static void WriteCatalog(string folder, string modelName, params FirmInfoData[] entries)
        {
            ExtScene.UseProgramSettings();
            AESCryptographyManager aes = new AESCryptographyManager(3);
            FirmVerData data = new FirmVerData();
            data.ModelList.Add(modelName);
            foreach (FirmInfoData entry in entries)
            {
                entry.FwUri = aes.EncodeHash(entry.FwUri);
                entry.FirmID = aes.EncodeHash(entry.FirmID);
                data.FirmInfo.Add(entry);
            }
            using (MemoryStream list = new MemoryStream())
            {
                new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(List<FirmVerData>)).WriteObject(list, new List<FirmVerData> { data });
                File.WriteAllText(Path.Combine(folder, "catalog.json"), "{\"devFwInfo\":" + Encoding.UTF8.GetString(list.ToArray()) + "}");
            }
        }

        /// <summary>One catalog entry for the program's destination.</summary>
        private static FirmInfoData FirmEntry(string version, string uri, string hash, string minimal)
        {
            FirmInfoData entry = new FirmInfoData { FwVersion = version, FwUri = uri, FirmID = hash, LastModified = string.Empty, MinimalfwVersion = minimal };
            entry.Area.Add(SharedInstance.CountryDestinationType.ToString());
            return entry;
        }

        #endregion

        #region CU980

        /// <summary>
        /// StartCU980FWVerup: the view's address and file go to MainModel, a missing file is refused
        /// (message 11150039), an existing one is sent over TCP and the unit's answer is the result.
        /// </summary>
        [Fact]
        public void Cu980FirmwareIsSentAndAMissingFileIsRefused()
        {
            MainModel model = TestEnvironment.StartMainModel();
            string firm = Path.Combine(SharedInstance.AppDataPath, "CU980_V2.00.bin");
            List<ViewItemData> view = new List<ViewItemData>
            {
                new ViewItemData { ItemID = ViewData.CU980_IPAddr, Value = "127.0.0.1" },
                new ViewItemData { ItemID = ViewData.CU980_RomFolder, Value = firm },
            };
            model.SetItemData_FirmVersionUpCU980ViewModel(view);
            Assert.False(model.IsExistsCU980Firm());

            byte[] image = new byte[2500];
            for (int i = 0; i < image.Length; i++)
            {
                image[i] = (byte)(i * 7);
            }
            File.WriteAllBytes(firm, image);
            using (Cu980StandIn unit = new Cu980StandIn())
            {
                model.SetItemData_FirmVersionUpCU980ViewModel(view);
                Assert.True(model.IsExistsCU980Firm());
                FirmVerupCU980Model cu980 = model.MakeFirmVerupCU980Model();
                cu980.ProcessStart();

                Assert.Equal((int)Define.CU980FirmVerupResultId.Success, cu980.FirmUpResult);
                Assert.Equal(SharedInstance.Wording.GetWord(11150001), model.GetCU980ResultMessage(cu980.FirmUpResult));
                Assert.Equal(image, unit.Firmware);
            }
        }

        #endregion
    }
}
