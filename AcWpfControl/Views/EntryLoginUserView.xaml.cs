using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// View of EntryLoginUserViewModel: user name and password for cameras, recorders and other
    /// devices, with a "show passwords" check box.
    /// </summary>
    public partial class EntryLoginUserView : UserControl
    {
        #region Constructor

        /// <summary>Creates the view; the password boxes follow the check box once loaded.</summary>
        public EntryLoginUserView()
        {
            InitializeComponent();
            this.Loaded += (s, e) => this.ApplyPasswordDraw();
        }

        #endregion

        #region Private

        private void chkPasswordDraw_Changed(object sender, RoutedEventArgs e)
        {
            this.ApplyPasswordDraw();
        }

        /// <summary>Masks the passwords unless "show passwords" is checked.</summary>
        private void ApplyPasswordDraw()
        {
            bool masked = this.chkPasswordDraw.IsChecked != true;
            this.txtCamPassword.IsMasked = masked;
            this.txtRecPassword.IsMasked = masked;
            this.txtOtherPassword.IsMasked = masked;
        }

        #endregion
    }
}
