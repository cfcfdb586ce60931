// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: <mah:Flyout Position="Right">, Flyout.IsOpenProperty bound and IsOpen toggled.
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A panel that is shown while <see cref="IsOpen"/> is true. The stand-in does not slide; it is just shown or collapsed.
    /// </summary>
    public class Flyout : ContentControl
    {
        #region Constructor

        /// <summary>
        /// Makes a closed flyout.
        /// </summary>
        public Flyout()
        {
            Visibility = Visibility.Collapsed;
        }

        #endregion

        #region Position

        /// <summary>The side the flyout comes from.</summary>
        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register("Position", typeof(Position), typeof(Flyout), new PropertyMetadata(Position.Left));

        /// <summary>The side the flyout comes from.</summary>
        public Position Position
        {
            get { return (Position)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        #endregion

        #region IsOpen

        /// <summary>Whether the flyout is shown.</summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(Flyout),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpenChanged));

        /// <summary>Whether the flyout is shown.</summary>
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>Shows or collapses the flyout.</summary>
        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Flyout)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion
    }
}
