// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: <mah:SplitView DisplayMode> with a SplitView.Pane and content
// (CameraSettingMainView(.Onvif).xaml) and SplitView.IsPaneOpenProperty bound two-way.
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Content with a pane beside it that opens and closes. The stand-in has no template: it shows the content only.
    /// </summary>
    public class SplitView : ContentControl
    {
        #region Pane

        /// <summary>The pane's content.</summary>
        public static readonly DependencyProperty PaneProperty =
            DependencyProperty.Register("Pane", typeof(object), typeof(SplitView), new PropertyMetadata(null));

        /// <summary>The pane's content.</summary>
        public object Pane
        {
            get { return GetValue(PaneProperty); }
            set { SetValue(PaneProperty, value); }
        }

        #endregion

        #region IsPaneOpen

        /// <summary>Whether the pane is open.</summary>
        public static readonly DependencyProperty IsPaneOpenProperty =
            DependencyProperty.Register("IsPaneOpen", typeof(bool), typeof(SplitView), new PropertyMetadata(false));

        /// <summary>Whether the pane is open.</summary>
        public bool IsPaneOpen
        {
            get { return (bool)GetValue(IsPaneOpenProperty); }
            set { SetValue(IsPaneOpenProperty, value); }
        }

        #endregion

        #region DisplayMode

        /// <summary>How the pane sits beside the content.</summary>
        public static readonly DependencyProperty DisplayModeProperty =
            DependencyProperty.Register("DisplayMode", typeof(SplitViewDisplayMode), typeof(SplitView), new PropertyMetadata(SplitViewDisplayMode.Overlay));

        /// <summary>How the pane sits beside the content.</summary>
        public SplitViewDisplayMode DisplayMode
        {
            get { return (SplitViewDisplayMode)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        #endregion
    }
}
