using System.Net;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// The AcCommon rules the jobs rest on, called as the program calls them: address conversion
    /// between the device records and the requests, the packed result codes every process model
    /// returns, the word table, and the model classification read from the shipped database.
    /// </summary>
    public class CommonRulesTests
    {
        #region Addresses

        [Fact]
        public void IpAndMacConvertBothWaysAndRejectBadText()
        {
            // The int form keeps the address bytes in network order (MakeTargetDeviceInfo builds an
            // IPAddress from ToByteArray of the stored text).
            int ip = ConvertIp.ToInt("192.168.10.254");
            Assert.Equal(ConvertIp.ToInt(IPAddress.Parse("192.168.10.254")), ip);
            Assert.Equal("192.168.10.254", ConvertIp.ToString(ip));
            Assert.Equal(new byte[] { 192, 168, 10, 254 }, ConvertIp.ToByteArray("192.168.10.254"));
            Assert.Equal(0, ConvertIp.ToInt("192.168.10.256"));
            Assert.Equal(0, ConvertIp.ToInt("192.168.10"));
            Assert.Equal(0, ConvertIp.ToInt("a.b.c.d"));

            byte[] mac = ConvertMAC.ToByteArry("00:80:45:12:34:ab");
            Assert.Equal(mac, ConvertMAC.ToByteArry("00-80-45-12-34-AB"));
            Assert.Equal("00-80-45-12-34-AB", ConvertMAC.ToString(mac, "-"));
            Assert.Equal("008045123500", ConvertMAC.ToString(ConvertMAC.Add(mac, 0x55), ""));
            Assert.Null(ConvertMAC.ToByteArry("00-80-45-12-34"));
            Assert.Null(ConvertMAC.ToByteArry("00-80-45-12-34-GG"));
        }

        #endregion

        #region Result codes

        [Fact]
        public void ResultCodesKeepClassAndDetailAndOnlyClass200Succeeds()
        {
            int ok = DeviceDataInfo.MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, 7);
            Assert.True(DeviceDataInfo.IsSuccess(ok));
            Assert.Equal(7, DeviceDataInfo.GetDllErrDetail(ok));

            // A class above 32767 makes the packed value negative; both halves must survive.
            int err = DeviceDataInfo.MakeDllRetCode(40001, 65535);
            Assert.False(DeviceDataInfo.IsSuccess(err));
            Assert.Equal(40001, DeviceDataInfo.GetDllErrClass(err));
            Assert.Equal(65535, DeviceDataInfo.GetDllErrDetail(err));
            Assert.False(DeviceDataInfo.IsSuccess(DeviceDataInfo.MakeDllRetCode(201, 0)));
            Assert.False(DeviceDataInfo.IsSuccess(0));
        }

        #endregion

        #region Words

        [Fact]
        public void GetWordGivesTheLanguageTextOrFallsBackAndEmptyForUnknownIds()
        {
            TestEnvironment.StartMainModel();
            Assert.Equal("Error", SharedInstance.Wording.GetWord(11130050));
            Assert.Equal(string.Empty, SharedInstance.Wording.GetWord(987654321));

            // A language whose column and the English one are empty shows the Japanese text rather than nothing.
            WordingCtrl french = new WordingCtrl();
            french.LoadFile((int)WordingCtrl.LanguageType.FRENCH, new[] { System.IO.Path.Combine(SharedInstance.DataPath, "words_Common.csv") });
            Assert.Equal("▼", french.GetWord(11140003));
        }

        [Fact]
        public void ShippedWordTableKeepsQuotedCommasPlaceholdersAndResetFailureTexts()
        {
            TestEnvironment.StartMainModel();
            WordingCtrl words = SharedInstance.Wording;

            // A quoted field with a comma comes back whole, not cut at the comma.
            Assert.Contains("192.168.1.*", words.GetWord(13190012));
            // The report cover label keeps the {0}/{1} the screen fills in.
            Assert.Contains("30", string.Format(words.GetWord(13090012), "30", 3));
            Assert.NotEqual(string.Empty, words.GetWord(13070001));
            // ONVIFCameraReset reports failures with these; an empty text reads as success.
            foreach (int failure in new[] { 20000023, 20000025, 20000024 })
            {
                Assert.NotEqual(string.Empty, words.GetWord(failure));
            }
            // The certificate warning of GetProgressMessage takes the expiry date and the day count.
            string expiry = string.Format(words.GetWord(11150130), "2030/01/31", 12);
            Assert.Contains("2030/01/31", expiry);
            Assert.Contains("12", expiry);
            Assert.DoesNotContain("<br", expiry);
            // The message boxes show the text as it is, so no escaped line break may stand in it.
            Assert.DoesNotContain("\\", words.GetWord(13800002));
            // The extension setting page's labels ask for these ids; IProSetting's come from its own table.
            foreach (TORVEZA.Define.WordId id in System.Enum.GetValues(typeof(TORVEZA.Define.WordId)))
            {
                Assert.NotEqual(string.Empty, words.GetWord((int)id));
            }
            Assert.NotEqual(string.Empty, words.GetWord(IProSetting.Common.WinMsgCode.I11114_LabelIpAddress));
        }

        #endregion

        #region Models

        [Fact]
        public void ModelNamesClassifyFromTheShippedModelTable()
        {
            // InitializeDB publishes the model table (MainModel.DbTables) that these helpers read.
            TestEnvironment.StartMainModel();

            int devType = -1;
            int modelNo = -1;
            Assert.True(DeviceInfoBasic.ChangeModelNo(" hd951a-1 ", ref devType, ref modelNo));
            Assert.Equal((int)SystemAdmin.eSaDeviceKinds.Camera, devType);
            Assert.Equal((int)SystemAdmin.ModelCamera.HD951A_1, modelNo);
            SystemAdmin.ModelCamera camera = (SystemAdmin.ModelCamera)modelNo;
            Assert.True(DeviceInfoBasic.IsModelAI(camera));
            Assert.True(DeviceInfoBasic.IsModelH265(camera));
            Assert.True(DeviceInfoBasic.IsModelKMS(camera));
            Assert.False(DeviceInfoBasic.IsModelCameraValueCam(camera));
            Assert.True(DeviceInfoBasic.IsModelCameraValueCam(SystemAdmin.ModelCamera.KXC200P));

            // An unknown name falls back to the alternative name; with neither, nothing changes.
            Assert.True(DeviceInfoBasic.ChangeModelNo("XX-UNKNOWN", "NX-4CH", ref devType, ref modelNo));
            Assert.Equal((int)SystemAdmin.eSaDeviceKinds.Recorder, devType);
            Assert.True(DeviceInfoBasic.IsModelRecorderNx(modelNo));
            Assert.False(DeviceInfoBasic.ChangeModelNo("XX-UNKNOWN", ref devType, ref modelNo));
            Assert.Equal((int)SystemAdmin.ModelRecorder.NX_4CH, modelNo);
        }

        #endregion
    }
}
