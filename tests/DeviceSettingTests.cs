using System.Collections.Generic;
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
    /// Setting jobs run as MainController joins them, against the camera/recorder stand-in:
    /// send a CGI list, administrator initial setup, initialize devices and the camera batch settings
    /// of CGI cameras.
    /// </summary>
    public class DeviceSettingTests
    {
        #region Send a CGI list

        [Fact]
        public void CgiListIsReadAndEachLineReachesTheDeviceAnInvalidFileIsRefused()
        {
            MainModel model = TestEnvironment.StartMainModel();
            using (CameraStandIn cam = new CameraStandIn())
            {
                StandInDevice dev = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                cam.Start();
                JobDevices.Add(model, dev);
                // Root is the parent of the output folder, so the list files written here lie
                // outside OutputDirPath and cannot disturb the single-file search for the saved
                // reply below.
                string root = Path.GetDirectoryName(model.OptionData.OutputDirPath);

                // StartSendCGIList: list status, view data, targets, file, model, run. Without a chosen file the
                // page offers the shipped sample list, which the reader takes.
                JobDevices.CheckAll(model);
                // Handing the page's own item data back unchanged leaves no file chosen, so this
                // first read takes the shipped sample list.
                model.SetItemData_SendCgiListView(model.GetItemData_SendCgiListView());
                // The targets are made once here and reused for the run after the real list file
                // is set.
                List<TargetDeviceInfo> targets = model.MakeTargetDeviceList(true, true, true, 0, false);
                string msg = string.Empty;
                // On refusal msg receives the error text, which is checked after the bad file.
                Assert.True(model.ReadSetCGIList(ref msg));

                string badFile = Path.Combine(root, "bad.txt");
                // The file check takes the characters of a device user name: no blank, no '&'.
                File.WriteAllText(badFile, "/cgi-bin/setdata?display_name=Gate\n/cgi-bin/setdata?display_name=Front Gate\n");
                model.SetItemData_SendCgiListView(SendCgiListView(badFile));
                Assert.False(model.ReadSetCGIList(ref msg));
                Assert.Equal(model.GetWord(11150099), msg);

                string file = Path.Combine(root, "list.txt");
                // The lines are a '#' comment line, a name carrying a '#' suffix, a blank line and
                // an NTP line; the asserts below show the device ends with name "Gate" and one NTP
                // server "ntp.example".
                File.WriteAllText(file, "#names\n/cgi-bin/setdata?display_name=Gate#entrance\n\n/cgi-bin/setdata?ntp_server=ntp.example\n");
                model.SetItemData_SendCgiListView(SendCgiListView(file));
                Assert.True(model.ReadSetCGIList(ref msg));
                SendCGIListModel run = model.MakeSendCGIListModel(targets, new CancellationTokenSource());
                List<TargetDeviceInfo> ends = JobDevices.Run(run);

                // Single also proves the run reported exactly one device.
                Assert.True(DeviceDataInfo.IsSuccess(ends.Single().Result));
                lock (dev)
                {
                    Assert.Equal("Gate", dev.Name);
                    Assert.Equal("ntp.example", dev.Settings.NtpServers.Single());
                }
                // The replies are kept in the output folder the job opens.
                string saved = Directory.GetFiles(Path.Combine(model.OptionData.OutputDirPath, "DeviceInfo"), "*.txt", SearchOption.AllDirectories).Single();
                // The saved reply file quotes the command that was sent, so the NTP line can be
                // found in it.
                Assert.Contains("/cgi-bin/setdata?ntp_server=ntp.example", File.ReadAllText(saved));
            }
        }

        /// <summary>What SendCgiListViewModel.GetItemData gives: file, save replies, http.</summary>
        private static List<ViewItemData> SendCgiListView(string file)
        {
            // Item order follows the view: the file path, saving of replies switched on (true),
            // and 0 for the HTTP choice.
            return new List<ViewItemData>
            {
                new ViewItemData { ItemID = 10187, Value = file },
                new ViewItemData { ItemID = 10188, Value = true },
                new ViewItemData { ItemID = 10189, Value = 0 },
            };
        }

        #endregion

        #region Administrator initial setup

        [Fact]
        public void AdminIsRegisteredOnADetectedDeviceWithoutOneAndRefusedWhereOneExists()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                // Empty credentials, and AdminRegistered cleared under the device's lock, make
                // this camera report no administrator on detection.
                StandInDevice fresh = cam.AddDevice("", "", JobDevices.CameraModel, "00:80:45:12:34:01");
                lock (fresh)
                {
                    fresh.AdminRegistered = false;
                }
                StandInDevice owned = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:02");
                // Detection (the BOOTP answer tells whether an administrator is registered) and
                // get device data of the camera that has one.
                DeviceJobs.DetectAndGetData(model);
                int freshId = DeviceJobs.Id(model, fresh);
                int ownedId = DeviceJobs.Id(model, owned);

                // OpenSubwindowAdminInitialSet → OK → StartUserAuthConfig.
                JobDevices.CheckAll(model);
                List<TargetDeviceInfo> targets = model.MakeAdminInitialSetDevList(null);
                // OrderBy(i => i == ownedId) sorts false before true, so the fresh id comes first
                // whatever the list order; the owned camera is still a target, so its refusal
                // below comes from the device and not from the target list.
                Assert.Equal(new[] { freshId, ownedId }, targets.Select(t => t.Id).OrderBy(i => i == ownedId));
                model.SetItemData_AdminInitialSetView(new List<ViewItemData>
                {
                    new ViewItemData { ItemID = (int)Itemdefine.IDGROUP_ADMIN_INITIAL_SET_VIEW.AdminInitCamUser, Value = "camadmin" },
                    new ViewItemData { ItemID = (int)Itemdefine.IDGROUP_ADMIN_INITIAL_SET_VIEW.AdminInitCamPass, Value = JobDevices.Secure("Cam-pass-01") },
                    new ViewItemData { ItemID = (int)Itemdefine.IDGROUP_ADMIN_INITIAL_SET_VIEW.AdminInitRecUser, Value = "recadmin" },
                    new ViewItemData { ItemID = (int)Itemdefine.IDGROUP_ADMIN_INITIAL_SET_VIEW.AdminInitRecPass, Value = JobDevices.Secure("Rec-pass-01") },
                });
                // Runs after the view's users and passwords are set and before the process model
                // is made from these targets.
                model.SetAdminUserToData(targets);
                UserAuthConfigModel run = model.MakeUserAuthConfigModel(targets, new CancellationTokenSource());
                // PostProcessUserAuth is called for each reported device state.
                List<TargetDeviceInfo> ends = JobDevices.Run(run, model.PostProcessUserAuth);

                Assert.True(DeviceDataInfo.IsSuccess(ends.Single(d => d.Id == freshId).Result));
                TargetDeviceInfo refused = ends.Single(d => d.Id == ownedId);
                // The owned camera's refusal comes back as this composed return code, and the
                // assert at the end shows its user name stays "admin".
                Assert.Equal(DeviceDataInfo.MakeDllRetCode(200, 28031), refused.Result);
                lock (fresh)
                {
                    Assert.True(fresh.AdminRegistered);
                    Assert.Equal("camadmin", fresh.UserName);
                    Assert.Equal("Cam-pass-01", fresh.Password);
                }
                lock (owned)
                {
                    Assert.Equal("admin", owned.UserName);
                }
            }
        }

        #endregion

        #region Initialize devices

        [Fact]
        public void InitializeSendsTheChosenModeOnlyAndSkipsOnvifDevices()
        {
            MainModel model = TestEnvironment.StartMainModel();
            using (CameraStandIn cam = new CameraStandIn())
            {
                StandInDevice dev = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                StandInDevice onvif = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:57");
                cam.Start();
                JobDevices.Add(model, dev);
                int onvifId = JobDevices.Add(model, onvif);
                // Setting the ONVIF service URI on this record is what makes the initialize job
                // skip the device with COMMAND_NO_TARGET.
                model.DevDataDic[onvifId].SetItemValue(DevSettingData.DeviceProperty.ONVIF_SERVICE_URI, onvif.DeviceServiceUri.ToString());
                string factoryName;
                lock (dev)
                {
                    factoryName = dev.Name;
                    dev.Name = "Gate";
                }
                lock (onvif)
                {
                    onvif.Name = "Gate";
                }

                List<TargetDeviceInfo> ends = Initialize(model, (int)TORVEZA.Model.AC.PSS.InitMode.INITIALIZE_SETTING);
                Assert.True(DeviceDataInfo.IsSuccess(ends.Single(d => d.Id != onvifId).Result));
                TargetDeviceInfo skipped = ends.Single(d => d.Id == onvifId);
                Assert.Equal(SystemAdmin.eProgressDeviceStates.Failed, skipped.DeviceState);
                Assert.Equal(DeviceDataInfo.MakeDllRetCode(5005, (int)AcRecCamCtrl.DllRetCodeDltail.COMMAND_NO_TARGET), skipped.Result);
                lock (dev)
                {
                    // The setting mode restored the factory name; it is then set to "Gate" again
                    // so a later reset would show.
                    Assert.Equal(factoryName, dev.Name);
                    dev.Name = "Gate";
                }

                // A later restart sends only the restart: the settings stay as they are now.
                ends = Initialize(model, (int)TORVEZA.Model.AC.PSS.InitMode.INITIALIZE_RESTART);
                Assert.True(DeviceDataInfo.IsSuccess(ends.Single(d => d.Id != onvifId).Result));
                lock (dev)
                {
                    Assert.Equal(1, dev.RebootCount);
                    Assert.Equal("Gate", dev.Name);
                }
                lock (onvif)
                {
                    // The ONVIF device keeps its changed name and was never rebooted by either
                    // mode.
                    Assert.Equal("Gate", onvif.Name);
                    Assert.Equal(0, onvif.RebootCount);
                }
            }
        }

        /// <summary>StartInitializeSetting (after the confirmation): targets, model, run.</summary>
        private static List<TargetDeviceInfo> Initialize(MainModel model, int maintMode)
        {
            JobDevices.CheckAll(model);
            // This three-argument overload gives the checked devices, including the ONVIF one that
            // the job itself then skips.
            List<TargetDeviceInfo> targets = model.MakeTargetDeviceList(true, true, true);
            InitializeSettingModel run = model.MakeInitializeSettingModel(targets, new CancellationTokenSource(), maintMode);
            // AfterMaintenanceMode is run for each device state the job reports.
            return JobDevices.Run(run, model.AfterMaintenanceMode);
        }

        #endregion

        #region Camera batch settings, CGI cameras (the ONVIF tab: OnvifTests)

        [Fact]
        public void ChangedCameraValueIsSentAndReadBackCamerasWithARefusedLoginAreNotOffered()
        {
            MainModel model = TestEnvironment.StartMainModel();
            using (CameraStandIn cam = new CameraStandIn())
            {
                StandInDevice dev = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                StandInDevice same = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:57");
                StandInDevice locked = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:58");
                cam.Start();
                int id = JobDevices.Add(model, dev);
                int sameId = JobDevices.Add(model, same);
                int lockedId = JobDevices.Add(model, locked);
                // The last login to this camera was refused.
                model.DevDataDic[lockedId].UserAuthState = (int)DevSettingData.UserAuthStateValue.STATE_ERROR;

                // OpenSubwindowCamCollectiveSet: the screen edits clones of the offered cameras.
                JobDevices.CheckAll(model);
                bool exists = false;
                List<ViewItemData> view = model.GetItemData_CameraSettingMainView(ref exists, false);
                Assert.True(exists);
                // The view item keyed CAMERASERCH_MODEL holds the edited clones, keyed by device
                // id.
                var edited = (Dictionary<int, DevSettingData>)view.Single(v => v.ItemID == (int)AcForms.ConstantValueDefine.CAMERASERCH_MODEL).Value;
                Assert.Equal(new[] { id, sameId }, edited.Keys.OrderBy(k => k));
                edited[id].SetItemValue(DevSettingData.DeviceProperty.NTPSERVER_ADDR, "ntp.example");
                // The screen sends the cameras with a changed item.
                Assert.Equal(new[] { id }, edited.Where(e => e.Value.CheckChangeItem()).Select(e => e.Key));
                // The same change on the second camera of the model, on the same address (its own port).
                edited[sameId].SetItemValue(DevSettingData.DeviceProperty.NTPSERVER_ADDR, "ntp.example");
                // Both clones now hold the change, so both ids are sent.
                List<int> send = edited.Where(e => e.Value.CheckChangeItem()).Select(e => e.Key).ToList();

                // StartSendCameraCGI: commands, targets, model, run; then the check after OK.
                model.MakeCameraSettingCGI(send);
                List<TargetDeviceInfo> targets = model.MakeTargetDeviceListForTmp(send);
                SendCameraCGIModel run = model.MakeSendCameraCGIModel(targets, new CancellationTokenSource());
                // The run needs the model's conversion and CGI creation objects set before it
                // starts.
                run.SetdataConvert = model.ObjSetdataConversion;
                run.CgiCreate = model.ObjCgiCreate;
                Assert.Equal(2, JobDevices.Run(run).Count(d => DeviceDataInfo.IsSuccess(d.Result)));
                // The check after OK compares the values read back with what was sent; its results
                // land in the clone's fields asserted below.
                model.SendCameraCGIDiffCheck();

                foreach (StandInDevice d in new[] { dev, same })
                {
                    lock (d)
                    {
                        Assert.Equal("ntp.example", d.Settings.NtpServers.Single());
                    }
                }
                // Each camera keeps its own reply file in the work log.
                string[] replies = Directory.GetFiles(Path.Combine(model.OptionData.OutputDirPath, "WorkLog"), "*_cgi.txt", SearchOption.AllDirectories);
                // One reply file per sent camera.
                Assert.Equal(2, replies.Length);
                Assert.All(replies, f => Assert.Contains("ntp_server=ntp.example", File.ReadAllText(f)));
                DevSettingData sent = edited[id];
                Assert.Contains("ntp_server=ntp.example", sent.SetDataAfter);
                Assert.Empty(sent.DiffErrorDeviceProperty);
                Assert.Equal((int)DevSettingData.DeviceErrorValue.ERROR_TYPE_NONE, sent.DeviceError);
                // After a matching read-back the item's change flag is cleared.
                Assert.False(sent.GetValueChangeFlag(DevSettingData.DeviceProperty.NTPSERVER_ADDR));
            }
        }

        #endregion
    }
}
