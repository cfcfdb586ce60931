using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;
using DeviceCtrlIot = Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.eThreadCamIotSetType;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// Extension-app jobs (AI on-site learning, app info, install, key issue and entry, uninstall,
    /// settings, edge container) through MainModel and the process models in
    /// the order the MainController methods of the jobs call them, against a stand-in camera and the
    /// licence server stand-in. Windows, message boxes and progress windows of MainController are
    /// left out.
    /// </summary>
    public class ExtensionAppTests
    {
        #region AI on-site learning

        [Fact]
        public void AiOnsiteUploadLearnAndDownloadGoThroughTheLearningApp()
        {
            ExtensionApp app = new ExtensionApp("install7", "AI_Onsite_Learning") { FuncId = "293", ExtKind = "AIOnsiteLearning", RegKeyState = 1 };
            app.Files["model/model1.bin"] = new byte[] { 1, 2, 3, 4 };
            app.JsonData = "{\"Preference\":[{\"PrefName\":\"learn_model\",\"Value\":\"1\"},{\"PrefName\":\"model1_name\",\"Value\":\"door\"}]}";
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(app)))
            {
                MainModel model = scene.Model;
                DevSettingData devData = model.DevDataDic[scene.DeviceId];
                // Opened before any extension refresh: a camera without the app (the app list it reads is empty, the
                // page's install id empty).
                object extInfo = null;
                devData.GetItemValue(DevSettingData.DeviceProperty.ExtInfo, ref extInfo);
                Assert.Empty((ExtensionAppInfo[])extInfo);
                Assert.Equal(string.Empty, model.GetInstallId(devData));

                scene.Refresh();
                devData = model.DevDataDic[scene.DeviceId];

                // The page opened with this one camera checked (SetAiOnsiteStartParameter; the page's view model and the
                // image preview's data are WPF): a camera without an "on" edge container, whose app list (ExtInfo) is the
                // list the refresh read, with the learning app but no EdgeAI_A20 app, so the page is not in error.
                Assert.False(devData.IsSupportEdgeContainerEqualsOn());
                devData.GetItemValue(DevSettingData.DeviceProperty.ExtInfo, ref extInfo);
                Assert.Equal("install7", Assert.Single((ExtensionAppInfo[])extInfo).InstallId);

                // UploadAiOnsiteFileProcess: import session, each training file, end of session.
                Assert.True(model.StartOrStopAiOnistePostFile(true, false, devData));
                Assert.True(model.StartOrStopAiOnistePostFile(true, true, devData));
                string image = Path.Combine(scene.Root, "img001.jpg");
                File.WriteAllBytes(image, new byte[] { 9, 8, 7 });
                string response = null;
                model.UploadAiOnsiteFile(devData, image, "20240105_101010", ref response);
                Assert.Equal(string.Empty, response);
                model.UploadAiOnsiteFile(devData, image, "20240105_101010", ref response);
                Assert.Equal("samefileexists", response);
                Assert.True(model.StartOrStopAiOnistePostFile(true, false, devData));
                Assert.Equal(new byte[] { 9, 8, 7 }, app.Files["data/img001.jpg"]);

                // LearnAiOnsiteData (the app restart before it waits 6 s and is left out).
                Assert.True(model.LearnAiOnsiteProcess(new List<string> { "img001" }, devData, ref response, true));
                Assert.Contains("{files:img001}", app.ReceivedData.Last());
                // GetAiOnsiteLearnStatus (MainController.AiOnsite): the status each second, its value after the first colon, until
                // learning is complete (100).
                List<int> progress = new List<int>();
                int value = 0;
                while (value < 100 && progress.Count < 10)
                {
                    Thread.Sleep(progress.Count == 0 ? 0 : 1000);
                    Assert.True(model.GetAiOnsiteLearnStatus(devData, ref response));
                    Assert.True(int.TryParse(response.Split(':')[1].Replace(Environment.NewLine, ""), out value), response);
                    progress.Add(value);
                }
                Assert.Equal(100, value);
                Assert.True(progress[0] < 100);
                Assert.Equal(progress.OrderBy(p => p), progress);

                // DownloadAiOnsiteFileProcess: app data, export session, file list, each file.
                Assert.Contains(model.GetAiAppInfoData(devData, null).Preference, p => p.PrefName == "learn_model" && p.Value == "1");
                Assert.True(model.StartOrStopAiOnistePostFile(false, true, devData));
                string list = null;
                Assert.True(model.HttpGetAiOnsiteListModelOrAll(devData, ref list));
                string file = Assert.Single(list.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                Stream stream = null;
                Assert.True(model.GetAiOnsiteFiles(file, devData, ref response, ref stream));
                using (MemoryStream copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    Assert.Equal(new byte[] { 1, 2, 3, 4 }, copy.ToArray());
                }
                // A file the app does not have: the download stops with the device's answer (13900042).
                Assert.False(model.GetAiOnsiteFiles("model/none.bin", devData, ref response, ref stream));
                Assert.Contains("file", response);
            }
        }

        #endregion

        #region Refresh extension-app info

        [Fact]
        public void RefreshReadsTheInstalledAppIntoTheDeviceRecordAndNeedsACheckedDevice()
        {
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10"))))
            {
                MainModel model = scene.Model;
                // The page lists the checked camera; its refresh reads the installed app into the record.
                List<TargetDeviceInfo> states = scene.Refresh();

                Assert.True(DeviceDataInfo.IsSuccess(states.Last().Result));
                ExtensionAppInfo app = scene.ListedApp();
                Assert.Equal("install1", app.InstallId);
                Assert.Equal("1.10", app.AplVersion);

                // Nothing checked in the sub-window: no target (MsgDeviceNone).
                Assert.Empty(model.MakeTargetDeviceList(model.GetTargetExtSoft(JobDevices.Grid(model, false), "", new List<int>())));
            }
        }

        [Fact]
        public void RefreshOfSeveralCamerasKeepsEveryRecord()
        {
            using (ExtScene scene = ExtScene.Start(null, cameras =>
            {
                for (int i = 1; i < 8; i++)
                {
                    cameras.AddDevice("admin", "pass1234", "HD951A-1", "00:80:45:12:34:6" + i);
                }
            }))
            {
                MainModel model = scene.Model;
                List<int> ids = model.DevDataDic.Keys.ToList();
                Assert.Equal(8, ids.Count);

                // The cameras' callbacks (each on its device's task) swap in their records at the same moment; refreshed
                // twice, as the callbacks' first calls are compiled on the way and run truly at once only from the second.
                scene.Refresh(ids.Count);
                List<TargetDeviceInfo> states = scene.Refresh(ids.Count);
                Assert.All(states, d => Assert.True(DeviceDataInfo.IsSuccess(d.Result)));
                Assert.Equal(ids.OrderBy(i => i), model.DevDataDic.Keys.OrderBy(i => i));
            }
        }

        [Fact]
        public void TheExtensionPagesListShowsTheRefreshedAppsStateAndVersion()
        {
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10", "ABCD1234EFGH5678"))))
            {
                scene.Refresh();
                // The install page's list and the edge AI app page's list (a camera without the edge container).
                foreach (int menu in new[] { (int)Define.MenuId.ExtensionInstall, (int)Define.MenuId.ExtensionContainerSetting })
                {
                    DataRow row = scene.AppGridRow(menu);
                    string kind = ExtScene.PeopleCountKind.ToLower();
                    Assert.Equal(SharedInstance.Wording.GetWord(13600212), row[kind]);
                    Assert.Equal("1.10", row[kind + "_Ver"]);
                }
            }
        }

        #endregion

        #region Install

        [Fact]
        public void DirectInstallSendsThePackageAndAMissingFileIsRefusedBeforeAnyRequest()
        {
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10"))))
            {
                MainModel model = scene.Model;
                scene.Refresh();
                // The install page opened with the camera selected (UpdateExtSoftDevData): its model and its app.
                List<ViewItemData> card = model.GetItemData_ExtSoftDevData(scene.DeviceId, (int)Define.MenuId.ExtensionInstall);
                Assert.Equal("HD951A-1", ((ExtSoftwareDevData)card.Single(i => i.ItemID == 10244).Value).Model);
                Assert.Contains((List<ExtensionAppInfo>)card.Single(i => i.ItemID == 10249).Value, a => a.InstallId == "install1");
                string package = scene.WritePackage("PeopleCount_V120.ext", "1.20");

                // ExtInstall_StartDirectInstall with the iPRO app panel shown.
                List<TargetDeviceInfo> targets = scene.InstallTargets(Path.Combine(scene.Root, "missing.ext"));
                Assert.Single(targets);
                Assert.False(model.ExistsExtFile());

                targets = scene.InstallTargets(package);
                Assert.True(model.ExistsExtFile());
                Assert.Equal(ExtScene.PeopleCountFuncId, targets[0].KMS_FuncID);
                ExtSoftManagementModel install = model.MakeExtSoftManagementModel(targets, new CancellationTokenSource());
                install.SetMode(ExtSoftManagementModel.MODE.InstallDirect);
                List<TargetDeviceInfo> states = scene.Run(install);

                Assert.True(DeviceDataInfo.IsSuccess(states.Last().Result), scene.Message(states.Last()));
                ExtensionApp installed = Assert.Single(scene.Device.ExtensionApps);
                Assert.Equal(ExtScene.PeopleCountFuncId, installed.FuncId);
                Assert.Equal("1.20", installed.Version);
                Assert.Equal(installed.InstallId, scene.ListedApp().InstallId);
                // The result log of the run (UTF-16 TSV): each column named, and the device's app
                // version before and after the install.
                string[] log = File.ReadAllLines(scene.ResultLog(), Encoding.Unicode);
                Assert.Equal("\tIP address\tModel\tMAC address\t" + model.GetWord(170200401) + "\tVersion\tVersion after update\tMessage", log[0]);
                Assert.Contains("\t127.0.0.1\t", log[1]);
                Assert.EndsWith("\t1.10\t1.20\t" + states.Last().Message, log[1]);
            }
        }

        [Fact]
        public void ACameraWithoutTheAppGetsItsModelsAppsFromTheCatalogueAndAnInstallSendsTheFunctionId()
        {
            using (ExtScene scene = ExtScene.Start())
            {
                MainModel model = scene.Model;
                // Started in the program's order, the detected and read HD951A-1 holds the catalogue's apps of its
                // model as supported, each with its function id; the refresh keeps them.
                scene.Refresh();
                object apps = null;
                model.DevDataDic[scene.DeviceId].GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, ref apps);
                ExtensionAppInfo app = ((ExtensionAppInfo[])apps).Single(a => a.ExtKind == ExtScene.PeopleCountKind.ToLower());
                Assert.Equal((true, ExtScene.PeopleCountFuncId), (app.IsSupport, app.FuncId));

                // ExtInstall_StartDirectInstall: the install sends the app's function id.
                ExtSoftManagementModel install = model.MakeExtSoftManagementModel(scene.InstallTargets(scene.WritePackage("PeopleCount_V120.ext", "1.20")), new CancellationTokenSource());
                install.SetMode(ExtSoftManagementModel.MODE.InstallDirect);
                TargetDeviceInfo result = scene.Run(install).Last();

                Assert.True(DeviceDataInfo.IsSuccess(result.Result), scene.Message(result));
                Assert.Equal(ExtScene.PeopleCountFuncId, Assert.Single(scene.Device.ExtensionApps).FuncId);
            }
        }

        [Fact]
        public void FolderInstallFindsThePackageOfTheModelAndInstallsIt()
        {
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10"))))
            {
                MainModel model = scene.Model;
                scene.Refresh();
                string folder = Path.Combine(scene.Root, "ext");
                Directory.CreateDirectory(Path.Combine(folder, "sub"));
                scene.WritePackage(Path.Combine("ext", "sub", ExtScene.PeopleCountKind + "_V130.ext"), "1.30");

                // ExtInstall_StartFileSarch: the folder must exist.
                model.SetItemData_ExtSoftInstallView(ExtScene.InstallView(Path.Combine(scene.Root, "nofolder")));
                Assert.False(model.ExistsExtDir());
                model.SetItemData_ExtSoftInstallView(ExtScene.InstallView(folder));
                Assert.True(model.ExistsExtDir());
                JobDevices.CheckAll(model);
                List<TargetDeviceInfo> devInfos = model.FilterTargetExtSoftDevList(model.MakeTargetDeviceList(true, true, true, 0, false));
                model.SetDevInfoFromExtAppInfo(ref devInfos, (int)SelectExtFileType.installFileType);
                model.MakeExtSoftSearchExtModel(devInfos, new CancellationTokenSource()).ProcessStartAsync().Wait();
                Assert.EndsWith("_V130.ext", devInfos[0].FirmwarePath1);

                // The confirm window (GetItemData_FirmConfirmViewForExtInstall, FirmConfirmViewModel) is WPF: its table
                // comes back with the found device checked (its id and app kind); MakeExtInstallDevList, Install mode.
                DataTable confirmed = new DataTable();
                confirmed.Columns.Add(Define.DataGridColumnName.Index, typeof(int));
                confirmed.Columns.Add(Define.DataGridColumnName.Check, typeof(bool));
                confirmed.Columns.Add(Define.DataGridColumnName.AiRelayExtKindFlag, typeof(string));
                confirmed.Rows.Add(devInfos[0].Id, true, devInfos[0].ExtKind);
                ExtSoftManagementModel install = model.MakeExtSoftManagementModel(model.MakeExtInstallDevList(devInfos, confirmed), new CancellationTokenSource());
                install.SetMode(ExtSoftManagementModel.MODE.Install);
                TargetDeviceInfo result = scene.RunInstallOrUninstall(install).Last();

                Assert.True(DeviceDataInfo.IsSuccess(result.Result), scene.Message(result));
                Assert.Equal("1.30", Assert.Single(scene.Device.ExtensionApps).Version);
                // The result log: the app's version before and after (the found file's) the install.
                Assert.Contains("\t1.10\t1.30\t", File.ReadAllLines(scene.ResultLog(), Encoding.Unicode)[1]);
            }
        }

        /// <summary>
        /// The install list's restriction table (MainModel loads it at start; its plain CSV has a header line, then the
        /// rules): a table of one rule applies that rule to the app and versions it names.
        /// </summary>
        [Fact]
        public void ARestrictionTableOfOneRuleAppliesItToTheAppAndVersionsItNames()
        {
            ExtScene.UseProgramSettings();
            string folder = TestEnvironment.Prepare();
            File.WriteAllText(Path.Combine(folder, "KmsRestrictions.csv"), "Target,App,Install,Message,Version,CamFrom,CamTo,AppFrom,AppTo\r\n"
                + ExtScene.PeopleCountKind + ",PeopleCount,0,13600015,1.10,1.00,1.10,1.00,1.10\r\n", Encoding.GetEncoding("Shift_JIS"));
            ExtAppRestrictDataClass restrictions = new ExtAppRestrictDataClass();
            Assert.True(restrictions.Load(folder));

            int message = 0, installType = -1;
            string version = null;
            Assert.True(restrictions.AplRestrictMatchingCheck(ExtScene.PeopleCountKind, "1.10", "1.10", "PeopleCount", ref message, ref version, ref installType));
            Assert.Equal((13600015, "1.10", 0), (message, version, installType));
        }

        #endregion

        #region Key issue

        [Fact]
        public void KeyIssueRefusedByTheLicenceServerMarksTheDeviceAsErrorAndMakesNoKey()
        {
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10"))))
            {
                MainModel model = scene.Model;
                scene.Refresh();
                // The page's app list is the shipped catalogue's: each app under the word of its name, the
                // camera's people-count app among them.
                List<ComboItemInfo> apps = (List<ComboItemInfo>)model.GetItemData_ExtSoftKeyIssueView().Single(i => i.ItemID == 10248).Value;
                Assert.DoesNotContain(apps, a => string.IsNullOrEmpty(a.ValueString));
                Assert.Equal(model.GetWord(13600905), apps.Single(a => a.Value == ExtScene.PeopleCountKindId).ValueString);
                // ExtSoftOpenLoginWindow: without the AK and encryption numbers typed into the grid the
                // device is no key-issue target.
                model.SetItemData_ExtSoftKeyIssueView(new List<ViewItemData> { new ViewItemData { ItemID = 10247, Value = ExtScene.PeopleCountKindId } });
                Assert.Empty(scene.KeyTargets(SelectExtFileType.keyFileType, MainController.ProcessID.ExtensionKeyIssue));
                model.ExtReflectChangeToDevData(scene.DeviceId, ExtScene.PeopleCountKind.ToLower() + "_AkID", "1A-2B");
                model.ExtReflectChangeToDevData(scene.DeviceId, ExtScene.PeopleCountKind.ToLower() + "_CryptID", "3C-4D");
                List<TargetDeviceInfo> targets = scene.KeyTargets(SelectExtFileType.keyFileType, MainController.ProcessID.ExtensionKeyIssue);
                Assert.Single(targets);

                // Login window: registration id and password of the licence server account.
                SecureString password = new SecureString();
                foreach (char c in "secret")
                {
                    password.AppendChar(c);
                }
                model.SetItemData_ExtSoftKeyIssueLoginView(ref targets, new List<ViewItemData>
                {
                    new ViewItemData { ItemID = 10256, Value = false },
                    new ViewItemData { ItemID = 10254, Value = "REG-0001" },
                    new ViewItemData { ItemID = 10255, Value = password },
                });

                // ExtKeyIssue_StartKeyIssue
                ExtSoftManagementModel issue = model.MakeExtSoftManagementModel(targets, new CancellationTokenSource());
                issue.SetMode(ExtSoftManagementModel.MODE.KeyIssue);
                List<TargetDeviceInfo> states = scene.Run(issue, model.ExtKeyIssue_CompletedWork);

                ReceivedRequest request = Assert.Single(scene.Licence.Requests);
                Assert.Contains("funcId=" + ExtScene.PeopleCountFuncId, Encoding.UTF8.GetString(request.Body));
                // The AK and encryption numbers typed into the grid go to the server.
                Assert.Contains("akNo=1A2B&cryptNo=3C4D", Encoding.UTF8.GetString(request.Body));
                TargetDeviceInfo result = states.Last();
                Assert.Equal(RetValErr.RESPONSE_OTHER_ERR_KMS_INVALID_USER, DeviceDataInfo.GetDllErrDetail(result.Result));
                Assert.True(string.IsNullOrEmpty(result.RegKey));
                // ExtKeyIssue_ProccessEndCallBack shows the error message; the record is marked.
                Assert.True(model.IsExistErrDev());
                object error = null;
                model.DevDataDic[scene.DeviceId].GetItemValue(DevSettingData.DeviceProperty.ERROR_FLAG, ref error);
                Assert.Equal((int)DeviceErrorStatus.Error, error);
                Assert.True(string.IsNullOrEmpty(scene.ListedApp().RegistrationKey));
            }
        }

        #endregion

        #region Key entry

        [Fact]
        public void KeyEntryNeedsAKeyAndTheDeviceRefusesAWrongOne()
        {
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10"))))
            {
                MainModel model = scene.Model;
                scene.Refresh();
                // ExtKeyEntry_StartKeyEntry: no key typed into the grid, no target.
                model.SetItemData_ExtSoftKeyEntryView(new List<ViewItemData> { new ViewItemData { ItemID = 10247, Value = ExtScene.PeopleCountKindId } });
                Assert.Empty(scene.KeyTargets(SelectExtFileType.keyEntryFileType, MainController.ProcessID.ExtensionKeyEntry));

                model.ExtReflectChangeToDevData(scene.DeviceId, ExtScene.PeopleCountKind.ToLower() + "_KeyNum", "ABCD-EFGH-IJKL");
                List<TargetDeviceInfo> targets = scene.KeyTargets(SelectExtFileType.keyEntryFileType, MainController.ProcessID.ExtensionKeyEntry);
                Assert.Equal("ABCDEFGHIJKL", Assert.Single(targets).RegKey);
                ExtSoftManagementModel entry = model.MakeExtSoftManagementModel(targets, new CancellationTokenSource());
                entry.SetMode(ExtSoftManagementModel.MODE.KeyEntry);
                List<TargetDeviceInfo> states = scene.Run(entry);

                Assert.False(DeviceDataInfo.IsSuccess(states.Last().Result));
                Assert.Contains(scene.Device.SystemLog, l => l.Contains("ABCDEFGHIJKL"));
                Assert.Equal(0, scene.Device.ExtensionApps[0].RegKeyState);
            }
        }

        #endregion

        #region Uninstall / unregister

        [Fact]
        public void UninstallRemovesTheAppAndKeyDeleteNeedsARegisteredKey()
        {
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10"))))
            {
                MainModel model = scene.Model;
                scene.Refresh();
                // ExtUninstall_UninsOrDeleteKey, key deletion: the app has no registered key.
                Assert.Empty(scene.UninstallTargets(MainController.ProcessID.ExtensionKeyUnRegist));

                List<TargetDeviceInfo> targets = scene.UninstallTargets(MainController.ProcessID.ExtensionUnInstall);
                Assert.Single(targets);
                ExtSoftManagementModel uninstall = model.MakeExtSoftManagementModel(targets, new CancellationTokenSource());
                uninstall.SetMode(ExtSoftManagementModel.MODE.UnInstall);
                TargetDeviceInfo result = scene.RunInstallOrUninstall(uninstall).Last();

                Assert.True(DeviceDataInfo.IsSuccess(result.Result), scene.Message(result));
                Assert.Empty(scene.Device.ExtensionApps);
                Assert.Equal(string.Empty, scene.ListedApp().InstallId);
                // The result log's Version column holds the version the app had before the run.
                Assert.Equal("1.10", File.ReadAllLines(scene.ResultLog(), Encoding.Unicode)[1].Split('\t')[5]);
            }
        }

        [Fact]
        public void KeyDeleteRemovesTheRegisteredKey()
        {
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10", "KEY1"))))
            {
                MainModel model = scene.Model;
                scene.Refresh();
                List<TargetDeviceInfo> targets = scene.UninstallTargets(MainController.ProcessID.ExtensionKeyUnRegist);
                ExtSoftManagementModel delete = model.MakeExtSoftManagementModel(targets, new CancellationTokenSource());
                delete.SetMode(ExtSoftManagementModel.MODE.KeyDelete);
                List<TargetDeviceInfo> states = scene.Run(delete);

                Assert.True(DeviceDataInfo.IsSuccess(states.Last().Result), scene.Message(states.Last()));
                Assert.Equal(0, scene.Device.ExtensionApps[0].RegKeyState);
                Assert.Equal(0, scene.ListedApp().RegKeyState);
            }
        }

        #endregion

        #region Settings

        [Fact]
        public void SettingsOpenTheAppPageOfTheSelectedDeviceOnlyWhenTheAppIsInstalled()
        {
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10"))))
            {
                MainModel model = scene.Model;
                // ExtApp_OpenBrowser: before the refresh the record knows no install of the app.
                Assert.False(model.IsSelectDevInfoSupportEdgeContainerEqualsOn());
                Assert.Equal(0, model.GetExtSoftSettingDisplay(ExtScene.PeopleCountKindId));
                Assert.Equal(string.Empty, model.GetExtAppBrowserUrl(ExtScene.PeopleCountKindId));

                scene.Refresh();
                Assert.Equal("http://127.0.0.1:" + scene.Device.Port + "/cgi-bin/adam.cgi?Language=1&methodName=sendDataToAdamApplication&installId=install1",
                    model.GetExtAppBrowserUrl(ExtScene.PeopleCountKindId));
            }
        }

        [Fact]
        public void ConfirmOfThePeopleCountDataItemRaisesThePeopleCountSettingCase()
        {
            using (ExtScene scene = ExtScene.Start())
            {
                // The setting page's app list (item 10248) offers the people-count data check as kind 98;
                // its Confirm (ExtSoftSettingViewModel, WPF) raises AiCameraConfirm, which must be the id
                // of the dispatch case that opens the people-count setting (MainController.EventDispatch, WPF).
                List<ComboItemInfo> apps = (List<ComboItemInfo>)scene.Model.GetItemData_ExtSoftSettingView().Single(i => i.ItemID == 10248).Value;
                Assert.Contains(apps, a => a.Value == (int)Define.ExtAppIDs.ConfirmPeopleCountData);
                Assert.Equal((int)ViewModelBase.MessageEventID.OpenKazoolSetting, (int)Define.AdminConsoleEventType.AiCameraConfirm);
            }
        }

        #endregion

        #region Edge container

        [Fact]
        public void EdgeContainerUseStartInstallKeyEntryAndUninstall()
        {
            using (ExtScene scene = ExtScene.Start(d =>
            {
                d.ExtensionModule = new ExtensionModule { Name = "Container", Status = 1, ContainerMode = 1 };
                d.ExtensionApps.Add(ExtScene.PeopleCountApp("install1", "1.10"));
            }))
            {
                MainModel model = scene.Model;
                scene.Refresh();
                DevSettingData record = model.DevDataDic[scene.DeviceId];
                // The refresh reads the container's state: the camera has the edge container, in individual start (1),
                // which is not "on" (common start, as the edge list's start buttons count it).
                Assert.False(record.IsSupportEdgeContainerEqualsOn());
                string module = Path.Combine(scene.Root, "module.ext");
                File.WriteAllText(module, "name=EdgeModule\r\n");

                // Use-start setting (ExtEdgeContainer_ExtModuleSet); the set types below are those
                // ExtEdgeContainerViewModel.GetItemData hands on. "User set" (1, all on) reaches the camera, which is not
                // on: the mode is set and the container's state (stopped meanwhile) is read back.
                scene.Device.ExtensionModule.Status = 0;
                List<TargetDeviceInfo> targets = scene.EdgeTargets(DeviceCtrlIot.UserSet, 1, null);
                Assert.Single(targets);
                Assert.True(DeviceDataInfo.IsSuccess(scene.Run(scene.EdgeModel(targets, ExtSoftManagementModel.MODE.ExtModuleSet)).Last().Result));
                Assert.Equal(new[] { 1, 1, 0 }, new[] { scene.Device.ExtensionModule.ContainerMode, record.IotExtContainerMode, record.IotExtStatus });
                // "Initialize and register" (0): the camera's container is now on (common start), and the app list of
                // such a camera gives the app's install id; "all on" then leaves it out.
                targets = scene.EdgeTargets(DeviceCtrlIot.UserSet, 0, null);
                Assert.True(DeviceDataInfo.IsSuccess(scene.Run(scene.EdgeModel(targets, ExtSoftManagementModel.MODE.ExtModuleSet)).Last().Result));
                Assert.Equal(new[] { 0, 0 }, new[] { scene.Device.ExtensionModule.ContainerMode, record.IotExtContainerMode });
                Assert.Equal("Container", record.IotExtName);
                Assert.True(record.IsSupportEdgeContainerEqualsOn());
                Assert.Equal((true, "install1"), model.GetIntstallIdAndIotMode(scene.DeviceId, ExtScene.PeopleCountKind.ToLower()));
                Assert.Empty(scene.EdgeTargets(DeviceCtrlIot.UserSet, 1, null));

                // Software setting of the installed app (ExtEdgeContainer_ExtModuleExtSoftwareSetting): its
                // function id, which opens its page.
                targets = scene.EdgeTargets(DeviceCtrlIot.AppSetting, 0, null, ExtScene.PeopleCountKindId);
                Assert.Equal(int.Parse(ExtScene.PeopleCountFuncId), model.GetFuncID(null, Assert.Single(targets).ExtKind, DevSettingData.DeviceProperty.ExtPageDispFlg));

                // Install
                targets = scene.EdgeTargets(DeviceCtrlIot.Install, 0, module);
                Assert.Equal(module, Assert.Single(targets).FirmwarePath1);
                Assert.True(DeviceDataInfo.IsSuccess(scene.Run(scene.EdgeModel(targets, ExtSoftManagementModel.MODE.ExtModuleInstall)).Last().Result));
                Assert.Equal("EdgeModule", scene.Device.ExtensionModule.Name);

                // Key entry: the key typed into the grid reaches the device, which refuses it.
                model.ExtIotEdgeContainerReflectChangeToDevData(scene.DeviceId, ExtScene.PeopleCountKind.ToLower() + "_KeyNum", "WRONG-KEY");
                targets = scene.EdgeTargets(DeviceCtrlIot.SerialAuth, 0, null);
                Assert.False(DeviceDataInfo.IsSuccess(scene.Run(scene.EdgeModel(targets, ExtSoftManagementModel.MODE.ExtModuleKeyEntry)).Last().Result));
                Assert.Contains(scene.Device.SystemLog, l => l.Contains("WRONGKEY"));

                // Uninstall
                targets = scene.EdgeTargets(DeviceCtrlIot.UnInstall, 0, null);
                Assert.True(DeviceDataInfo.IsSuccess(scene.Run(scene.EdgeModel(targets, ExtSoftManagementModel.MODE.ExtModuleUninstall)).Last().Result));
                Assert.Null(scene.Device.ExtensionModule);
            }
        }

        [Fact]
        public void EdgeSoftwareSettingOpensTheAppOfItsFirstTargetWhenAnotherCameraIsListedFirst()
        {
            StandInDevice edge = null;
            using (ExtScene scene = ExtScene.Start(null, cameras =>
            {
                // A second camera, listed after the first, with the edge container on and the app installed.
                edge = cameras.AddDevice("admin", "pass1234", "HD951A-1", "00:80:45:12:34:57");
                edge.ExtensionModule = new ExtensionModule { Name = "Container", Status = 1, ContainerMode = 0 };
                edge.ExtensionApps.Add(ExtScene.PeopleCountApp("install2", "1.10"));
            }))
            {
                MainModel model = scene.Model;
                int edgeId = DeviceJobs.Id(model, edge);
                Assert.Equal(new[] { scene.DeviceId, edgeId }, model.DevDataDic.Keys);
                scene.Refresh();

                // ExtEdgeContainer_ExtModuleExtSoftwareSetting with both checked: its target is the second camera, whose app opens.
                TargetDeviceInfo target = Assert.Single(scene.EdgeTargets(DeviceCtrlIot.AppSetting, 0, null, ExtScene.PeopleCountKindId));
                int funcId = model.GetFuncID(null, target.ExtKind, DevSettingData.DeviceProperty.ExtPageDispFlg, target.Id);
                Assert.Equal("http://127.0.0.1:" + edge.Port + "/cgi-bin/adam.cgi?Language=1&methodName=sendDataToAdamApplication&installId=install2",
                    model.GetAppBrowserUrl(target.Id, funcId, DevSettingData.DeviceProperty.ExtPageDispFlg, DevSettingData.DevicePropertyCh.DispOne));
            }
        }

        #endregion
    }

    /// <summary>
    /// A started MainModel with the shipped extension-app catalogue and settings, one stand-in camera
    /// and that camera in the device list as detection and get-data put it (checked in the grid).
    /// </summary>
    internal sealed class ExtScene : IDisposable
    {
        #region Constants

        /// <summary>Kind id (catalogue key) of the shipped catalogue's people-count app.</summary>
        public const int PeopleCountKindId = 7;

        /// <summary>Its extension kind as the device reports it.</summary>
        public const string PeopleCountKind = "AIVMDAIPeopleCountingForFisheye";

        /// <summary>Its function id on the catalogue's camera model.</summary>
        public const string PeopleCountFuncId = "7";

        #endregion

        #region Fields

        /// <summary>The process's own (exe) configuration system.</summary>
        private static object _clientConfigSystem;

        #endregion

        #region Properties

        public MainModel Model { get; private set; }
        public CameraStandIn Cameras { get; private set; }
        public StandInDevice Device { get; private set; }
        public LicenceServerStandIn Licence { get; private set; }
        public int DeviceId { get; private set; }
        public string Root { get; private set; }

        #endregion

        #region Start

        /// <summary>
        /// Starts MainModel as MainController does, with the program's settings (the start reads the shipped
        /// extension-app catalogue), then the stand-in camera (and those <paramref name="addCameras"/> adds after it),
        /// found by detection and read by get-data.
        /// </summary>
        public static ExtScene Start(Action<StandInDevice> setupDevice = null, Action<CameraStandIn> addCameras = null)
        {
            ExtScene scene = new ExtScene();
            scene.Licence = new LicenceServerStandIn();
            scene.Licence.Start();
            UseProgramSettings();
            MainModel model = DeviceJobs.StartMainModel();
            scene.Root = Path.GetDirectoryName(model.OptionData.OutputDirPath);
            // The options dialog sets the output folder (and the people-count folders below it).
            model.SetSaveOptionInfo(new List<ViewItemData> { new ViewItemData { ItemID = UserItemID.ImageSaveFolderPath, Value = model.OptionData.OutputDirPath } });
            // The key-issue server setting, as the settings file (AdminConsoleConfig.xml) sets it; the
            // reader of that file can't run under Mono (it also sets WPF text box statics).
            object itemValue = typeof(MainModel).GetField("_itemValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(model);
            ((ItemInitValueDataClass)itemValue).ExtSoftServerURL = scene.Licence.BaseUri + "issue";
            scene.Model = model;

            scene.Cameras = DeviceJobs.StartCameras();
            scene.Device = scene.Cameras.AddDevice("admin", "pass1234", "HD951A-1", "00:80:45:12:34:56");
            setupDevice?.Invoke(scene.Device);
            addCameras?.Invoke(scene.Cameras);
            DeviceJobs.DetectAndGetData(model);
            scene.DeviceId = DeviceJobs.Id(model, scene.Device);
            JobDevices.CheckAll(model);
            return scene;
        }

        /// <summary>
        /// The program's settings (its pass phrases, from the exe's App.config, which the test assembly's
        /// config is): on Mono, System.Web (used by the HTTP code) replaces the process's configuration
        /// system with its own, which has no exe settings; the client one is put back.
        /// </summary>
        internal static void UseProgramSettings()
        {
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            Type clientType = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            if (_clientConfigSystem == null)
            {
                object current = field.GetValue(null);
                _clientConfigSystem = clientType.IsInstanceOfType(current) ? current : Activator.CreateInstance(clientType, true);
            }
            field.SetValue(null, _clientConfigSystem);
        }

        #endregion

        #region Job steps

        /// <summary>A people-count app as installed on a stand-in camera.</summary>
        public static ExtensionApp PeopleCountApp(string installId, string version, string key = null)
        {
            return new ExtensionApp(installId, "PeopleCount")
            {
                FuncId = PeopleCountFuncId,
                ExtKind = PeopleCountKind,
                Version = version,
                RegKeyState = key == null ? 0 : 1,
                RegistrationKey = key ?? "",
            };
        }

        /// <summary>The people-count entry of the device record's per-kind app list.</summary>
        public ExtensionAppInfo ListedApp()
        {
            object value = null;
            Model.DevDataDic[DeviceId].GetItemValue(DevSettingData.DeviceProperty.EXTAPP, ref value);
            return ((ExtensionAppInfo[])value).Single(a => a.ExtKind == PeopleCountKind.ToLower());
        }

        /// <summary>
        /// The camera's row of an extension page's device list, its table built as MakeDgData builds it (the
        /// column definitions hold WPF values): the Index column, the page's app columns, the rows, the apps' cells.
        /// </summary>
        public DataRow AppGridRow(int menuId)
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            List<ExtAppSupportData> apps = Model.GetExtAppDic(menuId).Values.ToList();
            DGDataManagerCGI grid = new DGDataManagerCGI();
            typeof(DGDataManagerCGI).GetField("_colIDList", own).SetValue(grid, new List<int> { Define.DataGridColumnID.Index });
            object[] table = { null };
            typeof(DGDataManagerCGI).GetMethod("MakeDataTable", own).Invoke(grid, table);
            typeof(DGDataManagerCGI).GetMethod("AddExtAppColumns", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { table[0], apps });
            typeof(DGDataManagerCGI).GetMethod("PackDataTable", own, null,
                new[] { typeof(DataTable).MakeByRefType(), typeof(Dictionary<int, DevSettingData>), typeof(ItemWordCtrl) }, null)
                .Invoke(grid, new[] { table[0], Model.DevDataDic, typeof(MainModel).GetField("_objItemWordCtrl", own).GetValue(Model) });
            typeof(DGDataManagerCGI).GetMethod("PackDataTable", own, null,
                new[] { typeof(DataTable).MakeByRefType(), typeof(Dictionary<int, DevSettingData>), typeof(List<ExtAppSupportData>), typeof(int) }, null)
                .Invoke(grid, new object[] { table[0], Model.DevDataDic, apps, menuId });
            return ((DataTable)table[0]).Rows.Cast<DataRow>().Single(r => (int)r[Define.DataGridColumnName.Index] == DeviceId);
        }

        /// <summary>An app package in the stand-in's format ("key=value" lines), below the working folder.</summary>
        public string WritePackage(string relativePath, string version)
        {
            string path = Path.Combine(Root, relativePath.Replace(PeopleCountKind, PeopleCountKind.ToLower()));
            File.WriteAllText(path, "version=" + version + "\r\nname=PeopleCount\r\nextKind=" + PeopleCountKind + "\r\n");
            return path;
        }

        /// <summary>The install view's choice: the people-count app and a file or folder.</summary>
        public static List<ViewItemData> InstallView(string path)
        {
            return new List<ViewItemData>
            {
                new ViewItemData { ItemID = (int)ItemInitValue.ItemID.ExtInstSelExtKind, Value = PeopleCountKindId },
                new ViewItemData { ItemID = (int)ItemInitValue.ItemID.ExtInstTxtExtPath, Value = path },
            };
        }

        /// <summary>ExtInstall_StartDirectInstall up to the target list (iPRO app panel shown).</summary>
        public List<TargetDeviceInfo> InstallTargets(string file)
        {
            Model.SetItemData_ExtSoftInstallView(InstallView(file));
            JobDevices.CheckAll(Model);
            List<TargetDeviceInfo> list = Model.FilterTargetExtSoftDevList(Model.MakeTargetDeviceList(true, true, true, 0, false));
            Model.SetDevInfoFromExtAppInfo(ref list, (int)SelectExtFileType.installFileType);
            Model.SetDirectInstallPath(ref list);
            return list;
        }

        /// <summary>ExtSoftOpenLoginWindow / ExtKeyEntry_StartKeyEntry up to the target list (iPRO app key).</summary>
        public List<TargetDeviceInfo> KeyTargets(SelectExtFileType fileType, MainController.ProcessID process)
        {
            JobDevices.CheckAll(Model);
            List<TargetDeviceInfo> list = Model.FilterTargetExtSoftDevList(Model.MakeTargetDeviceList(true, true, true, 0, false));
            list = Model.FilterTargetExtSoftInfoChangegd(list, (int)fileType, process, -1, false, -1);
            Model.SetDevInfoFromExtAppInfo(ref list, (int)fileType);
            return list;
        }

        /// <summary>ExtUninstall_UninsOrDeleteKey up to the target list (iPRO app panel, one app).</summary>
        public List<TargetDeviceInfo> UninstallTargets(MainController.ProcessID process)
        {
            Model.SetItemData_ExtSoftUninstallView(new List<ViewItemData> { new ViewItemData { ItemID = 10247, Value = PeopleCountKindId } });
            JobDevices.CheckAll(Model);
            List<TargetDeviceInfo> list = Model.FilterTargetExtSoftDevList(Model.MakeTargetDeviceList(true, true, true, 0, false));
            int selectApp = process == MainController.ProcessID.ExtensionUnInstall ? PeopleCountKindId : -1;
            Model.SetDevInfoFromExtAppInfo(ref list, (int)SelectExtFileType.uninstallFileType);
            list = Model.FilterTargetExtSoftInfoChangegd(list, (int)SelectExtFileType.uninstallFileType, process, selectApp, false, -1, false, false);
            return Model.SetDevInfoFromUpdata(ref list) ? list : new List<TargetDeviceInfo>();
        }

        /// <summary>The IoT edge-container handlers of MainController.ExtEdgeContainer up to the parameters.</summary>
        public List<TargetDeviceInfo> EdgeTargets(AcRecCamCtrl.DeviceCtrl.eThreadCamIotSetType type, int useSet, string file, int settingKind = -1)
        {
            Model.SetItemData_ExtEdgeContainerView(new List<ViewItemData>
            {
                new ViewItemData { ItemID = 10306, Value = type },
                new ViewItemData { ItemID = 10301, Value = useSet },
                new ViewItemData { ItemID = 10299, Value = file },
                new ViewItemData { ItemID = 10302, Value = settingKind },
            });
            JobDevices.CheckAll(Model);
            MainController.WordIds? word = null;
            List<TargetDeviceInfo> list = Model.FilterTargetExtModuleDevList(Model.MakeTargetDeviceList(true, true, true, 0, false), ref word);
            if (list.Count > 0)
            {
                Model.MekeParam_ExtEdgeContainerView(list);
            }
            return list;
        }

        /// <summary>The management model of an edge-container handler in its mode.</summary>
        public ExtSoftManagementModel EdgeModel(List<TargetDeviceInfo> targets, ExtSoftManagementModel.MODE mode)
        {
            ExtSoftManagementModel model = Model.MakeExtSoftManagementModel(targets, new CancellationTokenSource());
            model.SetMode(mode);
            return model;
        }

        /// <summary>
        /// OpenSubwindowExtensionSoftware(null): the page lists the cameras checked in the main list
        /// (all); then OpenExtensionSoftware refreshes the cameras checked on the page (with <paramref name="together"/>
        /// devices, their ends at the same moment).
        /// </summary>
        public List<TargetDeviceInfo> Refresh(int together = 0)
        {
            Model.DeleteAllTmpDevData();
            JobDevices.CheckAll(Model);
            Model.SetExtensionSoftwareTargetDataToTmp(null);
            Assert.Equal(Model.DevDataDic.Count, Model.MakeTargetDeviceListForTmp(true, true, true).Count);
            List<TargetDeviceInfo> targets = Model.MakeTargetDeviceList(Model.GetTargetExtSoft(JobDevices.Grid(Model), "", new List<int>()));
            return Run(Model.MakeExtensionSoftwareModel(targets, new CancellationTokenSource()), JobDevices.Together(together, Model.CopyExtSoft_TmpToMain));
        }

        #endregion

        #region Running

        /// <summary>The progress message of a device state (as the progress window shows it).</summary>
        public string Message(TargetDeviceInfo devInfo)
        {
            int level = 1;
            return Model.GetProgressMessage(devInfo, ref level);
        }

        /// <summary>The result log of the last ExtSoftManagementModel run.</summary>
        public string ResultLog()
        {
            return Directory.GetFiles(Path.Combine(Model.OptionData.OutputDirPath, "WorkLog"), "*.log", SearchOption.AllDirectories).Single();
        }

        /// <summary>
        /// Runs an install or uninstall as MainController does: the per-device results come through
        /// the two extension callbacks (GetProccessStateExtCallBack, ProccessStateExtCallBack).
        /// </summary>
        public List<TargetDeviceInfo> RunInstallOrUninstall(ExtSoftManagementModel process)
        {
            List<TargetDeviceInfo> notified = new List<TargetDeviceInfo>();
            process.NotifyExtInstallDevInfoStatus = d =>
            {
                int level = 1;
                string message = Model.GetProgressMessage(d, ref level);
                return (level, message);
            };
            process.NotifiedExtInstallDevInfo = (d, message, level) =>
            {
                lock (notified)
                {
                    notified.Add(d);
                }
            };
            Run(process);
            return notified;
        }

        /// <summary>Runs a process model as MainController does (each state's progress message first).</summary>
        public List<TargetDeviceInfo> Run(ProcessBaseModel process, Action<TargetDeviceInfo> onState = null)
        {
            // The model writes its result log after the end callback, named after the second the run was made: the
            // log of an earlier run made within the same second is removed first, so that the wait below finds this
            // run's log written and closed before the next step reads it or the next run writes it.
            string log = process is ExtSoftManagementModel
                ? (string)typeof(ExtSoftManagementModel).GetField("_logSaveFile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(process)
                : null;
            if (File.Exists(log))
            {
                File.Delete(log);
            }
            List<TargetDeviceInfo> states = JobDevices.Run(process, d =>
            {
                Message(d);
                onState?.Invoke(d);
            });
            if (log != null)
            {
                for (int i = 0; ; i++)
                {
                    try
                    {
                        using (new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.None))
                        {
                            break;
                        }
                    }
                    catch (IOException) when (i < 100)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            return states;
        }

        #endregion

        /// <summary>Stops the stand-ins.</summary>
        public void Dispose()
        {
            if (Cameras != null)
            {
                Cameras.Dispose();
            }
            Licence.Dispose();
        }
    }
}
