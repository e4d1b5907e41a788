using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// Event Behavior that handles events from Bool controls.
/// </summary>
public class ButtonClickEventBehavior : EventBehaviorManager
{
    /// <summary>
    /// Event code sent to the runtime for a button press, reported as a value-changing event.
    /// </summary>
    private const uint ValueChangingEvent = 4;

    /// <summary>
    /// Defines native data for the click event.
    /// </summary>
    private struct ClickEventNativeData
    {
        public bool OldValue;
        public bool NewValue;
    }

    /// <summary>
    /// Identifies the ClickEventBehavior dependency property.
    /// </summary>
    public static readonly DependencyProperty ClickEventBehaviorProperty =
        DependencyProperty.RegisterAttached("Behavior",
            typeof(ButtonClickEventBehavior), typeof(ButtonClickEventBehavior),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(HandleClickEventBehaviorChanged)));

    /// <summary>
    /// Sets the behavior.
    /// </summary>
    /// <param name="visual">the visual to set the behavior on.</param>
    /// <param name="behavior">the behavior value to set.</param>
    public static void SetBehavior(DependencyObject visual, ButtonClickEventBehavior behavior)
    {
        visual.SetValue(ClickEventBehaviorProperty, behavior);
    }

    /// <summary>
    /// Gets the behavior.
    /// </summary>
    /// <param name="visual">the visual to get the behavior from.</param>
    /// <returns>the behavior.</returns>
    public static ButtonClickEventBehavior GetBehavior(DependencyObject visual)
    {
        return visual.GetValue(ClickEventBehaviorProperty) as ButtonClickEventBehavior;
    }

    private static void HandleClickEventBehaviorChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        var visual = sender as DependencyObject;
        if (e.OldValue is ButtonClickEventBehavior oldBehavior && visual is ButtonBase oldButton)
        {
            oldButton.Click -= oldBehavior.HandleClick;
        }
        if (e.NewValue is ButtonClickEventBehavior behavior)
        {
            // Attaching the same behavior to several visuals binds it to each, since every
            // assignment calls BindToTarget.
            behavior.BindToTarget(visual);
        }
    }

    /// <inheritdoc />
    protected override void BindToTarget(DependencyObject target)
    {
        base.BindToTarget(target);

        (target as ButtonBase).Click += HandleClick;
    }

    private void HandleClick(object sender, RoutedEventArgs e)
    {
        // A click is always reported as false to true, whatever the button's actual state.
        var nativeData = new ClickEventNativeData
        {
            OldValue = false,
            NewValue = true
        };
        // The event is raised without waiting, so the handler returns before the runtime processes
        // it.
        AsyncHelpers.IgnoreAwait(OccurEventAsync(ValueChangingEvent, nativeData));
    }
}
}
