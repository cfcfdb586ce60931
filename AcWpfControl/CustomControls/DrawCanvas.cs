using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Drawing surface: a canvas whose children without a position fill it (so an image inside
    /// is scaled to the surface), while positioned children keep their Canvas coordinates.
    /// </summary>
    public class DrawCanvas : Canvas
    {
        #region Layout

        /// <inheritdoc/>
        protected override Size MeasureOverride(Size constraint)
        {
            base.MeasureOverride(constraint);
            var desired = new Size();
            foreach (UIElement child in this.InternalChildren)
            {
                if (child == null || IsPositioned(child))
                {
                    continue;
                }
                child.Measure(constraint);
                desired.Width = System.Math.Max(desired.Width, child.DesiredSize.Width);
                desired.Height = System.Math.Max(desired.Height, child.DesiredSize.Height);
            }
            return desired;
        }

        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            base.ArrangeOverride(arrangeSize);
            foreach (UIElement child in this.InternalChildren)
            {
                if (child != null && !IsPositioned(child))
                {
                    child.Arrange(new Rect(arrangeSize));
                }
            }
            return arrangeSize;
        }

        /// <summary>True when the child has a Left or Top coordinate.</summary>
        private static bool IsPositioned(UIElement child)
        {
            return !double.IsNaN(GetLeft(child)) || !double.IsNaN(GetTop(child));
        }

        #endregion
    }
}
