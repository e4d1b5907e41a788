/*
 * Raises a panel mouse-up event from two sources: a WPF MouseUp on the bound element, or an HTML
 * mouseup passed as JSON to ControlEventOccurred. Both paths fill the same native record from the
 * matching helper overloads and raise event code 6 without awaiting. The record holds the control
 * reference, position, button code, double-click and Control flags, and platform modifiers.
 * HtmlEventName supplies the browser event name to the base manager.
 */
using System.Windows;
using System.Windows.Input;
using System.Json;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    public class MouseUpEventBehavior : EventBehaviorManager
    {
        public MouseUpEventBehavior()
        {
        }

        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached("Behavior", typeof(MouseUpEventBehavior), typeof(MouseUpEventBehavior),
                new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        public static void SetBehavior(DependencyObject visual, MouseUpEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        public static MouseUpEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(BehaviorProperty) as MouseUpEventBehavior;
        }

        /// <inheritdoc/>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);

            // The WPF handler is added only on WPF targets. handledEventsToo is set, so a release
            // that a child element marked handled is still reported.
            if (IsBoundToWpf)
            {
                ((UIElement)target).AddHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(HandleMouseUp), true);
            }
        }

        protected override string HtmlEventName
        {
            get { return "mouseup"; }
        }

        void HandleMouseUp(object sender, MouseButtonEventArgs e)
        {
            MouseUpEventNativeData nativeEventData = new MouseUpEventNativeData()
            {
                Control = (uint)ControlReference,
                Position = MouseEventBehaviorHelpers.GetMousePosition(RootPanel, e),
                Button = MouseEventBehaviorHelpers.GetMouseButton(e),
                Modifiers = MouseEventBehaviorHelpers.GetModifiers(e),
                PlatformModifiers = KeyboardEventBehaviorHelpers.GetPlatformModifiers()
            };

            AsyncHelpers.IgnoreAwait(OccurEventAsync(6u, nativeEventData));
        }

        public override void ControlEventOccurred(JsonObject htmlEventData)
        {
            MouseUpEventNativeData nativeEventData = new MouseUpEventNativeData()
            {
                Control = (uint)ControlReference,
                Position = MouseEventBehaviorHelpers.GetMousePosition(htmlEventData),
                Button = MouseEventBehaviorHelpers.GetMouseButton(htmlEventData),
                Modifiers = MouseEventBehaviorHelpers.GetModifiers(htmlEventData),
                PlatformModifiers = KeyboardEventBehaviorHelpers.GetPlatformModifiers()
            };

            AsyncHelpers.IgnoreAwait(OccurEventAsync(6u, nativeEventData));
        }
    }
}
