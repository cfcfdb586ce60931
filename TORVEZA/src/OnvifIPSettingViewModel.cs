/*
 * Code-behind for a WPF user control whose constructor loads its XAML and then opens a separate
 * ONVIFIPSettingSub window. The view model class beside it has an empty constructor and holds no
 * state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using MaterialDesignThemes.Wpf;
using System.Runtime.CompilerServices;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class OnvifIPSettingView : UserControl
    {
        public OnvifIPSettingView()
        {
            InitializeComponent();

            // The sub window gets null as its argument and is shown each time this control is
            // constructed.
            IctConsole.ViewSubPage.ONVIFIPSetting.ONVIFIPSettingSub subWindow = new IctConsole.ViewSubPage.ONVIFIPSetting.ONVIFIPSettingSub(null);
            subWindow.Show();
        }
    }

    public class OnvifIPSettingViewModel
    {
        public OnvifIPSettingViewModel()
        {
            
        }
    }
}
