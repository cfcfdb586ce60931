// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here),
// written from its callers in TORVEZA: <materialDesign:PackIcon Kind="..."/> and PackIcon.WidthProperty/HeightProperty (inherited).
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// An icon chosen by <see cref="Kind"/>. The stand-in has no icon shapes, so it draws nothing.
    /// </summary>
    public class PackIcon : Control
    {
        #region Kind

        /// <summary>Which icon is shown.</summary>
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register("Kind", typeof(PackIconKind), typeof(PackIcon), new PropertyMetadata(default(PackIconKind)));

        /// <summary>Which icon is shown.</summary>
        public PackIconKind Kind
        {
            get { return (PackIconKind)GetValue(KindProperty); }
            set { SetValue(KindProperty, value); }
        }

        #endregion
    }
}
