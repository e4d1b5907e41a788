using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// Event Behavior that handles occuring Closed events.
/// </summary>
public class ClosedEventBehavior : EventBehaviorManager
{
    /// <summary>
    /// Event code for the window Closed event.
    /// </summary>
    private const uint CloseEvent = 15;
    private const uint ClosedEventMustHaveEventSourceAssert = 1889792971u;
    private const uint WindowClosedWasNotWindowAssert = 1404738831u;

    /// <summary>
    /// Defines native data for the closed event.
    /// </summary>
    private struct ClosedEventNativeData
    {
        public uint Control;
    }

    /// <summary>
    /// Identifies the ClosedEventBehavior dependency property.
    /// </summary>
    public static readonly DependencyProperty ClosedEventBehaviorProperty =
        DependencyProperty.RegisterAttached("Behavior",
            typeof(ClosedEventBehavior), typeof(ClosedEventBehavior),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(HandleEventBehaviorChanged)));

    /// <summary>
    /// Sets the behavior.
    /// </summary>
    /// <param name="visual">the visual to set the behavior on.</param>
    /// <param name="behavior">the behavior value to set.</param>
    public static void SetBehavior(DependencyObject visual, ClosedEventBehavior behavior)
    {
        visual.SetValue(ClosedEventBehaviorProperty, behavior);
    }

    /// <summary>
    /// Gets the behavior.
    /// </summary>
    /// <param name="visual">the visual to get the behavior from.</param>
    /// <returns>the behavior.</returns>
    public static ClosedEventBehavior GetBehavior(DependencyObject visual)
    {
        return visual.GetValue(ClosedEventBehaviorProperty) as ClosedEventBehavior;
    }

    /// <inheritdoc/>
    protected override uint EventSourceId
    {
        get
        {
            // The source must be the panel canvas; its window behavior supplies the window
            // identifier used as the source.
            if (Target.AsFrameworkElement is FrontPanelCanvas panelCanvas)
            {
                // Throws if no WindowConfigurationBehavior is attached to the canvas, since
                // GetBehavior then returns null.
                return WindowConfigurationBehavior.GetBehavior(panelCanvas).WindowModelIdentifier;
            }
            Log.Assert(ClosedEventMustHaveEventSourceAssert, false,
                "The closed event must have an event source.");
            return base.EventSourceId;
        }
    }

    /// <inheritdoc/>
    protected override void BindToTarget(DependencyObject target)
    {
        base.BindToTarget(target);

        if (target is FrameworkElement element)
        {
            // The window does not exist until the element is loaded, so hooking Closed is deferred
            // to Loaded; each Loaded adds one more handler.
            element.Loaded += BindWindowCloseEvent;
        }
    }

    // FrontPanelControl lives in a FrontPanelCanvas , which is loaded within the panel execution window.
    // We need to wait for the window to be loaded before binding to its Close event.
    private void BindWindowCloseEvent(object sender, RoutedEventArgs e)
    {
        var window = VisualTreeWalker.FindAncestorOfType<PanelExecutionWindow>(sender as UIElement);
        if (window != null)
        {
            window.Closed += HandleWindowClosed;
        }
    }

    // If the panel window is closed, but the panel is in execution and the window was not closed
    // by internal programmatic means, generate a Closed event.
    private void HandleWindowClosed(object sender, EventArgs e)
    {
        var window = sender as Window;
        Log.Assert(WindowClosedWasNotWindowAssert, window != null, "window should not be null.");

        // Closes done by the program raise no event; only closes the user starts are reported.
        var wasClosedProgrammatically = PanelExecutionWindow.GetWasClosedProgrammaticallyProperty(window);
        if (wasClosedProgrammatically)
        {
            return;
        }

        // The control here is actually the window refnum
        var control = (uint)RuntimePanel.GetWindowReference(window);
        var nativeData = new ClosedEventNativeData
        {
            Control = control
        };
        // The extra true argument is passed only for this close event; the call is not awaited.
        AsyncHelpers.IgnoreAwait(OccurEventAsync(CloseEvent, nativeData, true));
    }
}
}
