using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// Event Behavior that handles Closing filter events.
/// </summary>
public class ClosingEventBehavior : EventBehaviorManager
{
    /// <summary>
    /// Event code for the cancellable Closing filter event.
    /// </summary>
    private const uint CloseFilterEvent = 16;
    private const uint ClosingEventMustHaveEventSourceAssert = 3613403490u;
    private const uint ClosingWindowWasNotAWindowAssert = 4045404102u;

    /// <summary>
    /// Defines native data for the closing event.
    /// </summary>
    private struct ClosingEventNativeData
    {
        public uint Control;
        public bool IsDiscard;
    }

    /// <summary>
    /// Identifies the ClosingEventBehavior dependency property.
    /// </summary>
    public static readonly DependencyProperty ClosedEventBehaviorProperty =
        DependencyProperty.RegisterAttached("Behavior",
            typeof(ClosingEventBehavior), typeof(ClosingEventBehavior),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(HandleEventBehaviorChanged)));

    /// <summary>
    /// Sets the behavior.
    /// </summary>
    /// <param name="visual">the visual to set the behavior on.</param>
    /// <param name="behavior">the behavior value to set.</param>
    public static void SetBehavior(DependencyObject visual, ClosingEventBehavior behavior)
    {
        visual.SetValue(ClosedEventBehaviorProperty, behavior);
    }

    /// <summary>
    /// Gets the behavior.
    /// </summary>
    /// <param name="visual">the visual to get the behavior from.</param>
    /// <returns>the behavior.</returns>
    public static ClosingEventBehavior GetBehavior(DependencyObject visual)
    {
        return visual.GetValue(ClosedEventBehaviorProperty) as ClosingEventBehavior;
    }

    /// <inheritdoc />
    protected override uint EventSourceId
    {
        get
        {
            if (Target.AsFrameworkElement is FrontPanelCanvas panelCanvas)
            {
                // The canvas must carry a WindowConfigurationBehavior; otherwise this throws on a
                // null behavior.
                return WindowConfigurationBehavior.GetBehavior(panelCanvas).WindowModelIdentifier;
            }
            Log.Assert(ClosingEventMustHaveEventSourceAssert, false,
                "The closing event must have an event source.");
            return base.EventSourceId;
        }
    }

    /// <inheritdoc />
    protected override void BindToTarget(DependencyObject target)
    {
        base.BindToTarget(target);

        if (target is FrameworkElement element)
        {
            // Hooking is deferred until Loaded because the window ancestor only exists then.
            element.Loaded += BindWindowClosingEvent;
        }
    }

    // FrontPanelControl lives in a FrontPanelCanvas , which is loaded within the panel execution window.
    // We need to wait for the window to be loaded before binding to its Closing event.
    private void BindWindowClosingEvent(object sender, RoutedEventArgs e)
    {
        var window = VisualTreeWalker.FindAncestorOfType<PanelExecutionWindow>(sender as UIElement);
        if (window != null)
        {
            window.Closing += HandleWindowClosing;
        }
    }

    // This event behavior generates a Panel Window event that can be cancelled.
    private void HandleWindowClosing(object sender, CancelEventArgs e)
    {
        var window = sender as PanelExecutionWindow;
        Log.Assert(ClosingWindowWasNotAWindowAssert, window != null, "window should not be null.");

        var wasClosedProgrammatically = PanelExecutionWindow.GetWasClosedProgrammaticallyProperty(window);
        var windowIsInProcessOfClosing = PanelExecutionWindow.GetWindowIsInProcessOfClosingProperty(window);
        // The in-process flag stops the re-entrant Closing raised while the filter event runs, or
        // by the deferred Close below.
        if (wasClosedProgrammatically || windowIsInProcessOfClosing)
        {
            // The window is being closed as a result of the "Abort" method for a closing Event.
            return;
        }

        // If we're running a window in a window, the window is the target, and the control refnum is the window refnum.
        var control = (uint)RuntimePanel.GetWindowReference(window);

        var nativeData = new ClosingEventNativeData
        {
            Control = control,
            IsDiscard = false
        };

        // If the window was closed from a button on the window chrome, the target of the event structure is the
        //  panel window, and the control refnum is the panel window refnum.
        // If the window was closed from LabVIEW code by the user calling Abort or programmatically through code,
        //  the target of the event structure is the diagram window, and the control refnum is the panel window
        //  refnum.
        PanelExecutionWindow.SetWindowIsInProcessOfClosingProperty(window, true);
        // Sent synchronously, so the result is available to decide cancellation before returning.
        var dataCluster = SendFilterEvent(CloseFilterEvent, nativeData);
        PanelExecutionWindow.SetWindowIsInProcessOfClosingProperty(window, false);

        // If the window is requested to be closed and no one has cancelled it
        if (window.NeedsToClose)
        {
            // The close is queued rather than called now, because Close cannot be re-entered from
            // inside a Closing handler.
            window.Dispatcher.BeginInvoke(
                DispatcherPriority.Normal,
                new Action(window.Close));
        }

        // Element 1 of the returned cluster is the discard flag; a null result never cancels the
        // close.
        e.Cancel = dataCluster != null && (bool)dataCluster[1];
    }
}
}
