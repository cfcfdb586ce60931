// Compile-only stand-in for the System.Windows.Interactivity package (not served by the registry here),
// written from its callers in TORVEZA: the collection behind <i:Interaction.Behaviors> that holds the view behaviours.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// The behaviours of one element; a behaviour added is attached to the element, one removed is detached.
    /// </summary>
    public sealed class BehaviorCollection : FreezableCollection<Behavior>
    {
        #region Fields

        /// <summary>The element that owns the collection.</summary>
        private DependencyObject _associatedObject;

        /// <summary>The behaviours attached at present.</summary>
        private readonly List<Behavior> _attached = new List<Behavior>();

        #endregion

        #region Constructor

        /// <summary>
        /// Makes an empty collection.
        /// </summary>
        internal BehaviorCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        #endregion

        #region Attach

        /// <summary>
        /// Attaches the collection, and so its behaviours, to the element that owns it.
        /// </summary>
        internal void Attach(DependencyObject element)
        {
            _associatedObject = element;
            Synchronize();
        }

        /// <summary>Keeps the behaviours attached as the collection changes.</summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Synchronize();
        }

        /// <summary>
        /// Detaches the behaviours no longer in the collection and attaches the new ones.
        /// </summary>
        private void Synchronize()
        {
            foreach (Behavior behavior in _attached.ToArray())
            {
                if (!Contains(behavior))
                {
                    behavior.Detach();
                    _attached.Remove(behavior);
                }
            }
            if (_associatedObject == null) return;
            foreach (Behavior behavior in this)
            {
                if (!_attached.Contains(behavior))
                {
                    behavior.Attach(_associatedObject);
                    _attached.Add(behavior);
                }
            }
        }

        #endregion

        #region Freezable

        /// <summary>
        /// Makes a new empty collection (used when the Freezable is cloned).
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BehaviorCollection();
        }

        #endregion
    }
}
