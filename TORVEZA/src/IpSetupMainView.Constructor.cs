/*
 * Loads the control's markup, then gives each new view its own view model as the data context.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class IpSetupMainView : System.Windows.Controls.UserControl
    {
        public IpSetupMainView()
        {
            InitializeComponent();
            // A fresh view model is created for every view that is constructed.
            base.DataContext = new IpSetupMainViewModel();
        }
    }
}
