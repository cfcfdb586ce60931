using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// ONVIF cameras through AcOnvifDeviceControl's OnvifDeviceCtrl as the program calls it: registration (get device
    /// data for ONVIF devices, SetDataRequestModel), the camera batch setting send (SendCameraOnvifModel),
    /// the IP setting window and the maintenance window. The two windows are WPF
    /// (IctConsole ONVIFIPSettingSub / ONVIFMainteSub), so their OnvifDeviceCtrl calls are made here
    /// with the arguments the windows pass.
    /// </summary>
    public class OnvifTests
    {
        #region Registration (get device data, ONVIF devices)

        [Fact]
        public void RegisteringReadsInformationProfilesAndEncodersARefusedLoginIsAnError()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                StandInDevice dev = OnvifJob.Camera(cam, "WV-TEST1", "00:80:45:12:34:56");
                // Its password is not the one typed in the detection result window.
                StandInDevice other = OnvifJob.Camera(cam, "WV-TEST2", "00:80:45:12:34:57", "other999");

                List<TargetDeviceInfo> ends = DeviceJobs.DetectAndGetData(model);
                int id = DeviceJobs.Id(model, dev);

                TargetDeviceInfo ok = ends.Single(d => d.Id == id);
                Assert.True(DeviceDataInfo.IsSuccess(ok.Result));
                Assert.Equal(new[] { "WV-TEST1", dev.SerialNumber, "1.00" }, new[] { ok.ModelName, ok.SerialNo, ok.Version });
                object gateway = null;
                model.DevDataDic[id].GetItemValue(DevSettingData.DeviceProperty.DEFAULT_ROUTER, ref gateway);
                Assert.Equal("127.0.0.254", gateway);
                // The program's own JPEG and H.264 profiles were added, on the JPEG and the H.264 encoder.
                OnvifDeviceCtrl ctrl = (OnvifDeviceCtrl)model.DevDataDic[id].OnvifDeviceCtrl;
                // Their encoders get the program's defaults (the first offered resolution of its
                // list, the lowest frame rate), which the controller keeps.
                lock (dev)
                {
                    Assert.Equal("VideoEncoder_2", dev.Settings.FindProfile(ctrl.getMediaProfileName_jpeg()).VideoEncoderToken);
                    Assert.Equal("VideoEncoder_1", dev.Settings.FindProfile(ctrl.getMediaProfileName_h264()).VideoEncoderToken);
                    VideoEncoderSetting jpeg = dev.Settings.FindVideoEncoder("VideoEncoder_2");
                    Assert.Equal(new[] { 1920, 1080, 1 }, new[] { jpeg.Width, jpeg.Height, jpeg.FrameRateLimit });
                    Assert.Equal(1, dev.Settings.FindVideoEncoder("VideoEncoder_1").FrameRateLimit);
                }
                Assert.Equal(1920, ctrl._targetProfJpeg.VideoEncoderConfiguration.Resolution.Width);
                Assert.Equal(1, ctrl._targetProfH264.VideoEncoderConfiguration.RateControl.FrameRateLimit);

                // A mistyped password: the camera refuses the login, the device ends in error and
                // gets no profile.
                Assert.False(DeviceDataInfo.IsSuccess(ends.Single(d => d.Id != id).Result));
                lock (other)
                {
                    Assert.Equal(2, other.Settings.Profiles.Count);
                }
            }
        }

        [Fact]
        public void AfterTheFirstRegistrationThePageShowsTheAudioBitrateAndSendsAnEditOfIt()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                // The program's profiles are made at this first registration, and audio is attached to them.
                StandInDevice dev = OnvifJob.Camera(cam, "NX-WV1D", "00:80:45:12:34:56");
                Dictionary<int, DevSettingData> page = OnvifJob.DetectAndOpenPage(model, dev, out int id, out ItemWordCtrl word);
                Assert.Equal("64 kbps", OnvifJob.Cell(page, word, CameraSettingManagerOnvif.MenuTreeEvent.AudioInput, id, DevSettingData.DeviceProperty.RC_RECORD_BITRATE));

                // 128 kbps picked there is sent to the camera's audio encoder.
                Assert.True(OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.RC_RECORD_BITRATE, 3));
                Assert.True(DeviceDataInfo.IsSuccess(OnvifJob.Start(model, page).Single().Result));
                lock (dev)
                {
                    Assert.Equal(128, dev.Settings.FindAudioEncoder("AudioEncoder_1").Bitrate);
                }
            }
        }

        #endregion

        #region Camera batch setting (ONVIF devices)

        [Fact]
        public void SettingSendRenamesTheCameraAndResizesItsJpegAFaultIsReportedPerDevice()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                // The ONVIF setting screen offers only models of the model table with an edge module: get-data
                // gives the record the model number of the name it reads.
                StandInDevice dev = OnvifJob.Camera(cam, "NX-WV1D", "00:80:45:12:34:56");
                StandInDevice other = OnvifJob.Camera(cam, "NX-WV1D", "00:80:45:12:34:57");
                Assert.All(DeviceJobs.DetectAndGetData(model), d => Assert.True(DeviceDataInfo.IsSuccess(d.Result)));
                int id = DeviceJobs.Id(model, dev);
                int otherId = DeviceJobs.Id(model, other);
                JobDevices.CheckAll(model);

                // OpenSubwindowCamCollectiveSet: the screen edits clones of the listed ONVIF devices,
                // got under the ids its SetItemData reads. Its list's select column starts from each
                // clone's select flag (the main list's check); its error icons find a row's camera by DevID.
                bool exists = false;
                List<ViewItemData> view = model.GetItemData_CameraSettingMainView(ref exists, true);
                Assert.True(exists);
                var edited = (Dictionary<int, DevSettingData>)view.Single(v => v.ItemID == AcCommon.ItemID.CameraMasterList).Value;
                Assert.IsType<ItemWordCtrl>(view.Single(v => v.ItemID == AcCommon.ItemID.SelectedDataGrid).Value);
                Assert.All(edited, e => Assert.Equal(new object[] { true, e.Key }, new[] {
                    e.Value.PropertyValue[(int)DevSettingData.DeviceProperty.IsSelect], e.Value.PropertyValue[(int)DevSettingData.DeviceProperty.DevID] }));
                // SetTable (menu "basic", as the page opens): the list's setting columns under the item names the cell
                // edit writes (with their style column), a row's ProductName is its camera's key, by which the edit area
                // finds the camera (here for the memory card menu, which has no edit control); no camera differs yet, so
                // there is no error tab (CheckErrTabMake) and the error table is empty.
                ItemWordCtrl word = (ItemWordCtrl)view.Single(v => v.ItemID == AcCommon.ItemID.SelectedDataGrid).Value;
                DataTable table = OnvifJob.PageTable(edited, word, false);
                DataRow row = table.Rows.Cast<DataRow>().Single(r => (int)r["ProductName"] == id);
                Assert.Equal(new object[] { "127.0.0.1", "NX-WV1D", DataGridCustom.CELLSTYLE_NORMAL },
                    new[] { row["IpAddress"], row["ModelName"], row["RealTimeClock_CellStyleInfo"] });
                List<ViewItemData> editArea = new List<ViewItemData>();
                new CameraSettingManagerOnvif().DevListDataToEditArea(edited, word, (int)CameraSettingManagerOnvif.MenuTreeEvent.SdMemory,
                    table.DefaultView[0], ref editArea);
                Assert.All(edited.Values, e => Assert.Equal("", e.PropertyValue[(int)DevSettingData.DeviceProperty.DiffErrorCodeList]));
                Assert.Empty(OnvifJob.PageTable(edited, word, true).Rows);
                // Start with nothing edited: the screen's Start (CameraSettingMainViewModelOnvif, WPF fields; its loop is
                // taken here) sends the cameras whose clone has a changed item, none, and CamSettingCanExecute refuses
                // the empty list. The read of the cameras is no edit.
                Assert.DoesNotContain(edited.Values, e => e.CheckChangeItem());
                edited[id].SetItemValue(DevSettingData.DeviceProperty.DISPLAY_NAME, "Gate 2");
                // JPEG image size: dropdown position 1 is 1280x720.
                edited[id].SetItemValue(DevSettingData.DeviceProperty.JPEG_IMAGE_SIZE_NUM, 1);
                edited[otherId].SetItemValue(DevSettingData.DeviceProperty.DISPLAY_NAME, "Gate 3");
                lock (other)
                {
                    // The camera's password was changed since it was registered.
                    other.Password = "changed1";
                }

                // StartSendCameraOnvif: targets from the screen's ids (the edited cameras), model, run.
                List<int> send = edited.Where(e => e.Value.CheckChangeItem()).Select(e => e.Key).ToList();
                Assert.Equal(new[] { id, otherId }.OrderBy(k => k), send.OrderBy(k => k));
                List<TargetDeviceInfo> targets = model.MakeTargetDeviceListForTmp(send);
                int level = 0;
                List<TargetDeviceInfo> ends = JobDevices.Run(model.MakeSendCameraOnvifModel(targets, new CancellationTokenSource()),
                    d => model.GetProgressMessage(d, ref level));

                Assert.True(DeviceDataInfo.IsSuccess(ends.Single(d => d.Id == id).Result));
                lock (dev)
                {
                    Assert.Equal("Gate 2", dev.Name);
                    Assert.Equal(1280, dev.Settings.FindVideoEncoder("VideoEncoder_2").Width);
                }
                int refused = ends.Single(d => d.Id == otherId).Result;
                Assert.Equal((int)RetValErr.eErrDetails.CODE_EXECUTESETING_NG_NAME_SET, DeviceDataInfo.GetDllErrDetail(refused));
                lock (other)
                {
                    Assert.Equal("NX-WV1D", other.Name);
                }

                // After OK (SendCameraCGIDiffCheck): each camera's end word is what the check and the error icons
                // read (0 for the renamed camera, the refusal's word for the other, which the check skips).
                model.SendCameraCGIDiffCheck();
                object refusal = edited[otherId].PropertyValue[(int)DevSettingData.DeviceProperty.DETAIL_ERROR_ID];
                Assert.NotEqual(0, refusal);
                Assert.Equal(new[] { 0, 0, refusal, refusal }, new[] { edited[id], edited[otherId] }.SelectMany(e => new[] {
                    e.PropertyValue[(int)DevSettingData.DeviceProperty.EXISTS_WARNING_DIFFERENCES_SETTINGS],
                    e.PropertyValue[(int)DevSettingData.DeviceProperty.DiffErrorWordID] }));
            }
        }

        [Fact]
        public void ANameTheCameraRefusesIsReportedThoughTheNtpChangeSentAfterItIsTaken()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                StandInDevice dev = OnvifJob.Camera(cam, "NX-WV1D", "00:80:45:12:34:56");
                Dictionary<int, DevSettingData> page = OnvifJob.DetectAndOpenPage(model, dev, out int id, out ItemWordCtrl word);

                // A name of 33 characters, one more than the camera takes, and NTP picked.
                Assert.True(OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.DISPLAY_NAME, "North parking lot entrance camera"));
                Assert.True(OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.TM_TYPE, 1));
                int result = OnvifJob.Start(model, page).Single().Result;
                Assert.Equal((int)RetValErr.eErrDetails.CODE_EXECUTESETING_NG_NAME_SET, DeviceDataInfo.GetDllErrDetail(result));
                lock (dev)
                {
                    Assert.Equal(new object[] { "NX-WV1D", true }, new object[] { dev.Name, dev.Settings.DateTimeIsNtp });
                }
            }
        }

        [Fact]
        public void TheJpegAndBaseMenusOfferTheJpegSizeAndNtpSettingsAndAnEditOfEachIsSentAndReadBack()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                StandInDevice dev = OnvifJob.Camera(cam, "NX-WV1D", "00:80:45:12:34:56");

                // The page's menus list the camera's values under the names the edit area's controls and their edit
                // (SetValueDevSettingData, UpdateDevList's column) take: JPEG size on JPEG, the title and NTP use on Base.
                Dictionary<int, DevSettingData> page = OnvifJob.DetectAndOpenPage(model, dev, out int id, out ItemWordCtrl word);
                Assert.Equal("1920x1080", OnvifJob.Cell(page, word, CameraSettingManagerOnvif.MenuTreeEvent.JpegSelected, id, DevSettingData.DeviceProperty.OP_RESOLUTION));
                Assert.Equal(new[] { "NX-WV1D", "Manual" }, new[] { DevSettingData.DeviceProperty.DISPLAY_NAME, DevSettingData.DeviceProperty.TM_TYPE }
                    .Select(item => OnvifJob.Cell(page, word, CameraSettingManagerOnvif.MenuTreeEvent.BaseSelected, id, item)));

                // 1280x720, NTP and a server typed by hand picked there: Start finds the camera changed and sends them.
                Assert.True(OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.OP_RESOLUTION, 1));
                Assert.True(OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.TM_TYPE, 1));
                Assert.True(OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.TM_METHOD, 1));
                Assert.True(OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.NTPSERVER_ADDR, "ntp.test"));
                Assert.True(DeviceDataInfo.IsSuccess(OnvifJob.Start(model, page).Single(d => d.Id == id).Result));
                lock (dev)
                {
                    VideoEncoderSetting jpeg = dev.Settings.FindVideoEncoder("VideoEncoder_2");
                    Assert.Equal(new[] { 1280, 720 }, new[] { jpeg.Width, jpeg.Height });
                    Assert.True(dev.Settings.DateTimeIsNtp);
                    Assert.Equal(new[] { "ntp.test" }, dev.Settings.NtpServers);
                }

                // Read back by a console that detects and reads the camera anew.
                MainModel again = DeviceJobs.StartMainModel();
                Assert.True(DeviceDataInfo.IsSuccess(DeviceJobs.DetectAndGetData(again).Single().Result));
                page = OnvifJob.OpenPage(again, out word);
                Assert.Equal("1280x720", OnvifJob.Cell(page, word, CameraSettingManagerOnvif.MenuTreeEvent.JpegSelected, id, DevSettingData.DeviceProperty.OP_RESOLUTION));
                Assert.Equal(new[] { "NTP", "ntp.test" }, new[] { DevSettingData.DeviceProperty.TM_TYPE, DevSettingData.DeviceProperty.NTPSERVER_ADDR }
                    .Select(item => OnvifJob.Cell(page, word, CameraSettingManagerOnvif.MenuTreeEvent.BaseSelected, id, item)));
            }
        }

        [Fact]
        public void AfterAChangeOnTheCameraASecondGetDataGivesThePageTheCameraValuesAndAnEditBackIsSent()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                StandInDevice dev = OnvifJob.Camera(cam, "NX-WV1D", "00:80:45:12:34:56");
                Dictionary<int, DevSettingData> page = OnvifJob.DetectAndOpenPage(model, dev, out int id, out ItemWordCtrl word);
                OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.OP_RESOLUTION, 1);
                OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.TM_TYPE, 1);
                Assert.True(DeviceDataInfo.IsSuccess(OnvifJob.Start(model, page).Single().Result));
                // OK on the progress window: the send's check, then the edited copies become the list's records.
                model.SendCameraCGIDiffCheck();
                model.SetTmpToOfficial();

                // Changed on the camera, then "update device data" for it.
                lock (dev)
                {
                    VideoEncoderSetting jpeg = dev.Settings.FindVideoEncoder("VideoEncoder_2");
                    jpeg.Width = 640;
                    jpeg.Height = 360;
                    dev.Settings.DateTimeIsNtp = false;
                }
                Assert.True(DeviceDataInfo.IsSuccess(DeviceJobs.GetDeviceData(model, model.MakeTargetDeviceList(new List<int> { id }), false).Single().Result));

                // The page opened again shows what the camera holds, and 1280x720 picked again is a change that is sent.
                page = OnvifJob.OpenPage(model, out word);
                Assert.Equal("640x360", OnvifJob.Cell(page, word, CameraSettingManagerOnvif.MenuTreeEvent.JpegSelected, id, DevSettingData.DeviceProperty.OP_RESOLUTION));
                Assert.Equal("Manual", OnvifJob.Cell(page, word, CameraSettingManagerOnvif.MenuTreeEvent.BaseSelected, id, DevSettingData.DeviceProperty.TM_TYPE));
                Assert.True(OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.OP_RESOLUTION, 1));
                Assert.True(DeviceDataInfo.IsSuccess(OnvifJob.Start(model, page).Single().Result));
                lock (dev)
                {
                    Assert.Equal(1280, dev.Settings.FindVideoEncoder("VideoEncoder_2").Width);
                }
            }
        }

        [Fact]
        public void AJpegSizeEditLeavesTheQualityOfACameraRatingQualityFrom0To100()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                StandInDevice dev = OnvifJob.Camera(cam, "NX-WV1D", "00:80:45:12:34:56");
                lock (dev)
                {
                    // This camera rates quality 0-100 (the page shows 1-10) and its JPEG encoder holds 50.
                    dev.Settings.QualityMin = 0;
                    dev.Settings.QualityMax = 100;
                    dev.Settings.FindVideoEncoder("VideoEncoder_2").Quality = 50;
                }
                Dictionary<int, DevSettingData> page = OnvifJob.DetectAndOpenPage(model, dev, out int id, out ItemWordCtrl word);

                // Only the size is changed: the camera keeps its quality.
                Assert.True(OnvifJob.Edit(page[id], DevSettingData.DeviceProperty.OP_RESOLUTION, 1));
                Assert.True(DeviceDataInfo.IsSuccess(OnvifJob.Start(model, page).Single().Result));
                lock (dev)
                {
                    VideoEncoderSetting jpeg = dev.Settings.FindVideoEncoder("VideoEncoder_2");
                    Assert.Equal(new[] { 1280f, 50f }, new[] { jpeg.Width, jpeg.Quality });
                }
            }
        }

        #endregion

        #region IP setting

        [Fact]
        public void IpSettingReadsTheInterfaceAndChangesAddressOrPortAMissingPasswordSendsNothing()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                StandInDevice dev = OnvifJob.Camera(cam, "WV-TEST1", "00:80:45:12:34:56");
                StandInDevice bare = OnvifJob.Camera(cam, "WV-TEST1", "00:80:45:12:34:57");
                DeviceJobs.DetectAndGetData(model);
                int bareId = DeviceJobs.Id(model, bare);
                // The search-result window (OpenSubwindowDetectResult(false)) OK'd for the second camera with its
                // login left blank.
                model.SetItemData_DetectResultView(DeviceJobs.Login("", ""), model.MakeTargetDeviceList(new List<int> { bareId }), false);
                List<TargetDeviceInfo> devices = OnvifJob.WindowTargets(model).OrderBy(d => d.Id == bareId).ToList();

                // The window opens: interfaces, gateway and protocols are read.
                OnvifDeviceCtrl ctrl = new OnvifDeviceCtrl();
                string message = "";
                NetworkGateway gateway = null;
                Assert.Equal(0, ctrl.ONVIFGetInterfacesAndGateway(devices.Take(1).ToList(), ref message, ref gateway));
                Assert.Equal("127.0.0.254", gateway.IPv4Address[0]);
                NetworkInterface nic = ctrl._OnvifDeviceInfo.NetworkInterfaceList[0];
                Assert.Equal("127.0.0.1", nic.IPv4.Config.Manual[0].Address);

                // Set with 192.168.0.10 / 255.255.255.0 / 192.168.0.1, as CheckIPAddressAvailability builds it.
                NetworkInterfaceSetConfiguration conf = new NetworkInterfaceSetConfiguration { Enabled = true, MTU = nic.Info.MTU };
                conf.IPv4 = new IPv4NetworkInterfaceSetConfiguration { Enabled = true, EnabledSpecified = true, DHCP = false, DHCPSpecified = true };
                conf.IPv4.Manual = new[] { new PrefixedIPv4Address { Address = "192.168.0.10", PrefixLength = 24 } };
                NetworkGateway newGateway = new NetworkGateway { IPv4Address = new[] { "192.168.0.1" } };
                Assert.Equal(0, ctrl.ONVIFSetInterfaces(devices.Take(1).ToList(), ref message, nic.token, conf, newGateway, null));
                lock (dev)
                {
                    Assert.Equal(new object[] { "192.168.0.10", 24, "192.168.0.1", 1 },
                        new object[] { dev.Settings.IPv4Address, dev.Settings.PrefixLength, dev.Settings.DefaultGateway, dev.RebootCount });
                }

                // HTTP port: only the protocol list (with the new port) is sent.
                ctrl = new OnvifDeviceCtrl();
                Assert.Equal(0, ctrl.ONVIFGetInterfacesAndGateway(devices.Take(1).ToList(), ref message, ref gateway));
                ctrl._OnvifDeviceInfo.NetworkProtocolList.Single(p => p.Name == NetworkProtocolType.HTTP).Port[0] = 8080;
                Assert.Equal(0, ctrl.ONVIFSetInterfaces(devices.Take(1).ToList(), ref message, nic.token, null, null, ctrl._OnvifDeviceInfo.NetworkProtocolList));
                lock (dev)
                {
                    Assert.Equal(8080, dev.Settings.Protocols.Single(p => p.Name == "HTTP").Port);
                    Assert.Equal(2, dev.RebootCount);
                }

                // A camera listed without its password: nothing is asked.
                ctrl = new OnvifDeviceCtrl();
                Assert.Equal(2, ctrl.ONVIFGetInterfacesAndGateway(devices.Skip(1).ToList(), ref message, ref gateway));
                Assert.Equal(SharedInstance.Wording.GetWord(20000025), message);
                lock (bare)
                {
                    Assert.Equal(0, bare.RebootCount);
                }
            }
        }

        #endregion

        #region Maintenance: reboot and factory defaults

        [Fact]
        public void ResetRebootsOrRestoresDefaultsDespiteAClockOffsetAWrongPasswordResetsNothing()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                StandInDevice dev = OnvifJob.Camera(cam, "WV-TEST1", "00:80:45:12:34:56");
                // The camera's clock runs two hours ahead: the login token must follow its clock.
                dev.ClockOffset = TimeSpan.FromHours(2);
                // Its password is not the one typed in the detection result window.
                StandInDevice locked = OnvifJob.Camera(cam, "WV-TEST1", "00:80:45:12:34:57", "other999");
                DeviceJobs.DetectAndGetData(model);
                int lockedId = DeviceJobs.Id(model, locked);
                List<TargetDeviceInfo> devices = OnvifJob.WindowTargets(model).OrderBy(d => d.Id == lockedId).ToList();
                lock (dev)
                {
                    dev.Name = "Gate";
                    dev.Settings.IPv4Address = "192.168.0.10";
                }

                Assert.Equal(new object[] { 0, "" }, OnvifJob.Reset(OnvifDeviceCtrl.CameraResetType.Reboot, devices[0]));
                Assert.Equal(new object[] { 0, "" }, OnvifJob.Reset(OnvifDeviceCtrl.CameraResetType.SWreset, devices[0]));
                lock (dev)
                {
                    // Soft: settings back to factory, the network kept.
                    Assert.Equal(new object[] { 1, 1, "Soft", "WV-TEST1", "192.168.0.10" },
                        new object[] { dev.RebootCount, dev.FactoryDefaultCount, dev.LastFactoryDefault, dev.Name, dev.Settings.IPv4Address });
                }
                Assert.Equal(new object[] { 0, "" }, OnvifJob.Reset(OnvifDeviceCtrl.CameraResetType.HWreset, devices[0]));
                lock (dev)
                {
                    Assert.Equal(new object[] { 2, "Hard", "127.0.0.1" }, new object[] { dev.FactoryDefaultCount, dev.LastFactoryDefault, dev.Settings.IPv4Address });
                }

                // A wrong password: the window is told 20000025 and the camera is left alone.
                Assert.Equal(new object[] { 2, SharedInstance.Wording.GetWord(20000025) }, OnvifJob.Reset(OnvifDeviceCtrl.CameraResetType.HWreset, devices[1]));
                lock (locked)
                {
                    Assert.Equal(new object[] { 0, 0 }, new object[] { locked.RebootCount, locked.FactoryDefaultCount });
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// The ONVIF steps of MainController: the stand-in's ONVIF cameras, the target list of the
    /// ONVIF menus and one maintenance-window reset.
    /// </summary>
    internal static class OnvifJob
    {
        /// <summary>
        /// The ONVIF camera settings' list table of a menu (the basic menu unless named; all rows or the error rows) as
        /// MakeDeviceTable has DGDataManagerOnvif build it (MakeDgData_CamSetting's table and rows; its column
        /// definitions hold WPF values).
        /// </summary>
        public static DataTable PageTable(Dictionary<int, DevSettingData> cameras, ItemWordCtrl word, bool errorsOnly,
            CameraSettingManagerOnvif.MenuTreeEvent menu = CameraSettingManagerOnvif.MenuTreeEvent.BaseSelected)
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            DGDataManagerOnvif grid = new DGDataManagerOnvif { IsMultiMode = true };
            typeof(DGDataManagerOnvif).GetField("_colIDList", own).SetValue(grid, new CameraSettingManagerOnvif().MakeIDList((int)menu));
            typeof(DGDataManagerOnvif).GetField("_isErrOnly", own).SetValue(grid, errorsOnly);
            object[] table = { null };
            typeof(DGDataManagerOnvif).GetMethod("MakeDataTable", own).Invoke(grid, table);
            object[] rows = { table[0], cameras, word };
            typeof(DGDataManagerOnvif).GetMethod("PackDataTable", own, null,
                new[] { typeof(DataTable).MakeByRefType(), typeof(Dictionary<int, DevSettingData>), typeof(ItemWordCtrl) }, null).Invoke(grid, rows);
            return (DataTable)rows[0];
        }

        /// <summary>
        /// OpenSubwindowCamCollectiveSet for the checked ONVIF cameras: the page's copies of their records by id, and
        /// the page's words (ModifyItemwordCtrl's dropdown words among them).
        /// </summary>
        public static Dictionary<int, DevSettingData> OpenPage(MainModel model, out ItemWordCtrl word)
        {
            JobDevices.CheckAll(model);
            bool exists = false;
            List<ViewItemData> view = model.GetItemData_CameraSettingMainView(ref exists, true);
            word = (ItemWordCtrl)view.Single(v => v.ItemID == AcCommon.ItemID.SelectedDataGrid).Value;
            return (Dictionary<int, DevSettingData>)view.Single(v => v.ItemID == AcCommon.ItemID.CameraMasterList).Value;
        }

        /// <summary>
        /// The camera detected and read (which succeeds), then the page opened: the page's copies by id, with the
        /// camera's id and the page's words.
        /// </summary>
        public static Dictionary<int, DevSettingData> DetectAndOpenPage(MainModel model, StandInDevice dev, out int id, out ItemWordCtrl word)
        {
            Assert.True(DeviceDataInfo.IsSuccess(DeviceJobs.DetectAndGetData(model).Single().Result));
            id = DeviceJobs.Id(model, dev);
            return OpenPage(model, out word);
        }

        /// <summary>What a menu's list shows for a camera's item.</summary>
        public static object Cell(Dictionary<int, DevSettingData> page, ItemWordCtrl word, CameraSettingManagerOnvif.MenuTreeEvent menu,
            int id, DevSettingData.DeviceProperty item)
        {
            return PageTable(page, word, false, menu).Rows.Cast<DataRow>().Single(r => (int)r["ProductName"] == id)[item.ToString()];
        }

        /// <summary>
        /// A value picked in the edit area, as CameraSettingMainViewModelOnvif.SetValueDevSettingData stores it (a WPF
        /// view model): only over a value the item holds and differs from; true when stored as a change.
        /// </summary>
        public static bool Edit(DevSettingData camera, DevSettingData.DeviceProperty item, object value)
        {
            object shown = null;
            camera.GetItemValue(item, ref shown);
            return shown != null && !shown.Equals(value) && camera.SetItemValueFlag(item, value);
        }

        /// <summary>
        /// The page's Start and StartSendCameraOnvif: the cameras with a changed item, sent; returns them as last reported.
        /// </summary>
        public static List<TargetDeviceInfo> Start(MainModel model, Dictionary<int, DevSettingData> page)
        {
            List<int> send = page.Where(e => e.Value.CheckChangeItem()).Select(e => e.Key).ToList();
            return JobDevices.Run(model.MakeSendCameraOnvifModel(model.MakeTargetDeviceListForTmp(send), new CancellationTokenSource()));
        }

        /// <summary>An ONVIF camera of the stand-in: found by WS-Discovery only (it answers no BOOTP).</summary>
        public static StandInDevice Camera(CameraStandIn cameras, string model, string mac, string password = "pass1234")
        {
            StandInDevice dev = cameras.AddDevice("admin", password, model, mac);
            dev.AnswersBootp = false;
            return dev;
        }

        /// <summary>The devices OpenSubwindowONVIFMaintenance / OpenSubwindowONVIFIPSetting hand to their window.</summary>
        public static List<TargetDeviceInfo> WindowTargets(MainModel model)
        {
            JobDevices.CheckAll(model);
            return model.MakeTargetDeviceList(false, false, false, 2, false);
        }

        /// <summary>
        /// One reset button of ONVIFMainteSub for one camera: a new controller with the window's
        /// callback; returns what the callback got (code, message).
        /// </summary>
        public static object[] Reset(OnvifDeviceCtrl.CameraResetType type, TargetDeviceInfo dev)
        {
            object[] reported = null;
            OnvifDeviceCtrl ctrl = new OnvifDeviceCtrl();
            ctrl.deleteCameraCallbackPointer += (d, text, rtn) => reported = new object[] { rtn, text };
            string message = null;
            int ret = ctrl.ONVIFCameraReset(type, dev, ref message);
            Assert.Equal(ret, reported[0]);
            return reported;
        }
    }
}
