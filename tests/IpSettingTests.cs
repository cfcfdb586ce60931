using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.DeviceStandIn;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// Set IP addresses of selected devices, the edit path: OpenIpSettingEdit's target copy,
    /// the edited table reflected, then StartIPAddrSetting's BOOTP change against the stand-in's
    /// BOOTP responder on 127.0.0.1.
    /// </summary>
    public class IpSettingTests
    {
        [Fact]
        public void EditedAddressIsSetByBootpAndAnUnchangedRowIsNotSent()
        {
            MainModel model = TestEnvironment.StartMainModel();
            using (CameraStandIn cam = DeviceJobs.StartCameras())
            {
                StandInDevice dev = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:56");
                StandInDevice same = cam.AddDevice("admin", "pass1234", JobDevices.CameraModel, "00:80:45:12:34:57");
                model.OptionData.DetectTime = 3;
                int id = AddDetected(model, dev);
                int sameId = AddDetected(model, same);

                // OpenIpSettingEdit: the checked devices are copied, the dialog edits the copy's row.
                JobDevices.CheckAll(model);
                model.SetIPSetTargetDataToTmp(null);
                Assert.Equal(2, model.MakeTargetDeviceListForTmp(false, false, false).Count);
                DataTable edited = EditTable();
                edited.Rows.Add(id, true, "", "127.0.0.5", "255.255.255.0", "127.0.0.254", dev.Port.ToString());
                edited.Rows.Add(sameId, true, "", "127.0.0.1", "255.0.0.0", "127.0.0.254", same.Port.ToString());
                model.ReflectIPSetting(edited, "", new List<int>(), true);

                // StartIPAddrSetting.
                List<TargetDeviceInfo> targets = model.MakeIPChangeTargetDeviceList();
                Assert.Equal(new[] { id }, targets.Select(t => t.Id));
                model.UpdatePCNicData();
                IPAddrSettingModel run = model.MakeIPAddrSettingModel(targets, new CancellationTokenSource());
                TargetDeviceInfo end = JobDevices.Run(run, model.IpSendCompletedWork).Single();

                Assert.True(DeviceDataInfo.IsSuccess(end.Result));
                Assert.True(model.IsDoneAllDevIpAddrChanging());
                lock (dev)
                {
                    Assert.Equal("127.0.0.5", dev.Settings.IPv4Address);
                    Assert.Equal(24, dev.Settings.PrefixLength);
                }
                lock (same)
                {
                    Assert.Equal("127.0.0.1", same.Settings.IPv4Address);
                }
                object ip = null;
                model.DevDataDic[id].GetItemValue(DevSettingData.DeviceProperty.IP, ref ip);
                Assert.Equal("127.0.0.5", ip);
            }
        }

        /// <summary>
        /// A camera as BOOTP detection leaves it (MainModel.3: the detected network data), checked in
        /// the list and logged in.
        /// </summary>
        private static int AddDetected(MainModel model, StandInDevice dev)
        {
            int id = JobDevices.Add(model, dev);
            DevSettingData data = model.DevDataDic[id];
            data.InfoIpAddress = new InfoIpAddr
            {
                IpAddr = ConvertIp.ToInt("127.0.0.1"),
                SubnetIpAddr = ConvertIp.ToInt("255.0.0.0"),
                GatewayIpAddr = ConvertIp.ToInt("127.0.0.254"),
                MacAddr = ConvertMAC.ToByteArry(dev.MacAddress),
                HttpPortNo = dev.Port,
            };
            // Read by the IP setting path, written by no step before it (see the report).
            data.SetItemValue(DevSettingData.DeviceProperty.DEV_AUTH_STATE, 1);
            data.SetItemValue(DevSettingData.DeviceProperty.SET_IP_MODE, 0);
            // As GetIpAddressInfo stores the detected network data.
            data.SetItemValue(DevSettingData.DeviceProperty.SubnetMask, "255.0.0.0");
            data.SetItemValue(DevSettingData.DeviceProperty.DefaultGateway, "127.0.0.254");
            data.SetItemBeforeValue();
            return id;
        }

        /// <summary>The edit dialog's table (DeviceListSubWindowViewModel.DeviceDataTable) columns ReflectIPSetting reads.</summary>
        private static DataTable EditTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(Define.DataGridColumnName.Index, typeof(int));
            dt.Columns.Add(Define.DataGridColumnName.Check, typeof(bool));
            foreach (string column in new[] { Define.DataGridColumnName.ConnectMode, Define.DataGridColumnName.IPAddr, Define.DataGridColumnName.SubNet,
                Define.DataGridColumnName.Gateway, Define.DataGridColumnName.Http })
            {
                dt.Columns.Add(column, typeof(string));
            }
            return dt;
        }
    }
}
