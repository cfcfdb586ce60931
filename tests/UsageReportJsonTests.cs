/*
 * Fills nested members and a list of an IctuxJson, serializes it, then checks the text for
 * snake_case keys and that each value survives deserialization.
 */
using Lorvolin.Bus.AdminConsole.IctuxCommon;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// The usage report (MainModel.MakeUserInfo) is written through IctuxJson.Serialize; the saved
    /// state must read back under the same snake_case keys.
    /// </summary>
    public class UsageReportJsonTests
    {
        [Fact]
        public void SerializedReportKeepsKeysAndReadsBack()
        {
            // Nested members are assigned right after construction, so the constructor must create
            // them.
            IctuxJson report = new IctuxJson();
            report.guid = "0f8fad5b-d9cb-469f-a165-70867728950e";
            report.local_info.locale = "ja-JP";
            report.setup_option.general.language = 2;
            report.operation.menu.ipaddress = 1;
            report.unit_list.Add("camera");

            string json = IctuxJson.Serialize(report, false);

            // These substring checks expect no whitespace after the colons, so a change in output
            // formatting fails them.
            Assert.Contains("\"local_info\":{", json);
            Assert.Contains("\"unit_list\":[\"camera\"]", json);
            IctuxJson back = IctuxJson.Deserialize(json);
            Assert.Equal(report.guid, back.guid);
            Assert.Equal("ja-JP", back.local_info.locale);
            Assert.Equal(2, back.setup_option.general.language);
            // The cast gives the expected value the field's type, so Assert.Equal compares like
            // with like.
            Assert.Equal((ushort)1, back.operation.menu.ipaddress);
        }
    }
}
