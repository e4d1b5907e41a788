using System;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Link's the native FrontPanelRuntime.ClosedEvent with the front panel's close global event.
    /// </summary>
    public class ClosedEventBehavior : EventBehaviorManager
    {
        /// <summary>
        /// Attached property used by the front panel runtime builder
        /// </summary>
        public static readonly DependencyProperty ClosedEventBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "Behavior",
                typeof(ClosedEventBehavior),
                typeof(ClosedEventBehavior),
                new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        /// <summary>
        /// Index into the global events array for this event's handler.
        /// </summary>
        public static readonly uint ClosedEventIndexId = 15;

        /// <summary>
        /// Sets the event behavior for a WPF control
        /// </summary>
        /// <param name="visual">native control</param>
        /// <param name="behavior">Event behavior</param>
        public static void SetBehavior(DependencyObject visual, ClosedEventBehavior behavior)
        {
            visual.SetValue(ClosedEventBehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets a PropertyChanged behavior for a control
        /// </summary>
        public static ClosedEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(ClosedEventBehaviorProperty) as ClosedEventBehavior;
        }

        /// <inheritdoc/>
        protected override uint EventSourceId
        {
            // The event source is the window model identifier of the front panel. A target that is
            // not a FrontPanelCanvas asserts and falls back to the base identifier.
            get
            {
                var frontPanel = Target.AsFrameworkElement as FrontPanelCanvas;
                if (frontPanel != null)
                {
                    return WindowConfigurationBehavior.GetBehavior(frontPanel).WindowModelIdentifier;
                }

                Log.Assert(1889792971, false, "The closed event must have an event source.");
                return base.EventSourceId;
            }
        }

        /// <inheritdoc/>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);

            // Window panels bind the close events on load.
            // For a SubpanelCloseCallback between two top level panels, we need to be able to find the outer window, so
            // this needs to use the Visual Tree. Even though the front panel window is the parent of the canvas we can't know that
            // at initialization time because the canvas isn't in the visual tree yet.
            if (target is FrameworkElement frameworkElement)
            {
                frameworkElement.Loaded += BindWindowCloseEvent;
            }
        }

        /// <summary>
        /// If no PanelExecutionWindow ancestor is found, Closed is never subscribed and this panel
        /// raises no closed event.
        /// </summary>
        private void BindWindowCloseEvent(object sender, RoutedEventArgs e)
        {
            // This event should only fire on the window, so get it and subscribe to Closed on it.
            var window = VisualTreeWalker.FindAncestorOfType<PanelExecutionWindow>((sender as UIElement));
            if (window != null)
            {
                window.Closed += HandleWindowClosed;
            }
        }

        private void HandleWindowClosed(object sender, EventArgs e)
        {
            var window = sender as Window;
            Log.Assert(1404738831, window != null, "window should not be null.");

            // Only closes the user makes are reported. A window closed from code returns here
            // without raising a native event.
            if (PanelExecutionWindow.GetWasClosedProgrammaticallyProperty(window))
            {
                return;
            }

            // The native panel is identified by the window reference, which is carried in the
            // event data alongside the event source.
            uint nativePanelIdentifier = (uint)RuntimePanel.GetWindowReference(window);
            var nativeData = new ClosedEventNativeData { Control = nativePanelIdentifier };
            AsyncHelpers.IgnoreAwait(OccurEventAsync(ClosedEventIndexId, nativeData, true));
        }

        /// <summary>
        /// The native side reads this field, so its type must stay in step with it.
        /// </summary>
        private struct ClosedEventNativeData
        {
            public uint Control;
        }
    }
}
