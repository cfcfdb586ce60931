// Compile-only stand-in for the System.Windows.Interactivity package (not served by the registry here),
// written from its callers in TORVEZA: Behavior<ScrollViewer> and Behavior<StepButtonBar>, which read AssociatedObject.
namespace System.Windows.Interactivity
{
    /// <summary>
    /// Behaviour for elements of type <typeparamref name="T"/>.
    /// </summary>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        /// <summary>
        /// Makes a behaviour for elements of type <typeparamref name="T"/>.
        /// </summary>
        protected Behavior() : base(typeof(T))
        {
        }

        /// <summary>The element this behaviour is attached to, or null.</summary>
        protected T AssociatedObject
        {
            get { return (T)AssociatedObjectCore; }
        }
    }
}
