using System.Globalization;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataValues;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Provides the behavior that occurs a user menu selection event.
    /// </summary>
    public class UserMenuSelectionEventBehavior : EventBehaviorManager
    {
        #region Constants

        #pragma warning disable 1591
        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached("Behavior", typeof(UserMenuSelectionEventBehavior), typeof(UserMenuSelectionEventBehavior), new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));
        #pragma warning restore 1591
        #endregion

        #region Methods

        /// <summary>
        /// Sets the user menu selection event behavior.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <param name="behavior">The behavior.</param>
        public static void SetBehavior(DependencyObject visual, UserMenuSelectionEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets the user menu selection event behavior.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>Returns the behavior.</returns>
        public static UserMenuSelectionEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(BehaviorProperty) as UserMenuSelectionEventBehavior;
        }

        /// <summary>
        /// Override point for attaching to the target to listen to events.
        /// </summary>
        /// <param name="target">The target.</param>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);

            var menuItem = target as MenuItem;
            // Only leaf items get a command; items with children just open their submenu.
            if (menuItem != null && menuItem.Items.Count == 0)
            {
                // CanExecute stays true so that it does not feed back into IsEnabled; ExecuteCommand
                // skips disabled items.
                menuItem.Command = new RelayCommand(item => ExecuteCommand(menuItem), item => true);
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="sender">The sender</param>
        private void ExecuteCommand(object sender)
        {
            var menuItem = sender as RuntimeMenuItem;
            Log.Assert(3868909455, menuItem != null, "menuItem should not be null.");
            if (menuItem != null && !menuItem.IsEnabled)
            {
                return;
            }
            var rootMenu = LogicalTreeWalker.FindAncestorOfType<WindowRuntimeMenu>(menuItem);
            // Selections are skipped while the engine has claimed the menu through the preview
            // activation.
            if (MenuPreviewActivationEventBehavior.GetIgnoreSelectionBehavior(rootMenu))
            {
                return;
            }
            var controlReference = (uint)RuntimePanel.GetControlReferenceForControl(rootMenu);
            var nativeData = new UserMenuSelectionEventNativeData
            {
                Control = controlReference,
                ItemTag = menuItem == null ? string.Empty : menuItem.ItemTag,
                ItemPath = menuItem == null ? string.Empty : menuItem.ItemPath,
            };
            // The event is fired without awaiting so the WPF command returns at once.
            AsyncHelpers.IgnoreAwait(OccurEventAsync((uint)CommonEventIndex.Click, nativeData));
        }

        /// <summary>
        /// Gets the event source id.
        /// </summary>
        protected override uint EventSourceId
        {
            // Each menu item reports its own event source id, parsed with invariant culture; a
            // non-numeric id throws FormatException.
            get
            {
                var item = Target.AsFrameworkElement as RuntimeMenuItem;
                if (item != null)
                {
                    return uint.Parse(item.EventSourceModelIdentifier, CultureInfo.InvariantCulture);
                }
                Log.Assert(2662919360, false, "The menu item must have an event source.");
                // Without a runtime menu item, the base id is used after the assertion.
                return base.EventSourceId;
            }
        }
        #endregion

        /// <summary>
        /// Stores the menu item user selection event native data
        /// </summary>
        private struct UserMenuSelectionEventNativeData
        {
            /// <summary>
            /// Stores the control.
            /// </summary>
            public uint Control;

            /// <summary>
            /// Stores the item tag.
            /// </summary>
            public string ItemTag;

            /// <summary>
            /// Stores the item path.
            /// </summary>
            public string ItemPath;
        }
    }
}
