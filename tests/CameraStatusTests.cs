using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
    /// Camera status display (CamStatusDispModel as StartCamStatusDisp runs it) and the
    /// offline log analysis (the PLAT tools started on saved logs). The PLAT tools are
    /// outside programs; small scripts stand in for them and record how they were started.
    /// </summary>
    public class CameraStatusTests
    {
        #region Camera status

        [Fact]
        public void PlatModeSavesTheLogStatusModeReadsOperatingTimeOnceARefusedLoginReflectsNothing()
        {
            MainModel model = TestEnvironment.StartMainModel();
            using (CameraStandIn cam = new CameraStandIn())
            {
                // Only edge-module (UniPhier S2) cameras are shown; NX-WV1D is one.
                StandInDevice dev = cam.AddDevice("admin", "pass1234", "NX-WV1D", "00:80:45:12:34:56");
                dev.OperatingHours = 1200;
                StandInDevice other = cam.AddDevice("admin", "pass1234", "NX-WV1D", "00:80:45:12:34:57");
                cam.Start();
                int id = JobDevices.Add(model, dev);
                int otherId = JobDevices.Add(model, other, "pass12345");

                // Log-analysis (PLAT) mode: the platform log of each camera is saved for the tools.
                model._CameraStatusDispInitMode = 1;
                List<TargetDeviceInfo> ends = CamStatus.Start(model);
                TargetDeviceInfo ok = ends.Single(d => d.Id == id);
                Assert.Same(ok, model._logAnalysisValidDeviceList.Single());
                string archive = Path.Combine(ok.DownloadLogPath, Path.GetFileName(ok.DownloadLogPath) + ".tgz");
                Assert.StartsWith(Path.Combine(model.OptionData.OutputDirPath, "#Plat"), archive);
                Assert.True(new FileInfo(archive).Length > 0);

                // Status mode: the operating time is read and kept, so the camera is not asked again.
                model._CameraStatusDispInitMode = 0;
                ends = CamStatus.Start(model);
                ok = ends.Single(d => d.Id == id);
                Assert.True(DeviceDataInfo.IsSuccess(ok.Result));
                Assert.Equal("1200", ok.ActiveTime);
                Assert.Equal("1200", JobDevices.Value(model.DevDataDic[id], DevSettingData.DeviceProperty.E_SETTINGCHANGE_STATUS));
                // The refused login reflects nothing in either mode, so only that camera is asked again.
                Assert.False(DeviceDataInfo.IsSuccess(ends.Single(d => d.Id == otherId).Result));
                Assert.Null(JobDevices.Value(model.DevDataDic[otherId], DevSettingData.DeviceProperty.E_SETTINGCHANGE_STATUS));
                Assert.Equal(new[] { otherId }, CamStatus.Start(model).Select(d => d.Id));
            }
        }

        [Fact]
        public void PlatModeOfSeveralCamerasKeepsEveryCamera()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                // Edge-module cameras of four models (each saves its log under its model and address).
                string[] models = { "NX-WV1D", "AW-UE40CG", "AW-UE40CWG", "HD951A-1" };
                for (int i = 0; i < models.Length; i++)
                {
                    cam.AddDevice("admin", "pass1234", models[i], "00:80:45:12:34:5" + i);
                }
                DeviceJobs.DetectAndGetData(model);
                Assert.Equal(models.Length, model.DevDataDic.Count);

                // Log-analysis mode: the cameras' callbacks (each on its device's task) reflect their results at the same
                // moment; run twice, as the callbacks' first calls are compiled on the way and run truly at once only from the second.
                model._CameraStatusDispInitMode = 1;
                CamStatus.Start(model, models.Length);
                CamStatus.Start(model, models.Length);
                Assert.Equal(model.DevDataDic.Keys.OrderBy(i => i), model._logAnalysisValidDeviceList.Select(d => d.Id).OrderBy(i => i));
            }
        }

        #endregion

        #region Offline log analysis

        [Fact]
        public void OfflineAnalysisStartsTheToolsOnTheChosenFolderAMissingFolderStartsThemEmpty()
        {
            MainModel model = TestEnvironment.StartMainModel();
            model.OptionData.Language = 1;
            string root = Path.GetDirectoryName(model.OptionData.OutputDirPath);
            string logs = Path.Combine(root, "logs");
            foreach (string name in new[] { "camA", "camB" })
            {
                Directory.CreateDirectory(Path.Combine(logs, name));
                File.WriteAllBytes(Path.Combine(logs, name, name + ".tgz"), new byte[] { 0x1f, 0x8b });
            }
            string camTool = CamStatus.PlatTool(root, "Camera", "CameraLogAnalysisAssistTool.exe");
            string recTool = CamStatus.PlatTool(root, "Recorder", "NwdrLogAnalysisAssistTool.exe");
            string listFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "garsaVik\\iCT\\tmpcameralogparam");
            Directory.CreateDirectory(Path.GetDirectoryName(listFile));

            // StartLogAnalysisOfflineCamera: the list of archives is written, the count passed last.
            model.SetItemData_CamStatusDispView(new List<ViewItemData> { new ViewItemData { ItemID = 10438, Value = logs } });
            model.LaunchPlatCameraExeReady(model.GetPlatOfflineFolder(), camTool, model.MakePlatCameraStartParam());
            Assert.Equal("-en 2", File.ReadAllText(camTool + ".args").Trim());
            Assert.Equal(new[] { "camA", "camB" }, File.ReadAllLines(listFile).Where(l => l.Length > 0).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n));

            // StartLogAnalysisOfflineRecorder: the tool gets the folder.
            model.LaunchPlatExe(recTool, model.MakePlatRecorderStartParam(false, ""));
            Assert.Equal("-en " + logs, File.ReadAllText(recTool + ".args").Trim());

            // A folder that is gone: both tools start without logs.
            model.SetItemData_CamStatusDispView(new List<ViewItemData> { new ViewItemData { ItemID = 10438, Value = Path.Combine(root, "gone") } });
            Assert.Equal("-en", model.MakePlatRecorderStartParam(false, ""));
            model.LaunchPlatCameraExeReady(model.GetPlatOfflineFolder(), camTool, model.MakePlatCameraStartParam());
            Assert.Equal("-en", File.ReadAllText(camTool + ".args").Trim());
        }

        #endregion
    }

    /// <summary>
    /// StartCamStatusDisp's steps, and the PLAT tool stand-ins.
    /// </summary>
    internal static class CamStatus
    {
        /// <summary>
        /// StartCamStatusDisp: view data, targets narrowed to cameras without a read status, model,
        /// run; each state change is reflected as CamStatusDispStateCallBack does (with <paramref name="together"/>
        /// devices, their ends at the same moment).
        /// </summary>
        public static List<TargetDeviceInfo> Start(MainModel model, int together = 0)
        {
            JobDevices.CheckAll(model);
            model.SetItemData_CamStatusDispView(new List<ViewItemData> { new ViewItemData { ItemID = 10438, Value = string.Empty } });
            List<TargetDeviceInfo> targets = model.NarrowDownData_CamStatusDisp(model.MakeTargetDeviceList(true, true, true, 0, false));
            model._logAnalysisValidDeviceList.Clear();
            model._isPlatLogExplorerOpened = false;
            CamStatusDispModel run = model.MakeCamStatusDispModel(targets, new CancellationTokenSource());
            return JobDevices.Run(run, JobDevices.Together(together, model.ReflectMaintenanceData));
        }

        /// <summary>
        /// A stand-in for a PLAT tool at &lt;folder&gt;/PLATs/&lt;kind&gt;/&lt;name&gt;: a script that writes
        /// its arguments to "&lt;tool&gt;.args"; returns its path.
        /// </summary>
        public static string PlatTool(string folder, string kind, string name)
        {
            string path = Path.Combine(folder, "PLATs", kind, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh\necho \"$@\" > \"$0.args\"\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }
    }
}
