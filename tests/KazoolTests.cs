using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// People-count package ("get data") through MainModel and KazoolModel in the order of
    /// MainController.OpenKazoolSetting / StartKazoolCalc. The setting sub-window, its grid edits
    /// (ReflectKazoolData takes a WPF ItemCollection) and the report workbook are left out.
    /// </summary>
    public class KazoolTests
    {
        [Fact]
        public void GetDataStoresTheCountingFilesOfEachCameraAndNeedsTheCountingApp()
        {
            // The counting app answers its file requests under its id (the function id).
            using (ExtScene scene = ExtScene.Start(d =>
            {
                ExtensionApp app = ExtScene.PeopleCountApp("install1", "1.10");
                app.Name = ExtScene.PeopleCountFuncId;
                app.Files["data/20240105.csv"] = Encoding.ASCII.GetBytes("time,in,out\r\n10:00,3,1\r\n");
                app.Files["data/20240106.csv"] = Encoding.ASCII.GetBytes("time,in,out\r\n10:00,5,2\r\n");
                d.ExtensionApps.Add(app);
            }))
            {
                MainModel model = scene.Model;

                // Before the extension-app info is read, the camera has no counting app: no target.
                bool isOutKO = false;
                model.SetKazoolTargetDataToTmp(null, ref isOutKO);
                Assert.Empty(model.MakeTargetDeviceListForTmp(true, true, true));

                scene.Refresh();
                JobDevices.CheckAll(model);
                model.SetKazoolTargetDataToTmp(null, ref isOutKO);
                Assert.Single(model.MakeTargetDeviceListForTmp(true, true, true));

                // The sub-window's choice "get data"; every listed camera stays checked.
                model.SetItemData_KazooLSettingView(new List<ViewItemData>
                {
                    new ViewItemData { ItemID = (int)MainController.ItemIds.KAZOOL_SEL_KAZ_GET_DATA, Value = true },
                    new ViewItemData { ItemID = (int)MainController.ItemIds.KAZOOL_SEL_KAZ_REPORTING, Value = false },
                    new ViewItemData { ItemID = (int)MainController.ItemIds.KAZOOL_SEL_KAZ_EDIT_DATA, Value = false },
                });
                Assert.False(model.IsSelectKazoolEditData());

                // StartKazoolCalc
                List<TargetDeviceInfo> targets = model.MakeKazoolTargetDeviceList(new List<int> { scene.DeviceId });
                TargetDeviceInfo result = scene.Run(model.MakeKazoolModel(targets, new CancellationTokenSource())).Last();

                Assert.True(DeviceDataInfo.IsSuccess(result.Result), scene.Message(result));
                Assert.Equal(2, result.Quantity);
                string storage = Path.Combine(scene.Root, "Output", "#PeopleCount", "Storage\\Project000",
                    Utility.GetKazoolIdentifyID(scene.Device.Model, scene.Device.MacAddress), "data");
                Assert.Equal(new[] { "20240105.csv", "20240106.csv" }, Directory.GetFiles(storage).Select(Path.GetFileName).OrderBy(f => f));
                Assert.Equal("time,in,out\r\n10:00,5,2\r\n", File.ReadAllText(Path.Combine(storage, "20240106.csv")));
                // The work log names its columns: the file count and the result code have no word, the
                // message is under "Message".
                string[] log = File.ReadAllLines(scene.ResultLog(), Encoding.Unicode);
                Assert.Equal("IP address\tModel\tMAC address\t\t\tMessage", log[0]);
                string[] row = log[1].Split('\t');
                Assert.Equal("2", row[3]);
                Assert.Equal(result.Message, row[5]);
            }
        }

        /// <summary>
        /// The report step (KazoolModel.MakeReport): the packed workbook is copied into the report folder and unpacked
        /// there; a workbook an earlier run left in that folder is replaced.
        /// </summary>
        [Fact]
        public void UnpackingTheReportWorkbookReplacesOneAnEarlierRunLeft()
        {
            ExtScene.UseProgramSettings();
            string root = TestEnvironment.Prepare();
            KazoolReportManager manager = new KazoolReportManager();
            File.WriteAllText(Path.Combine(root, manager.FILE_EXCEL), "workbook");
            manager.EncryptFile(root);
            string report = Path.Combine(root, "Report");
            manager.CopyFile(root, report);
            File.WriteAllText(Path.Combine(report, manager.FILE_EXCEL), "earlier run");

            manager.DecryptEdfFile(report);
            Assert.Equal("workbook", File.ReadAllText(Path.Combine(report, manager.FILE_EXCEL)));
        }

        [Fact]
        public void ACameraWhoseCountingAppIsXae207IsListed()
        {
            ExtensionApp app = new ExtensionApp("install2", "XAE207W") { FuncId = "5", ExtKind = Define.ExtKinds.XAE207W, Version = "9.99" };
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(app)))
            {
                scene.Refresh();
                JobDevices.CheckAll(scene.Model);
                bool isOutKO = false;
                scene.Model.SetKazoolTargetDataToTmp(null, ref isOutKO);
                Assert.Single(scene.Model.MakeKazoolTargetDeviceList(new List<int> { scene.DeviceId }));
            }
        }
    }
}
