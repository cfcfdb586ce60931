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
    /// Recorder settings, offline editor: the page's data from the shipped version list and
    /// RunPropEditor's steps up to the editor's command line. The editor itself (PropEditor.exe,
    /// started by LaunchPropEditorExe) is an outside program; stubs/PropEditorStandIn stands in for it.
    /// </summary>
    public class RecorderSettingTests
    {
        [Fact]
        public void EveryOfferedRecorderHasAShippedEditorVersionAndTheChosenOneMakesTheEditorArguments()
        {
            MainModel model = TestEnvironment.StartMainModel();
            SystemAdmin.CountryDestinationTypes destination = SharedInstance.CountryDestinationType;
            try
            {
                // Japan is the shipped settings' destination (tables J_*); overseas reads G_* and
                // offers a BR20 editor only from 4.40.
                foreach (SystemAdmin.CountryDestinationTypes country in new[] { SystemAdmin.CountryDestinationTypes.JPM, SystemAdmin.CountryDestinationTypes.JPD })
                {
                    SharedInstance.CountryDestinationType = country;
                    List<ViewItemData> page = model.GetItemData_RecModelSettings();
                    var recorders = (List<ComboItemInfo>)page.Single(i => i.ItemID == (int)RecView.CMB_MODEL_LIST).Value;
                    var versions = (Dictionary<int, List<ComboItemInfo>>)page.Single(i => i.ItemID == (int)RecView.CMB_VERSION_DIC).Value;
                    Assert.NotEmpty(recorders);
                    foreach (ComboItemInfo recorder in recorders)
                    {
                        ComboItemInfo version = Assert.Single(versions[recorder.Value]);

                        // RunPropEditor: the page's choice, then the editor's command line.
                        model.SetItemData_RecModelSettings(new List<ViewItemData>
                        {
                            new ViewItemData { ItemID = (int)RecView.ID_RECEDIT, Value = recorder.Value },
                            new ViewItemData { ItemID = (int)RecView.ID_VERSION, Value = version.Value },
                        });
                        object[] args = model.MakePropEditorParam();
                        Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(MainModel).Assembly.Location), "PropEditor.exe"), args[0]);
                        Assert.StartsWith((Define.ModelCode)recorder.Value + "_", (string)args[5]);
                        string table = ((string)args[6]).Trim('"');
                        Assert.StartsWith(country == SystemAdmin.CountryDestinationTypes.JPM ? "J_" : "G_", Path.GetFileName(table));
                        Assert.True(File.Exists(table), table);
                        bool ux = recorder.Value == (int)Define.ModelCode.PRJ_REC_COM400_SUBSET || recorder.Value == (int)Define.ModelCode.BR20_REC_COM620_SUBSET;
                        Assert.Equal(ux ? "True" : "False", args[7]);
                    }
                }
            }
            finally
            {
                SharedInstance.CountryDestinationType = destination;
            }
        }
    }
}
