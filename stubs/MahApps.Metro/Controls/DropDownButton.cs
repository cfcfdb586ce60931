// Stand-in for the MahApps.Metro package's DropDownButton (not served by the registry here),
// written from its callers in TORVEZA: <metro:DropDownButton> with a ContentControl as content
// (CommandBarView.xaml) and its ItemsSource bound to the view model's MenuItem lists
// (CommandBarView.xaml.cs).
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A button that drops down a list: a click opens its items in a menu below it.
    /// The items are the callers' MenuItems, so choosing one runs that item's command.
    /// </summary>
    public class DropDownButton : Button
    {
        #region Fields

        /// <summary>The menu that shows the items (one per button, so an item keeps one parent).</summary>
        private readonly ContextMenu _menu = new ContextMenu();

        #endregion

        #region Dependency properties

        /// <summary>The items of the drop-down list.</summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(DropDownButton),
                new PropertyMetadata(null, (d, e) => ((DropDownButton)d)._menu.ItemsSource = (IEnumerable)e.NewValue));

        /// <summary>The items of the drop-down list.</summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        #endregion

        #region Click

        /// <summary>Opens the list below the button.</summary>
        protected override void OnClick()
        {
            base.OnClick();
            _menu.PlacementTarget = this;
            _menu.Placement = PlacementMode.Bottom;
            _menu.IsOpen = true;
        }

        #endregion
    }
}
