using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// View of TabPageViewModel: a tab control of the view model's tabs.
    /// </summary>
    public partial class TabPageView : UserControl
    {
        #region Constructor

        /// <summary>Creates the view.</summary>
        public TabPageView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
