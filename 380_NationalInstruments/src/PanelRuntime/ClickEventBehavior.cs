using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// Event Behavior that handles occuring Click events.
/// </summary>
public class ClickEventBehavior : EventBehaviorManager
{
    /// <summary>
    /// Event code sent to the runtime for a left click.
    /// </summary>
    private const uint ClickEvent = 1;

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
    /// Identifies the ClickEventBehavior dependency property.
    /// </summary>
    public static readonly DependencyProperty ClickEventBehaviorProperty =
        DependencyProperty.RegisterAttached("Behavior",
            typeof(ClickEventBehavior), typeof(ClickEventBehavior),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(HandleClickEventBehaviorChanged)));

    /// <summary>
    /// Whether the left mouse button went down on the target since the last click.
    /// </summary>
    private bool _gotMouseDown;

    /// <summary>
    /// The position of the last mouse left button down relative to the upper left corner of the panel.
    /// </summary>
    private Point _buttonDownPanelPosition;

    /// <summary>
    /// Sets the behavior.
    /// </summary>
    /// <param name="visual">the visual to set the behavior on.</param>
    /// <param name="behavior">the behavior value to set.</param>
    public static void SetBehavior(DependencyObject visual, ClickEventBehavior behavior)
    {
        visual.SetValue(ClickEventBehaviorProperty, behavior);
    }

    /// <summary>
    /// Gets the behavior.
    /// </summary>
    /// <param name="visual">the visual to get the behavior from.</param>
    /// <returns>the behavior.</returns>
    public static ClickEventBehavior GetBehavior(DependencyObject visual)
    {
        return visual.GetValue(ClickEventBehaviorProperty) as ClickEventBehavior;
    }

    private static void HandleClickEventBehaviorChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        var visual = sender as DependencyObject;
        if (e.NewValue is ClickEventBehavior behavior)
        {
            behavior.BindToTarget(visual);
        }
    }

    /// <inheritdoc />
    protected override void BindToTarget(DependencyObject target)
    {
        base.BindToTarget(target);

        (target as UIElement).MouseLeftButtonDown += HandleMouseLeftButtonDown;
        (target as UIElement).MouseLeftButtonUp += HandleMouseLeftButtonUp;
    }

    private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        _gotMouseDown = true;
        // Recorded in root panel coordinates so the up position can be compared in the same space.
        _buttonDownPanelPosition = e.GetPosition(FrontPanelRuntimeOwner.GetRootPanel(Target));
    }

    private void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        var position = e.GetPosition(FrontPanelRuntimeOwner.GetRootPanel(Target));
        // Only notify the runtime if this is a mouse down and mouse up.  Don't report if the mouse
        //   has moved between mouse down and mouse up.
        // Every release clears the flag, also one after a drag.
        bool gotMouseDown = _gotMouseDown;
        _gotMouseDown = false;
        if (gotMouseDown && Math.Abs(position.X - _buttonDownPanelPosition.X) < 4 &&
            Math.Abs(position.Y - _buttonDownPanelPosition.Y) < 4)
        {
            var nativeData = new ClickEventNativeData
            {
                ClickCount = e.ClickCount,
                XPosition = e.GetPosition(Target.AsFrameworkElement).X,
                YPosition = e.GetPosition(Target.AsFrameworkElement).Y,
                PanelXPosition = position.X,
                PanelYPosition = position.Y
            };
            AsyncHelpers.IgnoreAwait(OccurEventAsync(ClickEvent, nativeData));
        }
    }
}
}
