// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here),
// written from its callers in TORVEZA: HintAssist.HintProperty (bound on many inputs), SetHint, SetFloatingScale
// (settinginputctrl.xaml.cs) and the attached HintAssist.Hint in XAML (ExtSoftInstallView.xaml).
using System.Windows;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Attached properties that give an input a hint text. The stand-in only keeps the values; it draws no hint.
    /// </summary>
    public static class HintAssist
    {
        #region Hint

        /// <summary>The hint shown in or above an input.</summary>
        public static readonly DependencyProperty HintProperty =
            DependencyProperty.RegisterAttached("Hint", typeof(object), typeof(HintAssist), new FrameworkPropertyMetadata(null));

        /// <summary>Sets the hint of an input.</summary>
        public static void SetHint(DependencyObject element, object value)
        {
            element.SetValue(HintProperty, value);
        }

        /// <summary>Gets the hint of an input.</summary>
        public static object GetHint(DependencyObject element)
        {
            return element.GetValue(HintProperty);
        }

        #endregion

        #region FloatingScale

        /// <summary>The scale of the hint once it floats above the input.</summary>
        public static readonly DependencyProperty FloatingScaleProperty =
            DependencyProperty.RegisterAttached("FloatingScale", typeof(double), typeof(HintAssist), new FrameworkPropertyMetadata(0.74));

        /// <summary>Sets the scale of the floating hint.</summary>
        public static void SetFloatingScale(DependencyObject element, double value)
        {
            element.SetValue(FloatingScaleProperty, value);
        }

        /// <summary>Gets the scale of the floating hint.</summary>
        public static double GetFloatingScale(DependencyObject element)
        {
            return (double)element.GetValue(FloatingScaleProperty);
        }

        #endregion
    }
}
