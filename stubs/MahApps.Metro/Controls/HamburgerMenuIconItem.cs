// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: the base of HamburgerMenuIconItemCustom (navigationview.xaml.cs), which
// sets Label, Icon, Command and ToolTip; the menu's item template binds Label and Icon.
using System.Windows;
using System.Windows.Input;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A menu item with a label and an icon.
    /// </summary>
    public class HamburgerMenuIconItem : DependencyObject
    {
        #region Label / Icon

        /// <summary>The item's text.</summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(HamburgerMenuIconItem), new PropertyMetadata(null));

        /// <summary>The item's text.</summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>The item's icon.</summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(object), typeof(HamburgerMenuIconItem), new PropertyMetadata(null));

        /// <summary>The item's icon.</summary>
        public object Icon
        {
            get { return GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        #endregion

        #region Command / ToolTip

        /// <summary>The command run when the item is clicked.</summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(HamburgerMenuIconItem), new PropertyMetadata(null));

        /// <summary>The command run when the item is clicked.</summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>The item's tooltip.</summary>
        public static readonly DependencyProperty ToolTipProperty =
            DependencyProperty.Register("ToolTip", typeof(object), typeof(HamburgerMenuIconItem), new PropertyMetadata(null));

        /// <summary>The item's tooltip.</summary>
        public object ToolTip
        {
            get { return GetValue(ToolTipProperty); }
            set { SetValue(ToolTipProperty, value); }
        }

        #endregion
    }
}
