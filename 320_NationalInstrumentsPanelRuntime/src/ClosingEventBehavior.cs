/*
 * Turns a user's attempt to close the panel window into a filter Closing event, and lets that
 * event's result cancel the close. Binding to a target only subscribes to Loaded. When Loaded
 * fires, the enclosing PanelExecutionWindow is found and its Closing event is hooked. On Closing,
 * the window reference is packed into native event data and sent as a filter event, with an
 * in-process flag set around the send. A pending close is then scheduled, and the returned cluster
 * decides whether the close is cancelled.
 */
using System;
using System.Windows;
using Path = System.IO.Path;
using static System.FormattableString;
using Windows = System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using System.ComponentModel.Composition;

namespace NationalInstruments.PanelRuntime
{
    public class ClosingEventBehavior : EventBehaviorManager
    {
        /// <summary>
        /// The event index id of the Closing event.
        /// </summary>
        public static readonly uint ClosingEventIndexId = 16;
        /// <summary>
        /// Event data sent with the filter event; the returned cluster's element 1, read as the
        /// cancel flag, sits in the position of the second field, IsDiscard.
        /// </summary>
        private struct ClosingEventNativeData
        {
            public uint Control;
            public bool IsDiscard;
        }

        #region Attached Properties

        /// <summary>
        /// Dependency property for the <see cref="ClosedEventBehavior"/>.
        /// </summary>
        public static readonly DependencyProperty ClosedEventBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "Behavior",
                typeof(ClosingEventBehavior),
                typeof(ClosingEventBehavior),
                new FrameworkPropertyMetadata(null, EventBehaviorManager.HandleEventBehaviorChanged));

        /// <summary>
        /// Sets the behavior for the specified <see cref="DependencyObject"/>.
        /// </summary>
        public static void SetBehavior(DependencyObject visual, ClosingEventBehavior behavior)
            => visual.SetValue(ClosedEventBehaviorProperty, behavior);

        /// <summary>
        /// Gets the behavior for the specified <see cref="DependencyObject"/>.
        /// </summary>
        public static ClosingEventBehavior GetBehavior(DependencyObject visual)
            => visual.GetValue(ClosedEventBehaviorProperty) as ClosingEventBehavior;
        #endregion

        /// <summary>
        /// Gets the event source identifier for the Closing event.
        /// </summary>
        protected override uint EventSourceId
        {
            get {
                // Only a FrontPanelCanvas target yields a source id, the window model identifier
                // from its WindowConfigurationBehavior; any other target asserts and falls back to
                // the base id.
                if (Target.AsFrameworkElement is FrontPanelCanvas fpc)
                {
                    return WindowConfigurationBehavior.GetBehavior(fpc).WindowModelIdentifier;
                }
                Log.Assert(3613403490u, false, "The closing event must have an event source.");
                return base.EventSourceId;
            }
        }

        /// <summary>
        /// Binds to the target FrameworkElement.
        /// </summary>
        /// <param name="target">The target FrameworkElement.</param>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);

            //window binding deferred to Loaded due to deferred creation of window.
            if (target is FrameworkElement fe)
            {
                fe.Loaded += BindWindowClosingEvent;
            }
        }

        private void BindWindowClosingEvent(object sender, RoutedEventArgs e)
        {
            // Walks up from the loaded element to the nearest PanelExecutionWindow; if there is
            // none, no Closing handler is attached.
            var window = (sender as UIElement).FindAncestorOfType<PanelExecutionWindow>();
            if (window != null)
            {
                window.Closing += HandleWindowClosing;
            }
        }

        private void HandleWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var window = sender as PanelExecutionWindow;
            Log.Assert(4045404102u, window != null, "window should not be null.");
            // Programmatic closes and closes that arrive while a Closing event is already being
            // handled return early, so the filter event is raised only for user closes and never
            // re-entered.
            if (PanelExecutionWindow.GetWasClosedProgrammaticallyProperty(window) || PanelExecutionWindow.GetWindowIsInProcessOfClosingProperty(window))
            {
                return;
            }
            // The window reference is narrowed to a uint to fit the Control field.
            UInt32 control = (UInt32)RuntimePanel.GetWindowReference(window);
            var eventData = new ClosingEventNativeData
            {
                Control = control,
                IsDiscard = false,
            };
            // The flag is held true only while SendFilterEvent runs, so a Closing raised during
            // the event hits the early return above.
            PanelExecutionWindow.SetWindowIsInProcessOfClosingProperty(window, true);
            var eventDataCluster = SendFilterEvent(ClosingEventIndexId, eventData) as ICluster;
            PanelExecutionWindow.SetWindowIsInProcessOfClosingProperty(window, false);
            if (window.NeedsToClose)
            {
                // A close requested while the event ran is queued on the dispatcher, so it runs
                // after this handler returns instead of re-entering Close.
                window.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(window.Close)).IgnoreAwait();
            }

            //cancel event if cancel flag is true
            e.Cancel = eventDataCluster != null && (bool)eventDataCluster[1];
        }
    }
}
