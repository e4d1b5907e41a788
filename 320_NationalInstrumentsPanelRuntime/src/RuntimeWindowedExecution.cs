using System;
using NationalInstruments.Core;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Default implementation of IWindowedExecutionBehavior.
    /// </summary>
    public class RuntimeWindowedExecution : ISupportWindowedExecution, IInitialWindowLocation
    {
        private readonly WindowConfigurationBehavior _windowConfigurationBehavior;
        private readonly FrontPanelRuntimeOwner _runtimeOwner;
        private readonly FrameworkElement _panelCanvas;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="windowConfigurationBehavior">The window configuration behavior.</param>
        /// <param name="runtimeOwner">The frontpanel runtime owner.</param>
        public RuntimeWindowedExecution(WindowConfigurationBehavior windowConfigurationBehavior, FrontPanelRuntimeOwner runtimeOwner)
        {
            _windowConfigurationBehavior = windowConfigurationBehavior;
            _runtimeOwner = runtimeOwner;
            // The canvas is found once at construction, and the size limits below read its current
            // values each time.
            _panelCanvas = runtimeOwner.FindFrontPanelCanvas();
        }

        /// <summary>
        /// If true, the execution will be displayed in a Window when running.
        /// </summary>
        public bool RunInWindow => _windowConfigurationBehavior.RunInWindow;

        /// <summary>
        /// If true, when the source is a panel that asks to be shown in a Window when it is run, it will be allowed to do so.
        /// </summary>
        public bool CanShowRunningWindow => true;

        /// <summary>
        /// If true, the window's close button will be enabled; this property is ignored if RunInWindow is false
        /// </summary>
        public bool AllowClose => _windowConfigurationBehavior.AllowClose;

        /// <summary>
        /// If true, the window's minimize button will be enabled; this property is ignored if RunInWindow is false.
        /// </summary>
        public bool AllowMinimize => _windowConfigurationBehavior.AllowMinimize;

        /// <summary>
        /// If true, the window's maximize button will be enabled; this property is ignored if RunInWindow is false.
        /// </summary>
        public bool AllowMaximize => _windowConfigurationBehavior.AllowMaximize;

        /// <summary>
        /// The icon to display in the window title bar.
        /// </summary>
        public PlatformImage WindowIcon { get; }

        /// <summary>
        /// Defines the policy for resizing the window and the functionality of resizing buttons (e.g., maximize) in the Windows title bar.
        /// </summary>
        /// <seealso cref="ResizeMode"/>
        /// <seealso cref="SizingDirection"/>
        /// <remarks>
        /// <para>This property determines if a window can change size (ResizeMode.CanResize), adopt a constant initial size but never change (ResizeMode.CanMinimize),
        /// or disable the Maximize and Minimize buttons, rendering the window non-resizable (ResizeMode.NoResize).</para>
        ///
        /// <para>Regardless of the WindowResizeMode setting, if the SizingDirection is set to neither HorizontalAndVertical nor Horizontal, the window will be set to not sizeable
        /// and the Minimize and Maximize buttons are disabled.</para>
        /// </remarks>
        public ResizeMode WindowResizeMode => _windowConfigurationBehavior.WindowResizeMode;

        /// <summary>
        /// If true, the window is resizable in the horizontal direction.
        /// </summary>
        public bool CanResizeHorizontal => (_windowConfigurationBehavior.SizingDirection & SizingDirections.Horizontal) == SizingDirections.Horizontal;

        /// <summary>
        /// If true, the window is resizable in the vertical direction.
        /// </summary>
        public bool CanResizeVertical => (_windowConfigurationBehavior.SizingDirection & SizingDirections.Vertical) == SizingDirections.Vertical;

        /// <summary>
        /// The minimum width in DIP units to which the window can be resized.
        /// </summary>
        public float MinWidth => CanResizeHorizontal
            ? ((PlatformSupport.IsNaN(_panelCanvas.MinWidth) ? 0 : (float)_panelCanvas.MinWidth))
            : (float)_panelCanvas.Width;

        /// <summary>
        /// The minimum height in DIP units to which the window can be resized.
        /// </summary>
        public float MinHeight => CanResizeVertical
            ? ((PlatformSupport.IsNaN(_panelCanvas.MinHeight) ? 0 : (float)_panelCanvas.MinHeight))
            : (float)_panelCanvas.Height;

        /// <summary>
        /// The maximum width in DIP units to which the window can be resized.
        /// </summary>
        public float MaxWidth => CanResizeHorizontal
            ? ((PlatformSupport.IsNaN(_panelCanvas.MaxWidth) ? float.PositiveInfinity : (float)_panelCanvas.MaxWidth))
            : (float)_panelCanvas.Width;

        /// <summary>
        /// The maximum height in DIP units to which the window can be resized.
        /// </summary>
        public float MaxHeight => CanResizeVertical
            ? ((PlatformSupport.IsNaN(_panelCanvas.MaxHeight) ? float.PositiveInfinity : (float)_panelCanvas.MaxHeight))
            : (float)_panelCanvas.Height;

        /// <summary>
        /// The window title.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                switch (_windowConfigurationBehavior.WindowTitleOption)
                {
                    case WindowTitleOption.Title:
                        return _windowConfigurationBehavior.Title;

                    case WindowTitleOption.Filename:
                        string runtimeName = _runtimeOwner.ExecutableFunction.RuntimeName;
                        // Typically we expect the runtime name format to be: ShortName::UniqueString\:ShortName\:ShortName::GuidString
                        // So we return the substring that's anything after the "\:" and before the "::".
                        var name1Start = runtimeName.LastIndexOf(@"\:", StringComparison.Ordinal) + 2;    // Name before the last \:
                        // A name with no "\:" gives a start of 1, and a name with no "::" gives an
                        // end of -1, which makes Substring throw on a negative length.
                        var name1EndIndex = runtimeName.LastIndexOf("::", StringComparison.Ordinal);    // After the Guid Starts always with two colon
                        return runtimeName.Substring(name1Start, name1EndIndex - name1Start);
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Whether the horizontal scrollbar should be persisted all the time, or shown only when it is needed; this property is ignored if RunInWindow is false.
        /// </summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility => _windowConfigurationBehavior.HorizontalScrollBarVisibility;

        /// <summary>
        /// Whether the vertical scrollbar should be persisted all the time, or shown only when it is needed; this property is ignored if RunInWindow is false.
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility => _windowConfigurationBehavior.VerticalScrollBarVisibility;

        /// <summary>
        /// The startup location of the running window.
        /// </summary>
        public WindowStartupLocation StartupLocation => _windowConfigurationBehavior.StartupLocation;

        /// <summary>
        /// The manual position of the running window when <see cref="StartupLocation"/> is Manual, specified in logical space (96 units per inch).
        /// </summary>
        public Point ManualPosition => _windowConfigurationBehavior.ManualPosition;

        /// <summary>
        /// The state of the running window.
        /// </summary>
        public WindowState State => _windowConfigurationBehavior.State;

        /// <summary>
        /// The screen where the window is to be displayed.
        /// </summary>
        public int ScreenIndex => _windowConfigurationBehavior.ScreenIndex;
    }
}
