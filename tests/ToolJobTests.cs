using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms.ConsoleCoop;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Lorvolin.Bus.AdminConsole.TORVEZA.Model;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// The tool's own jobs, run through MainModel as MainController calls it: start-up checks,
    /// the re-setup wizard, the options dialog, the tool-version notification and the usage report
    /// on exit.
    /// </summary>
    public class ToolJobTests
    {
        #region Start-up

        [Fact]
        public void BrokenOptionFileIsReportedKeptAndTheToolStartsWithDefaults()
        {
            TestEnvironment.Prepare();
            string optionFile = Path.Combine(SharedInstance.AppDataPath, OptionDataClass.FILENAME);
            File.WriteAllText(optionFile, "<OptionDataClass><ParallelCnt>x</Paral");

            // The MainController constructor: load (fails), font size, DB file; with the load
            // failure it warns with the reason and does not save over the file.
            MainModel model = new MainModel();
            string err = string.Empty;
            Assert.False(model.LoadOption(ref err));
            Assert.StartsWith(OptionDataClass.FILENAME, err);
            Assert.Equal(8, model.OptionData.ParallelCnt);
            model.AdjustFontSize();
            Assert.True(model.CreateDb_IfDbNotExist());
            Assert.Equal("<OptionDataClass><ParallelCnt>x</Paral", File.ReadAllText(optionFile));

            // Run and Initialize: authentication, then the database task.
            Assert.True(model.IsAuthenticate());
            Assert.True(model.InitializeDB());
        }

        #endregion

        #region Options

        [Fact]
        public void OptionPagesAreSavedAndReloadedAndOutOfRangeValuesAreCorrected()
        {
            MainModel model = TestEnvironment.StartMainModel();
            string output = model.OptionData.OutputDirPath;

            // OpenInfoSave: SetSaveOptionInfo once per page, with what each page's GetItemData gives;
            // the language is the item of the page's list that reads "Deutsch".
            ComboItemInfo german = ComboItemManager.GetComboItem(ComboItemManager.ItemID.Language).Single(i => i.ValueString == "Deutsch");
            model.SetSaveOptionInfo(new List<ViewItemData>
            {
                Item((int)DatasetItem.ItemOption.LanguageSelId, german.Value),
                Item((int)DatasetItem.ItemOption.CoopBrowserSelId, 1),
                Item((int)DatasetItem.ItemOption.FontSizeSelId, 7),
                Item((int)DatasetItem.ItemOption.ThemeColorSelId, 0),
            });
            Assert.True(model.OptionChange_FontSize);
            Assert.False(model.OptionChange_ThemeColor);
            // The changed language sets the words up again; the tables hold no German: English.
            Assert.True(model.OptionChange_Language);
            TestEnvironment.SetupWords(model.OptionData.Language);
            Assert.Equal("Error", SharedInstance.Wording.GetWord(11130050));
            model.SetSaveOptionInfo(new List<ViewItemData>
            {
                Item((int)CategoryID.Transinfo_ConnectedWorkNo, 0),
                Item((int)CategoryID.NwSearchTime, 12),
                Item((int)CategoryID.PingBootCheck, false),
                Item((int)CategoryID.Cu980AreaVisible, 1),
            });
            Assert.True(model.OptionChange_Cu980AreaVisible);
            Assert.False(model.OptionChange_FontSize);
            model.SetSaveOptionInfo(new List<ViewItemData>
            {
                Item(UserItemID.ImageSaveFolderPath, string.Empty),
                Item(UserItemID.RecordSavedResolution, 1),
            });

            // The next start reads the saved file.
            MainModel next = new MainModel();
            string err = string.Empty;
            Assert.True(next.LoadOption(ref err));
            OptionDataClass saved = next.OptionData;
            Assert.Equal((int)WordingCtrl.LanguageType.GERMAN, saved.Language);
            Assert.Equal(1, saved.CoopBrowser);
            Assert.Equal(1, saved.FontSizeType);          // 7 is no font size: standard
            Assert.Equal(1, saved.ParallelCnt);           // at least one device at a time
            Assert.Equal(12, saved.DetectTime);
            Assert.False(saved.PingCheck);
            Assert.Equal(1, saved.CU980VerUp);
            Assert.Equal(output, saved.OutputDirPath);    // an empty folder keeps the last one
            Assert.True(saved.JPEGDownload640Fixed);
        }

        #endregion

        #region Re-setup wizard

        [Fact]
        public void ReworkSendsTheFirmwareAndTheConnectModeToTheReplacedCameraAndRefusesAnUnknownMode()
        {
            MainModel model = TestEnvironment.StartMainModel();
            // The connect mode comes from the desktop file Rework.txt (MainModel.Initialize);
            // OpenReworkWizard refuses any but DHCP and ADVANCED (RW_NETWORK_CONFIGURATION_ERROR).
            Assert.Equal("STATIC", ConnectModeFromDesktop(model, "static"));
            Assert.Equal(AC.PSS.ReworkConnectMode.DHCP, ConnectModeFromDesktop(model, "dhcp"));

            // The wizard's choice: one firmware file.
            string firmware = Path.Combine(Path.GetDirectoryName(model.OptionData.OutputDirPath), "firm.img");
            File.WriteAllText(firmware, "version=2.00\nmodel=" + JobDevices.CameraModel + "\n");
            model.SetItemData_ReworkWizardView(new List<ViewItemData>
            {
                Item(10348, Path.GetDirectoryName(firmware)),
                Item(10349, firmware),
                Item(10350, true),
            });

            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice replaced = cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:00:00:46");
                lock (replaced)
                {
                    replaced.AdminRegistered = false;   // a new device in its factory state
                }

                // The wait for the restart, ReworkReStart (90 s), as the settings file sets it (its
                // reader, for AdminConsoleConfig.xml, can't run under Mono): the stand-in restarts at once.
                object itemValue = typeof(MainModel).GetField("_itemValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model);
                ((ItemInitValueDataClass)itemValue).ReworkReStart = 0;

                // Firmware, the restart check, then the connect mode by the setting CGI.
                TargetDeviceInfo end = Rework(model, null).Single();

                Assert.True(DeviceDataInfo.IsSuccess(end.Result));
                lock (replaced)
                {
                    Assert.Equal("2.00", replaced.FirmwareVersion);
                    Assert.True(replaced.Settings.Dhcp);
                }
                string[] log = File.ReadAllLines(Directory.GetFiles(Path.Combine(model.OptionData.OutputDirPath, "WorkLog"), "ReworkWizard_*.log", SearchOption.AllDirectories).Single());
                Assert.Equal("IP address\tModel\tMAC address\tVersion\tVersion after update\t\tMessage", log[0]);
                Assert.Contains("00-80-45-00-00-46", log[1]);

                // OK on the progress window opens the wizard again; the folder is chosen instead of
                // the file, and it holds no firmware named for the camera: the camera fails with 5017,
                // and its reason goes to the progress window (ProccessStateCallBack) and the work log.
                model.SetItemData_ReworkWizardView(new List<ViewItemData> { Item(10350, false) });
                string shown = null;
                int level = 0;
                TargetDeviceInfo failed = Rework(model, d => shown = model.GetProgressMessage(d, ref level)).Single();
                Assert.Equal(5017, DeviceDataInfo.GetDllErrDetail(failed.Result));
                Assert.Equal("The firmware was not found.", shown);
                log = File.ReadAllLines(Directory.GetFiles(Path.Combine(model.OptionData.OutputDirPath, "WorkLog"), "ReworkWizard_*.log", SearchOption.AllDirectories).Max());
                Assert.EndsWith("\tThe firmware was not found.", log[1]);
            }
        }

        /// <summary>
        /// StartReworkDeviceDetect (BootP only) and its completion, then StartReworkWizard with the
        /// controller's state callback <paramref name="onState"/>; returns the devices as they end.
        /// </summary>
        private static List<TargetDeviceInfo> Rework(MainModel model, Action<TargetDeviceInfo> onState)
        {
            model.UpdatePCNicData();
            DeviceDetectModel detect = model.MakeDeviceDetect();
            using (ManualResetEventSlim found = new ManualResetEventSlim())
            {
                detect.DeviceDetectionCompleted += (sender, e) => found.Set();
                detect.ProcessStart(DeviceDetectModel.IDeviceDetectMode.BootP);
                Assert.True(found.Wait(TimeSpan.FromSeconds(30)));
            }
            Assert.Equal(AC.Result.OK, detect.Result);
            model.SetDetectData(detect.DetectDeviceList);
            return JobDevices.Run(model.MakeReworkWizardModel(model.MakeTargetDeviceListForRework(), new CancellationTokenSource()), onState);
        }

        /// <summary>
        /// MainModel.Initialize with a desktop (a new test folder, through XDG_DESKTOP_DIR) holding
        /// Rework.txt with <paramref name="mode"/>; returns the connect mode the wizard view gets (as
        /// OpenReworkWizard reads it).
        /// </summary>
        private static string ConnectModeFromDesktop(MainModel model, string mode)
        {
            string desktop = Path.Combine(Path.GetDirectoryName(model.OptionData.OutputDirPath), "Desktop-" + mode);
            Directory.CreateDirectory(desktop);
            File.WriteAllText(Path.Combine(desktop, "Rework.txt"), mode + "\n");
            string before = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            try
            {
                Assert.Equal(desktop, Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                model.Initialize();
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", before);
            }
            return (string)model.GetItemData_ReworkWizardView().Single(i => i.ItemID == (int)DataItem.ReworkConnectMode).Value;
        }

        #endregion

        #region Usage report on exit

        [Fact]
        public void ExitKeepsTheUsageCountsAndAnUnreadableCountFileIsReplaced()
        {
            MainModel model = TestEnvironment.StartMainModel();
            string countFile = Path.Combine(SharedInstance.AppDataPath, UserDataClass.FILENAME);
            Assert.True(File.Exists(countFile));

            // The dispatch counts clicks (CountEventClick, CountNaviMenuClick); ConfirmCloseWindow
            // saves them, then MakeUserInfo builds the report (it lists the screens through
            // WinForms, which needs a display under Mono) and RunIctux hands the userdata folder and
            // the upload address to Ictux.exe beside the program.
            model.CountEventClick(1012);
            model.CountEventClick(1012);
            model.CountNaviMenuClick(10);
            string err = string.Empty;
            Assert.True(model.SaveUserInfo(ref err));
            object[] ictux = model.MakeUserInfoParam();
            Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(MainModel).Assembly.Location), "Ictux.exe"), ictux[0]);
            Assert.Equal("\"" + Path.Combine(SharedInstance.AppDataPath, "userdata") + "\"", ictux[1]);

            MainModel next = new MainModel();
            next.Initialize();
            Assert.Equal(2, next.UserData.ButtonClicked.CommandBar_Detect);
            Assert.Equal(1, next.UserData.MenuClicked.FirmVerUp);

            // A count file that can't be read is replaced by fresh counts at the next start.
            File.WriteAllText(countFile, "<UserDataClass><ButtonClicked>");
            MainModel third = new MainModel();
            third.Initialize();
            Assert.Equal(0, third.UserData.ButtonClicked.CommandBar_Detect);
            Assert.True(new UserDataClass().Load(SharedInstance.AppDataPath));
        }

        #endregion

        #region Helpers

        private static ViewItemData Item(int id, object value)
        {
            return new ViewItemData { ItemID = id, Value = value };
        }

        #endregion
    }
}
