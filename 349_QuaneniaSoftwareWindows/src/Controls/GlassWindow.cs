using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Interop;
using QuaneniaSoftware.Windows.Interop;
using SW = System.Windows;

namespace QuaneniaSoftware.Windows.Controls;

/// <summary>
/// A specialized <see cref="Window" /> which supports windows glass.
/// </summary>
public class GlassWindow : Window
{
    /// <summary>
    /// Win32 message that asks the window for its maximized size, position and tracking limits;
    /// handled in WindowProc only when full screen is disallowed.
    /// </summary>
    private const int WmGetMinMaxInfo = 0x0024;
    /// <summary>
    /// Win32 message sent when desktop composition is turned on or off; glass must be re-evaluated
    /// because IsGlassActive depends on it.
    /// </summary>
    private const int WmDwmCompositionChanged = 0x031E;

    /// <summary>
    /// Read-only keys: outside code can read these properties but only this class (or derived
    /// classes, for icon and title) can set them.
    /// </summary>
    static readonly DependencyPropertyKey IsGlassActivePropertyKey = DependencyProperty.RegisterReadOnly("IsGlassActive",
        typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata(false));
    static readonly DependencyPropertyKey IsIconVisiblePropertyKey = DependencyProperty.RegisterReadOnly("IsIconVisible",
        typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata(true));
    static readonly DependencyPropertyKey IsTitleVisiblePropertyKey = DependencyProperty.RegisterReadOnly("IsTitleVisible",
        typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata(true));
    /// <summary>Identifies the GlassThickness dependency property.</summary>
    public static readonly DependencyProperty GlassThicknessProperty = DependencyProperty.Register("GlassThickness",
        typeof(Thickness), typeof(GlassWindow), new FrameworkPropertyMetadata(new Thickness(0d),
        OnGlassThicknessPropertyChanged));
    /// <summary>Identifies the IsFullScreenAllowed dependency property.</summary>
    public static readonly DependencyProperty IsFullScreenAllowedProperty = DependencyProperty.Register("IsFullScreenAllowed",
        typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata(true, OnIsFullScreenAllowedPropertyChanged));
    /// <summary>Identifies the IsGlassActive dependency property.</summary>
    public static readonly DependencyProperty IsGlassActiveProperty = IsGlassActivePropertyKey.DependencyProperty;
    /// <summary>Identifies the IsGlassEnabled dependency property.</summary>
    public static readonly DependencyProperty IsGlassEnabledProperty = DependencyProperty.Register("IsGlassEnabled",
        typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata(true, OnIsGlassEnabledPropertyChanged));
    /// <summary>Identifies the IsIconVisible dependency property.</summary>
    public static readonly DependencyProperty IsIconVisibleProperty = IsIconVisiblePropertyKey.DependencyProperty;
    /// <summary>Identifies the IsMaximizeButtonVisible dependency property.</summary>
    public static readonly DependencyProperty IsMaximizeButtonVisibleProperty = DependencyProperty.Register("IsMaximizeButtonVisible",
        typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata(true, OnIsMaximizeButtonVisiblePropertyChanged));
    /// <summary>Identifies the IsMinimizeButtonVisible dependency property.</summary>
    public static readonly DependencyProperty IsMinimizeButtonVisibleProperty = DependencyProperty.Register("IsMinimizeButtonVisible",
        typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata(true, OnIsMinimizeButtonVisiblePropertyChanged));
    /// <summary>Identifies the IsTitleVisible dependency property.</summary>
    public static readonly DependencyProperty IsTitleVisibleProperty = IsTitleVisiblePropertyKey.DependencyProperty;

    /// <summary>
    /// False until OnSourceInitialized runs. The native helpers need a window handle, so property
    /// changes made before then are skipped and applied once the source exists.
    /// </summary>
    private bool sourceInitialized;

    /// <summary>
    /// Handles changes to the GlassThickness property.
    /// </summary>
    private static void OnGlassThicknessPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        ((GlassWindow)obj).UpdateWindowGlassSettings();
    }

    /// <summary>
    /// Handles changes to the IsFullScreenAllowed property.
    /// </summary>
    private static void OnIsFullScreenAllowedPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        ((GlassWindow)obj).UpdateWindowGlassSettings();
    }

    /// <summary>
    /// Handles changes to the IsGlassEnabled property.
    /// </summary>
    private static void OnIsGlassEnabledPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        ((GlassWindow)obj).UpdateWindowGlassSettings();
    }

    /// <summary>
    /// Handles changes to the IsMaximizeButtonVisible property.
    /// </summary>
    private static void OnIsMaximizeButtonVisiblePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        ((GlassWindow)obj).UpdateWindowButtonVisibility();
    }

    /// <summary>
    /// Handles changes to the IsMinimizeButtonVisible property.
    /// </summary>
    private static void OnIsMinimizeButtonVisiblePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        ((GlassWindow)obj).UpdateWindowButtonVisibility();
    }

    /// <summary>
    /// Updates the window buttons' visibility based upon properties
    /// </summary>
    private void UpdateWindowButtonVisibility()
    {
        // Changes made before the handle exists are not lost: OnSourceInitialized calls this
        // method again.
        if (!this.sourceInitialized)
            return;

        NativeMethods.ConfigureButtonVisibility(this, this.IsMinimizeButtonVisible, this.IsMaximizeButtonVisible, true);
    }

    /// <summary>
    /// Updates the window's glass properties based upon certain dependency properties.
    /// </summary>
    private void UpdateWindowGlassSettings()
    {
        if (!this.sourceInitialized)
            return;

        // Glass is active only when it is requested and composition is on. The value is recomputed
        // on every composition change, so it can flip while the window is open.
        this.IsGlassActive = this.IsGlassEnabled && NativeMethods.IsAeroCompositionEnabled;
        if (this.IsGlassActive)
            NativeMethods.ConfigureGlassFrame(this, this.GlassThickness);
        else
            NativeMethods.ConfigureNonGlassFrame(this);
    }

    /// <summary>
    /// Updates the window's non-client area based upon certain dependency properties.
    /// </summary>
    private void UpdateWindowNonClientSettings()
    {
        // Called only from OnSourceInitialized, so derived classes should set IsIconVisible and
        // IsTitleVisible before the source is initialized for them to take effect.
        NativeMethods.ConfigureNonClientArea(this, this.IsIconVisible, this.IsTitleVisible);
    }

    /// <summary>
    /// The window's message dispatcher.
    /// </summary>
    private nint WindowProc(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled)
    {
        // Other messages fall through with handled unchanged, so WPF processes them normally.
        switch (msg)
        {
            case WmGetMinMaxInfo:
                // When full screen is allowed, the message is left to default processing and the
                // window maximizes normally.
                if (!this.IsFullScreenAllowed)
                    return NativeMethods.WmGetMinMaxInfo(this, hwnd, lParam, ref handled);
                break;
            case WmDwmCompositionChanged:
                // The composition setting is system-wide, so the window reapplies either the glass
                // frame or the non-glass frame to match it.
                this.UpdateWindowGlassSettings();
                break;
        }

        // Zero with handled left false means the message was not consumed here.
        return IntPtr.Zero;
    }

    /// <summary>
    /// Gets a value indicating whether the window can close.
    /// </summary>
    /// <value>
    /// <see langword="true" /> if the window can close; otherwise, <see langword="false" />.
    /// </value>
    /// <remarks>If CanClose returns <see langword="false" />, the window will not be closed when Close is invoked.</remarks>
    public virtual bool CanClose
    {
        // The base window never vetoes closing; derived classes override this to do so.
        get => true;
    }

    /// <summary>
    /// Gets a value indicating whether the window can toggle the maximized state.
    /// </summary>
    /// <value>
    /// <see langword="true" /> if the window can toggle the maximized state; otherwise, <see langword="false" />.
    /// </value>
    /// <remarks>If CanToggleMaximizedState returns <see langword="false" />, the window will not be maximized or restored when the state toggling is invoked.</remarks>
    public virtual bool CanToggleMaximizedState
    {
        // NoResize and CanMinimize both yield false; only the two resizable modes allow toggling.
        get => (this.ResizeMode == ResizeMode.CanResize) || (this.ResizeMode == ResizeMode.CanResizeWithGrip);
    }

    /// <summary>
    /// Gets or sets the thickness of the glass on each side of the window.
    /// </summary>
    /// <value>The thickness of the glass on each side of the window.</value>
    /// <remarks>The default value is a thickness of 0 on each side.</remarks>
    public Thickness GlassThickness
    {
        get => (Thickness)this.GetValue(GlassThicknessProperty);
        set => this.SetValue(GlassThicknessProperty, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the full screen state is allowed.
    /// </summary>
    /// <value><see langword="true" /> if the full screen state is allowed; otherwise, <see langword="false" />.</value>
    /// <remarks>The default value is <see langword="true" />.</remarks>
    public bool IsFullScreenAllowed
    {
        get => (bool)this.GetValue(IsFullScreenAllowedProperty);
        set => this.SetValue(IsFullScreenAllowedProperty, value);
    }

    /// <summary>
    /// Gets a value indicating if glass is active for the window.
    /// </summary>
    /// <value><see langword="true" />if the glass is active for the window; otherwise, <see langword="false" />.</value>
    /// <remarks>The default value is <see langword="false" />.</remarks>
    public bool IsGlassActive
    {
        get => (bool)this.GetValue(IsGlassActiveProperty);
        // Only UpdateWindowGlassSettings assigns this value, so it always reflects the last
        // evaluation of IsGlassEnabled and composition.
        private set => this.SetValue(IsGlassActivePropertyKey, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether glass is used for the window.
    /// </summary>
    /// <value><see langword="true" />if glass is used for the window; otherwise, <see langword="false" />.</value>
    /// <remarks>The default value is <see langword="true" />.</remarks>
    public bool IsGlassEnabled
    {
        get => (bool)this.GetValue(IsGlassEnabledProperty);
        set => this.SetValue(IsGlassEnabledProperty, value);
    }

    /// <summary>
    /// Gets a value indicating whether the window's icon is visible.
    /// </summary>
    /// <value><see langword="true" />if the window's icon is visible; otherwise, <see langword="false" />.</value>
    /// <remarks>The default value is <see langword="true" />.</remarks>
    public bool IsIconVisible
    {
        get => (bool)this.GetValue(IsIconVisibleProperty);
        // Settable only by derived classes through the read-only key.
        protected set => this.SetValue(IsIconVisiblePropertyKey, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the maximize button is visible.
    /// </summary>
    /// <value><see langword="true" />if the maximize button is visible; otherwise, <see langword="false" />.</value>
    /// <remarks>The default value is <see langword="true" />.</remarks>
    public bool IsMaximizeButtonVisible
    {
        get => (bool)this.GetValue(IsMaximizeButtonVisibleProperty);
        set => this.SetValue(IsMaximizeButtonVisibleProperty, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the minimize button is visible.
    /// </summary>
    /// <value><see langword="true" />if the minimize button is visible; otherwise, <see langword="false" />.</value>
    /// <remarks>The default value is <see langword="true" />.</remarks>
    public bool IsMinimizeButtonVisible
    {
        get => (bool)this.GetValue(IsMinimizeButtonVisibleProperty);
        set => this.SetValue(IsMinimizeButtonVisibleProperty, value);
    }

    /// <summary>
    /// Gets a value indicating whether the window's title is visible.
    /// </summary>
    /// <value><see langword="true" />if the window's title is visible; otherwise, <see langword="false" />.</value>
    /// <remarks>The default value is <see langword="true" />.</remarks>
    public bool IsTitleVisible
    {
        get => (bool)this.GetValue(IsTitleVisibleProperty);
        protected set => this.SetValue(IsTitleVisiblePropertyKey, value);
    }

    /// <summary>
    /// Called when the Source property is initialized.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable", Justification = "DisposeManaged and DisposeUnmanaged methods are used instead.")]
    protected override void OnSourceInitialized(EventArgs e)
    {
        // The base call runs first so the window handle exists before the hook is attached and the
        // native helpers run.
        base.OnSourceInitialized(e);
        // Must be set before the Update calls below; otherwise their guards would return early and
        // no settings would be applied.
        this.sourceInitialized = true;

        var windowHandle = new WindowInteropHelper(this).Handle;
        // A zero handle means there is no HwndSource, so no hook is attached and glass and
        // full-screen handling get no messages.
        if (windowHandle != IntPtr.Zero)
            HwndSource.FromHwnd(windowHandle).AddHook(this.WindowProc);

        // Non-client settings are applied first, then glass, then buttons, so every property set
        // before initialization reaches the native window once.
        this.UpdateWindowNonClientSettings();
        this.UpdateWindowGlassSettings();
        this.UpdateWindowButtonVisibility();
    }

    /// <summary>
    /// Displays the window's system menu.
    /// </summary>
    /// <param name="point">A <see cref="SW::Point" /> that specifies the position of the window's system menu.</param>
    public void ShowSystemMenu(SW::Point point)
    {
        NativeMethods.ShowSystemMenu(this, point);
    }

    /// <summary>
    /// Displays the window's system menu.
    /// </summary>
    /// <param name="element">A <see cref="FrameworkElement" /> to which the system menu position is aligned.</param>
    public void ShowSystemMenu(FrameworkElement element)
    {
        NativeMethods.ShowSystemMenu(element);
    }

    /// <summary>
    /// Begins a window resize operation.
    /// </summary>
    /// <param name="operation">A <see cref="ResizeOperation" /> that describes the operation to perform.</param>
    /// <remarks>Use this method to resize non-resizable borderless windows in response to a mouse-down event.</remarks>
    public void StartResize(ResizeOperation operation)
    {
        NativeMethods.StartWindowResize(this, operation);
    }

    /// <summary>
    /// Toggles the maximized state of the window.
    /// </summary>
    public void ToggleMaximizedState()
    {
        // Both Maximized and Minimized go to Normal. CanToggleMaximizedState is not checked here.
        if (this.WindowState == WindowState.Normal)
            this.WindowState = WindowState.Maximized;
        else
            this.WindowState = WindowState.Normal;
    }
}
