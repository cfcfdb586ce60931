// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: <mah:HamburgerMenu ItemTemplate ItemClick> with a TextBlock as content
// (navigationview.xaml) and ItemsSource set from code (navigationview.xaml.cs).
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A menu of items beside content. The stand-in has no template: it shows the content only and raises no clicks.
    /// </summary>
    public class HamburgerMenu : ContentControl
    {
        #region ItemsSource / ItemTemplate

        /// <summary>The menu's items.</summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(HamburgerMenu), new PropertyMetadata(null));

        /// <summary>The menu's items.</summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>The template of one item.</summary>
        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(HamburgerMenu), new PropertyMetadata(null));

        /// <summary>The template of one item.</summary>
        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        #endregion

        #region ItemClick

        /// <summary>Raised when an item is clicked.</summary>
        public event ItemClickEventHandler ItemClick;

        #endregion
    }
}
