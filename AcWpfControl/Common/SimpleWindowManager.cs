using System;
using System.Windows;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Settings of a sub window that hosts a page view model (usually a parent page with its own
    /// buttons), shown by OpenSimpleRemoveWindowView.
    /// </summary>
    public class SimpleWindowManager
    {
        #region Properties

        /// <summary>Window icon.</summary>
        public ImageSource WinIcon { get; set; }

        /// <summary>Owner window; the sub window stays in front of it.</summary>
        public Window OwnerWin { get; set; }

        /// <summary>Page shown in the window.</summary>
        public ViewModelBase ChildVM { get; set; }

        /// <summary>Word id of the window title.</summary>
        public int TitleWordID { get; set; }

        /// <summary>True: the window adds OK and Cancel buttons under the page.</summary>
        public bool VisibleButton { get; set; } = true;

        /// <summary>Light or dark base scheme.</summary>
        public IBaseTheme ThemeType { get; set; }

        /// <summary>True: the window shows an option menu that runs OpenOptionWindow.</summary>
        public bool IsShowOptionMenu { get; set; }

        /// <summary>Run when the option menu item is chosen.</summary>
        public Action OpenOptionWindow { get; set; }

        /// <summary>Run on each key press in the window.</summary>
        public Action KeyDownCommand { get; set; }

        /// <summary>Run on each key release in the window.</summary>
        public Action KeyUpCommand { get; set; }

        /// <summary>Run when the window closes.</summary>
        public Action WindowClosingCommand { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the page in a modal window and returns true when the page finished with OK.
        /// </summary>
        public bool OpenSimpleRemoveWindowView()
        {
            if (this.ChildVM == null)
            {
                throw new InvalidOperationException("ChildVM is not set.");
            }

            var window = new SimpleWindow(this.ChildVM, AcWpfUtility.GetWord(this.TitleWordID), this.WinIcon,
                this.OwnerWin, this.ThemeType, this.VisibleButton, this.IsShowOptionMenu);
            window.ShowInTaskbar = this.OwnerWin == null;

            if (this.OpenOptionWindow != null)
            {
                window.OptionRequested += this.OpenOptionWindow;
            }
            if (this.KeyDownCommand != null)
            {
                window.PreviewKeyDown += (s, e) => this.KeyDownCommand();
            }
            if (this.KeyUpCommand != null)
            {
                window.PreviewKeyUp += (s, e) => this.KeyUpCommand();
            }
            if (this.WindowClosingCommand != null)
            {
                window.Closed += (s, e) => this.WindowClosingCommand();
            }

            return window.ShowModal();
        }

        #endregion
    }
}
