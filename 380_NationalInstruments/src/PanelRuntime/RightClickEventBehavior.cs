using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// Event Behavior that handles occuring right click events.
/// </summary>
public class RightClickEventBehavior : EventBehaviorManager
{
    /// <summary>
    /// Event code sent to the runtime for a right click.
    /// </summary>
    private const uint RightClickEvent = 3;

    /// <summary>
    /// Defines native data for the click event.
    /// </summary>
    private struct ClickEventNativeData
    {
        public int ClickCount;
        public double XPosition;
        public double YPosition;
        public double PanelXPosition;
        public double PanelYPosition;
    }

    /// <summary>
    /// Identifies the RightClickEventBehavior dependency property.
    /// </summary>
    public static readonly DependencyProperty RightClickEventBehaviorProperty =
        DependencyProperty.RegisterAttached("Behavior",
            typeof(RightClickEventBehavior), typeof(RightClickEventBehavior),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(HandleClickEventBehaviorChanged)));

    /// <summary>
    /// Whether the right mouse button went down on the target since the last click.
    /// </summary>
    private bool _gotMouseDown;

    /// <summary>
    /// The position of the last mouse right button down relative to the upper left corner of the panel.
    /// </summary>
    private Point _buttonDownPanelPosition;

    /// <summary>
    /// Sets the behavior.
    /// </summary>
    /// <param name="visual">the visual to set the behavior on.</param>
    /// <param name="behavior">the behavior value to set.</param>
    public static void SetBehavior(DependencyObject visual, RightClickEventBehavior behavior)
    {
        visual.SetValue(RightClickEventBehaviorProperty, behavior);
    }

    /// <summary>
    /// Gets the behavior.
    /// </summary>
    /// <param name="visual">the visual to get the behavior from.</param>
    /// <returns>the behavior.</returns>
    public static RightClickEventBehavior GetBehavior(DependencyObject visual)
    {
        return visual.GetValue(RightClickEventBehaviorProperty) as RightClickEventBehavior;
    }

    private static void HandleClickEventBehaviorChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        var visual = sender as DependencyObject;
        if (e.NewValue is RightClickEventBehavior behavior)
        {
            behavior.BindToTarget(visual);
        }
    }

    /// <inheritdoc />
    protected override void BindToTarget(DependencyObject target)
    {
        base.BindToTarget(target);

        (target as UIElement).PreviewMouseRightButtonDown += HandleMouseRightButtonDown;
        (target as UIElement).PreviewMouseRightButtonUp += HandleMouseRightButtonUp;
    }

    private void HandleMouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
        _gotMouseDown = true;
        _buttonDownPanelPosition = e.GetPosition(FrontPanelRuntimeOwner.GetRootPanel(Target));
    }

    private void HandleMouseRightButtonUp(object sender, MouseButtonEventArgs e)
    {
        // Uses the same 4 unit movement limit as the left click before reporting anything.
        var position = e.GetPosition(FrontPanelRuntimeOwner.GetRootPanel(Target));
        var gotMouseDown = _gotMouseDown;
        _gotMouseDown = false;
        // Only notify the runtime if this is a mouse down and mouse up.
        if (gotMouseDown && Math.Abs(position.X - _buttonDownPanelPosition.X) < 4 &&
            Math.Abs(position.Y - _buttonDownPanelPosition.Y) < 4)
        {
            // Marking the event handled stops the right button up from reaching other handlers
            // once it has been reported as a click.
            e.Handled = true;

            var nativeData = new ClickEventNativeData
            {
                ClickCount = e.ClickCount,
                XPosition = e.GetPosition(Target.AsFrameworkElement).X,
                YPosition = e.GetPosition(Target.AsFrameworkElement).Y,
                PanelXPosition = position.X,
                PanelYPosition = position.Y
            };
            AsyncHelpers.IgnoreAwait(OccurEventAsync(RightClickEvent, nativeData));
        }
    }
}
}
