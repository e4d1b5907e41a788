/*
 * Reports pointer movement over a bound WPF control as a panel event carrying the control
 * reference and the pointer position. Attaching the Behavior property goes through the base
 * manager. BindToTarget adds the move handler only on WPF targets, with handledEventsToo set, so
 * moves that child elements already handled are still reported.
 */
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    public class MouseMoveEventBehavior : EventBehaviorManager
    {
        public MouseMoveEventBehavior()
        {
        }

        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached("Behavior", typeof(MouseMoveEventBehavior), typeof(MouseMoveEventBehavior),
                new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        public static void SetBehavior(DependencyObject visual, MouseMoveEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        public static MouseMoveEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(BehaviorProperty) as MouseMoveEventBehavior;
        }

        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);

            if (IsBoundToWpf)
            {
                ((UIElement)target).AddHandler(UIElement.MouseMoveEvent, new MouseEventHandler(HandleMouseMove), true);
            }
        }

        void HandleMouseMove(object sender, MouseEventArgs e)
        {
            MouseMoveEventNativeData nativeEventData = new MouseMoveEventNativeData()
            {
                Control = (uint)ControlReference,
                Position = MouseEventBehaviorHelpers.GetMousePosition(RootPanel, e)
            };

            // Every move raises an event, since this class does no throttling. The task goes to
            // IgnoreAwait, so the handler never waits on delivery.
            AsyncHelpers.IgnoreAwait(OccurEventAsync(7u, nativeEventData));
        }
    }
}
