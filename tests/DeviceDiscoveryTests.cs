using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Discovery;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// Finding devices: detection by BOOTP and WS-Discovery and the IP-range search,
    /// run through MainModel and the process models in the order MainController runs them, against
    /// the camera stand-in on 127.0.0.1; and the ping rule these jobs rest on.
    /// </summary>
    public class DeviceDiscoveryTests
    {
        #region Detect devices

        [Fact]
        public void DetectFindsBootpAndOnvifDevicesAndReportsNothingFound()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice cgi = cameras.AddDevice("admin", "pass1234", "SC-NAVI101", "00:80:45:00:00:01");
                StandInDevice onvif = cameras.AddDevice("admin", "pass1234", "OtherCam", "00:11:22:00:00:02");
                onvif.AnswersBootp = false;

                DeviceDetectModel detect = DeviceJobs.Detect(model);

                Assert.Equal(200, detect.Result);
                List<TargetDeviceInfo> found = model.MakeTargetDeviceListForTmp(true, true, true);
                Assert.Equal(2, found.Count);
                TargetDeviceInfo byBootp = found.Single(d => d.ModelName == "SC-NAVI101");
                Assert.Equal(IPAddress.Loopback, byBootp.IpAddress);
                Assert.Equal(cgi.Port, byBootp.HttpPort);
                Assert.Equal("00-80-45-00-00-01", ConvertMAC.ToString(byBootp.MacAddr, "-"));
                TargetDeviceInfo byOnvif = found.Single(d => d != byBootp);
                Assert.Equal(onvif.DeviceServiceUri.AbsoluteUri, byOnvif.Onvif_ServiceUri);
                Assert.Equal(onvif.Port, byOnvif.HttpPort);
            }

            // Nothing answers any more: the controller shows "no device found" (result 2022).
            Assert.Equal(2022, DeviceJobs.Detect(model).Result);
        }

        #endregion

        #region IP-range search

        [Fact]
        public void RangeSearchChecksTheRangeAndPingsEachAddress()
        {
            MainModel model = DeviceJobs.StartMainModel();
            int count = 0;

            // BeforeStartIPRangeSearch: a bad range and one over 65535 addresses are refused.
            Assert.Equal(2, model.MakeTargetIPRange("127.0-1.0.1", ref count));
            Assert.Equal(1, model.MakeTargetIPRange("10.0.0-255.*", ref count));
            Assert.Equal(65536, count);
            // Two addresses of this machine.
            Assert.Equal(0, model.MakeTargetIPRange("127.0.0.1,127.0.0.2", ref count));
            Assert.Equal(2, count);

            // OpenIpAddrRangeSearchView after OK: the view's values, then the targets.
            List<ViewItemData> shown = model.GetitemData_IpAddrRangeSearchView();
            List<ViewItemData> login = DeviceJobs.Login("admin", "pass1234");
            model.SetItemData_IpAddrRangeSearchView(new List<ViewItemData>
            {
                new ViewItemData { ItemID = 10318, Value = "127.0.0.1,127.0.0.2" },
                new ViewItemData { ItemID = 10319, Value = false },
                new ViewItemData { ItemID = 10320, Value = 8080 },
                new ViewItemData { ItemID = 10321, Value = 443 },
                new ViewItemData { ItemID = 10322, Value = login[0].Value },
                new ViewItemData { ItemID = 10323, Value = login[1].Value },
            });
            List<TargetDeviceInfo> targets = model.MakeTargetDeviceListForIPRange();
            Assert.Equal(new[] { "127.0.0.1", "127.0.0.2" }, targets.Select(t => t.IpAddress.ToString()));
            Assert.All(targets, t => Assert.Equal(8080, t.HttpPort));
            Assert.NotNull(model.MakeIPRangeSearchModel(targets, new CancellationTokenSource()));

            // IPRangeSearchModel.ProcessPing: each address that answers the ping sweep is asked.
            int hopLimit = (int)shown.Single(v => v.ItemID == 10328).Value;
            new PingControl().PingDevicesTTL(targets.ToArray(), hopLimit, null, null);
            Assert.All(targets, t => Assert.True(DeviceDataInfo.IsSuccess(t.Result)));
        }

        [Fact]
        public void RangeSearchOverADetectedCameraKeepsItsRecordAndANewCameraIsListedAsNew()
        {
            MainModel model = DeviceJobs.StartMainModel();
            using (CameraStandIn cameras = DeviceJobs.StartCameras())
            {
                StandInDevice gate = cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:aa:01:01");
                DeviceJobs.DetectAndGetData(model);
                StandInDevice yard = cameras.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:aa:01:02");

                // The detected camera is found again by its MAC, in the list's form: still one record.
                DeviceJobs.RangeSearch(model, gate);
                Assert.Equal("00-80-45-AA-01-01", JobDevices.Value(model.DevDataDic.Values.Single(), DevSettingData.DeviceProperty.MAC));
                // A camera the list lacks is added as new. SaveCameraList casts flag 2 of every record to
                // bool (its rows come from the thumbnail list, whose WPF images Mono can't make).
                DeviceJobs.RangeSearch(model, yard);
                Assert.Equal(new[] { true, true }, model.DevDataDic.Values.Select(d =>
                {
                    object isNew = null;
                    d.GetItemValue(DevSettingData.DeviceProperty.IsSend, ref isNew);
                    return (bool)isNew;
                }));
            }
        }

        #endregion
    }

    /// <summary>
    /// Steps of the device jobs shared by the tests, taken as MainController takes them.
    /// </summary>
    internal static partial class DeviceJobs
    {
        /// <summary>
        /// MainModel as the program starts it, in the mode for devices that share one address on
        /// different ports (as the stand-in's devices do on 127.0.0.1), with a 1 s BOOTP detection.
        /// </summary>
        internal static MainModel StartMainModel()
        {
            MainModel model = TestEnvironment.StartMainModel();
            model.IsPortCheck = true;
            model.OptionData.DetectTime = 1;
            return model;
        }

        /// <summary>
        /// A camera stand-in (devices are added by the caller) with the program's BOOTP and
        /// WS-Discovery settings pointed at it.
        /// </summary>
        internal static CameraStandIn StartCameras()
        {
            CameraStandIn cameras = new CameraStandIn();
            cameras.Start();
            ProtocolBootP.DestinationAddress = IPAddress.Loopback;
            ProtocolBootP.DevicePort = cameras.BootpPort;
            using (UdpClient free = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                ProtocolBootP.LocalPort = ((IPEndPoint)free.Client.LocalEndPoint).Port;
            }
            DiscoveryMgr.ProbeAddress = IPAddress.Loopback.ToString();
            DiscoveryMgr.ProbePort = cameras.DiscoveryPort;
            return cameras;
        }

        /// <summary>
        /// Detection as StartDeviceDetect and DeviceDetectionCompletedProcess run it: NIC data, a new
        /// detection model, BOOTP then ONVIF, and on success the results into the temporary list.
        /// </summary>
        internal static DeviceDetectModel Detect(MainModel model)
        {
            model.UpdatePCNicData();
            DeviceDetectModel detect = model.MakeDeviceDetect();
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                detect.DeviceDetectionCompleted += (sender, e) => done.Set();
                Assert.Equal(0, detect.ProcessStart(DeviceDetectModel.IDeviceDetectMode.BootPAndOnvif, model.GetNicIPAdrs()));
                Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            }
            if (detect.Result == 200)
            {
                model.SetDetectData(detect.DetectDeviceList, false, detect.DetectOnvifList);
            }
            return detect;
        }

        /// <summary>
        /// An IP-range search of 127.0.0.1 on a stand-in device's port with the camera login admin/pass1234,
        /// as OpenIpAddrRangeSearchView and IPRangeSearchEndCallBack run it: the range, the view's values, the
        /// target, and the found record into the list (SetIPRangeDetectData). The search's worker
        /// (IPRangeSearchModel.ProcessWorker) reads App.Controller (App is a WPF Application), so Mono can't
        /// compile it: its camera path (getinfo, identification, the items it writes, then the set-data read and
        /// its conversion into the record; the administrator-login step between them is left out) runs here as
        /// it runs it.
        /// </summary>
        internal static void RangeSearch(MainModel model, StandInDevice device)
        {
            RangeSearchView(model, device);
            TargetDeviceInfo devInfo = model.MakeTargetDeviceListForIPRange().Single();
            devInfo.DevType = (int)SystemAdmin.ModelRecorder.Cam;
            devInfo.UserName = "admin";
            devInfo.Password = "pass1234";
            DeviceCtrl.StGetInfoOutSeg[] getInfoOut = null;
            DeviceCtrl.GetInfoOutSeg(new[] { devInfo }, ref getInfoOut);
            DeviceCtrl.StGetInfoOutSeg getInfo = getInfoOut[0];
            int devType = -1, modelNo = -1;
            DevSettingData devData = model.ModelIdentify(getInfo.name, getInfo.altname, ref devType, ref modelNo);
            devData.ModelType = devInfo.DevType;
            devData.SetItemValue(DevSettingData.DeviceProperty.DISCOVERY, true);
            devData.SetItemValue(DevSettingData.DeviceProperty.MODEL_NAME, getInfo.name);
            devData.SetItemValue(DevSettingData.DeviceProperty.IP_ADDRESS, ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
            devData.SetItemValue(DevSettingData.DeviceProperty.MAC_ADDRESS, getInfo.mac);
            devData.SetItemValue(DevSettingData.DeviceProperty.HTTP_PORT, devInfo.HttpPort.ToString());
            devData.SetItemValue(DevSettingData.DeviceProperty.USERNAME, devInfo.UserName);
            devData.SetItemValue(DevSettingData.DeviceProperty.PASSWORD, devInfo.Password);
            devData.SetItemValue(DevSettingData.DeviceProperty.COMMENT, 1);
            DeviceCtrl.ThreadSetDataCgiSend(new object[] { devInfo, new DeviceCtrl.StGetInfo(), devData, false,
                new DeviceCtrl.DelegateCallbackChangedExecuteState(d => { }), new CancellationTokenSource(), null, null, null, null, null, null });
            model.ObjSetdataConversion.SetdataConversionProc(ref devData);
            model.SetIPRangeDetectData(new Hashtable { { devInfo.Id.ToString(), devData } }, new ConcurrentQueue<TargetDeviceInfo>());
        }

        /// <summary>The range 127.0.0.1 and the search view's values: the stand-in device's port, the camera login admin/pass1234.</summary>
        private static void RangeSearchView(MainModel model, StandInDevice device)
        {
            int count = 0;
            Assert.Equal(0, model.MakeTargetIPRange("127.0.0.1", ref count));
            List<ViewItemData> login = Login("admin", "pass1234");
            model.SetItemData_IpAddrRangeSearchView(new List<ViewItemData>
            {
                new ViewItemData { ItemID = 10318, Value = "127.0.0.1" },
                new ViewItemData { ItemID = 10319, Value = false },
                new ViewItemData { ItemID = 10320, Value = device.Port },
                new ViewItemData { ItemID = 10321, Value = 443 },
                new ViewItemData { ItemID = 10322, Value = login[0].Value },
                new ViewItemData { ItemID = 10323, Value = login[1].Value },
            });
        }
    }
}
