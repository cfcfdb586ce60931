// Compile-only stand-in for the System.Windows.Interactivity package (not served by the registry here),
// written from its callers in TORVEZA: the element type of Interaction.Behaviors, base of Behavior<T>.
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// Behaviour added to an element through <see cref="Interaction"/>.Behaviors.
    /// A Freezable, so that bindings in XAML (ElementName, DataContext) reach it from its element.
    /// </summary>
    public abstract class Behavior : Animatable
    {
        #region Fields

        /// <summary>The type of element this behaviour can be attached to.</summary>
        private readonly Type _associatedType;

        /// <summary>The element this behaviour is attached to.</summary>
        private DependencyObject _associatedObject;

        #endregion

        #region Constructor

        /// <summary>
        /// Makes a behaviour for elements of the given type.
        /// </summary>
        internal Behavior(Type associatedType)
        {
            _associatedType = associatedType;
        }

        #endregion

        #region Attach / Detach

        /// <summary>The element this behaviour is attached to, or null.</summary>
        internal DependencyObject AssociatedObjectCore
        {
            get { return _associatedObject; }
        }

        /// <summary>
        /// Attaches the behaviour to an element; a behaviour belongs to one element at a time.
        /// </summary>
        internal void Attach(DependencyObject element)
        {
            if (ReferenceEquals(element, _associatedObject)) return;
            if (_associatedObject != null)
                throw new InvalidOperationException("The behavior is already attached to an element.");
            if (element != null && !_associatedType.IsInstanceOfType(element))
                throw new InvalidOperationException(
                    string.Format("{0} can only be attached to a {1}.", GetType().Name, _associatedType.Name));
            _associatedObject = element;
        }

        /// <summary>
        /// Detaches the behaviour from its element.
        /// </summary>
        internal void Detach()
        {
            _associatedObject = null;
        }

        #endregion

        #region Freezable

        /// <summary>
        /// Makes a new behaviour of the same type (used when the Freezable is cloned).
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }

        #endregion
    }
}
