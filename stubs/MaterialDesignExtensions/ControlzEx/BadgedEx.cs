// Compile-only stand-in for the ControlzEx namespace of the MaterialDesignExtensions package (not served by
// the registry here), written from its callers in TORVEZA: BadgedEx.BadgeProperty (CommandBarView.xaml.cs) and
// the badge attributes that CommandBarView.xaml sets on MaterialDesignThemes.Wpf.Badged, which derives from it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ControlzEx
{
    /// <summary>
    /// Content with a badge (for example a count) attached to it. The stand-in has no template: it shows the content only.
    /// </summary>
    public class BadgedEx : ContentControl
    {
        #region Badge

        /// <summary>The badge shown on the content.</summary>
        public static readonly DependencyProperty BadgeProperty =
            DependencyProperty.Register("Badge", typeof(object), typeof(BadgedEx), new FrameworkPropertyMetadata(null));

        /// <summary>The badge shown on the content.</summary>
        public object Badge
        {
            get { return GetValue(BadgeProperty); }
            set { SetValue(BadgeProperty, value); }
        }

        #endregion

        #region BadgePlacementMode

        /// <summary>Where the badge sits.</summary>
        public static readonly DependencyProperty BadgePlacementModeProperty =
            DependencyProperty.Register("BadgePlacementMode", typeof(BadgePlacementMode), typeof(BadgedEx), new FrameworkPropertyMetadata(BadgePlacementMode.TopRight));

        /// <summary>Where the badge sits.</summary>
        public BadgePlacementMode BadgePlacementMode
        {
            get { return (BadgePlacementMode)GetValue(BadgePlacementModeProperty); }
            set { SetValue(BadgePlacementModeProperty, value); }
        }

        #endregion

        #region BadgeBackground / BadgeForeground

        /// <summary>The badge's background brush.</summary>
        public static readonly DependencyProperty BadgeBackgroundProperty =
            DependencyProperty.Register("BadgeBackground", typeof(Brush), typeof(BadgedEx), new FrameworkPropertyMetadata(null));

        /// <summary>The badge's background brush.</summary>
        public Brush BadgeBackground
        {
            get { return (Brush)GetValue(BadgeBackgroundProperty); }
            set { SetValue(BadgeBackgroundProperty, value); }
        }

        /// <summary>The badge's foreground brush.</summary>
        public static readonly DependencyProperty BadgeForegroundProperty =
            DependencyProperty.Register("BadgeForeground", typeof(Brush), typeof(BadgedEx), new FrameworkPropertyMetadata(null));

        /// <summary>The badge's foreground brush.</summary>
        public Brush BadgeForeground
        {
            get { return (Brush)GetValue(BadgeForegroundProperty); }
            set { SetValue(BadgeForegroundProperty, value); }
        }

        #endregion
    }
}
