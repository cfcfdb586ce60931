/*
 * Code-behind for a WPF user control whose constructor only loads its XAML, paired with a view
 * model class that has an empty constructor and holds no state.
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
    public partial class OnvifMainteView : UserControl
    {
        public OnvifMainteView()
        {
            InitializeComponent();
        }
    }

    public class OnvifMainteViewModel
    {
        public OnvifMainteViewModel()
        {
            
        }
    }
}
