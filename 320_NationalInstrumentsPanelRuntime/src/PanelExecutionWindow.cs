using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Core.Platform;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Panel execution window
    /// </summary>
    [StableApi]
    [TemplatePart(Name = "PART_WindowBorder", Type = typeof(Border))]
    public class PanelExecutionWindow : BaseWindow, IRuntimePanelOwner, IQueryService, IRuntimeWindow
    {
        /// <summary>
        /// Every handler passed to RegisterClosedEvent is kept here so RemoveClosedEvents can
        /// detach them all and CloneWindow can attach the same ones to a new window.
        /// </summary>
        private readonly List<EventHandler> _closedHandlers = new List<EventHandler>();

        private ISupportWindowedExecution _windowedExecutionSupport;
        private IInitialWindowLocation _initialWindowLocation;
        /// <summary>
        /// Empty unless an open was requested while a caller window existed; while not empty the
        /// window centers on that owner, and SetWindowTopLeft clears it after use.
        /// </summary>
        private SMRect _ownerBoundsInVirtualCoordinatesWhenOpenRequested = SMRect.EmptySMRect;
        private DockPanel _dockPanel;
        private Border _windowBorder;

        /// <summary>
        /// This dependency property can be set before a PanelExecutionWindow connected to a FrontPanelCanvas via a
        /// WindowConfigurationBehavior is about to close. Currently this is used by the FP GUI when the WCB HideCriteria
        /// evaluates to true and we know the FP will automatically close.
        /// </summary>
        public static readonly DependencyProperty  WasClosedProgrammaticallyProperty = DependencyProperty.RegisterAttached("WasClosedProgrammatically", typeof(bool), typeof(PanelExecutionWindow), new PropertyMetadata(false));

        /// <summary>
        /// Sets the <see cref="WasClosedProgrammaticallyProperty"/>.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetWasClosedProgrammaticallyProperty(DependencyObject element, bool value)
        {
            element.SetValue(WasClosedProgrammaticallyProperty, value);
        }

        /// <summary>
        /// Gets the <see cref="WasClosedProgrammaticallyProperty"/>
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static bool GetWasClosedProgrammaticallyProperty(DependencyObject element)
        {
            return (bool)element.GetValue(WasClosedProgrammaticallyProperty);
        }

        /// <summary>
        /// This property is set on the panel window while it's in the process of closing.
        /// </summary>
        public static readonly DependencyProperty  WindowIsInProcessOfClosingProperty = DependencyProperty.RegisterAttached("WindowIsInProcessOfClosing", typeof(bool), typeof(PanelExecutionWindow), new PropertyMetadata(false));

        /// <summary>
        /// Sets the <see cref="WindowIsInProcessOfClosingProperty"/>.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetWindowIsInProcessOfClosingProperty(DependencyObject element, bool value)
        {
            element.SetValue(WindowIsInProcessOfClosingProperty, value);
        }

        /// <summary>
        /// Gets the <see cref="WindowIsInProcessOfClosingProperty"/>.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns></returns>
        public static bool GetWindowIsInProcessOfClosingProperty(DependencyObject element)
        {
            return (bool)element.GetValue(WindowIsInProcessOfClosingProperty);
        }

        /// <summary>
        /// Create a Panel execution window for <paramref name="executable"/>
        /// </summary>
        /// <param name="executable">Panel to display in window</param>
        /// <param name="windowedExecutionSupport">The windowed execution support.</param>
        /// <param name="closedHandler">Closed event handler.</param>
        public PanelExecutionWindow(IPanelExecutable executable, ISupportWindowedExecution windowedExecutionSupport, EventHandler closedHandler)
        {
            // This must be set before the handlers are registered, because
            // PanelExecutionWindow_Closed later unsubscribes from this same executable.
            ExecutableFunction = executable;
            if (ExecutableFunction is ITopLevelPanelExecutable executable1)
            {
                executable1.ExecutionStopped += OnExecutionStopped;
            }

            // The runtime panel is held until ReleaseRuntimePanel hands it off and sets this flag
            // to true.
            CanReleaseRuntimePanel = false;
            RegisterClosedEvent(PanelExecutionWindow_Closed);
            RegisterClosedEvent(closedHandler);

            _windowedExecutionSupport = windowedExecutionSupport;
            // The cast assumes every windowed execution support also implements
            // IInitialWindowLocation. A null argument casts to null, and ActivateRuntimePanel
            // fills both fields in later.
            _initialWindowLocation = (IInitialWindowLocation) windowedExecutionSupport;

            if (_windowedExecutionSupport != null)
            {
                // With no support object, the title, buttons and resize settings are taken from
                // the panel's WindowConfigurationBehavior once the panel exists.
                InitializeWindowConfiguration();
            }
            
            TextOptions.SetTextFormattingMode(this, TextFormattingMode.Ideal); // For single text lines ("Label" on FP).
        }

        private void InitializeWindowConfiguration()
        {
            Title = _windowedExecutionSupport.WindowTitle;
            ShowCloseButton = _windowedExecutionSupport.AllowClose;
            ShowMinimizeButton = _windowedExecutionSupport.AllowMinimize;
            ShowMaximizeButton = _windowedExecutionSupport.AllowMaximize;
            Icon = _windowedExecutionSupport.WindowIcon;
            ResizeMode = _windowedExecutionSupport.WindowResizeMode;
            this.SetAllowInteractiveHorizontalResize(_windowedExecutionSupport.CanResizeHorizontal);
            this.SetAllowInteractiveVerticalResize(_windowedExecutionSupport.CanResizeVertical);

            // Window size to content property must be set to WidthAndHeight.
            // This makes sure that our window dynamically resize when switching between hosted panels and docked layouts.
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        /// <summary>
        /// Can be the release runtime panel be released.
        /// </summary>
        public bool CanReleaseRuntimePanel { get; set; }

        /// <summary>
        /// The panel execution window was closed or not.
        /// </summary>
        public bool WasClosed { get; private set; }

        /// <summary>
        /// The windows needs to close or not. When the front panel is closed before window initiation/loading needsToClose is set to true
        /// </summary>
        public bool NeedsToClose { get; private set; }

        /// <summary>
        /// Whether the window is currently open.
        /// </summary>
        public bool IsOpen { get; private set; }

        /// <summary>
        /// Whether the window skips positioning itself once its content is rendered.
        /// </summary>
        public bool DisableAutoPositioning { get; set; }

        /// <summary>
        /// Instructs the panel that it should activate or load itself. Loading a panel
        /// creates a DockPanel which contains the hosted front panel. Since a window in
        /// Windowed Execution mode keeps the DockPanel, if we clear it from the view
        /// that panel will need to load itself again when we activate. Loading the panel
        /// is almost a no-op the second time.
        /// </summary>
        public void ActivateRuntimePanel()
        {
            // A window that already has content is left alone; to reuse a window, clear Content
            // first.
            if (Content != null)
            {
                return;
            }

            try
            {
                // ActivePanel is null in two situations: the panel is destroyed, or
                // the panel is hosted in a window. Since we're here, we want to stop
                // caching a pointer to the panel to ensure we don't reference a FP
                // that's been disposed.
                if (ExecutableFunction.ActivePanel == null)
                {
                    _dockPanel = null;
                }

                // This can throw RuntimePanelOwnerException, which is caught below. In that case
                // the Loaded and Closed handlers are never registered and the window is not
                // prepared.
                Content = ExecutableFunction.FindOrCreatePanel(this);

                RegisterEventForWindowOpenAndClosed();

                if (_windowedExecutionSupport == null)
                {
                    // This fallback casts ActivePanel straight to FrontPanelRuntimeOwner, so any
                    // other owner type throws an InvalidCastException that the catch below does
                    // not handle.
                    var panel = (FrontPanelRuntimeOwner) ExecutableFunction.ActivePanel;
                    var behavior = WindowConfigurationBehavior.GetBehavior(panel.FindFrontPanelCanvas());
                    _windowedExecutionSupport = new RuntimeWindowedExecution(behavior, panel);
                    _initialWindowLocation = (IInitialWindowLocation) _windowedExecutionSupport;
                    InitializeWindowConfiguration();
                }

                PrepareWindowForShowing();
            }
            catch (RuntimePanelOwnerException)
            {
                // If you experience a RuntimePanelOwnerException, see if you are
                // reusing an existing PanelExecutionWindow. You can always clear
                // the content property of a PanelExecutionWindow to use it again.
            }
        }

        /// <summary>
        /// Clears the active panel so it may load again in another window.
        /// </summary>
        /// <param name="newOwner">The <see cref="IRuntimePanelOwner"/> that will take ownership of the panel</param>
        public void ReleaseRuntimePanel(IRuntimePanelOwner newOwner)
        {
            // _dockPanel must already be set by PrepareWindowForShowing before this runs. Clearing
            // the flag lets the next owner host the same dock panel.
            FrontPanelAttachedProperties.SetHostedInWindow(_dockPanel, false);
            Content = null;
            // Detaching every registered Closed handler means that closing this window after the
            // panel is handed over no longer marks it closed or unsubscribes ExecutionStopped.
            RemoveClosedEvents();
            CanReleaseRuntimePanel = true;
        }

        /// <summary>
        /// Shows the window as a modal dialog.
        /// </summary>
        /// <param name="reference">The dialog reference.</param>
        /// <param name="closeHandler">The <see cref="DialogCloseHandler" /> handler to call when the dialog closes.</param>
        /// <param name="userState">The user state associated with this dialog.  See: ShowResult.</param>
        /// <param name="host">The composition host for this dialog.</param>
        public override void ShowModal(DependencyObject reference, DialogCloseHandler closeHandler, object userState, ICompositionHost host)
        {
            InitializeWindowToShow();

            base.ShowModal(reference, (who, state) =>
            {
                // The panel is released before the caller's handler runs, so that handler can give
                // the panel to another owner.
                ReleaseRuntimePanel(null);
                closeHandler?.Invoke(who, state);
            }, userState, host);
        }

        /// <inheritdoc/>
        public override void ShowModeless(DependencyObject reference, DialogCloseHandler closeHandler, object userState, ICompositionHost host)
        {
            InitializeWindowToShow();

            base.ShowModeless(reference, (who, state) =>
            {
                ReleaseRuntimePanel(null);
                closeHandler?.Invoke(who, state);
            }, userState, host);
        }

        private void InitializeWindowToShow()
        {
            // Get owner window bounds before anything else. ActivateRuntimePanel can change the position of owner window.
            var ownerWindow = GetOwnerWindow();
            // The owner's bounds are captured first, because activating the panel can move the
            // owner window, and SetWindowTopLeft needs the position the owner had when the open
            // was requested.
            _ownerBoundsInVirtualCoordinatesWhenOpenRequested = GetWindowBoundsInVirtualCoordinates(ownerWindow);

            // The window stays offscreen until SetWindowTopLeft places it, so it never appears at
            // a default position first.
            this.MoveOffscreen();
            ActivateRuntimePanel();

            IsOpen = true;
            NeedsToClose = false;
        }

        /// <inheritdoc/>
        protected override void OnClosed(EventArgs e)
        {
            IsOpen = false;
            base.OnClosed(e);

            // This is cleared only after base.OnClosed has raised Closed, so the handlers still
            // see the pending close request.
            NeedsToClose = false;
        }

        /// <summary>
        /// Closes the window, or marks it as needing to close if it cannot be closed yet.
        /// </summary>
        public void CloseWhenPossible()
        {
            Dispatcher.Invoke(() =>
            {
                try
                {
                    Close();
                }
                catch (InvalidOperationException)
                {
                    // Close throws InvalidOperationException while the window is still being shown
                    // or is closing. The request is then recorded so the caller can close the
                    // window later.
                    NeedsToClose = true;
                }
            });
        }

        /// <inheritdoc/>
        protected override void InitializeSize()
        {
        }

        /// <summary>
        /// Waits for the panel to be loaded to set window location properties.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            // ContentRendered can fire before Loaded. Without this check, _dockPanel and the
            // template parts might not exist yet.
            if (!IsLoaded)
            {
                return;
            }

            base.OnContentRendered(e);

            // Calculate the window chrome size by taking the difference between the
            // window size and the client width. This usage assumes that the client is filling
            // the window: there are no borders.
            // There's a little bit of feedback to this method of calculating margin and padding. BorderThickness also adds to the width
            // of the window's decoration, but the FrameworkElement.ActualWidth is the size of the control without a border, so lets
            // omit it from the calculation as well.
            Size chromeSize = new Size(0, 0);

            var panelContent = GetPanelContent();
            if (panelContent != null)
            {
                var windowSize = GetWindowSize();
                var clientRect = GetClientRect();
                // Example: a window border slot of 820x640 around a client area of 800x600 gives a
                // chrome size of 20x40.
                chromeSize = new Size(windowSize.Width - clientRect.Width, windowSize.Height - clientRect.Height);
                // The window limits follow the panel content's limits plus the chrome, and they
                // are bound so they track later changes to the content's limits.
                SetBinding(MinWidthProperty, new Binding("MinWidth") { Source = panelContent, Converter = CanvasSizeConverter.ForWidth, ConverterParameter = chromeSize });
                SetBinding(MinHeightProperty, new Binding("MinHeight") { Source = panelContent, Converter = CanvasSizeConverter.ForHeight, ConverterParameter = chromeSize });
                SetBinding(MaxWidthProperty, new Binding("MaxWidth") { Source = panelContent, Converter = CanvasSizeConverter.ForWidth, ConverterParameter = chromeSize });
                SetBinding(MaxHeightProperty, new Binding("MaxHeight") { Source = panelContent, Converter = CanvasSizeConverter.ForHeight, ConverterParameter = chromeSize });
            }

            // Set default Width/Height to the actual size of the contents of the DockPanel.
            if (double.IsNaN(Width))
            {
                // This only runs when no explicit size was set, for example by CloneWindow. It
                // assumes _dockPanel is not null; if no panel content was found, chromeSize stays
                // zero.
                Width = _dockPanel.ActualWidth + chromeSize.Width;
            }

            if (double.IsNaN(Height))
            {
                Height = _dockPanel.ActualHeight + chromeSize.Height;
            }

            if (!DisableAutoPositioning)
            {
                // We can't set the window left and top until we know the position and size of our owner window at runtime (now),
                // and the width and height of our panel (set above).
                Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action)SetWindowTopLeft).IgnoreAwait();
            }
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The cast can return null when the template has no such part, but GetClientRect and
            // GetWindowSize rely on it being set.
            _windowBorder = GetTemplateChild("PART_WindowBorder") as Border;
        }

        private void PrepareWindowForShowing()
        {
            // The panel is being created and docked, flag it so it can reposition and respond
            // to dependency property changes previously ignored while the window was closed.
            if (_dockPanel == null)
            {
                // First throws if the template has no dock panel named PART_WindowDockPanel. A
                // cached dock panel, including one copied by CloneWindow, is reused.
                _dockPanel = LogicalTreeWalker.FindVisualChildren<DockPanel>((PlatformVisual)this, dp => dp.Name.Equals("PART_WindowDockPanel")).First();
            }

            FrontPanelAttachedProperties.SetHostedInWindow(_dockPanel, true);
        }

        private void SetWindowTopLeft()
        {
            if (!IsLoaded)
            {
                return;
            }

            var windowStartupLocation = GetWindowStartupLocation(_ownerBoundsInVirtualCoordinatesWhenOpenRequested, _initialWindowLocation);
            // A maximized or minimized initial state is only applied when the window is not
            // centered on an owner.
            bool resetShowHide = windowStartupLocation != WindowStartupLocation.CenterOwner
                && (_initialWindowLocation.State == WindowState.Maximized || _initialWindowLocation.State == WindowState.Minimized);
            if (resetShowHide)
            {
                // The window hasn't been shown yet, so changing ShowInTaskbar will result in the animation for restoring window to taskbar being played (flickering).
                // WindowState is ignored while the window is hidden, so Hide before so ShowInTaskbar doesn't perform its animation. It will be reset to the correct value before the view shows.
                Hide();
            }
            var windowSize = new Size(ActualWidth, ActualHeight);
            var position = WindowPositionCalculator.CalculateInitialWindowPositionInVirtualCoordinates(_ownerBoundsInVirtualCoordinatesWhenOpenRequested, windowSize, windowStartupLocation, _initialWindowLocation.ManualPosition, _initialWindowLocation.ScreenIndex);
            SetWindowPosition(position.X, position.Y);
            if (resetShowHide)
            {
                // SizeToContent must be Manual before the state is set. Otherwise, sizing to
                // content would override the maximized or minimized size.
                SizeToContent = SizeToContent.Manual;
                WindowState = _initialWindowLocation.State;
                Show();
            }

            // The captured bounds are used only once, so a later reposition falls back to the
            // startup hints.
            _ownerBoundsInVirtualCoordinatesWhenOpenRequested = SMRect.EmptySMRect;
        }

        /// <summary>
        /// When an owner was captured, the window always centers on it. A saved CenterOwner hint
        /// with no owner becomes CenterScreen, because there is nothing to center on.
        /// </summary>
        private static WindowStartupLocation GetWindowStartupLocation(SMRect ownerBounds, IInitialWindowLocation initialWindowLocation)
        {
            if (!ownerBounds.IsEmpty)
            {
                return WindowStartupLocation.CenterOwner;
            }

            if (initialWindowLocation.StartupLocation == WindowStartupLocation.CenterOwner)
            {
                return WindowStartupLocation.CenterScreen;
            }

            return initialWindowLocation.StartupLocation;
        }

        private void SetWindowPosition(double left, double top)
        {
            NativeWindowMethods.SetWindowPosition(
                    new WindowInteropHelper(this).Handle,
                    IntPtr.Zero,
                    (int)left,
                    (int)top,
                    (int)Width,
                    (int)Height,
                    1);
        }

        /// <summary>
        /// The first caller panel hosted in a BaseWindow becomes the owner. If none is, the result
        /// is null and positioning uses the startup hints.
        /// </summary>
        private Window GetOwnerWindow()
        {
            var callerPanels = ExecutableFunction.FindCallerPanels();
            Window ownerWindow = null;

            foreach (var panel in callerPanels)
            {
                if (PlatformVisual.CastToVisual(panel).Window is BaseWindow window)
                {
                    ownerWindow = window;
                    break;
                }
            }

            return ownerWindow;
        }

        private static SMRect GetWindowBoundsInVirtualCoordinates(Window window)
        {
            if (window != null)
            {
                var screen1 = PlatformScreen.ScreenFromVisual((PlatformVisual)window, PlatformMonitorDefaultBehavior.DefaultToNearest);

                // If the window is maximized, the Left and Top properties are incorrect. Instead use
                // the screen working area, since maximized windows don't overlap the taskbar.
                if (window.WindowState == WindowState.Maximized)
                {
                    return screen1.WorkingArea;
                }

                // We cannot use WindowLeft/WindowTop properties, because the FrontPanelWindow may be Hidden Offscreen
                // When the window is hidden, the values are not correctly set.
                var windowPlacement = new WindowPlacement();
                // The normal position from the placement is read instead of Left and Top, because
                // those values are wrong while the window is hidden or offscreen. Example: a
                // normal position of 100,50 to 900,650 gives an 800x600 rectangle at 100,50.
                if (NativeWindowMethods.GetWindowPlacement(new WindowInteropHelper(window).Handle, windowPlacement))
                {
                    return new SMRect(
                        windowPlacement.NormalPosition.Left,
                        windowPlacement.NormalPosition.Top,
                        windowPlacement.NormalPosition.Right - windowPlacement.NormalPosition.Left,
                        windowPlacement.NormalPosition.Bottom - windowPlacement.NormalPosition.Top);
                }

                var dpi = screen1.DpiScale;
                // If the placement call fails, the WPF device-independent values are scaled by the
                // screen DPI scale to get virtual-screen coordinates.
                return new SMRect(window.Left * dpi, window.Top * dpi, window.ActualWidth * dpi, window.ActualHeight * dpi);
            }

            return SMRect.EmptySMRect;
        }

        private Rect GetClientRect()
        {
            // This assumes the dock panel contains a ScrollViewer; FirstOrDefault returning null
            // would throw on the next line.
            var frameworkElement = VisualTreeWalker.FindVisualChildrenBreadthFirst<ScrollViewer>((PlatformVisual)_dockPanel).FirstOrDefault();
            return frameworkElement.TransformToVisual(_windowBorder).TransformBounds(new Rect(0, 0, frameworkElement.ActualWidth, frameworkElement.ActualHeight));
        }

        private Size GetWindowSize()
        {
            var layoutSlot = LayoutInformation.GetLayoutSlot(_windowBorder);
            return layoutSlot.Size;
        }

        private object GetPanelContent()
        {
            var contentPresenter = VisualTreeWalker.FindVisualChildrenBreadthFirst<ContentControl>((PlatformVisual)_dockPanel).FirstOrDefault();
            return contentPresenter?.Content;
        }

        private void RegisterClosedEvent(EventHandler closed)
        {
            Closed += closed;
            _closedHandlers.Add(closed);
        }

        private void RemoveClosedEvents()
        {
            foreach (var closedHandler in _closedHandlers)
            {
                Closed -= closedHandler;
            }
        }

        private void PanelExecutionWindow_Closed(object sender, EventArgs e)
        {
            WasClosed = true;

            if (ExecutableFunction is ITopLevelPanelExecutable executable)
            {
                executable.ExecutionStopped -= OnExecutionStopped;
            }
        }

        /// <summary>
        /// Is this is a Runtime Window
        /// </summary>
        public bool IsRuntimeWindow => true;

        /// <summary>
        /// The Panel hosted in the window
        /// </summary>
        public IPanelExecutable ExecutableFunction { get; private set; }

        /// <summary>
        /// The property change is marshalled to the UI thread because execution can stop on another
        /// thread. CloseWhenPossible then dispatches the close itself.
        /// </summary>
        private void OnExecutionStopped(object sender, ExecutionStoppedEventArgs e)
        {
            Dispatcher.Invoke(() =>
                              {
                                  SetWasClosedProgrammaticallyProperty(this, true);
                              });

            CloseWhenPossible();
        }
        
        private sealed class CanvasSizeConverter : IValueConverter
        {
            private readonly bool _forWidth;

            private CanvasSizeConverter() { }

            private CanvasSizeConverter(bool forWidth)
            {
                _forWidth = forWidth;
            }

            public static CanvasSizeConverter ForWidth => new CanvasSizeConverter(true);

            public static CanvasSizeConverter ForHeight => new CanvasSizeConverter(false);

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var chromeSize = _forWidth ? ((Size)parameter).Width : ((Size)parameter).Height;
                // Example: a content MinWidth of 300 with a chrome width of 20 gives a window
                // MinWidth of 320.
                return (double)value + chromeSize;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        private void RegisterEventForWindowOpenAndClosed()
        {
            // Weak handlers are used so that subscribing to its own events does not keep the
            // window alive.
            WeakEventManager<BaseWindow, EventArgs>.AddHandler(this, nameof(Loaded), HandleWindowShown);
            WeakEventManager<BaseWindow, EventArgs>.AddHandler(this, nameof(BaseWindow.Closed), HandleWindowClosed);
        }

        private void HandleWindowShown(object sender, EventArgs e)
        {
            // Loaded is treated as the point where the window takes ownership of the panel.
            (ExecutableFunction as INotifyPanelOwnershipChanged)?.OnPanelOwnershipChanged(null, sender as IRuntimePanelOwner);
            ExecutableFunction.OnPanelShown();
        }

        private void HandleWindowClosed(object sender, EventArgs e)
        {
            ExecutableFunction.OnPanelClosed();
            // Both handlers remove themselves, so a window that is activated again registers them
            // afresh without getting duplicates.
            (ExecutableFunction as INotifyPanelOwnershipChanged)?.OnPanelOwnershipChanged(sender as IRuntimePanelOwner, null);
            WeakEventManager<BaseWindow, EventArgs>.RemoveHandler(this, nameof(Loaded), HandleWindowShown);
            WeakEventManager<BaseWindow, EventArgs>.RemoveHandler(this, nameof(BaseWindow.Closed), HandleWindowClosed);
        }

        /// <summary>
        /// Creates a new window with identical properties to <paramref name="window"/>.
        /// </summary>
        /// <param name="window">The window.</param>
        public static PanelExecutionWindow CloneWindow(PanelExecutionWindow window)
        {
            // The closed handler is passed as null because the source window's handlers are copied
            // below. The clone shares the source's dock panel and support object.
            var newWindow = new PanelExecutionWindow(window.ExecutableFunction, window._windowedExecutionSupport, null)
            {
                Icon = window.Icon,
                _dockPanel = window._dockPanel,
                Width = window.Width,
                Height = window.Height,
                Left = window.Left,
                ResizeMode = window.ResizeMode,
                ShowCloseButton = window.ShowCloseButton,
                ShowMinimizeButton = window.ShowMinimizeButton,
                ShowMaximizeButton = window.ShowMaximizeButton,
                Title = window.Title,
                Top = window.Top,
                WindowStartupLocation = WindowStartupLocation.Manual,
                SizeToContent = window.SizeToContent
            };

            foreach (var closedHandler in window._closedHandlers)
            {
                newWindow.RegisterClosedEvent(closedHandler);
            }

            newWindow.SetAllowInteractiveHorizontalResize(window.GetAllowInteractiveHorizontalResize());
            newWindow.SetAllowInteractiveVerticalResize(window.GetAllowInteractiveVerticalResize());

            // Width and Height are set again inside this scope so the copied size is applied even
            // when interactive resizing is turned off.
            using (newWindow.AllowInteractiveResize())
            {
                newWindow.Width = window.Width;
                newWindow.Height = window.Height;
            }

            return newWindow;
        }

        /// <summary>
        /// Performs a query for a class of service.
        /// </summary>
        /// <typeparam name="T">The type for which to query for.</typeparam>
        /// <returns>An untyped response of query.</returns>
        public QueryResult<T> QueryService<T>()
            where T : class
        {
            // Asking for IPanelExecutable returns the hosted executable; any other type returns
            // this window if it implements that type, otherwise null.
            if (typeof(T) == typeof(IPanelExecutable))
            {
                return new QueryResult<T>(ExecutableFunction as T);
            }

            return new QueryResult<T>(this as T);
        }
    }
}
