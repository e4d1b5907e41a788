using System.Windows;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Optional Click behavior that adds Click event support to button controls.
    /// We register this behavior only on demand from the events plugin when necessary. Since we're adding Click event dynamically we don't
    /// need a seperate boolean coercion behavior, just the native version.
    /// </summary>
    public class ButtonClickEventBehavior : EventBehaviorManager
    {
        /// <summary>
        /// Attached property used by the front panel runtime builder
        /// </summary>
        public static readonly DependencyProperty ClickEventBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "Behavior",
                typeof(ButtonClickEventBehavior),
                typeof(ButtonClickEventBehavior),
                new FrameworkPropertyMetadata(null, HandleClickEventBehaviorChanged));

        /// <summary>
        /// Sets the event behavior for a Silverlight control
        /// </summary>
        /// <param name="visual">Silverlight control</param>
        /// <param name="behavior">Event behavior</param>
        public static void SetBehavior(DependencyObject visual, ButtonClickEventBehavior behavior)
        {
            visual.SetValue(ClickEventBehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets a Click behavior for a control
        /// </summary>
        public static ButtonClickEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(ClickEventBehaviorProperty) as ButtonClickEventBehavior;
        }

        /// <summary>
        /// Only a non-null new value binds; the Click handler of any previous behavior is detached first.
        /// </summary>
        static void HandleClickEventBehaviorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DependencyObject target = sender as DependencyObject;
            ButtonClickEventBehavior oldBehavior = e.OldValue as ButtonClickEventBehavior;
            ButtonBase oldButton = target as ButtonBase;
            if (oldBehavior != null && oldButton != null)
            {
                oldButton.Click -= oldBehavior.HandleClick;
            }
            ButtonClickEventBehavior behavior = e.NewValue as ButtonClickEventBehavior;
            if (behavior != null)
            {
                behavior.BindToTarget(target);
            }
        }

        /// <inheritdoc />
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);
            // Bind the click event of the button.
            ButtonBase button = target as ButtonBase;
            // The target must be a ButtonBase; for any other element the cast gives null and this
            // subscription throws.
            button.Click += HandleClick;
        }

        /// <summary>
        /// The button's real value is never read; every Click is reported as a false-to-true
        /// change, so each Click raises exactly one native event.
        /// </summary>
        private void HandleClick(object sender, RoutedEventArgs e)
        {
            // Check for value change. If our bool value toggles then we fire a ClickEvent 
            // Click when it goes from false to true
            ClickEventNativeData nativeData = new ClickEventNativeData { OldValue = false, NewValue = true };

            // Occur the event in native CPanelApplicationControl
            AsyncHelpers.IgnoreAwait(OccurEventAsync((uint)CommonEventIndex.ButtonClick, nativeData));
        }

        /// <summary>
        /// The native side reads these fields, so their order and types must stay in step with it.
        /// </summary>
        struct ClickEventNativeData
        {
            // Bool used in native code to coerce only on change.
            public bool OldValue;
            public bool NewValue;
        }
    }
}
