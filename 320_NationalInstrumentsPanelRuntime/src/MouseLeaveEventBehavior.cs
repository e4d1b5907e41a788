/*
 * Raises a panel event when the pointer leaves a bound control. Setting the attached Behavior
 * property on a visual goes through the base manager's change callback. When BindToTarget runs on
 * a WPF target, it subscribes the leave handler, which sends only the control reference under
 * event code 9.
 */
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    public sealed class MouseLeaveEventBehavior : EventBehaviorManager
    {
        public MouseLeaveEventBehavior()
        {
        }

        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached("Behavior", typeof(MouseLeaveEventBehavior), typeof(MouseLeaveEventBehavior),
                new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        public static void SetBehavior(DependencyObject visual, MouseLeaveEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        public static MouseLeaveEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(BehaviorProperty) as MouseLeaveEventBehavior;
        }

        /// <inheritdoc/>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);

            // The handler is added only on WPF targets. Passing true for handledEventsToo means it
            // still runs when a child element has already marked the event handled.
            if (IsBoundToWpf)
            {
                ((UIElement)target).AddHandler(UIElement.MouseLeaveEvent, new MouseEventHandler(HandleMouseLeave), true);
            }
        }

        void HandleMouseLeave(object sender, MouseEventArgs e)
        {
            MouseLeaveEventNativeData nativeEventData = new MouseLeaveEventNativeData()
            {
                Control = (uint)ControlReference,
            };

            // The returned task is handed to IgnoreAwait instead of being awaited, so the WPF
            // handler returns right away.
            AsyncHelpers.IgnoreAwait(OccurEventAsync(9u, nativeEventData));
        }

        /// <summary>
        /// Only the control reference is sent; a leave event carries no position, button or
        /// modifier fields.
        /// </summary>
        private struct MouseLeaveEventNativeData
        {
            public uint Control;
        }
    }
}
