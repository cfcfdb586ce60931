using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// View of ParentPageViewModel: shows the page chosen by DispView.
    /// </summary>
    public partial class ParentPageView : UserControl
    {
        #region Constructor

        /// <summary>Creates the view.</summary>
        public ParentPageView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
