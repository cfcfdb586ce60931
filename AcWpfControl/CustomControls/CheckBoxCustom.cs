using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Check box whose label is given by DispText.
    /// </summary>
    public class CheckBoxCustom : CheckBox
    {
        #region Dependency properties

        /// <summary>Label of the check box.</summary>
        public static readonly DependencyProperty DispTextProperty =
            DependencyProperty.Register(nameof(DispText), typeof(string), typeof(CheckBoxCustom),
                new PropertyMetadata(null, OnDispTextChanged));

        /// <summary>Label of the check box.</summary>
        public string DispText
        {
            get { return (string)GetValue(DispTextProperty); }
            set { SetValue(DispTextProperty, value); }
        }

        private static void OnDispTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CheckBoxCustom)d).Content = e.NewValue;
        }

        #endregion
    }
}
