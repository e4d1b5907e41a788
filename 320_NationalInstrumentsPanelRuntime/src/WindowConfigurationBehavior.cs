using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Restricted;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Window Configuration Behavior.
    /// </summary>
    public class WindowConfigurationBehavior : DependencyObject
    {
        /// <summary>Registered DependencyProperty for the Behavior.</summary>
        public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached(
            "Behavior", typeof(WindowConfigurationBehavior), typeof(WindowConfigurationBehavior), new PropertyMetadata(null));

        /// <summary>Registered DependencyProperty for the PanelExecutionWindow's underlying panel.</summary>
        public static readonly DependencyProperty WindowPanelProperty = DependencyProperty.RegisterAttached(
            "WindowPanel", typeof(IRuntimePanel), typeof(WindowConfigurationBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Get the attached behavior property value.
        /// </summary>
        /// <param name="visual">Front Panel Canvas</param>
        /// <returns>Window Configuration Behavior</returns>
        public static WindowConfigurationBehavior GetBehavior(FrameworkElement visual)
        {
            // Both accessors throw for a null visual instead of reading from it.
            visual.NotNull(nameof(visual));
            return (WindowConfigurationBehavior)visual.GetValue(BehaviorProperty);
        }

        /// <summary>
        /// Sets the attached behavior property value.
        /// </summary>
        /// <param name="visual">Front Panel Canvas</param>
        /// <param name="value">Window Configuration behavior</param>
        public static void SetBehavior(FrameworkElement visual, WindowConfigurationBehavior value)
        {
            visual.NotNull(nameof(visual));
            visual.SetValue(BehaviorProperty, value);
        }

        /// <summary>
        /// Gets the attached window panel property value.
        /// </summary>
        /// <param name="window">Execution Window</param>
        /// <returns>The panel</returns>
        public static IRuntimePanel GetWindowPanel(PanelExecutionWindow window)
        {
            // The window panel property links an execution window to the runtime panel it hosts.
            window.NotNull(nameof(window));
            return (IRuntimePanel)window.GetValue(WindowPanelProperty);
        }

        /// <summary>
        /// Sets the attached window panel property value.
        /// </summary>
        /// <param name="window">Execution Window</param>
        /// <param name="panel">panel reference</param>
        public static void SetWindowPanel(PanelExecutionWindow window, IRuntimePanel panel)
        {
            // A null panel is allowed and clears the link; only a null window throws.
            window.NotNull(nameof(window));
            window.SetValue(WindowPanelProperty, panel);
        }

        /// <summary>
        /// Gets or sets whether the panel should be opened as a window.
        /// </summary>
        public bool RunInWindow { get; set; }

        /// <summary>
        /// Gets or sets the data values that determine whether window title is empty,
        /// matches the screen title, or configured in the Panel properties.
        /// </summary>
        public WindowTitleOption WindowTitleOption { get; set; }

        /// <summary>
        /// Gets or sets the window title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets whether the panel window has a close button.
        /// </summary>
        public bool AllowClose { get; set; }

        /// <summary>
        /// Gets or sets whether the panel window has the minimize button.
        /// </summary>
        public bool AllowMinimize { get; set; }

        /// <summary>
        /// Gets or sets whether the panel window has the maximize button.
        /// </summary>
        public bool AllowMaximize { get; set; }

        /// <summary>
        /// Gets or sets whether the window resizes internal controls when resized and weather the size is fixed.
        /// </summary>
        public SizingDirections SizingDirection { get; set; }

        /// <summary>
        /// Gets or sets indicator to size window to screen size.
        /// </summary>
        /// <remarks>
        /// Window Always On Top, Center on parent, Dialog: Resizes the height of the window to the size of the screen.
        /// Top Most and Screen center: Maximize the size of the window to the size of the screen.
        /// </remarks>
        public ResizeMode WindowResizeMode { get; set; }

        /// <summary>
        /// Gets or sets the window model identifier of the panel.
        /// </summary>
        /// <remarks>
        /// This property is used to find nested sub panels within the panel that need to have
        /// their location changed because the initial panel is using a non-zero position.
        /// </remarks>
        public uint WindowModelIdentifier { get; set; }

        /// <summary>
        /// Gets or sets horizontal scrollbar visibility.
        /// </summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility { get; set; }

        /// <summary>
        /// Gets or sets vertical scrollbar visibility.
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; }

        /// <summary>
        /// Gets or sets panel behavior on the screen, Dialog and other windows are relative to parent top left corner.
        /// </summary>
        public WindowStartupLocation StartupLocation { get; set; } = WindowStartupLocation.CenterOwner;

        /// <summary>
        /// Gets or sets the manual position.
        /// </summary>
        public Point ManualPosition { get; set; }

        /// <summary>
        /// Gets or sets the state of the window i.e. WindowState.Normal etc.
        /// </summary>
        public WindowState State { get; set; }

        /// <summary>
        /// Gets or sets the screen on which the window must be displayed.
        /// </summary>
        public int ScreenIndex { get; set; }
    }
}
