// Compile-only stand-in for the System.Windows.Interactivity package (not served by the registry here),
// written from its callers in TORVEZA: the attached collection <i:Interaction.Behaviors> in
// ExtSoftInstallAiRelayEditArea.xaml and ExtSoftInstallPartnerEditArea.xaml.
namespace System.Windows.Interactivity
{
    /// <summary>
    /// Gives any element a collection of behaviours.
    /// </summary>
    public static class Interaction
    {
        /// <summary>
        /// Holds an element's behaviour collection (registered under another name, so XAML goes through GetBehaviors).
        /// </summary>
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets the behaviours of an element, making its collection on first use.
        /// </summary>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            if (obj == null) throw new ArgumentNullException(nameof(obj));
            BehaviorCollection behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
                behaviors.Attach(obj);
            }
            return behaviors;
        }
    }
}
