using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Represents an behavior which handles a menu item's user selection event.
    /// </summary>
    public class UserMenuSelectionEventBehavior : EventBehaviorManager
    {
        /// <summary>
        /// Backing dependency property.
        /// </summary>
        public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached(
           "Behavior", typeof(UserMenuSelectionEventBehavior), typeof(UserMenuSelectionEventBehavior),
           new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        /// <summary>
        /// Sets an event behavior onto a dependency object.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <param name="behavior">The behavior.</param>
        public static void SetBehavior(DependencyObject visual, UserMenuSelectionEventBehavior behavior) => visual.SetValue(BehaviorProperty, behavior);

        /// <summary>
        /// Gets an event behavior from a dependency object.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns></returns>
        public static UserMenuSelectionEventBehavior GetBehavior(DependencyObject visual) => visual.GetValue(BehaviorProperty) as UserMenuSelectionEventBehavior;

        /// <summary>
        /// Returns the event id that was defined at design-time for this event source.
        /// For the menu item, the event source is this menu item.
        /// </summary>
        protected override uint EventSourceId
        {
            get
            {
                // The event id comes from the runtime menu item. Any other target asserts and
                // falls back to the base id.
                var item = Target.AsFrameworkElement as RuntimeMenuItem;
                if (item != null)
                {
                    return item.EventRuntimeIdentifier;
                }
                else
                {
                    Log.Assert(2662919360u, false, "The menu item must have an event source.");
                    return base.EventSourceId;
                }
            }
        }

        /// <summary>
        /// Subscribes to the events that should fire this behavior.
        /// </summary>
        /// <param name="target">The target.</param>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);
            var item = target as MenuItem;
            // Only leaf items get a command; items with children open submenus and raise no
            // selection event.
            if (item != null && item.Items.Count == 0)
            {
                item.Command = new RelayCommand(sender =>
                {
                    ExecuteCommand(item);
                });
            }
        }

        /// <summary>
        /// Executes the command on user menu item click.
        /// </summary>
        /// <param name="sender">The command sender.</param>
        private void ExecuteCommand(object sender)
        {
            var menuItem = sender as RuntimeMenuItem;

            // The assert does not stop execution, so a non-RuntimeMenuItem sender leads to a null
            // dereference at the IsEnabled check.
            Log.Assert(3868909455u, menuItem != null, "menuItem should not be null.");

            // safety net; WPF seems to be allowing disabled MenuItem to fire Click events
            if (!menuItem.IsEnabled)
            {
                return;
            }

            var windowRuntimeMenu = LogicalTreeWalker.FindAncestorOfType<WindowRuntimeMenu>(menuItem);
            // Selections are dropped while the owning menu is flagged to ignore them.
            if (MenuPreviewActivationEventBehavior.GetIgnoreSelectionBehavior(windowRuntimeMenu))
                return;

            // The event reports the whole menu's control reference; the item is identified by its
            // tag and path.
            var controlReference = (uint)RuntimePanel.GetControlReferenceForControl(windowRuntimeMenu);

            var userMenuSelectionEventData = new UserMenuSelectionEventNativeData
            {
                Control = controlReference,
                ItemTag = menuItem?.ItemTag ?? string.Empty,
                ItemPath = menuItem?.ItemPath ?? string.Empty,
            };
            // The event is raised without awaiting, so the click handler returns right away. Id 1
            // marks a menu selection.
            this.OccurEventAsync(1u, userMenuSelectionEventData).IgnoreAwait();
        }

        /// <summary>
        /// The field order and types make up the payload passed with the event, so changes here
        /// change what handlers receive.
        /// </summary>
        private struct UserMenuSelectionEventNativeData
        {
            public uint Control;
            public string ItemTag;
            public string ItemPath;
        }
    }
}
