using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;
using RecView = Lorvolin.Bus.AdminConsole.TORVEZA.AcGlobalDefine.IDGROUP.REC_SETTING_VIEW;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// Recorder settings, offline editor: the page's data at start-up and RunPropEditor's
    /// steps up to the editor's command line. The editor itself (PropEditor.exe, started by
    /// LaunchPropEditorExe) is an outside program that does not ship with the repo.
    /// </summary>
    public class RecorderSettingTests
    {
        [Fact]
        public void EditorVersionsComeFromTheDataFileAndTheChosenOneMakesTheEditorArguments()
        {
            MainModel model = TestEnvironment.StartMainModel();
            // Initialize_SettingMenu fills the page at start-up from the shipped (empty) version list.
            model.GetItemData_RecModelSettings();

            string data = Path.Combine(Path.GetDirectoryName(model.OptionData.OutputDirPath), "Data");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "EditorRecInfo.xml"),
                "<XmlDataListClass>"
                + Version(Define.ModelCode.BR20_REC_COM620, "4.39", "V439", "439")
                + Version(Define.ModelCode.BR20_REC_COM620, "4.40", "V440", "440")
                + Version(Define.ModelCode.PRJ_REC_COM400_SUBSET, "2.10", "V210", "210")
                + "</XmlDataListClass>");
            string shippedData = SharedInstance.DataPath;
            SystemAdmin.CountryDestinationTypes destination = SharedInstance.CountryDestinationType;
            try
            {
                SharedInstance.DataPath = data;
                SharedInstance.CountryDestinationType = SystemAdmin.CountryDestinationTypes.JPD;
                List<ViewItemData> page = model.GetItemData_RecModelSettings();
                var versions = (Dictionary<int, List<ComboItemInfo>>)page.Single(i => i.ItemID == (int)RecView.CMB_VERSION_DIC).Value;
                // A BR20 editor below 4.40 is not offered outside the CH destination.
                Assert.Equal(new[] { "4.40" }, versions[(int)Define.ModelCode.BR20_REC_COM620].Select(c => c.ValueString));
                ComboItemInfo ux = versions[(int)Define.ModelCode.PRJ_REC_COM400_SUBSET].Single();

                // RunPropEditor: the page's choice, then the editor's command line.
                model.SetItemData_RecModelSettings(new List<ViewItemData>
                {
                    new ViewItemData { ItemID = (int)RecView.ID_RECEDIT, Value = (int)Define.ModelCode.PRJ_REC_COM400_SUBSET },
                    new ViewItemData { ItemID = (int)RecView.ID_VERSION, Value = ux.Value },
                });
                object[] args = model.MakePropEditorParam();
                Assert.Equal("PropEditor.exe", Path.GetFileName((string)args[0]));
                Assert.Equal("V210", args[5]);
                Assert.Equal("\"" + Path.Combine(data, "G_210.ofd") + "\"", args[6]);
                Assert.Equal("True", args[7]);
            }
            finally
            {
                SharedInstance.DataPath = shippedData;
                SharedInstance.CountryDestinationType = destination;
            }
        }

        /// <summary>One XmlDataClass entry of EditorRecInfo.xml.</summary>
        private static string Version(Define.ModelCode model, string shown, string argument, string table)
        {
            return "<XmlDataClass><Model>" + (int)model + "</Model><DispVer>" + shown + "</DispVer><ArgVer>" + argument
                + "</ArgVer><BinVer>" + table + "</BinVer></XmlDataClass>";
        }
    }
}
