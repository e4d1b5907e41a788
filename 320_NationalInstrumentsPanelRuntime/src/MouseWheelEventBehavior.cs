/*
 * Reports mouse wheel turns over a bound WPF control as a panel event. Each turn builds a record
 * and raises event code 10 without awaiting. The record holds the position relative to RootPanel,
 * the wheel delta converted into increments by NativeMessagePump, a scroll direction, the held
 * buttons, the double-click and Control flags, and platform modifiers. There is no HTML path; a
 * handler is added only on WPF targets.
 */
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using PowerBytes = NationalInstruments.DataValues.DynamicCluster;

namespace NationalInstruments.PanelRuntime
{
    public class MouseWheelEventBehavior : EventBehaviorManager
    {
        public MouseWheelEventBehavior()
        {
        }

        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached("Behavior", typeof(MouseWheelEventBehavior), typeof(MouseWheelEventBehavior),
                new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        public static void SetBehavior(DependencyObject visual, MouseWheelEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        public static MouseWheelEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(BehaviorProperty) as MouseWheelEventBehavior;
        }

        /// <inheritdoc/>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);

            if (IsBoundToWpf)
            {
                ((UIElement)target).AddHandler(UIElement.MouseWheelEvent, new MouseWheelEventHandler(HandleMouseWheel), true);
            }
        }

        void HandleMouseWheel(object sender, MouseWheelEventArgs e)
        {
            MouseWheelEventNativeData nativeEventData = new MouseWheelEventNativeData()
            {
                Control = (uint)ControlReference,
                Position = MouseEventBehaviorHelpers.GetMousePosition(RootPanel, e),
                Delta = GetMouseWheelDelta(e.Delta),
                Orientation = (((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift) ? ScrollOrientation.Horizontal : ScrollOrientation.Vertical),
                ButtonModifiers = MouseEventBehaviorHelpers.GetButtonModifiers(),
                Modifiers = MouseEventBehaviorHelpers.GetModifiers(e),
                PlatformModifiers = KeyboardEventBehaviorHelpers.GetPlatformModifiers()
            };

            AsyncHelpers.IgnoreAwait(OccurEventAsync(10u, nativeEventData));
        }

        /// <summary>
        /// The delta is passed by reference, so the pump may alter this local copy; only the
        /// returned increment count is stored in the record.
        /// </summary>
        static int GetMouseWheelDelta(int delta)
        {
            return NativeMessagePump.GetMouseWheelIncrements(ref delta);
        }

        /// <summary>
        /// Each field is filled in HandleMouseWheel. The PowerBytes fields are clusters of named
        /// values built by the helpers.
        /// </summary>
        private struct MouseWheelEventNativeData
        {
            public uint Control;
            public PowerBytes Position;
            public int Delta;
            public ScrollOrientation Orientation;
            public PowerBytes ButtonModifiers;
            public PowerBytes Modifiers;
            public PowerBytes PlatformModifiers;
        }

        /// <summary>
        /// Backed by ushort, with Horizontal 0 and Vertical 1; these numbers are what the
        /// Orientation field carries.
        /// </summary>
        private enum ScrollOrientation : ushort
        {
            Horizontal = 0,
            Vertical = 1,
        }
    }
}
