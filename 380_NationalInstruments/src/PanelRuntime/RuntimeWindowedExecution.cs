using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// Manages window configuration and behavior for runtime panels.
/// </summary>
public class RuntimeWindowedExecution : ISupportWindowedExecution
{
    private readonly WindowConfigurationBehavior _windowConfigurationBehavior;
    private readonly FrontPanelRuntimeOwner _runtimeOwner;
    private readonly FrontPanelCanvas _panelCanvas;

    /// <summary>
    /// Initializes a new instance of the <see cref="RuntimeWindowedExecution"/> class.
    /// </summary>
    /// <param name="windowConfigurationBehavior">the <see cref="WindowConfigurationBehavior"/> for the runtime panel.</param>
    /// <param name="runtimeOwner">the <see cref="FrontPanelRuntimeOwner"/> for the runtime panel.</param>
    public RuntimeWindowedExecution(WindowConfigurationBehavior windowConfigurationBehavior,
        FrontPanelRuntimeOwner runtimeOwner)
    {
        _windowConfigurationBehavior = windowConfigurationBehavior;
        _runtimeOwner = runtimeOwner;
        // The canvas is looked up once here, so the size limits below always reflect this canvas
        // even if the owner's canvas changes later.
        _panelCanvas = runtimeOwner.FindFrontPanelCanvas();
    }

    /// <summary>
    /// Gets a value indicating whether the VI should be run in a window
    /// </summary>
    public bool RunInWindow
    {
        get { return _windowConfigurationBehavior.RunInWindow; }
    }

    /// <summary>
    /// Gets a value indicating whether when the VI is running, the window should be
    /// visible on top of other windows with restored state.
    /// </summary>
    public bool CanShowRunningWindow
    {
        // Always true; the running window is shown restored and on top whatever the behavior says.
        get { return true; }
    }

    /// <summary>
    /// Gets a value indicating whether close box should be shown in the window title bar.
    /// </summary>
    public bool AllowClose
    {
        get { return _windowConfigurationBehavior.AllowClose; }
    }

    /// <summary>
    /// Gets a value indicating whether minimize button should be shown in the window title bar.
    /// </summary>
    public bool AllowMinimize
    {
        get { return _windowConfigurationBehavior.AllowMinimize; }
    }

    /// <summary>
    /// Gets the window icon, or null if the window should use the default icon.
    /// </summary>
    public PlatformImage WindowIcon { get; }

    /// <summary>
    /// Gets the resize mode of the window.
    /// </summary>
    public ResizeMode WindowResizeMode
    {
        get { return _windowConfigurationBehavior.WindowResizeMode; }
    }

    /// <summary>
    /// Gets a value indicating whether horizontal resizing is allowed
    /// </summary>
    public bool CanResizeHorizontal
    {
        get
        {
            // A flag test, so a direction value with both bits set allows both horizontal and
            // vertical resizing.
            return (_windowConfigurationBehavior.SizingDirection & SizingDirections.Hoizontal) ==
                   SizingDirections.Hoizontal;
        }
    }

    /// <summary>
    /// Gets a value indicating whether vertical resizing is allowed
    /// </summary>
    public bool CanResizeVertical
    {
        get
        {
            return (_windowConfigurationBehavior.SizingDirection & SizingDirections.Vertical) ==
                   SizingDirections.Vertical;
        }
    }

    /// <summary>
    /// Gets the minimum window width.
    /// </summary>
    /// <value>minimum window width, or 0 if not set.</value>
    public float MinWidth
    {
        get
        {
            // With horizontal resizing off, the minimum is pinned to the canvas width so the
            // window cannot shrink below the panel.
            if (!CanResizeHorizontal)
            {
                return (float)_panelCanvas.Width;
            }
            // An unset (NaN) canvas minimum is reported as 0 rather than passed through as NaN.
            return PlatformSupport.IsNaN(_panelCanvas.MinWidth) ? 0f : (float)_panelCanvas.MinWidth;
        }
    }

    /// <summary>
    /// Gets the minimum window height.
    /// </summary>
    /// <value>minimum window height, or 0 if not set.</value>
    public float MinHeight
    {
        get
        {
            // With vertical resizing off, the minimum is pinned to the canvas height.
            if (!CanResizeVertical)
            {
                return (float)_panelCanvas.Height;
            }
            return PlatformSupport.IsNaN(_panelCanvas.MinHeight) ? 0f : (float)_panelCanvas.MinHeight;
        }
    }

    /// <summary>
    /// Gets the title to display on the title bar of the panel window.
    /// </summary>
    public string WindowTitle
    {
        get
        {
            // Any title option other than the two handled below yields an empty title.
            switch (_windowConfigurationBehavior.WindowTitleOption)
            {
                case WindowTitleOption.Visibility:
                    return _windowConfigurationBehavior.Title;
                case WindowTitleOption.FullVIPath:
                {
                    var name = _runtimeOwner.ExecutableFunction.CompiledName;
                    // The title is the text between the last "\:" and the last ":" of the compiled
                    // name; for "a\:Panel:x" that gives "Panel". The +2 skips both characters of
                    // "\:".
                    var lastSlash = name.LastIndexOf("\\:", StringComparison.Ordinal);
                    var lastPeriod = name.LastIndexOf(":", StringComparison.Ordinal);
                    // If no "\:" is present, lastSlash is -1 and the start becomes index 1; if the
                    // last ":" comes before the start, Substring throws.
                    return name.Substring(lastSlash + 2, lastPeriod - (lastSlash + 2));
                }
                default:
                    return string.Empty;
            }
        }
    }
}
}
