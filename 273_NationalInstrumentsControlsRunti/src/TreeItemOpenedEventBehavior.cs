namespace NationalInstruments.Controls.Runtime
{
    using System.Json;
    using System.Windows;
    using NationalInstruments.Controls.Runtime;
    using NationalInstruments.Core;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// EventBehaviorManager class for the TreeItemOpened event behavior.  This class is used to manage raising events
    /// emitted out of a native DesktopRTE panel model on a TreeItemOpened event occurance.
    /// </summary>
    public class TreeItemOpenedEventBehavior : TreeItemFoldingChangedEventBehavior
    {
        /// <summary>
        /// EventIndexId to use in reference to OccurEventAsync in RuntimeHelpers.
        /// </summary>
        protected override uint EventIndexId => (uint)TreeItemOpenedIndexId;

        /// <summary>
        /// The TreeItemOpened eventId.
        /// </summary>
        public static readonly uint TreeItemOpenedIndexId = 101;

        /// <summary>
        /// Backing dependency property.
        /// </summary>
        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached(
                "Behavior",
                typeof(TreeItemOpenedEventBehavior),
                typeof(TreeItemOpenedEventBehavior),
                new FrameworkPropertyMetadata(null, EventBehaviorManager.HandleEventBehaviorChanged));

        /// <summary>
        /// Sets the value of the Behavior attached property on the given object.
        /// </summary>
        /// <param name="visual">Visual to set the Behavior attached property on.</param>
        /// <param name="behavior">Behavior value to set.</param>
        public static void SetBehavior(DependencyObject visual, TreeItemOpenedEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets the value of the Behavior attached property on the given object.
        /// </summary>
        /// <param name="visual">Visual to retrieve the Behavior attached property from.</param>
        /// <returns>Behavior value retrieved.</returns>
        public static TreeItemOpenedEventBehavior GetBehavior(DependencyObject visual)
        {
            // Returns null when the property holds nothing or holds a value of another type.
            return visual.GetValue(BehaviorProperty) as TreeItemOpenedEventBehavior;
        }

        /// <summary>
        /// A helper method for getting the HTML event from JavaScript that is also bound to this class.
        /// </summary>
        protected override string HtmlEventName => "itemOpened";

        /// <summary>
        /// Binds to the provided event source.
        /// </summary>
        /// <param name="target">Event source to bind to.</param>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);

            // Since RegisterAttached doesn't have an easy way to perform the binding initially,
            // update after the first time if the target is an String_Tree
            if (target is TreeControl treeControl)
            {
                // Only TreeControl targets get the desktop ItemOpened handler; the same handler
                // serves both open and close.
                treeControl.ItemOpened += OnFoldingChanged;
            }
        }
    }
}
