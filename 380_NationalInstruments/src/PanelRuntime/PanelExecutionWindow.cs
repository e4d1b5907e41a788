namespace NationalInstruments.PanelRuntime
{
    using NationalInstruments.Controls.Shared;
    using NationalInstruments.Core;
    using NationalInstruments.Core.Internal;
    using NationalInstruments.ExecutionFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    #region PanelExecutionWindow api

    /// <summary>
    /// An Executable's panel wrapped by a window.
    /// </summary>
    public class PanelExecutionWindow : BaseWindow, IRuntimePanelOwner, IRuntimeWindow, IQueryService
    {
        /// <summary>
        /// Wraps the given IPanelExecutable.
        /// </summary>
        /// <param name="executable">The IPanelExecutable to be wrapped.</param>
        /// <param name="windowedExecutionSupport">The window settings to use, from the block diagram.</param>
        /// <param name="closedHandler">Event handler specified by Window API.</param>
        public PanelExecutionWindow(IPanelExecutable executable, ISupportWindowedExecution windowedExecutionSupport, EventHandler closedHandler)
        {
            // The executable is stored before anything else because the closed handler,
            // ActivateRuntimePanel and the positioning code all read ExecutableFunction.
            ExecutableFunction = executable;
            ITopLevelExecutable topLevelExecutable = ExecutableFunction as ITopLevelExecutable;
            if (topLevelExecutable != null)
            {
                // Subscribing here lets the window close itself when a top-level run stops;
                // PanelExecutionWindow_Closed unsubscribes so a closed window is not kept alive or
                // closed twice.
                topLevelExecutable.ExecutionStopped += OnExecutionStopped;
            }

            CanReleaseRuntimePanel = false;
            // Handlers go through RegisterClosedEvent rather than Closed directly so they are
            // recorded in _closedHandlers, which CloneWindow copies and RemoveClosedEvents
            // detaches.
            RegisterClosedEvent(PanelExecutionWindow_Closed);
            // A null closedHandler is recorded too; CloneWindow passes null here and then
            // re-registers the original window's handlers itself.
            RegisterClosedEvent(closedHandler);

            _windowedExecutionSupport = windowedExecutionSupport;
            // Without settings from the diagram, configuration is deferred until
            // ActivateRuntimePanel can build them from the panel's canvas.
            if (_windowedExecutionSupport != null)
            {
                InitializeWindowConfiguration();
            }

            // set the Text formatting rendering mode for runtime windows
            TextOptions.SetTextFormattingMode(this, TextFormattingMode.Ideal);
        }

        #region IRuntimePanelOwner Implementation

        /// <summary>
        /// Gets or sets whether the panel can be released by the window.
        /// </summary>
        public bool CanReleaseRuntimePanel
        {
            get;
            set;
        }

        /// <summary>
        /// Activate the panel, may lock the VI to the current owner.
        /// </summary>
        public void ActivateRuntimePanel()
        {
            // A window that already hosts content is treated as active, so repeated show calls do
            // not re-create the panel or rerun the first-show sizing.
            if (Content != null)
            {
                return;
            }

            try
            {
                // When the executable has no active panel, a fresh panel will be created, so any
                // dock panel cached from an earlier panel is dropped and looked up again.
                if (ExecutableFunction.ActivePanel == null)
                {
                    _dockPanel = null;
                }

                Content = ExecutableFunction.FindOrCreatePanel(this);

                // Settings are built only after FindOrCreatePanel, because ActivePanel is read as
                // a FrontPanelRuntimeOwner and its canvas supplies the window configuration.
                if (_windowedExecutionSupport == null)
                {
                    FrontPanelRuntimeOwner frontPanelExecutionOwner = (FrontPanelRuntimeOwner)ExecutableFunction.ActivePanel;
                    WindowConfigurationBehavior configurationBehavior = WindowConfigurationBehavior.GetBehavior(frontPanelExecutionOwner.FindFrontPanelCanvas());
                    _windowedExecutionSupport = new RuntimeWindowedExecution(configurationBehavior, frontPanelExecutionOwner);
                    InitializeWindowConfiguration();
                }

                // PrepareWindowForShowing locates the template's dock panel, so it runs after
                // Content is assigned.
                PrepareWindowForShowing();
            }
            catch (RuntimePanelOwnerException)
            {
            }
        }

        /// <summary>
        /// Release the panel.
        /// </summary>
        /// <param name="newOwner">The new owner of the panel.</param>
        public void ReleaseRuntimePanel(IRuntimePanelOwner newOwner)
        {
            // Clearing the hosted-in-window flag before removing Content tells the panel it is no
            // longer inside this window before it moves to another owner.
            FrontPanelAttachedProperties.SetHostedInWindow(_dockPanel, false);
            Content = null;
            // Detaching every recorded Closed handler means closing this window after release does
            // not run them again; the list itself is kept so a clone can re-register them.
            RemoveClosedEvents();
            CanReleaseRuntimePanel = true;
        }

        #endregion

        /// <summary>
        /// Clones (shallow copies) the passed window. Disposes existing window and returns a new window.
        /// </summary>
        public static PanelExecutionWindow CloneWindow(PanelExecutionWindow window)
        {
            // The clone gets null for closedHandler because the original's handlers, including its
            // own Closed handler, are re-registered from _closedHandlers below.
            PanelExecutionWindow windowClone = new PanelExecutionWindow(window.ExecutableFunction, window._windowedExecutionSupport, null)
            {
                Icon = window.Icon,
                _isAlreadyPreparedForShowing = window._isAlreadyPreparedForShowing,
                _dockPanel = window._dockPanel,
                Left = window.Left,
                MaxHeight = window.MaxHeight,
                MaxWidth = window.MaxWidth,
                Owner = window.Owner,
                ResizeMode = window.ResizeMode,
                ShowCloseButton = window.AllowClose,
                ShowMinimizeButton = window.AllowMinimize,
                ShowMaximizeButton = window.ShowMaximizeButton,
                SizeToContent = SizeToContent.Manual,
                Title = window.Title,
                Top = window.Top,
                WindowStartupLocation = WindowStartupLocation.Manual
            };

            // The list copied includes the original window's PanelExecutionWindow_Closed delegate
            // as well as this one's, so closing the clone runs both.
            foreach (System.EventHandler closed in window._closedHandlers)
            {
                windowClone.RegisterClosedEvent(closed);
            }

            windowClone.SetAllowInteractiveHorizontalResize(window.GetAllowInteractiveHorizontalResize());
            windowClone.SetAllowInteractiveVerticalResize(window.GetAllowInteractiveVerticalResize());
            // Width and Height are set inside AllowInteractiveResize and after the resize flags,
            // so a window whose axes are locked still receives its saved size.
            using (windowClone.AllowInteractiveResize())
            {
                windowClone.Width = window.Width;
                windowClone.Height = window.Height;
            }

            return windowClone;
        }

        /// <inheritdoc/>
        public QueryResult<T> QueryService<T>() where T : class
        {
            // Only IPanelExecutable is answered by the executable; every other type is answered by
            // the window itself, yielding null when it does not implement T.
            if (typeof(T) == typeof(IPanelExecutable))
            {
                return new QueryResult<T>(ExecutableFunction as T);
            }
            else
            {
                return new QueryResult<T>(this as T);
            }
        }

        /// <inheritdoc/>
        public bool IsRuntimeWindow
        {
            get { return true; }
        }

        /// <inheritdoc/>
        protected override void InitializeSize()
        {
        }

        private void InitializeWindowConfiguration()
        {
            Title = _windowedExecutionSupport.WindowTitle;
            ShowCloseButton = _windowedExecutionSupport.AllowClose;
            ShowMinimizeButton = _windowedExecutionSupport.AllowMinimize;
            // Maximize is always hidden, whatever the settings say; CloneWindow copies the current
            // value.
            ShowMaximizeButton = false;
            Icon = (ImageSource)_windowedExecutionSupport.WindowIcon;
            ResizeMode = _windowedExecutionSupport.WindowResizeMode;
            this.SetAllowInteractiveHorizontalResize(_windowedExecutionSupport.CanResizeHorizontal);
            this.SetAllowInteractiveVerticalResize(_windowedExecutionSupport.CanResizeVertical);
        }

        private void PrepareWindowForShowing()
        {
            if (_dockPanel == null)
            {
                // First() throws if the template has no dock panel with this name, so the name
                // must match the window template.
                _dockPanel = this.FindVisualChildren<DockPanel>(dp => dp.Name.Equals("PART_WindowDockPanel")).First();
            }

            // A window already prepared (for example a clone) keeps its computed size, so only the
            // hosted flag is restored and no new layout pass is started.
            if (_isAlreadyPreparedForShowing)
            {
                FrontPanelAttachedProperties.SetHostedInWindow(_dockPanel, true);
            }
            else
            {
                _titleBar = this.FindVisualChild<Grid>(grid => grid.Name.Equals("TitlePanelDock"));

                // Hide the title panel during this fake layout process so the user cannot see a temporary title bar
                if (_titleBar != null)
                {
                    _titleBar.Visibility = Visibility.Collapsed;
                }

                // Sizing to content lets WPF lay the window out around the panel;
                // WindowSizeChangedHandler then fixes that size and switches back to manual
                // sizing.
                this.SizeToContent = SizeToContent.WidthAndHeight;

                SizeChanged += WindowSizeChangedHandler;

                // Set once here so later shows, and clones copying this flag, skip the temporary
                // layout pass.
                _isAlreadyPreparedForShowing = true;
            }
        }

        /// <summary>
        /// Runs after the initial size-to-content layout; it unsubscribes itself once the size has
        /// settled, so it does its work once per prepared window.
        /// </summary>
        private void WindowSizeChangedHandler(object sender, SizeChangedEventArgs e)
        {
            double maxWidth = DpiHelper.ConvertPixelsToDeviceIndependentUnits(this, SystemParameters.MaximumWindowTrackWidth);
            double maxHeight = DpiHelper.ConvertPixelsToDeviceIndependentUnits(this, SystemParameters.MaximumWindowTrackHeight);
            // The size is taken as final on any change after the first, or when the very first
            // size already fills the largest window the system allows, that is, content with no
            // useful natural size.
            bool hasBrokenSize = !e.PreviousSize.Equals(new Size(0, 0)) ||
                (e.NewSize.Width >= maxWidth &&
                e.NewSize.Height >= maxHeight);
            // Captured before SizeToContent is changed below: Manual here means the size was set
            // explicitly, for example by a clone or a proxy, and must be restored.
            bool wasResizeable = this.SizeToContent == SizeToContent.Manual;
            var originalSize = new Size(Width, Height);
            if (hasBrokenSize)
            {
                this.SizeToContent = SizeToContent.WidthAndHeight;
                // Measuring with infinite space gives the content's natural width without the
                // window's current limits.
                this.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

                if (!FrontPanelResizePrototypeEnabled)
                {
                    // Outside the prototype, the natural size becomes the maximum, so the window
                    // can be shrunk but never grown past its panel.
                    MaxWidth = DesiredSize.Width;
                }

                if (_titleBar != null)
                {
                    _titleBar.Visibility = Visibility.Visible;
                }

                // Showing the title bar and marking the panel hosted change the layout, so
                // UpdateLayout must run before ActualHeight is used as the maximum height.
                FrontPanelAttachedProperties.SetHostedInWindow(_dockPanel, true);
                this.UpdateLayout();
                if (!FrontPanelResizePrototypeEnabled)
                {
                    MaxHeight = ActualHeight;
                }

                // Returning to Manual stops WPF resizing the window as content changes; the size
                // is then set explicitly.
                this.SizeToContent = SizeToContent.Manual;
                if (wasResizeable)
                {
                    Width = originalSize.Width;
                    Height = originalSize.Height;
                }
                else
                {
                    if (!FrontPanelResizePrototypeEnabled)
                    {
                        Width = MaxWidth;
                        Height = MaxHeight;
                    }
                    else
                    {
                        Width = ActualWidth;
                        Height = ActualHeight;
                    }
                }

                // Centring uses ActualWidth and ActualHeight, so it runs only after the final size
                // is applied.
                SetInitialPositionByCallChain(this);
                SizeChanged -= WindowSizeChangedHandler;
            }
        }

        private static void SetInitialPositionByCallChain(PanelExecutionWindow window)
        {
            IEnumerable<IRuntimePanel> callerPanels = window.ExecutableFunction.FindCallerPanels();

            Window callerWindow = null;
            // The first caller panel that sits in a BaseWindow is used; with no such caller the
            // window keeps its default position.
            foreach (IRuntimePanel callerPanel in callerPanels)
            {
                BaseWindow callerBaseWindow = callerPanel.CastToVisual().Window as BaseWindow;
                if (callerBaseWindow != null)
                {
                    callerWindow = callerBaseWindow;
                    break;
                }
            }

            if (callerWindow != null)
            {
                // Centres on the caller: a 800-wide caller at Left 100 and a 400-wide window give
                // Left 100 + (800 - 400) / 2 = 300. A window larger than its caller gets an offset
                // left of or above it.
                window.Left = callerWindow.Left + (callerWindow.ActualWidth - window.ActualWidth) / 2;
                window.Top = callerWindow.Top + (callerWindow.ActualHeight - window.ActualHeight) / 2;
            }
        }

        private void RegisterClosedEvent(EventHandler closed)
        {
            Closed += closed;
            _closedHandlers.Add(closed);
        }

        private void RemoveClosedEvents()
        {
            // Handlers stay in the list after removal, which CloneWindow relies on when it
            // re-registers them.
            foreach (System.EventHandler closed in _closedHandlers)
            {
                Closed -= closed;
            }
        }

        private void PanelExecutionWindow_Closed(object sender, EventArgs e)
        {
            // WasClosed tells the proxy to replace this window with a clone before reopening it,
            // because a closed WPF window cannot be shown again.
            WasClosed = true;
            ITopLevelExecutable topLevelExecutable = ExecutableFunction as ITopLevelExecutable;
            if (topLevelExecutable != null)
            {
                topLevelExecutable.ExecutionStopped -= OnExecutionStopped;
            }
        }

        private void OnExecutionStopped(object sender, ExecutionStoppedEventArgs e)
        {
            CloseWhenPossible();
        }

        /// <summary>
        /// Gets or sets whether the window was closed programmatically using the Close method.
        /// </summary>
        public static readonly DependencyProperty WasClosedProgrammaticallyProperty = DependencyProperty.RegisterAttached(
            "WasClosedProgrammatically", typeof(bool), typeof(PanelExecutionWindow), new PropertyMetadata(false));

        /// <summary>
        /// Sets whether the window was closed programmatically using the Close method.
        /// </summary>
        /// <param name="element">The element to associate the property with.</param>
        /// <param name="value">The property value.</param>
        public static void SetWasClosedProgrammaticallyProperty(DependencyObject element, bool value)
        {
            element.SetValue(WasClosedProgrammaticallyProperty, value);
        }

        /// <summary>
        /// Gets whether the window was closed programmatically using the Close method.
        /// </summary>
        /// <param name="element">The element to associate the property with.</param>
        /// <returns>The property value.</returns>
        public static bool GetWasClosedProgrammaticallyProperty(DependencyObject element)
        {
            return (bool)element.GetValue(WasClosedProgrammaticallyProperty);
        }

        /// <summary>
        /// Gets or sets whether the window was closed automatically.
        /// </summary>
        public static readonly DependencyProperty WindowIsInProcessOfClosingProperty = DependencyProperty.RegisterAttached(
            "WindowIsInProcessOfClosing", typeof(bool), typeof(PanelExecutionWindow), new PropertyMetadata(false));

        /// <summary>
        /// Sets whether the window was closed automatically.
        /// </summary>
        /// <param name="element">The element to associate the property with.</param>
        /// <param name="value">The property value.</param>
        public static void SetWindowIsInProcessOfClosingProperty(DependencyObject element, bool value)
        {
            element.SetValue(WindowIsInProcessOfClosingProperty, value);
        }

        /// <summary>
        /// Gets whether the window was closed automatically.
        /// </summary>
        /// <param name="element">The element to associate the property with.</param>
        /// <returns>The property value.</returns>
        public static bool GetWindowIsInProcessOfClosingProperty(DependencyObject element)
        {
            return (bool)element.GetValue(WindowIsInProcessOfClosingProperty);
        }

        #region Internal API

        /// <summary>
        /// Gets the executable instance that is hosting the PanelWindow.
        /// </summary>
        public IPanelExecutable ExecutableFunction { get; private set; }

        /// <summary>
        /// Gets whether the window was closed.
        /// </summary>
        public bool WasClosed { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the window still needs to close. WPF won't allow us to close a window until
        /// it is loaded, so we have to wait to close it anytime the VI stops running.
        /// </summary>
        public bool NeedsToClose { get; private set; }

        /// <summary>
        /// Gets whether the window is open.
        /// </summary>
        public bool IsOpen { get; private set; }

        /// <summary>
        /// Called when the the <see cref="PanelExecutionWindowProxy"/> wants to open window modally.
        /// </summary>
        public override void ShowModal(DependencyObject reference, DialogCloseHandler closeHandler, object userState, Composition.ICompositionHost host)
        {
            // Activating first supplies the content and configuration that the base show uses.
            InitializeWindowToShow();

            base.ShowModal(reference, (who, state) =>
            {
                // After the base close handler runs, the panel is released so it can be hosted
                // elsewhere, then the caller's handler, if any, runs.
                ReleaseRuntimePanel(null);
                closeHandler?.Invoke(who, state);
            }, userState, host);
        }

        /// <summary>
        /// Called when the the <see cref="PanelExecutionWindowProxy"/> wants to open window modelessly.
        /// </summary>
        public override void ShowModeless(DependencyObject reference, DialogCloseHandler closeHandler, object userState, Composition.ICompositionHost host)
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
            ActivateRuntimePanel();
            IsOpen = true;
            NeedsToClose = false;
        }

        /// <inheritdoc/>
        protected override void OnClosed(EventArgs e)
        {
            // IsOpen is cleared before the Closed handlers run, so they and the proxy already see
            // the window as closed.
            IsOpen = false;

            base.OnClosed(e);

            // Cleared after base.OnClosed so a close that was pending from CloseWhenPossible
            // counts as done.
            NeedsToClose = false;
        }

        /// <summary>
        /// Closes the wrapper and it's managed window.
        /// </summary>
        public void CloseWhenPossible()
        {
            // Invoke runs the close synchronously on the window's UI thread, so this may be called
            // from execution threads.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    Close();
                }
                catch (InvalidOperationException)
                {
                    NeedsToClose = true;
                }
            }));
        }

        #endregion

        #region fields

        private ISupportWindowedExecution _windowedExecutionSupport;
        private bool _isAlreadyPreparedForShowing = false;
        private Grid _titleBar;
        private DockPanel _dockPanel;
        private List<EventHandler> _closedHandlers = new List<EventHandler>();

        #endregion fields
        #region properties

        /// <summary>
        /// Property that should be used to determine if the front panel resize prototype features are enabled.
        /// </summary>
        public static bool FrontPanelResizePrototypeEnabled
        {
            get
            {
                // Evaluated on every read, so the sizing behaviour follows the current readiness
                // setting rather than a value fixed at startup.
                return CodeReadinessSupport.AllowReadiness(CodeReadiness.Prototype);
            }
        }
        #endregion properties
    }

    #endregion PanelExecutionWindow api
}
