using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// The window behavior for the panel window.
/// </summary>
public class WindowConfigurationBehavior : DependencyObject
{
    /// <summary>
    /// The dependency property for the window behavior.
    /// </summary>
    public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached("Behavior", typeof(WindowConfigurationBehavior), typeof(WindowConfigurationBehavior), new PropertyMetadata(null));
    /// <summary>
    /// Gets the behavior for a visual.
    /// </summary>
    /// <param name="visual">the visual.</param>
    /// <returns>the <see cref="WindowConfigurationBehavior"/> for the visual.</returns>
    public static WindowConfigurationBehavior GetBehavior(FrameworkElement visual)
    {
        // Throws for a null visual rather than letting GetValue fail.
        DalneLix.NotNull(DalneLix.GuardParam(visual, "visual"));

        // Returns null when no behavior was attached to the visual.
        return (WindowConfigurationBehavior)visual.GetValue(BehaviorProperty);
    }

    /// <summary>
    /// Sets the behavior for this visual.
    /// </summary>
    /// <param name="visual">the visual.</param>
    /// <param name="value">the value for the behavior.</param>
    public static void SetBehavior(FrameworkElement visual, WindowConfigurationBehavior value)
    {
        DalneLix.NotNull(DalneLix.GuardParam(visual, "visual"));

        visual.SetValue(BehaviorProperty, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the panel should be shown in a window.
    /// </summary>
    public bool RunInWindow { get; set; }

    /// <summary>
    /// Gets or sets the option for deciding the window title.
    /// </summary>
    public WindowTitleOption WindowTitleOption { get; set; }

    /// <summary>
    /// Gets or sets the title of the panel.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the window can be closed.
    /// </summary>
    public bool AllowClose { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether minimize button should be shown in the window title bar.
    /// </summary>
    public bool AllowMinimize { get; set; }

    /// <summary>
    /// Gets or sets directions in which resizing panel are allowed.
    /// </summary>
    public SizingDirections SizingDirection { get; set; }

    /// <summary>
    /// Gets or sets the resize mode of the window.
    /// </summary>
    public ResizeMode WindowResizeMode { get; set; }

    /// <summary>
    /// Gets or sets the window model identifier.
    /// This is used as the event source for window events of the panel.
    /// </summary>
    public uint WindowModelIdentifier { get; set; }
}
}
