// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: <mah:ProgressRing IsActive="True"/> (ProgressDevListWindowView.xaml).
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A busy indicator. The stand-in has no template, so it draws nothing.
    /// </summary>
    public class ProgressRing : Control
    {
        #region IsActive

        /// <summary>Whether the ring turns.</summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(ProgressRing), new PropertyMetadata(true));

        /// <summary>Whether the ring turns.</summary>
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        #endregion
    }
}
