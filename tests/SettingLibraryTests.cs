using System;
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl.SettingItem;
using Xunit;
using DP = Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData.DeviceProperty;
using DPCh = Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData.DevicePropertyCh;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// The library rules the setting jobs rest on: AcOnvifDeviceControl's dropdown ↔ device value tables of the ONVIF
    /// setting screen, and DevSettingData's change tracking as the CGI builder and the check after a
    /// send use it.
    /// </summary>
    public class SettingLibraryTests
    {
        [Fact]
        public void OnvifDropdownPositionGivesTheDeviceValueAndBack()
        {
            int height;
            Assert.Equal(1280, OnvifDeviceDictionary.ComboToValue(DP.OP_RESOLUTION, 1, out height));
            Assert.Equal(720, height);
            int index;
            Assert.Equal("1280x720", OnvifDeviceDictionary.ValueToCombo(DP.OP_RESOLUTION, 1280, height, out index));
            Assert.Equal(1, index);

            Assert.Equal(1024, OnvifDeviceDictionary.ComboToValue(DP.ST_MPEG4_BITRATE, 6, out height));
            Assert.Equal("1024 kbps", OnvifDeviceDictionary.ValueToCombo(DP.ST_MPEG4_BITRATE, 1024, 0, out index));
            Assert.Equal(6, index);

            // One past the labels the bitrate table holds 0; a value the list lacks shows its text
            // on the first position; past the end of a table without that entry is an error.
            Assert.Equal(0, OnvifDeviceDictionary.ComboToValue(DP.ST_MPEG4_BITRATE, 13, out height));
            Assert.Equal("1000 kbps", OnvifDeviceDictionary.ValueToCombo(DP.ST_MPEG4_BITRATE, 1000, 0, out index));
            Assert.Equal(0, index);
            Assert.Throws<IndexOutOfRangeException>(() => OnvifDeviceDictionary.ComboToValue(DP.RC_RECORD_BITRATE, 5, out height));
        }

        [Fact]
        public void ChangesAreTrackedPerItemAndChannelAndARefusedValueStaysChanged()
        {
            DevSettingData data = new DevSettingData();
            data.ChannelNumDesignation(3);
            data.SetItemValue(DP.DISPLAY_NAME, "Gate");
            data.SetItemValue(DP.RecConnect, "0");
            data.SetItemValue(DPCh.RecConnect, "0", 0);
            data.SetItemValue(DPCh.RecConnect, "0", 1);
            data.SetItemBeforeValue();

            // Back to the before-value is no change; SetItemValueFlag marks even an equal value.
            data.SetItemValue(DP.DISPLAY_NAME, "Gate 2");
            data.SetItemValue(DP.DISPLAY_NAME, "Gate");
            Assert.False(data.CheckChangeItem());
            data.SetItemValueFlag(DP.DISPLAY_NAME, "Gate");
            data.SetItemValue(DP.NTPSERVER_ADDR, "ntp.example");
            data.SetItemValue(DPCh.RecConnect, "1", 1);
            Assert.True(data.GetValueChangeFlag(DPCh.RecConnect, 1));
            Assert.False(data.GetValueChangeFlag(DPCh.RecConnect, 0));
            Assert.False(data.GetValueChangeFlag(DP.RecConnect));

            // One command per kind and channel; an extra channel names itself first (ch=3 is the third).
            CgiCreate cgi = new CgiCreate { CgiKindTable = new Dictionary<int, string> { { (int)CgiKinds.SETDATA, "setdata" } } };
            cgi.CgiParamNameSetTable = new Dictionary<int, List<CgiParamInfo>>
            {
                { 1, new List<CgiParamInfo> { Row("display_name", DP.DISPLAY_NAME, DPCh.Invalid) } },
                { 2, new List<CgiParamInfo> { Row("ntp_server", DP.NTPSERVER_ADDR, DPCh.Invalid) } },
                { 3, new List<CgiParamInfo> { Row("rec_connect", DP.RecConnect, DPCh.RecConnect) } },
            };
            cgi.CgiCreateProc(ref data);
            Assert.Equal(new[] { "/cgi-bin/setdata?display_name=Gate&ntp_server=ntp.example", "/cgi-bin/setdata?ch=3&rec_connect=1" }, data.CgiSendTable);

            // The device kept its NTP server: that item stays changed, the taken ones settle.
            SetdataConversion check = new SetdataConversion { CgiParamNameGetTable = cgi.CgiParamNameSetTable };
            data.SetDataAfter = "display_name=Gate\r\nntp_server=ntp.old\r\n";
            check.SetdataDiffCheck(ref data);
            data.ValueChangeFlagCtrl();
            Assert.Equal(new List<DP> { DP.NTPSERVER_ADDR }, data.DiffErrorDeviceProperty);
            Assert.Equal(((int)DP.NTPSERVER_ADDR).ToString(), data.PropertyValue[(int)DP.DiffErrorCodeList]);
            Assert.True(data.GetValueChangeFlag(DP.NTPSERVER_ADDR));
            Assert.False(data.GetValueChangeFlag(DP.DISPLAY_NAME));
        }

        /// <summary>A set-table row that sends the item's value as text.</summary>
        private static CgiParamInfo Row(string name, DP property, DPCh channelProperty)
        {
            return new CgiParamInfo
            {
                CgiParamName = name,
                CgiParamValue = -2,
                DeviceProperty = (int)property,
                DevicePropertyCh = (int)channelProperty,
                CgiParamKinds = (int)CgiKinds.SETDATA,
            };
        }
    }
}
