using System.Windows;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Attached property that lets a view model move keyboard focus: when IsFocused becomes true
    /// the element gets the focus. Focus changes made by the user are not written back.
    /// </summary>
    public static class FocusExtension
    {
        #region IsFocused

        /// <summary>True moves the keyboard focus to the element.</summary>
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached("IsFocused", typeof(bool), typeof(FocusExtension),
                new UIPropertyMetadata(false, OnIsFocusedChanged));

        /// <summary>Gets IsFocused of the element.</summary>
        public static bool GetIsFocused(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFocusedProperty);
        }

        /// <summary>Sets IsFocused of the element.</summary>
        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }

        private static void OnIsFocusedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = d as UIElement;
            if (element == null || !(bool)e.NewValue)
            {
                return;
            }

            if (element.IsVisible)
            {
                element.Focus();
                return;
            }

            // Not shown yet (binding set while the view is built): focus once it becomes visible.
            DependencyPropertyChangedEventHandler handler = null;
            handler = (s, args) =>
            {
                if ((bool)args.NewValue)
                {
                    element.IsVisibleChanged -= handler;
                    if (GetIsFocused(element))
                    {
                        element.Focus();
                    }
                }
            };
            element.IsVisibleChanged += handler;
        }

        #endregion
    }
}
