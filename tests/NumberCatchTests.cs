using System.Collections.Generic;
using System.Drawing;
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
    /// Plate capture and the review of its results, run through MainModel and
    /// LprResultModel as MainController joins them, against a camera stand-in that reads plates and
    /// has the number recognition app installed.
    /// </summary>
    public class NumberCatchTests
    {
        private const string Plate = "品川300あ1234";

        [Fact]
        public void CaptureKeepsEachNewPlateAndTheReviewRatesThemACameraWithoutAreaIsRefused()
        {
            using (ExtScene scene = ExtScene.Start(d => d.ExtensionApps.Add(new ExtensionApp("lpr1", "Lpr") { FuncId = "1002", ExtKind = "XAE202" })))
            {
                MainModel model = scene.Model;
                StandInDevice dev = scene.Device;
                int id = scene.DeviceId;

                // StartCapture takes the cameras with the number recognition app: none until the
                // extension refresh has read the installed apps, then this one with its install id.
                Assert.Empty(model.GetNumCatchTargetId());
                scene.Refresh();
                List<int> ids = model.GetNumCatchTargetId();
                Assert.Equal(new List<int> { id }, ids);
                var app = model.GetIntstallIdAndIotMode(id, Define.ExtKinds.XAE202W);
                Assert.Equal("lpr1", app.Item2);

                // Ping and availability of the first camera; without a recognition area the
                // controller opens the offline view instead of capturing.
                List<TargetDeviceInfo> targets = model.MakeTargetDeviceList(ids);
                Assert.True(model.IsPingCheckIpaddress(targets[0].IpAddress.ToString()));
                lock (dev)
                {
                    dev.LprAreaAvailable = false;
                }
                Assert.False(model.IsAvailableCamera(targets[0], app.Item1, app.Item2));
                lock (dev)
                {
                    dev.LprAreaAvailable = true;
                    dev.LprReadings.Add(new LprReading(1, "品川", "300", "あ", "1234", new Point(100, 400), new Point(250, 400)));
                }
                Assert.True(model.IsAvailableCamera(targets[0], app.Item1, app.Item2));

                // StartLprResult: project name, the model, run until the user stops it. The camera
                // reads one more plate each time the capture has caught up.
                CancellationTokenSource stop = new CancellationTokenSource();
                model.SetResultModelProjectName("Gate");
                LprResultModel run = model.MakeLprResultModel(model.MakeTargetDeviceList(ids), stop);
                TargetDeviceInfo end = JobDevices.Run(run, d =>
                {
                    lock (dev)
                    {
                        if (d.Quantity == 1 && dev.LprReadings.Count == 1)
                        {
                            dev.LprReadings.Add(new LprReading(1, "品川", "300", "あ", "1234", new Point(100, 400), new Point(190, 400)));
                        }
                        else if (d.Quantity == 2 && dev.LprReadings.Count == 2)
                        {
                            dev.LprReadings.Add(new LprReading(1, "", "", "", "", new Point(0, 0), new Point(0, 0)));
                        }
                        else if (d.Quantity == 3)
                        {
                            stop.Cancel();
                        }
                    }
                }).Single();
                Assert.Equal(SystemAdmin.eProgressDeviceStates.CompletedOK, end.DeviceState);

                // Review (OpenNumberCatchConfirm): the newest result of this camera in the project,
                // its Result.csv, the plates per area and the advice for the chosen plate.
                string project = Path.Combine(model.OptionData.OutputDirPath, "NumberCatch", "Gate");
                string folder = model.GetTheAddrModeLastResultPath(project, "127.0.0.1_" + dev.Model.Substring(3));
                Assert.True(File.Exists(Path.Combine(folder, "Result.csv")));
                Assert.Empty(model.LoadLprResultFile_NumberCatchConfirmView(project));   // not a result folder
                List<LprResultInfo> results = model.LoadLprResultFile_NumberCatchConfirmView(folder);
                Assert.Equal(new[] { true, true, false }, results.Select(r => r.Detected));
                Assert.True(File.Exists(results[0].JpegSavePath));
                // (GetResultCsvData_NumberCatchConfirmView builds WPF grid columns: not run here.)
                List<string> plates = (List<string>)model.GetFullVehicleIDData_NumberCatchConfirmView(1).Single().Value;
                Assert.Equal(Plate + " (1234)", plates.Skip(1).Single());
                List<LprAdviceInfo> advice = (List<LprAdviceInfo>)model.GetAdjustmentAreaAdviceContents_NumberCatchConfirmView("1", Plate, 1).Single().Value;
                Assert.Equal("50.0", advice[0].Value);        // one of two plates is wide enough
                Assert.Equal("3", advice[0].Color);
                Assert.Equal("100.0", advice[4].Value);       // both read as the chosen number
                Assert.Equal("1", advice[4].Color);
                Assert.Equal("2", advice[8].Value);
                Assert.True(File.Exists(Path.Combine(folder, "Advice_Info", "Advice_info_Area1_1(" + Plate + ").csv")));
            }
        }
    }
}
