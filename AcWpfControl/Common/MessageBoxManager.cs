using System.Windows;
using MaterialDesignThemes.Wpf;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Themed message box: set the texts, buttons and image, then OpenMessageBox shows it modally
    /// and returns the pressed button.
    /// </summary>
    public class MessageBoxManager
    {
        #region Properties

        /// <summary>Light or dark base scheme of the box.</summary>
        public IBaseTheme ThemeType { get; set; }

        /// <summary>Window title.</summary>
        public string WindowTitle { get; set; }

        /// <summary>Message.</summary>
        public string TextMessage { get; set; }

        /// <summary>Scrollable details under the message (for example one device per line); hidden when empty.</summary>
        public string ScrollTextMessage { get; set; }

        /// <summary>Buttons of the box.</summary>
        public MessageBoxButton MsgBoxButton { get; set; } = MessageBoxButton.OK;

        /// <summary>Image of the box.</summary>
        public MessageBoxImage MsgBoxImage { get; set; } = MessageBoxImage.None;

        /// <summary>Caption of the first button instead of the standard one (empty: standard).</summary>
        public string CustomMultiBtn1 { get; set; }

        /// <summary>Visibility of the "do not show again" check box.</summary>
        public Visibility NextViewVisible { get; set; } = Visibility.Collapsed;

        /// <summary>State of the "do not show again" check box, read after the box closed.</summary>
        public bool NextViewCheck { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the box modally over the active window and returns the pressed button. Closing the
        /// box without a button gives Cancel (No for Yes/No, OK for OK only).
        /// </summary>
        public MessageBoxResult OpenMessageBox()
        {
            var window = new MessageBoxWindow(this);
            window.ShowDialog();
            this.NextViewCheck = window.NextViewChecked;
            return window.Result;
        }

        #endregion
    }
}
