/*
 * Hosts an off-screen Chromium browser inside a WPF ContentControl. The browser's frames are shown
 * in an Image and two Popups, and WPF focus, mouse, keyboard and IME input are forwarded to the
 * browser host. The static members start the CEF runtime once per process, register the custom
 * scheme handler factories, and tear everything down again in a fixed order. An instance creates
 * its browser only when Initialize runs after InitializeChromiumFx, because CreateBrowser uses the
 * default settings built there. Browser and BrowserHost stay null until HandleBrowserCreated runs,
 * so most input and messaging methods do nothing before then. Work that arrives on CEF threads is
 * queued onto the UI dispatcher with an IsDisposed guard.
 */
using Chromium;
using Chromium.Event;
using HtmlAgilityPack;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Controls
{
    /// <summary>
    /// Windowless browser control. Every instance shares the static CEF runtime state, and each
    /// instance owns one client, one browser, one main image and two popups until it is disposed.
    /// </summary>
    internal class ChromiumFxWebBrowser : ContentControl, IDisposable
    {
        /// <summary>
        /// Set to true only after initialization and scheme registration both succeed, so a failed
        /// attempt leaves it false and a later call runs the whole sequence again.
        /// </summary>
        private static bool _cefInitialized;
        /// <summary>
        /// Guards against a second CfxRuntime.Shutdown; once set it is never cleared.
        /// </summary>
        private static bool _cefShutdown;
        /// <summary>
        /// Kept in a static field so its two event subscriptions can be removed and the app
        /// disposed in CleanupForApplicationExit.
        /// </summary>
        private static CfxApp _cefApp;
        /// <summary>
        /// Shared by every browser created through CreateBrowser; its frame rate starts at MaxFPS,
        /// and OnLayoutUpdated later changes the rate per host.
        /// </summary>
        private static CfxBrowserSettings _defaultBrowserSettings;
        /// <summary>
        /// The factory objects are held here so they can be disposed after
        /// CfxRuntime.ClearSchemeHandlerFactories has unregistered them.
        /// </summary>
        private static BrowserSupportSchemeHandlerFactory _browserSupportSchemeHandlerFactory;
        private static EmbeddedAppSchemeHandlerFactory _embeddedAppSchemeHandlerFactory;

        /// <summary>
        /// Process message name used by CreateBrowserMessage; argument 0 carries a command such as
        /// "triggerEvent".
        /// </summary>
        public const string BrowserMessageName = "browserMessage";
        /// <summary>
        /// Process message whose argument 0 is JavaScript source sent to the renderer by
        /// ExecuteJavaScript.
        /// </summary>
        public const string EvaluationMessageName = "eval";
        /// <summary>
        /// OnLayoutUpdated switches each host between these two windowless frame rates depending on
        /// visibility.
        /// </summary>
        private const int MaxFPS = 60;
        private const int MinFPS = 5;
        /// <summary>
        /// The two flags are combined as 0x0002 | 0x0004 = 0x0006 in
        /// OnDeveloperToolsBrowserCreated, so the call changes only the window's size.
        /// </summary>
        private const uint SwpNoMove = 0x0002;
        private const uint SwpNoZOrder = 0x0004;

        /// <summary>
        /// Size in device-independent units; it is multiplied by the uncoerced scale factor, so at
        /// 1.5 the window becomes 1536 by 1152 pixels.
        /// </summary>
        private static readonly Size DeveloperToolsWindowSize = new Size(1024, 768);

        /// <summary>
        /// Read only once, near the end of a successful InitializeChromiumFx, so it must be set
        /// before that call to have any effect.
        /// </summary>
        public static bool ShutdownOnApplicationExit { get; set; }
        /// <summary>
        /// Copied into the CEF settings during initialization; changing it later does not affect a
        /// runtime that is already running.
        /// </summary>
        public static int RemoteDebuggingPort { get; set; }
        /// <summary>
        /// Set as a side effect of InitializeChromiumFx, even when CEF initialization then fails.
        /// </summary>
        public static string SubprocessExecutablePath { get; private set; }

        /// <summary>
        /// A URL waiting to be loaded. CreateBrowser hands it to CEF, LoadUrl stores it while no
        /// browser exists, and HandleBrowserCreated loads it once the browser arrives; each path
        /// clears it after use.
        /// </summary>
        private string _initialUrl;
        private ChromiumFxClient _client;
        /// <summary>
        /// A non-null value marks Initialize as done and makes further calls return early.
        /// </summary>
        private Image _image;
        private Image _browserPopupImage;
        private Image _viewRegionPopupImage;
        private Popup _browserPopup;
        private Popup _viewRegionPopup;
        /// <summary>
        /// These two flags record what was requested. The popups' IsOpen values are derived from
        /// them together with whether rendering produced an image.
        /// </summary>
        private bool _shouldShowBrowserPopup;
        private bool _shouldShowViewRegionPopup;
        private bool _isDisposed;
        private readonly BrowserMouseEventBehavior _mouseEventBehavior;
        /// <summary>
        /// Coerced value passed to the render handler; _noncoercedDeviceScaleFactor keeps the raw
        /// DPI scale for sizing the developer tools window.
        /// </summary>
        private double _deviceScaleFactor;
        private Window _popupOwnerWindow;
        /// <summary>
        /// Screen position of the control's top-left corner when the view region popup last opened;
        /// OnLayoutUpdated compares against it to detect movement.
        /// </summary>
        private Point? _browserScreenPositionWhenPopupOpened;
        /// <summary>
        /// Starts true to match the MaxFPS in the default settings, so the host is called only when
        /// visibility actually changes.
        /// </summary>
        private bool _isRenderingAtFullFPS = true;
        private double _noncoercedDeviceScaleFactor;

        // Our stuff for DevTools
        private CfxClient _developerToolsClient;
        private CfxLifeSpanHandler _developerToolsLifeSpanHandler;

        internal CursorChangeHandler CursorChangeCallback;

        /// <summary>
        /// Passed as the replacement range to ImeSetComposition, with both ends at int.MinValue.
        /// </summary>
        private readonly CfxRange _invalidCfxRange = new CfxRange { From = int.MinValue, To = int.MinValue };

        /// <summary>
        /// Returns at once after a successful run. On a CEF or InvalidOperationException failure it
        /// logs and returns without registering handlers or setting _cefInitialized; any other
        /// exception propagates to the caller.
        /// </summary>
        public static void InitializeChromiumFx()
        {
            if (_cefInitialized)
                return;

            string chromiumFxDir = LongPath.Combine(AssemblyExtensions.GetAssemblyDirectory(Assembly.GetExecutingAssembly()), "ChromiumFX");
            CfxRuntime.LibCefDirPath = chromiumFxDir;
            CfxRuntime.LibCfxDirPath = chromiumFxDir;

            try
            {
                // Run in the main process, the call is expected to return a negative value, so any
                // code of zero or above is turned into an error here.
                var exitCode = CfxRuntime.ExecuteProcess();
                if (exitCode >= 0)
                {
                    // This should not happen; the browser subprocess handles all other process applications.
                    throw new InvalidOperationException("ChromiumFX Process returned unexpected value: " + exitCode);
                }

                // Called before CfxRuntime.Initialize, like the handlers below, because CEF reads
                // the app and these settings during that call.
                CfxRuntime.EnableHighDpiSupport();

                _cefApp = new CfxApp();
                _cefApp.OnBeforeCommandLineProcessing += AddCefCommandLineArgs;
                _cefApp.OnRegisterCustomSchemes += RegisterCefCustomSchemes;

                // Windowless rendering is what lets frames be drawn into WPF Images. With a
                // multi-threaded message loop, CEF callbacks arrive on CEF's own threads, which is
                // why UI work in this class is queued through PlatformDispatcher.
                CfxSettings settings = new CfxSettings
                {
                    WindowlessRenderingEnabled = true,
                    MultiThreadedMessageLoop = true,
                    ExternalMessagePump = false,
                    BackgroundColor = new CfxColor(0xFF, 0xFF, 0xFF, 0xFF),
                    NoSandbox = true
                };

                // A chained assignment stores the same path in the settings and in the public
                // static property.
                settings.BrowserSubprocessPath = SubprocessExecutablePath = LongPath.Combine(chromiumFxDir, "NationalInstruments.ChromiumFX.Subprocess.exe");

                // Setting ResourcesDirPath and LocalesDirPath directly saves us from having to do folder loading via LibCEF's API DLL.
                // In other words, they allow us to do less work.
                settings.RemoteDebuggingPort = RemoteDebuggingPort;
                settings.ResourcesDirPath = LongPath.Combine(chromiumFxDir, "Resources");
                settings.LocalesDirPath = LongPath.Combine(chromiumFxDir, "Resources", "locales");
                settings.LogSeverity = CfxLogSeverity.Warning;
                // The CEF log goes to the application settings directory, at warning severity and
                // above.
                settings.LogFile = LongPath.Combine(PreferencesHelper.ApplicationSettingsDirectory, "LogFileChromiumFx.txt");

                _defaultBrowserSettings = new CfxBrowserSettings { BackgroundColor = new CfxColor(0xFF, 0xFF, 0xFF, 0xFF), WindowlessFrameRate = MaxFPS };

                // A failure here is logged by the catch below rather than rethrown. Execution then
                // returns without registering scheme handlers or marking the engine initialized.
                if (!CfxRuntime.Initialize(settings, _cefApp))
                {
                    throw new InvalidOperationException("Failed to initialize CEF library.");
                }
            }
            catch (Exception ex) when (ex is CfxException || ex is InvalidOperationException)
            {
                String directoryInfo;
                // The report lists the file names found in the runtime directory, or states that
                // the directory is missing.
                if (LongPathDirectory.Exists(chromiumFxDir))
                    directoryInfo = "ChromiumFX files present: " + string.Join(",", LongPathDirectory.GetFiles(chromiumFxDir).Select(LongPath.GetFileName)) + ".";
                else
                    directoryInfo = "ChromiumFX directory not found.";

                Log.ReportError(3694497313u, ex, "Web browser initialization failed. " + directoryInfo);
                return;
            }

            // Default SchemeHandlers for any serialized HTML
            _browserSupportSchemeHandlerFactory = new BrowserSupportSchemeHandlerFactory();
            CfxRuntime.RegisterSchemeHandlerFactory("browsersupport", null, _browserSupportSchemeHandlerFactory);

            _embeddedAppSchemeHandlerFactory = new EmbeddedAppSchemeHandlerFactory();
            CfxRuntime.RegisterSchemeHandlerFactory(EmbeddedAppContentSource.EmbeddedSchemeName, null, _embeddedAppSchemeHandlerFactory);

            // The ProcessExit hook is added only once, because later calls return at the
            // initialized check.
            if (ShutdownOnApplicationExit)
            {
                AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
            }

            // Set last, so every failure path above leaves the runtime marked as uninitialized.
            _cefInitialized = true;
        }

        /// <summary>
        /// Does nothing if the runtime never initialized, and throws on a second call.
        /// CleanupForApplicationExit checks _cefShutdown before calling it for this reason.
        /// </summary>
        public static void ShutdownCfx()
        {
            if (!_cefInitialized) return;
            if (_cefShutdown) throw new InvalidOperationException("CEF already shut down");

            // The flag is set before Shutdown, so even if Shutdown throws, a repeat call throws
            // instead of re-entering CEF.
            _cefShutdown = true;

            CfxRuntime.Shutdown();
        }

        /// <summary>
        /// Adds Chromium switches before CEF processes the command line. The GPU-related pair
        /// depends on the WellaVan feature flag, and the remaining switches are always added.
        /// </summary>
        private static void AddCefCommandLineArgs(object sender, CfxOnBeforeCommandLineProcessingEventArgs commandLineArgs)
        {
            if (WellaVan.UseChromiumFxEnableGpuIncompleteFeature)
            {
                commandLineArgs.CommandLine.AppendSwitch("disable-gpu-vsync"); //Disable frame synchronization
            }
            else
            {
                commandLineArgs.CommandLine.AppendSwitch("disable-gpu");
                commandLineArgs.CommandLine.AppendSwitch("disable-gpu-compositing");
            }
            commandLineArgs.CommandLine.AppendSwitch("enable-begin-frame-scheduling"); //required for better frame rateing
            commandLineArgs.CommandLine.AppendSwitch("disable-gpu-shader-disk-cache");

            commandLineArgs.CommandLine.AppendSwitch("trace-export-events-to-etw");
        }

        private static void RegisterCefCustomSchemes(object sender, CfxOnRegisterCustomSchemesEventArgs e)
        {
            // Registers "browsersupport" through the app passed to Initialize; the handler factory
            // for the same name is registered after initialization succeeds.
            e.Registrar.AddCustomScheme("browsersupport", true, false, false, true, true, false);
        }

        /// <summary>
        /// Teardown order: unregister factories, shut down CEF if still running, dispose both
        /// factories, unhook and dispose the app, then dispose the default settings. When the
        /// runtime never initialized, ShutdownCfx returns at once and the disposals still run on
        /// whatever was created.
        /// </summary>
        internal static void CleanupForApplicationExit()
        {
            CfxRuntime.ClearSchemeHandlerFactories();

            // This shutdown call runs after the factories are cleared and before the static
            // objects are disposed.
            if (!_cefShutdown) ShutdownCfx();
            _browserSupportSchemeHandlerFactory?.Dispose();
            _browserSupportSchemeHandlerFactory = null;
            _embeddedAppSchemeHandlerFactory?.Dispose();
            _embeddedAppSchemeHandlerFactory = null;
            if (_cefApp != null)
            {
                _cefApp.OnBeforeCommandLineProcessing -= AddCefCommandLineArgs;
                _cefApp.OnRegisterCustomSchemes -= RegisterCefCustomSchemes;
                _cefApp.Dispose();
                _cefApp = null;
            }
            _defaultBrowserSettings?.Dispose();
            _defaultBrowserSettings = null;
        }

        /// <summary>
        /// Attached only when ShutdownOnApplicationExit was true during initialization.
        /// </summary>
        private static void OnProcessExit(object sender, EventArgs e)
        {
            ShutdownCfx();
        }

        /// <summary>
        /// Does not create the browser; Initialize must be called afterwards, and it reads the DPI
        /// again. The scale factor computed here uses whatever MaxScaleFactor holds at construction
        /// time.
        /// </summary>
        public ChromiumFxWebBrowser(string initialUrl, BrowserMouseEventBehavior mouseEventBehavior)
        {
            _client = new ChromiumFxClient(this);
            _mouseEventBehavior = mouseEventBehavior;
            _initialUrl = initialUrl;

            SizeChanged += OnSizeChanged;
            LayoutUpdated += OnLayoutUpdated;
            IsVisibleChanged += OnIsVisibleChanged;

            // Composition start and update events feed UpdateImeText; the final committed text
            // arrives through OnTextInput.
            TextCompositionManager.AddTextInputStartHandler(this, OnTextInputStart);
            TextCompositionManager.AddTextInputUpdateHandler(this, OnTextInputChange);

            _noncoercedDeviceScaleFactor = VisualTreeHelper.GetDpi(this).PixelsPerDip;
            _deviceScaleFactor = CoerceDeviceScaleFactor(_noncoercedDeviceScaleFactor);
        }

        /// <summary>
        /// Order matters here. The DPI is applied first; its render-handler call is
        /// null-conditional because the render handler is created later in CreateBrowser. The
        /// images and popups are created next, since render callbacks use them, and the browser
        /// last.
        /// </summary>
        public void Initialize()
        {
            if (_image != null) return;

            SetAndNotifyDpiChanged(VisualTreeHelper.GetDpi(this).PixelsPerDip);

            Content = _image = CreateImage();

            _browserPopupImage = CreatePopupAndImage(ref _browserPopup);

            _viewRegionPopupImage = CreatePopupAndImage(ref _viewRegionPopup);
            // Binds the popup image's Cursor to this control's Cursor, so cursor changes made on
            // the control also show over the view region popup.
            _viewRegionPopupImage.SetBinding(CursorProperty, new Binding
            {
                Source = this,
                Path = new PropertyPath(CursorProperty),
            });

            CreateBrowser();
        }

        /// <summary>
        /// Both popups are built here with the same handlers, so their mouse input is forwarded to
        /// the browser in this control's coordinates.
        /// </summary>
        private Image CreatePopupAndImage(ref Popup popup)
        {
            // Relative placement makes HorizontalOffset and VerticalOffset count from this
            // control's top-left corner, the same origin the browser's rectangles use.
            popup = new Popup
            {
                PlacementTarget = this,
                Placement = PlacementMode.Relative,

                // Part of establishing proper point mapping for mouse input.
                SnapsToDevicePixels = true,
                AllowsTransparency = true
            };

            var image = CreateImage();
            popup.Child = image;

            popup.Opened += OnPopupOpened;
            popup.Closed += OnPopupClosed;
            popup.MouseDown += OnPopupMouseDownEvent;
            popup.MouseUp += OnPopupMouseEvent;
            popup.MouseMove += OnPopupMouseEvent;
            popup.MouseWheel += OnPopupMouseEvent;

            return image;
        }

        /// <summary>
        /// Captures the mouse to the popup content, so clicks outside the popup still reach
        /// OnPopupMouseDownEvent and can close it. Also moves the Deactivated subscription to the
        /// current owner window, replacing any earlier one.
        /// </summary>
        private void OnPopupOpened(object sender, EventArgs e)
        {
            var popupContent = ((Popup) sender).Child;

            if (Mouse.Captured != popupContent)
            {
                Mouse.Capture(popupContent);
            }

            if (_popupOwnerWindow != null)
            {
                _popupOwnerWindow.Deactivated -= OnWindowDeactivated;
            }
            _popupOwnerWindow = Window.GetWindow(this);
            _popupOwnerWindow!.Deactivated += OnWindowDeactivated;
        }

        /// <summary>
        /// Releases capture only when the closing popup's content still holds it, so a capture
        /// taken by something else is left alone.
        /// </summary>
        private void OnPopupClosed(object sender, EventArgs e)
        {
            var popupContent = ((Popup) sender).Child;

            if (Mouse.Captured == popupContent)
            {
                Mouse.Capture(null);
            }

            if (_popupOwnerWindow != null)
            {
                _popupOwnerWindow.Deactivated -= OnWindowDeactivated;
                _popupOwnerWindow = null;
            }
        }

        /// <summary>
        /// A press outside ViewRegionPopupBounds closes the region popup, and the press is still
        /// forwarded. For example, with bounds (100, 50, 200, 100), a press at (10, 10) lies
        /// outside and closes it.
        /// </summary>
        private void OnPopupMouseDownEvent(object sender, MouseEventArgs e)
        {
            if (IsViewRegionPopupOpen)
            {
                // Measured relative to this control so it shares coordinates with the render
                // handler's popup bounds.
                var mouseDownPos = e.GetPosition(this);
                if (!_client.RenderHandler.ViewRegionPopupBounds.Contains(mouseDownPos))
                {
                    HideRegionPopupAndNotifyHtmlToClosePopups();
                }
            }

            OnPopupMouseEvent(sender, e);
        }

        /// <summary>
        /// Marked handled so forwarded popup input does not also bubble to other WPF handlers.
        /// </summary>
        private void OnPopupMouseEvent(object sender, MouseEventArgs e)
        {
            SendMouseEvent(e);
            e.Handled = true;
        }

        /// <summary>
        /// Before the browser exists, the URL is only stored, and a later call overwrites an
        /// earlier one. HandleBrowserCreated loads whatever is stored at that point.
        /// </summary>
        public void LoadUrl(string url)
        {
            if (Browser != null)
            {
                Browser.MainFrame.LoadUrl(url);
                _initialUrl = null;
            }
            else
            {
                _initialUrl = url;
            }
        }

        /// <summary>
        /// Silently dropped when no browser exists yet. The process message is disposed by the
        /// using block after it is sent.
        /// </summary>
        public void ExecuteJavaScript(string code)
        {
            if (Browser != null)
            {
                using (var message = CfxProcessMessage.Create(EvaluationMessageName))
                {
                    message.ArgumentList.SetString(0, code);
                    Browser.SendProcessMessage(CfxProcessId.Renderer, message);
                }
            }
        }

        /// <summary>
        /// The dev tools client and life-span handler are created on the first call and reused
        /// afterwards. The window opens at the owner window's top-left corner, and
        /// OnDeveloperToolsBrowserCreated sizes it once CEF creates it.
        /// </summary>
        public void ShowDeveloperTools()
        {
            if (_developerToolsClient == null)
            {
                _developerToolsClient = new CfxClient();
                _developerToolsClient.GetLifeSpanHandler += OnGetDeveloperToolsLifeSpanHandler;

                _developerToolsLifeSpanHandler = new CfxLifeSpanHandler();
                _developerToolsLifeSpanHandler.OnAfterCreated += OnDeveloperToolsBrowserCreated;
            }

            var parentWindowHandle = new System.Windows.Interop.WindowInteropHelper(Window.GetWindow(this)).Handle;
            var cfxWindowInfo = new CfxWindowInfo();

            NationalInstruments.NativeMethods.RECT nativeRect = new NationalInstruments.NativeMethods.RECT();
            // Copy of the zeroed struct, used to tell whether GetWindowRect wrote a rectangle. If
            // it did not, X and Y stay unset and CEF chooses the position.
            var defaultRect = nativeRect;
            NationalInstruments.NativeMethods.GetWindowRect(parentWindowHandle, ref nativeRect);

            // Make the location default when parent window is not valid (location not set)
            if (!nativeRect.Equals(defaultRect))
            {

                cfxWindowInfo.X = nativeRect.Left;
                cfxWindowInfo.Y = nativeRect.Top;
            }

            cfxWindowInfo.Style = Chromium.WindowStyle.WS_OVERLAPPEDWINDOW | Chromium.WindowStyle.WS_CLIPCHILDREN | Chromium.WindowStyle.WS_CLIPSIBLINGS | Chromium.WindowStyle.WS_VISIBLE;
            Browser.Host.ShowDevTools(cfxWindowInfo, _developerToolsClient, new CfxBrowserSettings(), null);
        }

        /// <summary>
        /// When the system menu drop alignment setting is on, the width is added to the left
        /// offset; for example, left 100 and width 80 give 180. Otherwise 100 is returned
        /// unchanged.
        /// </summary>
        private double NudgePopup(double popupLeft, double popupWidth)
        {
            double popupXOffsetForMenuPopupRounding = System.Windows.SystemParameters.MenuDropAlignment ? popupWidth : 0;
            return popupLeft + popupXOffsetForMenuPopupRounding;
        }

        /// <summary>
        /// Browser and BrowserHost are set immediately on the calling CEF thread. Loading the
        /// pending URL, raising BrowserCreated and syncing focus are queued to the UI dispatcher
        /// and skipped if the control has been disposed by then.
        /// </summary>
        internal void HandleBrowserCreated(CfxOnAfterCreatedEventArgs e)
        {
            Browser = e.Browser;
            BrowserHost = Browser.Host;
            NotifyBrowserResized();

            // RunOnMainThread must be checked for IsDisposed to prevent async crashes
            PlatformDispatcher.UIDispatcher.BeginInvoke(() => !IsDisposed, () =>
            {
                // Loads a URL that LoadUrl stored after CreateBrowser had already handed its own
                // URL to CEF.
                if (!string.IsNullOrEmpty(_initialUrl))
                {
                    Browser.MainFrame.LoadUrl(_initialUrl);
                    _initialUrl = null;
                }
                OnBrowserCreated();

                // Focus gained before the host existed was never sent, because the focus overrides
                // skip a null BrowserHost, so it is sent here.
                if (IsFocused)
                    BrowserHost.SendFocusEvent(true);
            }, nameof(HandleBrowserCreated));
        }

        /// <summary>
        /// Raises BrowserMessageReceived on the UI thread, and only if the control is not disposed
        /// when the queued work runs.
        /// </summary>
        internal void OnBrowserMessageReceived(ChromiumFxBrowserMessageEventArgs args)
        {
            // RunOnMainThread must be checked for IsDisposed to prevent async crashes
            PlatformDispatcher.UIDispatcher.BeginInvoke(() => !IsDisposed, () =>
            {
                BrowserMessageReceived?.Invoke(this, args);
            }, nameof(OnBrowserMessageReceived));
        }

        /// <summary>
        /// Message layout: argument 0 is "triggerEvent", argument 1 is the event name, and argument
        /// 2 is a list built from args. The call is logged to the event source before sending and
        /// does nothing while Browser is null.
        /// </summary>
        internal void TriggerJavaScriptEvent(string eventName, params object[] args)
        {
            if (Browser != null)
            {
                using (CfxProcessMessage message = CreateBrowserMessage())
                {
                    message.ArgumentList.SetString(0, "triggerEvent");
                    message.ArgumentList.SetString(1, eventName);

                    using (CfxListValue arguments = args.ToCfxListValue())
                    {
                        message.ArgumentList.SetList(2, arguments);
                    }

                    WellaVanEventSource.Log.TriggerJavaScriptEvent(eventName, args);

                    Browser.SendProcessMessage(CfxProcessId.Renderer, message);
                }
            }
        }

        /// <summary>
        /// The caller owns the returned message and must dispose it, as TriggerJavaScriptEvent does
        /// with a using block.
        /// </summary>
        public static CfxProcessMessage CreateBrowserMessage()
        {
            return CfxProcessMessage.Create(BrowserMessageName);
        }

        /// <summary>
        /// Both the logical and the keyboard focus overrides forward to the host, so one focus
        /// change can send the same focus state twice.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            BrowserHost?.SendFocusEvent(true);
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);

            BrowserHost?.SendFocusEvent(true);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);

            BrowserHost?.SendFocusEvent(false);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);

            BrowserHost?.SendFocusEvent(false);
        }

        /// <summary>
        /// The scale is updated first. Then the region popup is closed, because its offsets and
        /// transform were computed at the old scale.
        /// </summary>
        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            base.OnDpiChanged(oldDpi, newDpi);

            SetAndNotifyDpiChanged(newDpi.PixelsPerDip);

            HideRegionPopupAndNotifyHtmlToClosePopups();
        }

        /// <summary>
        /// Returns the shared handler so that OnAfterCreated fires for the dev tools browser.
        /// </summary>
        private void OnGetDeveloperToolsLifeSpanHandler(object sender, CfxGetLifeSpanHandlerEventArgs e)
        {
            e.SetReturnValue(_developerToolsLifeSpanHandler);
        }

        /// <summary>
        /// Uses the raw DPI scale, so a MaxScaleFactor cap never shrinks this window; at 1.25 it
        /// becomes 1280 by 960.
        /// </summary>
        private void OnDeveloperToolsBrowserCreated(object sender, Chromium.Event.CfxOnAfterCreatedEventArgs e)
        {
            // Size the dev tools window for the current DPI.
            NativeWindowMethods.SetWindowPosition(e.Browser.Host.WindowHandle, IntPtr.Zero, 0, 0, (int)(DeveloperToolsWindowSize.Width * _noncoercedDeviceScaleFactor), (int)(DeveloperToolsWindowSize.Height * _noncoercedDeviceScaleFactor), SwpNoMove | SwpNoZOrder);
        }

        /// <summary>
        /// The main content and both popups use this factory, so all three images map web pixels to
        /// positions in the same way.
        /// </summary>
        private Image CreateImage()
        {
            var image = new Image
            {
                Stretch = Stretch.None, // Provides 1 web pixel per device pixel for proper point mapping.
            };
            image.HorizontalAlignment = HorizontalAlignment.Left; // Ensures strict point mapping (not subject to RTL scaling).
            image.VerticalAlignment = VerticalAlignment.Top; // Ensures strict point mapping (not subject to RTL scaling).
            return image;
        }

        private void OnBrowserCreated()
        {
            BrowserCreated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creation is asynchronous. This call only starts it, and HandleBrowserCreated finishes
        /// the setup later. The render handler must exist before the client is passed to CEF, and
        /// the browser is windowless, with the process main window as its parent.
        /// </summary>
        private void CreateBrowser()
        {
            var windowInfo = new CfxWindowInfo();
            windowInfo.SetAsWindowless(Process.GetCurrentProcess().MainWindowHandle);

            _client.InitializeRenderHandler();

            if (!CfxBrowserHost.CreateBrowser(windowInfo, _client, _initialUrl, _defaultBrowserSettings, null))
            {
                throw new InvalidOperationException("Failed to create CEF browser instance.");
            }

            // Cleared because CEF now owns the initial navigation; anything stored later is loaded
            // by HandleBrowserCreated.
            _initialUrl = null;
        }

        /// <summary>
        /// Lowers a hidden browser to MinFPS and restores MaxFPS when it is visible again, calling
        /// the host only when visibility differs from the rate last applied. It also closes the
        /// region popup when the control's screen position has moved since the popup opened.
        /// </summary>
        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            if (ThrottleRenderingIfNotVisible)
            {
                var isBrowserVisible = IsVisible;
                if (isBrowserVisible != _isRenderingAtFullFPS && BrowserHost != null)
                {
                    BrowserHost.WindowlessFrameRate = isBrowserVisible ? MaxFPS : MinFPS;
                    _isRenderingAtFullFPS = isBrowserVisible;
                }
            }

            if (IsViewRegionPopupOpen)
            {
                var screenPos = PointToScreen(new Point(0, 0));
                // The position is null until the popup actually opened, and HideRegionPopup resets
                // it.
                if (_browserScreenPositionWhenPopupOpened != null)
                {
                    if (screenPos != _browserScreenPositionWhenPopupOpened)
                    {
                        // Hide popup when parent ChromiumFx window is moved.
                        HideRegionPopupAndNotifyHtmlToClosePopups();
                    }
                }
            }
        }

        /// <summary>
        /// Resizing invalidates the region popup's offsets, so the popup is closed after the
        /// browser is told about the new size.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            NotifyBrowserResized();

            // Hide popup when parent ChromiumFx window is resized.
            HideRegionPopupAndNotifyHtmlToClosePopups();
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(!IsVisible)
            {
                // If this ChromiumFx window is hidden, hide the popup (e.g. tab changes in InfoPanel).
                HideRegionPopupAndNotifyHtmlToClosePopups();
            }
        }

        /// <summary>
        /// Screen info is refreshed before WasResized, so the host reads the current scale when it
        /// queries the new view size.
        /// </summary>
        private void NotifyBrowserResized()
        {
            if (BrowserHost != null)
            {
                BrowserHost.NotifyScreenInfoChanged();
                BrowserHost.WasResized();
            }
        }

        /// <summary>
        /// When false, OnLayoutUpdated never changes the frame rate, which stays at whatever was
        /// last applied.
        /// </summary>
        internal bool ThrottleRenderingIfNotVisible { get; set; } = true;
        /// <summary>
        /// Values below 1 mean no cap. The cap is applied only when the scale factor is next
        /// computed, in the constructor or on a DPI change.
        /// </summary>
        public double MaxScaleFactor { get; set; } = 0;
        /// <summary>
        /// These handler properties pass straight through to the client object.
        /// </summary>
        public CfxJsDialogHandler JsDialogHandler => _client.JsDialogHandler;
        public CfxContextMenuHandler ContextMenuHandler => _client.ContextMenuHandler;
        public CfxLoadHandler LoadHandler => _client.LoadHandler;
        public CfxLifeSpanHandler LifeSpanHandler => _client.LifeSpanHandler;
        public CfxRequestHandler RequestHandler => _client.RequestHandler;
        public CfxDisplayHandler DisplayHandler => _client.DisplayHandler;
        /// <summary>
        /// Both are null before HandleBrowserCreated and again after Dispose, and callers check
        /// them before use.
        /// </summary>
        public CfxBrowser Browser { get; private set; }
        public CfxBrowserHost BrowserHost { get; private set; }
        public event EventHandler BrowserCreated;
        public event EventHandler<ChromiumFxBrowserMessageEventArgs> BrowserMessageReceived;
        internal double DeviceScaleFactor => _deviceScaleFactor;

        internal bool IsDisposed => _isDisposed;

        internal Image BrowserPopupImage => _browserPopupImage;

        internal Image ViewRegionPopupImage => _viewRegionPopupImage;

        private bool IsBrowserPopupOpen => _browserPopup?.IsOpen ?? false;

        private bool IsViewRegionPopupOpen => _viewRegionPopup?.IsOpen ?? false;

        /// <summary>
        /// True if either popup is currently shown, not merely requested.
        /// </summary>
        public bool HasOpenPopups => IsBrowserPopupOpen || IsViewRegionPopupOpen;

        /// <summary>
        /// The raw scale is always stored, but the browser is notified only when the coerced value
        /// changes. With MaxScaleFactor 1.5, moving from 1.75 to 2.0 keeps the coerced value at
        /// 1.5, so no notification is sent.
        /// </summary>
        private void SetAndNotifyDpiChanged(double deviceScaleFactor)
        {
            var oldDeviceScaleFactor = _deviceScaleFactor;
            _noncoercedDeviceScaleFactor = deviceScaleFactor;
            _deviceScaleFactor = CoerceDeviceScaleFactor(deviceScaleFactor);
            if (oldDeviceScaleFactor != _deviceScaleFactor && _client != null)
            {
                // The underlying browser process is notified in a few ways for DPI scale change here.
                _client.RenderHandler?.NotifyDpiChanged(_deviceScaleFactor);
                BrowserHost?.NotifyScreenInfoChanged();
                BrowserHost?.WasResized();
            }
        }

        /// <summary>
        /// Caps the scale only when MaxScaleFactor is at least 1. With a cap of 1.5, 2.0 becomes
        /// 1.5 and 1.25 stays 1.25; with the default 0, every value passes through.
        /// </summary>
        private double CoerceDeviceScaleFactor(double deviceScaleFactor)
        {
            return (MaxScaleFactor >= 1d) ? Math.Min(MaxScaleFactor, deviceScaleFactor) : deviceScaleFactor;
        }

        /// <summary>
        /// Records the render handler's request. The popup opens only once its image has a source,
        /// so UpdateBrowserPopupVisibility must run again after painting.
        /// </summary>
        internal void OnRenderHandlerBrowserPopupShow(bool show)
        {
            _shouldShowBrowserPopup = show;
            UpdateBrowserPopupVisibility();
        }

        internal void UpdateBrowserPopupVisibility()
        {
            _browserPopup.IsOpen = _shouldShowBrowserPopup && (_browserPopupImage.Source != null);
        }

        /// <summary>
        /// The rectangle is in control-relative coordinates, which matches the popup's Relative
        /// placement.
        /// </summary>
        internal void OnRenderHandlerBrowserPopupSize(Rect rect)
        {
            _browserPopup.Width = rect.Width;
            _browserPopup.Height = rect.Height;
            _browserPopup.HorizontalOffset = NudgePopup(rect.X, rect.Width);
            _browserPopup.VerticalOffset = rect.Y;
        }

        /// <summary>
        /// Only one region popup is allowed. The check uses the requested flag, so a popup that was
        /// requested but has not rendered yet still blocks a second request. The popup is
        /// positioned here but opens later through UpdateViewRegionPopupVisibility, after the
        /// forced repaint renders the region.
        /// </summary>
        public IBrowserRegionPopup ShowRegionInPopup(Rect popupBounds)
        {
            if (_shouldShowViewRegionPopup)
            {
                throw new NotSupportedException(
                    "Only one active region popup at any given time is supported.");
            }

            _viewRegionPopup.RenderTransform = ComputeTransformForPopup();
            _viewRegionPopup.HorizontalOffset = NudgePopup(popupBounds.X, popupBounds.Width);
            _viewRegionPopup.VerticalOffset = popupBounds.Y;
            _viewRegionPopup.Width = popupBounds.Width;
            _viewRegionPopup.Height = popupBounds.Height;
            _shouldShowViewRegionPopup = true;

            // The same location and size as popupBounds, passed to the render handler as a new
            // value.
            var relativePopupBounds = new Rect(popupBounds.Location, popupBounds.Size);
            _client.RenderHandler.ShowViewRegionInPopup(relativePopupBounds);

            // Force a redraw of the image.
            BrowserHost.Invalidate(CfxPaintElementType.View);

            // Disposing the returned handle hides the popup without raising the JavaScript close
            // event.
            return new ChromiumFxBrowserRegionPopup(this);
        }

        /// <summary>
        /// Hides without notifying the page, unlike HideRegionPopupAndNotifyHtmlToClosePopups.
        /// </summary>
        public void HideRegionPopup()
        {
            HideRegionPopup(false);
        }

        /// <summary>
        /// Does nothing unless the popup is actually open, which makes the frequent calls from
        /// size, layout, visibility, DPI and window events cheap.
        /// </summary>
        internal void HideRegionPopupAndNotifyHtmlToClosePopups()
        {
            if (IsViewRegionPopupOpen)
            {
                HideRegionPopup(true);
            }
        }

        /// <summary>
        /// Does nothing after disposal. Clearing the requested flag first means the visibility
        /// update below closes the popup.
        /// </summary>
        private void HideRegionPopup(bool notifyHtmlToClosePopups)
        {
            if (!IsDisposed)
            {
                _shouldShowViewRegionPopup = false;
                _client.RenderHandler.HideViewRegionPopup();
                UpdateViewRegionPopupVisibility(true);

                // Prevent rendering failures on subsequent show message from causing popup to open
                // at mouse position
                _browserScreenPositionWhenPopupOpened = null;

                if (notifyHtmlToClosePopups)
                {
                    // At least some of the web app's content is hidden when open in panel mode.
                    // Notify the web app content contained in the panel to close stuff when it
                    // closes as well. This currently only closes interactive tooltips.
                    TriggerJavaScriptEvent("ClosePanelPopups");
                }
            }
        }

        /// <summary>
        /// Maps a unit rectangle into window coordinates to read the accumulated scale between this
        /// control and its window; any translation is ignored. For example, a 2x scale on an
        /// ancestor yields a 2 by 2 rectangle, giving ScaleTransform(2, 2), while a 1 by 1 result
        /// gives the identity.
        /// </summary>
        private Transform ComputeTransformForPopup()
        {
            var windowBounds = TransformToAncestor(Window.GetWindow(this))
                .TransformBounds(new Rect(0, 0, 1, 1));
            return (windowBounds.Width != 1 || windowBounds.Height != 1)
                ? new ScaleTransform(windowBounds.Width, windowBounds.Height)
                : Transform.Identity;
        }

        /// <summary>
        /// The popup stays open only while it is requested and rendering succeeded. The screen
        /// position is recorded only on a closed-to-open transition, so later renders do not move
        /// the reference point.
        /// </summary>
        internal void UpdateViewRegionPopupVisibility(bool renderingSucceeded = true)
        {
            bool oldPopupOpened = IsViewRegionPopupOpen;

            _viewRegionPopup.IsOpen = _shouldShowViewRegionPopup && renderingSucceeded;

            if (IsViewRegionPopupOpen
                && !oldPopupOpened)
            {
                _browserScreenPositionWhenPopupOpened = PointToScreen(new Point(0, 0));
            }
        }

        /// <summary>
        /// Deactivating the window that owned the popup when it opened closes the region popup.
        /// </summary>
        private void OnWindowDeactivated(object sender, EventArgs e)
        {
            HideRegionPopupAndNotifyHtmlToClosePopups();
        }

        public Task UpdateVisualAsync()
        {
            return _client.RenderHandler.UpdateVisualAsync();
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// On a disposing call: events are unhooked, client callbacks are disabled before the
        /// render handler is cleaned up, the browser is force-closed and disposed, then both popups
        /// are closed and the references dropped. _isDisposed is set on either path, so dispatcher
        /// work queued earlier sees it and skips.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    SizeChanged -= OnSizeChanged;
                    LayoutUpdated -= OnLayoutUpdated;
                    IsVisibleChanged -= OnIsVisibleChanged;

                    if (_popupOwnerWindow != null)
                    {
                        _popupOwnerWindow.Deactivated -= OnWindowDeactivated;
                        _popupOwnerWindow = null;
                    }

                    if (_client != null)
                    {
                        // Disabled before the render handler's cleanup and before the client
                        // reference is dropped.
                        _client.CallbacksDisabled = true;
                        _client.RenderHandler?.Cleanup();
                        _client = null;
                    }

                    BrowserHost?.CloseBrowser(true);
                    Browser?.Dispose();

                    if (_browserPopup != null)
                    {
                        _browserPopup.IsOpen = false;
                        _browserPopup = null;
                    }

                    if (_viewRegionPopup != null)
                    {
                        _viewRegionPopup.IsOpen = false;
                        _viewRegionPopup = null;
                    }

                    _browserPopupImage = null;
                    _viewRegionPopupImage = null;
                    // Don't dispose the bitmap source, WPF is very complicated and will crash
                    // when the bitmap is in use or being referenced internally.
                    Content = null;
                    _image = null;
                    Browser = null;
                    BrowserHost = null;
                }

                _isDisposed = true;
            }
        }

        /// <summary>
        /// Used by the popups' handlers; the event is forwarded with no position or button-state
        /// override and is never marked handled here.
        /// </summary>
        public void SendMouseEvent(MouseEventArgs args)
        {
            SendMouseEvent(args, null, null);
        }

        /// <summary>
        /// Chooses the path by runtime type. Button and wheel events are forwarded with setHandled
        /// false, and every other MouseEventArgs is treated as a move.
        /// </summary>
        public void SendMouseEvent(MouseEventArgs args, UIPosition? position,
            MouseButtonState? buttonState)
        {
            if (args is MouseButtonEventArgs mouseArgs)
            {
                SendMouseButtonEvent(mouseArgs, position, buttonState, false);
            }
            else if (args is MouseWheelEventArgs wheelArgs)
            {
                SendMouseWheelEvent(wheelArgs, position, false);
            }
            else
            {
                SendMouseMoveEvent(args, position);
            }
        }

        /// <summary>
        /// Every move is forwarded, whatever _mouseEventBehavior says, and base is not called.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            SendMouseMoveEvent(e, null);
        }

        private void SendMouseMoveEvent(MouseEventArgs e, UIPosition? position)
        {
            if (BrowserHost != null)
            {
                CfxMouseEvent cfxEvent = CreateCfxMouseEvent(e, position, null);
                BrowserHost.SendMouseMoveEvent(cfxEvent, false);
            }
        }

        /// <summary>
        /// Focus is taken first, so keyboard input reaches the browser after a click. Whether the
        /// press is forwarded and marked handled depends on the per-button behavior.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            Focus();

            // It only makes sense for the ChromiumFxWebBrowser to take the mouse on the
            // left-button, and we must be careful not to do it when a mouse popup is open
            // -- moving the mouse off of the popup would cause the popup to close, which
            // ruins use cases like the color picker element, which uses a spectrum
            // selector.
            if (e.ChangedButton == MouseButton.Left
                && Mouse.Captured != this
                && !IsBrowserPopupOpen
                && !IsViewRegionPopupOpen)
            {
                Mouse.Capture(this);
            }

            BrowserInputEventBehavior behavior = _mouseEventBehavior[e.ChangedButton];
            if (behavior.ShouldSendEventToBrowser())
            {
                SendMouseButtonEvent(e, null, null, behavior.ShouldSetEventHandled());
            }
        }

        /// <summary>
        /// The release is forwarded according to the same per-button behavior as the press.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // Don't release the mouse if there are any open popups. Otherwise, the popup
            // will close when the mouse moves outside of the popup.
            if (e.ChangedButton == MouseButton.Left
                && Mouse.Captured == this
                && !IsBrowserPopupOpen && !IsViewRegionPopupOpen)
            {
                Mouse.Capture(null);
            }

            BrowserInputEventBehavior behavior = _mouseEventBehavior[e.ChangedButton];
            if (behavior.ShouldSendEventToBrowser())
            {
                SendMouseButtonEvent(e, null, null, behavior.ShouldSetEventHandled());
            }
        }

        /// <summary>
        /// X buttons are ignored. The cast relies on WPF's Left, Middle and Right values, 0 to 2,
        /// matching CEF's left, middle and right button types.
        /// </summary>
        private void SendMouseButtonEvent(MouseButtonEventArgs e, UIPosition? position,
            MouseButtonState? buttonState, bool setHandled)
        {
            if (e.ChangedButton != MouseButton.Left
                && e.ChangedButton != MouseButton.Middle
                && e.ChangedButton != MouseButton.Right)
                return;

            if (BrowserHost != null)
            {
                CfxMouseEvent cfxEvent = CreateCfxMouseEvent(e, position, buttonState);
                // An explicit buttonState overrides the event's own state, so a caller can send a
                // release for a press event.
                bool mouseUp = (buttonState ?? e.ButtonState) == MouseButtonState.Released;
                BrowserHost.SendMouseClickEvent(cfxEvent, (CfxMouseButtonType)e.ChangedButton, mouseUp, e.ClickCount);

                if (setHandled)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Wheel input is forwarded unless the behavior is None; base runs first.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);

            BrowserInputEventBehavior behavior = _mouseEventBehavior.Wheel;
            if (behavior != BrowserInputEventBehavior.None)
            {
                SendMouseWheelEvent(e, null, behavior.ShouldSetEventHandled());
            }
        }

        private void SendMouseWheelEvent(MouseWheelEventArgs e, UIPosition? position, bool setHandled)
        {
            if (BrowserHost != null)
            {
                // Either Shift key turns the wheel into horizontal scrolling.
                bool hScroll = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);

                CfxMouseEvent cfxEvent = CreateCfxMouseEvent(e, position, null);

                // The locals are passed in reverse order. Delta 120 without Shift gives deltaX 120
                // and deltaY 0, and the call sends 0 then 120, so the host, which takes the
                // horizontal delta first, scrolls vertically. With Shift it receives 120 as the
                // horizontal delta.
                int deltaX = hScroll ? 0 : e.Delta;
                int deltaY = hScroll ? e.Delta : 0;

                BrowserHost.SendMouseWheelEvent(cfxEvent, deltaY, deltaX);

                if (setHandled)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// An explicit position is mapped relative to this control instead of the event's own
        /// position. Coordinates are truncated toward zero, so 10.7 becomes 10.
        /// </summary>
        private CfxMouseEvent CreateCfxMouseEvent(MouseEventArgs e, UIPosition? position,
            MouseButtonState? buttonState)
        {
            Point mousePos = position != null
                ? position.GetValueOrDefault().GetPosition(this)
                : e.GetPosition(this);

            return new CfxMouseEvent
            {
                X = (int)mousePos.X,
                Y = (int)mousePos.Y,
                Modifiers = GetMouseEventModifiers(e, buttonState)
            };
        }

        /// <summary>
        /// Button flags reflect the buttons currently held. With a buttonState override, the
        /// changed button's flag is added whether that state is pressed or released.
        /// </summary>
        private uint GetMouseEventModifiers(MouseEventArgs e, MouseButtonState? buttonState)
        {
            CfxEventFlags modifiers = CfxEventFlags.None;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                modifiers |= CfxEventFlags.LeftMouseButton;
            }
            if (e.MiddleButton == MouseButtonState.Pressed)
            {
                modifiers |= CfxEventFlags.MiddleMouseButton;
            }
            if (e.RightButton == MouseButtonState.Pressed)
            {
                modifiers |= CfxEventFlags.RightMouseButton;
            }
            if (KeyboardHelpers.IsShiftKeyDown())
            {
                modifiers |= CfxEventFlags.ShiftDown;
            }
            if (KeyboardHelpers.IsCtrlKeyDown())
            {
                modifiers |= CfxEventFlags.ControlDown;
            }

            if (buttonState != null
                && e is MouseButtonEventArgs mouseArgs)
            {
                switch (mouseArgs.ChangedButton)
                {
                    case MouseButton.Left:
                        modifiers |= CfxEventFlags.LeftMouseButton;
                        break;
                    case MouseButton.Middle:
                        modifiers |= CfxEventFlags.MiddleMouseButton;
                        break;
                    case MouseButton.Right:
                        modifiers |= CfxEventFlags.RightMouseButton;
                        break;
                }
            }

            return (uint)modifiers;
        }

        /// <summary>
        /// Every key press is forwarded as a raw key-down after base handling.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            OnKey(e, true);
        }

        /// <summary>
        /// Escape closes an open region popup after the key-up is forwarded. Escape pressed with
        /// Alt arrives as Key.System with SystemKey Escape, so both forms are checked.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            OnKey(e, false);

            // hide region popup on Escape key
            if (IsViewRegionPopupOpen)
            {
                if (e.Key == Key.Escape || (e.Key == Key.System && e.SystemKey == Key.Escape))
                {
                    HideRegionPopupAndNotifyHtmlToClosePopups();
                }
            }
        }

        private void OnTextInputStart(object sender, TextCompositionEventArgs e)
        {
            UpdateImeText(e);
        }

        private void OnTextInputChange(object sender, TextCompositionEventArgs e)
        {
            UpdateImeText(e);
        }

        /// <summary>
        /// Sends the in-progress composition with one underline over the whole text and the caret
        /// at its end; "abc" gives an underline from 0 to 3 and a selection of 3 to 3. An empty
        /// composition is not sent.
        /// </summary>
        private void UpdateImeText(TextCompositionEventArgs e)
        {
            if (BrowserHost != null && !string.IsNullOrEmpty(e.TextComposition.CompositionText))
            {
                string text = e.TextComposition.CompositionText;

                CfxCompositionUnderline underline = new CfxCompositionUnderline
                {
                    BackgroundColor = new CfxColor(0x00, 0x00, 0x00, 0x00),
                    Color = new CfxColor(0xFF, 0x00, 0x00, 0x00),
                    Range = new CfxRange { From = 0, To = text.Length }
                };
                BrowserHost.ImeSetComposition(text, new[] { underline }, _invalidCfxRange, new CfxRange { From = text.Length, To = text.Length });
            }
        }

        /// <summary>
        /// Committed text cancels the pending composition, then sends each UTF-16 unit as its own
        /// Char event; "ab" becomes two events, 'a' then 'b'.
        /// </summary>
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);

            if (BrowserHost != null && e.Text.Length > 0)
            {
                BrowserHost.ImeCancelComposition();

                foreach (char c in e.Text)
                {
                    CfxKeyEvent cfxEvent = CreateKeyEventForCharacter(c);
                    BrowserHost.SendKeyEvent(cfxEvent);
                }
            }
        }

        private void OnKey(KeyEventArgs e, bool isKeyDown)
        {
            if (BrowserHost != null)
            {
                CfxKeyEvent cfxEvent = CreateKeyEventForKeyPress(e, isKeyDown);
                BrowserHost.SendKeyEvent(cfxEvent);
            }
        }

        /// <summary>
        /// The character's code becomes the key code, so 'A' gives 65; no modifiers are set.
        /// </summary>
        private CfxKeyEvent CreateKeyEventForCharacter(char c)
        {
            return new CfxKeyEvent { Type = CfxKeyEventType.Char, WindowsKeyCode = c };
        }

        /// <summary>
        /// The virtual key comes from SystemKey when WPF reports Key.System. IsSystemKey follows
        /// the Alt flag, and left or right Shift, Ctrl and Alt are replaced by their generic codes
        /// before the scan code is looked up.
        /// </summary>
        private CfxKeyEvent CreateKeyEventForKeyPress(KeyEventArgs e, bool isKeyDown)
        {
            CfxKeyEvent cfxEvent = new CfxKeyEvent();
            cfxEvent.Modifiers = GetKeyEventModifiers(e);
            cfxEvent.WindowsKeyCode = KeyInterop.VirtualKeyFromKey(e.Key == Key.System ? e.SystemKey : e.Key);
            cfxEvent.IsSystemKey = (cfxEvent.Modifiers & (uint)CfxEventFlags.AltDown) != 0;

            // map left and right modifier keys to their generic virtual key codes
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;

            switch (key)
            {
                case Key.LeftShift:
                case Key.RightShift:
                    cfxEvent.WindowsKeyCode = 0x10;
                    break;
                case Key.LeftCtrl:
                case Key.RightCtrl:
                    cfxEvent.WindowsKeyCode = 0x11;
                    break;
                case Key.LeftAlt:
                case Key.RightAlt:
                    cfxEvent.WindowsKeyCode = 0x12;
                    break;
            }
            // Map type 0 converts the virtual key to a scan code. The native code then holds the
            // scan code shifted left 16 with the low bit set; scan code 0x1E gives 0x1E0001. A
            // key-up ORs in further fixed high bits.
            int scanCode = NativeMethods.MapVirtualKey(cfxEvent.WindowsKeyCode, 0);
            cfxEvent.NativeKeyCode = (scanCode << 16) | 1;

            if (isKeyDown)
            {
                cfxEvent.Type = CfxKeyEventType.RawKeyDown;
            }
            else
            {
                cfxEvent.Type = CfxKeyEventType.KeyUp;
                cfxEvent.NativeKeyCode |= unchecked((int)0xC0000000);
            }

            return cfxEvent;
        }

        /// <summary>
        /// Lock states are read as toggles from the event's keyboard device, and held modifiers
        /// come from KeyboardHelpers. IsLeft and IsRight are shared by all modifiers, so left Shift
        /// with right Ctrl sets both, as does holding both Shift keys.
        /// </summary>
        private uint GetKeyEventModifiers(KeyEventArgs e)
        {
            CfxEventFlags modifiers = CfxEventFlags.None;
            if ((e.KeyboardDevice.GetKeyStates(Key.CapsLock) & KeyStates.Toggled) == KeyStates.Toggled) // WPF has weird behaviors around caps lock.
                modifiers |= CfxEventFlags.CapsLockOn;

            if (KeyboardHelpers.IsShiftKeyDown())
            {
                modifiers |= CfxEventFlags.ShiftDown;
                if ((e.KeyboardDevice.GetKeyStates(Key.LeftShift) & KeyStates.Down) == KeyStates.Down)
                    modifiers |= CfxEventFlags.IsLeft;
                if ((e.KeyboardDevice.GetKeyStates(Key.RightShift) & KeyStates.Down) == KeyStates.Down)
                    modifiers |= CfxEventFlags.IsRight;
            }
            if (KeyboardHelpers.IsCtrlKeyDown())
            {
                modifiers |= CfxEventFlags.ControlDown;
                if ((e.KeyboardDevice.GetKeyStates(Key.LeftCtrl) & KeyStates.Down) == KeyStates.Down)
                    modifiers |= CfxEventFlags.IsLeft;
                if ((e.KeyboardDevice.GetKeyStates(Key.RightCtrl) & KeyStates.Down) == KeyStates.Down)
                    modifiers |= CfxEventFlags.IsRight;
            }
            if (KeyboardHelpers.IsAltKeyDown())
            {
                modifiers |= CfxEventFlags.AltDown;
                if ((e.KeyboardDevice.GetKeyStates(Key.LeftAlt) & KeyStates.Down) == KeyStates.Down)
                    modifiers |= CfxEventFlags.IsLeft;
                if ((e.KeyboardDevice.GetKeyStates(Key.RightAlt) & KeyStates.Down) == KeyStates.Down)
                    modifiers |= CfxEventFlags.IsRight;
            }
            if ((e.KeyboardDevice.GetKeyStates(Key.NumLock) & KeyStates.Toggled) == KeyStates.Toggled)
                modifiers |= CfxEventFlags.NumLockOn;
            if (KeyboardHelpers.IsWindowsKeyDown())
            {
                modifiers |= CfxEventFlags.CommandDown;
                if ((e.KeyboardDevice.GetKeyStates(Key.LWin) & KeyStates.Down) == KeyStates.Down)
                    modifiers |= CfxEventFlags.IsLeft;
                if ((e.KeyboardDevice.GetKeyStates(Key.RWin) & KeyStates.Down) == KeyStates.Down)
                    modifiers |= CfxEventFlags.IsRight;
            }

            return (uint)modifiers;
        }

        /// <summary>
        /// Handle returned by ShowRegionInPopup. IsVisible reports whether the popup is actually
        /// open, and Dispose hides whichever region popup is current without notifying the page.
        /// </summary>
        private sealed class ChromiumFxBrowserRegionPopup : IBrowserRegionPopup
        {
            private readonly ChromiumFxWebBrowser _browser;

            public ChromiumFxBrowserRegionPopup(ChromiumFxWebBrowser browser)
            {
                _browser = browser;
            }

            public bool IsVisible => _browser.IsViewRegionPopupOpen;

            public void Dispose()
            {
                _browser.HideRegionPopup();
            }
        }

        /// <summary>
        /// Inside this class the name NativeMethods resolves to this nested class, which is why
        /// ShowDeveloperTools spells out the outer namespace for GetWindowRect.
        /// </summary>
        private static class NativeMethods
        {
            //helper method so that nobody needs to write "virtual key code to scan code"
            [DllImport("user32.dll")]
            public static extern int MapVirtualKey(int uCode, uint uMapType);
        }
    }
}
