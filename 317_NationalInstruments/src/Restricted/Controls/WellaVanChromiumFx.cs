/*
 * Adapts a ChromiumFX-based WPF browser control to the IWellaVanImplementation contract of a
 * WellaVan owner. ActivateBrowser creates the ChromiumFxWebBrowser, attaches Chromium handler
 * events and makes the control the owner's content. Most handlers copy what they need from the
 * event arguments, answer Chromium at once through SetReturnValue, and post the owner notification
 * to the UI dispatcher. JavaScript talks back through browser messages: ReturnPageSize replies
 * complete tasks from GetPageSizeAsync, while triggerEvent and callHandler messages go through a
 * shared static converter table to delegates registered by name, and are queued until the page
 * reports Ready. InitializeIfNeeded must succeed before any browser is created, and Dispose
 * detaches everything.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using Chromium;
using Chromium.Event;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using CfxHeaderDict = System.Collections.Generic.Dictionary<string, string>;
using CfxValueExtensions = NationalInstruments.Restricted.Controls.CfxValueExtensions;

namespace NationalInstruments.Restricted.Controls
{
    /// <summary>
    /// Holds at most one browser per instance: _cfxBrowser is null until ActivateBrowser runs, and
    /// again after Dispose or a render process termination. While it is null, most public members
    /// do nothing or return a default value.
    /// </summary>
    internal sealed class WellaVanChromiumFx : IWellaVanImplementation
    {
        /// <summary>
        /// Guards the one-time process-wide setup in InitializeIfNeeded, so that constructors of
        /// several instances run the setup only once.
        /// </summary>
        private static readonly object _initializationLock = new object();
        /// <summary>
        /// Set to true only at the end of a completed setup. An early return in test mode leaves it
        /// false, so a later call tries again, and ActivateBrowser refuses to create a browser
        /// while it is false.
        /// </summary>
        private static bool _isInitialized = false;
        /// <summary>
        /// Set by Dispose; OnBindingsSetupComplete and the validity check passed by
        /// DispatcherBeginInvoke read it.
        /// </summary>
        private bool _isDisposed = false;
        private readonly WellaVan _owner;
        /// <summary>
        /// Maps a .NET parameter type to a function that turns a raw browser message argument into
        /// that type. It is built once in InitializeIfNeeded and consulted by InvokeHandler and
        /// ConvertArray, so a handler parameter of any type not listed there makes the call throw
        /// NotSupportedException.
        /// </summary>
        private static Dictionary<Type, Func<object, object>> _converters;
        private readonly object _frameLoadCompleteHeadersLock = new object();
        /// <summary>
        /// Response headers per request URL. OnBeforeBrowse puts in an empty dictionary,
        /// OnResourceLoadComplete fills only URLs already present, OnLoadEnd reads by frame URL,
        /// and OnLoadError removes the entry. Every access holds _frameLoadCompleteHeadersLock.
        /// </summary>
        private readonly Dictionary<string, CfxHeaderDict> _frameLoadCompleteHeaders = new Dictionary<string, CfxHeaderDict>();
        /// <summary>
        /// Handlers for JavaScript triggerEvent messages, keyed by event name; registering a name
        /// again replaces the previous delegate.
        /// </summary>
        private readonly Dictionary<string, Delegate> _registeredEvents = new Dictionary<string, Delegate>();
        /// <summary>
        /// Handlers for JavaScript callHandler messages, keyed by method name; a non-null return
        /// value is sent back to the renderer in a callComplete message.
        /// </summary>
        private readonly Dictionary<string, Delegate> _registeredCalls = new Dictionary<string, Delegate>();
        /// <summary>
        /// triggerEvent and callHandler messages that arrived before the page reported Ready;
        /// OnBindingsSetupComplete replays them in arrival order.
        /// </summary>
        private readonly List<ChromiumFxBrowserMessageEventArgs> _pendingCallsAndEvents = new List<ChromiumFxBrowserMessageEventArgs>();
        /// <summary>
        /// Pending GetPageSizeAsync results keyed by request id. The dictionary itself is locked on
        /// every access, both when a request is added and when a reply removes it.
        /// </summary>
        private readonly Dictionary<int, TaskCompletionSource<Size>> _sizeTasks = new Dictionary<int, TaskCompletionSource<Size>>();
        private ChromiumFxWebBrowser _cfxBrowser = null;
        /// <summary>
        /// True after credentials were handed to Chromium for a proxy challenge and before the load
        /// ends or stops. A further challenge in that window asks HttpProxyHelper in Back mode
        /// instead of the default mode.
        /// </summary>
        private bool _proxyAuthenticationInProgress = false;
        /// <summary>
        /// Set once the user cancels the proxy credential prompt. From then on every proxy
        /// challenge for this instance is refused, because nothing in this class clears it.
        /// </summary>
        private bool _userAbandonedProxyAuthentication = false;
        /// <summary>
        /// False from each allowed main-frame navigation until the page sends the Ready trigger
        /// event; while it is false, calls and events from JavaScript are queued.
        /// </summary>
        private bool _setUpBindings = false;
        /// <summary>
        /// Set only in test code when a WPF Application exists. It makes ActivateBrowser and
        /// Dispose keep _browserReferences current, so that OnCurrentApplicationExit can dispose
        /// every live browser.
        /// </summary>
        private static bool _disposeAllBrowsersAtApplicationExit = false;
        private static readonly List<WellaVanChromiumFx> _browserReferences = new List<WellaVanChromiumFx>();
        /// <summary>
        /// The {0} slot receives the request id. width and height are the JavaScript variables that
        /// the size script declares before this line runs.
        /// </summary>
        private const string ReturnPageSizeJsFormatter = "window.browserMessaging.sendMessage('ReturnPageSize', width, height, {0});";
        /// <summary>
        /// Incremented atomically to give each GetPageSizeAsync call a distinct id; the first call
        /// gets 1.
        /// </summary>
        private int _sizeEventId = 0;

        /// <summary>
        /// Performs the process-wide Chromium setup once and fills the converter table. In test
        /// code it gives up, leaving the class uninitialized, when the ChromiumFX native library
        /// file is absent or WellaVan.DisableBrowserForTesting is set. Outside tests it lets
        /// ChromiumFxWebBrowser shut down with the application.
        /// </summary>
        internal static void InitializeIfNeeded()
        {
            lock (_initializationLock)
            {
                if (_isInitialized)
                {
                    return;
                }

                // Test runs skip Chromium setup when its native library file is missing or the
                // browser is disabled for testing. Because _isInitialized stays false,
                // ActivateBrowser then creates nothing.
                if (GlobalTestingState.IsInTestCode)
                {
                    if (!LongPathFile.Exists(LongPath.Combine("ChromiumFX", "libcfx64.dll"))
                        || WellaVan.DisableBrowserForTesting)
                    {
                        return;
                    }

                    // This code is invoked on the UI thread during browser initialization.
                    // When initialized from test code expect that Application.Current is a valid object.
                    if (System.Windows.Application.Current != null)
                    {
                        // Only this path ever sets the flag, so instances created outside tests
                        // never enter _browserReferences.
                        _disposeAllBrowsersAtApplicationExit = true;
                        System.Windows.Application.Current.Exit += OnCurrentApplicationExit;
                    }
                }
                else
                {
                    // Outside tests, Chromium shutdown is tied to application exit rather than to
                    // the _browserReferences list.
                    ChromiumFxWebBrowser.ShutdownOnApplicationExit = true;
                }

                if (WellaVan.EnableWebBrowserDebugger)
                {
                    // The debugging port is assigned before InitializeChromiumFx, so the setting
                    // is in place when Chromium starts.
                    ChromiumFxWebBrowser.RemoteDebuggingPort = WellaVan.DebuggerPort;
                }
                ChromiumFxWebBrowser.InitializeChromiumFx();
                // Scalars go through Convert with the invariant culture, so a string argument
                // "1.5" becomes 1.5 whatever the user's locale. Convert.ToInt32 of 2.5 gives 2
                // because it rounds halves to even. Array entries reuse these scalar converters
                // through ConvertArray.
                _converters = new Dictionary<Type, Func<object, object>>();
                _converters.Add(typeof(string), Convert.ToString);
                _converters.Add(typeof(int), o => Convert.ToInt32(o, CultureInfo.InvariantCulture));
                _converters.Add(typeof(double), o => Convert.ToDouble(o, CultureInfo.InvariantCulture));
                _converters.Add(typeof(bool), o => Convert.ToBoolean(o, CultureInfo.InvariantCulture));
                _converters.Add(typeof(string[]), o => ConvertArray(o, typeof(string[])));
                _converters.Add(typeof(int[]), o => ConvertArray(o, typeof(int[])));
                _converters.Add(typeof(double[]), o => ConvertArray(o, typeof(double[])));
                _converters.Add(typeof(bool[]), o => ConvertArray(o, typeof(bool[])));
                // Set only after every step above has succeeded; an exception from
                // InitializeChromiumFx leaves it false.
                _isInitialized = true;
            }
        }

        /// <summary>
        /// Disposes every tracked browser, then lets ChromiumFX clean up. The list is copied with
        /// ToArray first because each Dispose removes its own instance from _browserReferences
        /// during the loop.
        /// </summary>
        private static void OnCurrentApplicationExit(object sender, ExitEventArgs e)
        {
            _browserReferences.ToArray().SafeForEach(browser => browser.Dispose());
            _browserReferences.Clear();
            // In a unit test scenario we will not control when the browser is shut down. This code will
            // dispose all browsers we created and clean up before the unit tests finish.
            ChromiumFxWebBrowser.CleanupForApplicationExit();
        }

        /// <summary>
        /// Runs the static setup on each construction; once setup has succeeded, the call returns
        /// at once under the lock.
        /// </summary>
        public WellaVanChromiumFx(WellaVan owner)
        {
            InitializeIfNeeded();
            _owner = owner;
        }

        /// <summary>
        /// True while a Chromium browser control exists, that is, after ActivateBrowser has created
        /// one and before Dispose or a render process termination clears it.
        /// </summary>
        public bool IsActive => _cfxBrowser != null;
        public bool HasOpenPopups => _cfxBrowser?.HasOpenPopups ?? false;

        /// <summary>
        /// Creates the browser once; a second call while one exists returns at once. The control
        /// starts at the owner's InitialUrlForCreation, or about:blank when that is null. It
        /// receives all Chromium event handlers and the owner's initial size, and becomes the
        /// owner's Content before Initialize runs as the final step.
        /// </summary>
        public void ActivateBrowser()
        {
            if (_cfxBrowser != null)
            {
                return;
            }

            // If something went wrong in Chromium initialization, then _isInitialized will be false
            // User would end up with a blue screen. Return here so the customer will see a white screen.
            if (!_isInitialized)
            {
                return;
            }

            // Tracked only in test runs, so the application-exit hook can dispose it.
            if (_disposeAllBrowsersAtApplicationExit)
            {
                _browserReferences.Add(this);
            }

            var url = _owner.InitialUrlForCreation ?? "about:blank";
            _cfxBrowser = new ChromiumFxWebBrowser(url, _owner.MouseEventBehavior);

            _cfxBrowser.MaxScaleFactor = _owner.MaxScaleFactor;
            _cfxBrowser.ThrottleRenderingIfNotVisible = _owner.ThrottleRenderingIfNotVisible;

            // A null FocusVisualStyle removes the WPF dashed focus rectangle around the control.
            _cfxBrowser.FocusVisualStyle = null;

            _cfxBrowser.LifeSpanHandler.OnBeforePopup += LifeSpanHandler_OnBeforePopup;

            _cfxBrowser.LoadHandler.OnLoadingStateChange += LoadHandler_OnLoadingStateChange;
            _cfxBrowser.LoadHandler.OnLoadEnd += LoadHandler_OnLoadEnd;
            _cfxBrowser.LoadHandler.OnLoadError += LoadHandler_OnLoadError;

            _cfxBrowser.RequestHandler.OnBeforeBrowse += RequestHandler_OnBeforeBrowse;
            _cfxBrowser.RequestHandler.OnBeforeResourceLoad += RequestHandler_OnBeforeResourceLoad;
            _cfxBrowser.RequestHandler.OnResourceLoadComplete += RequestHandler_OnResourceLoadComplete;
            _cfxBrowser.RequestHandler.OnRenderProcessTerminated += RequestHandler_OnRenderProcessTerminated;
            _cfxBrowser.RequestHandler.GetAuthCredentials += RequestHandler_GetAuthenticationCredentials;
            _cfxBrowser.RequestHandler.CanGetCookies += RequestHandler_CanGetCookies;
            _cfxBrowser.RequestHandler.CanSetCookie += RequestHandler_CanSetCookie;

            _cfxBrowser.DisplayHandler.OnConsoleMessage += DisplayHandler_OnConsoleMessage;

            _cfxBrowser.JsDialogHandler.OnJsDialog += JsDialogHandler_OnJsDialog;
            _cfxBrowser.JsDialogHandler.OnBeforeUnloadDialog += JsDialogHandler_OnBeforeUnloadDialog;

            _cfxBrowser.ContextMenuHandler.OnBeforeContextMenu += ContextMenuHandler_OnBeforeContextMenu;

            // BrowserMessageReceived carries the JavaScript-to-.NET traffic handled in
            // HandleBrowserMessageReceived; BrowserCreated tells the owner that the browser is
            // ready.
            _cfxBrowser.BrowserMessageReceived += HandleBrowserMessageReceived;
            _cfxBrowser.BrowserCreated += HandleBrowserCreated;

            _cfxBrowser.Width = _owner.InitialViewWidthForCreation;
            _cfxBrowser.Height = _owner.InitialViewHeightForCreation;

            // The browser's Focusable follows the owner's Focusable; Dispose clears this binding.
            _cfxBrowser.SetBinding(UIElement.FocusableProperty, new Binding(nameof(UIElement.Focusable)) { Source = _owner });

            // Cursor changes from the browser are passed to the owner, and the owner's Cursor is
            // bound to the browser's, so the WellaVan element shows the page's cursor.
            _cfxBrowser.CursorChangeCallback = (args) => _owner.OnCursorChange(args);

            // LastUrlLoaded is also the URI used later when asking for proxy credentials.
            _owner.LastUrlLoaded = url;
            _owner.Content = _cfxBrowser;
            _owner.SetBinding(FrameworkElement.CursorProperty, new Binding { Source = _cfxBrowser, Path = new PropertyPath(FrameworkElement.CursorProperty) });

            // Initialize comes last, after every handler is attached and the control sits in the
            // owner's content.
            _cfxBrowser.Initialize();
        }

        /// <summary>
        /// Asks Chromium to repaint both the view and any popup element, then invalidates the WPF
        /// visual. Nothing happens until BrowserHost exists.
        /// </summary>
        public void Redraw()
        {
            if (_cfxBrowser?.BrowserHost != null)
            {
                _cfxBrowser.BrowserHost.Invalidate(CfxPaintElementType.View);
                _cfxBrowser.BrowserHost.Invalidate(CfxPaintElementType.Popup);
                _cfxBrowser.InvalidateVisual();
            }
        }

        public void SetFocus()
        {
            _cfxBrowser?.Focus();
        }

        /// <summary>
        /// Tells the Chromium host that it lost focus without changing WPF focus, unlike SetFocus,
        /// which goes through WPF Focus.
        /// </summary>
        public void KillFocus()
        {
            _cfxBrowser?.BrowserHost?.SendFocusEvent(false);
        }

        /// <summary>
        /// Sets the WPF size of the control. Calls made before ActivateBrowser are dropped; in that
        /// case the size comes from the owner's creation values instead.
        /// </summary>
        public void Resize(uint width, uint height)
        {
            if (_cfxBrowser != null)
            {
                _cfxBrowser.Width = (int)width;
                _cfxBrowser.Height = (int)height;
            }
        }

        /// <summary>
        /// Returns a task that completes when the page answers a size script tagged with a fresh
        /// id. The answer arrives as a ReturnPageSize browser message handled by OnReturnPageSize,
        /// and the task completes only when a message with this id arrives.
        /// </summary>
        public Task<Size> GetPageSizeAsync()
        {
            // The id is registered before the script runs, so a reply always finds its entry.
            var request = Interlocked.Increment(ref _sizeEventId);
            var tcs = new TaskCompletionSource<Size>();
            lock (_sizeTasks)
            {
                _sizeTasks[request] = tcs;
            }

            // Get height from both the body as well as any top level divs that may have fixed
            // heights, and choose the bigger of the lists. (This catches pages that don't
            // have a body tag but do have a single outer div - we want to use the div size.)
            // Do this by getting all div, iterating, and taking the max measurements.

            ExecuteScript(@"var width = 0, height = 0;
                             var objs = document.getElementsByTagName('div');
                             for (var i = 0; i < objs.length; ++i) 
                             {{
                                  width = objs[i].scrollWidth > width ? objs[i].scrollWidth : width;
                                  height = objs[i].scrollHeight > height ? objs[i].scrollHeight : height;
                             }}
                             if(width == 0 || height == 0)
                             {{
                                  width = document.body.scrollWidth;
                                  height = document.body.scrollHeight
                             }} 
                             height = height + 2;
                             " + string.Format(CultureInfo.InvariantCulture, ReturnPageSizeJsFormatter, request));
            // Example: two divs with scroll sizes 300x200 and 500x100 give width 500 and height
            // 200, sent back as 500 and 202. With no divs, width stays 0, so the body's scroll
            // size is used, again with 2 added to the height. Without a browser the script never
            // runs.
            return tcs.Task;
        }

        /// <summary>
        /// Ignored before ActivateBrowser, so in that case LastUrlLoaded is left unchanged.
        /// </summary>
        public void LoadUrl(string url)
        {
            if (_cfxBrowser != null)
            {
                // The URL as given is stored for the owner, and is also what gets loaded.
                _owner.LastUrlLoaded = url;
                _cfxBrowser.LoadUrl(url);
            }
        }

        /// <summary>
        /// Both overloads hand the event name and arguments to the browser control; nothing is sent
        /// while no browser exists.
        /// </summary>
        public void TriggerJavaScriptEvent(string methodName)
        {
            TriggerJavaScriptEventCore(methodName);
        }

        public void TriggerJavaScriptEvent(string methodName, params object[] args)
        {
            TriggerJavaScriptEventCore(methodName, args);
        }

        /// <summary>
        /// The script's result is not returned here; values come back only through browser messages
        /// such as ReturnPageSize.
        /// </summary>
        public void ExecuteScript(string script)
        {
            _cfxBrowser?.ExecuteJavaScript(script);
        }

        /// <summary>
        /// Receives the navigation entries that Chromium reports for the whole history, one per
        /// Visit call. Once all have arrived, it splits them around the current entry and raises
        /// OnHistoryAvailable on the UI dispatcher. Each RequestBrowserHistory call makes a new
        /// visitor, so state from different requests never mixes.
        /// </summary>
        private sealed class NavigationEntryVisitor : CfxNavigationEntryVisitor
        {
            private readonly WellaVanChromiumFx _owner;
            private int _currentIndex = 0;
            /// <summary>
            /// Entry URL by history index; OnComplete reads indices 0 to count minus 1.
            /// </summary>
            private readonly Dictionary<int, string> _entries = new Dictionary<int, string>();

            public NavigationEntryVisitor(WellaVanChromiumFx owner)
            {
                _owner = owner;
                Visit += OnVisit;
            }

            private void OnVisit(object sender, CfxNavigationEntryVisitorVisitEventArgs e)
            {
                // Only the entry flagged Current sets the index; until that entry arrives,
                // _currentIndex keeps its initial 0.
                if (e.Current)
                {
                    _currentIndex = e.Index;
                }

                // A repeated index overwrites its earlier entry, so the count reaches Total only
                // when every distinct index has been seen.
                _entries[e.Index] = e.Entry.Url;

                // Completion is detected by count rather than by order, because entries may arrive
                // in any index order.
                if (_entries.Count == e.Total)
                {
                    OnComplete();
                }

                // return false means stop visiting
                e.SetReturnValue(true);
            }

            /// <summary>
            /// Builds the lists outward from the current entry. Example: four entries with current
            /// index 2 give previousUrls [entry 1, entry 0], currentUrl entry 2 and nextUrls [entry
            /// 3], so previous URLs run nearest first.
            /// </summary>
            private void OnComplete()
            {
                var count = _entries.Count;
                var previousUrls = new List<string>();
                var nextUrls = new List<string>();
                var currentUrl = _entries[_currentIndex];

                // Navigation entries are not sorted in order by Index.
                // Need to explicitly set indices from _currentIndex.

                for (int i = _currentIndex - 1; i >= 0; i--)
                {
                    previousUrls.Add(_entries[i]);
                }

                for (int i = _currentIndex + 1; i < count; i++)
                {
                    nextUrls.Add(_entries[i]);
                }

                // The finished lists are captured in the closure, and the owner event runs on the
                // UI dispatcher.
                _owner.DispatcherBeginInvoke(() => RaiseOnHistoryAvailable(previousUrls, currentUrl, nextUrls));
            }

            private void RaiseOnHistoryAvailable(List<string> previousUrls, string currentUrl, List<string> nextUrls)
            {
                try
                {
                    _owner._owner.OnHistoryAvailable(new HistoryEventArgs(previousUrls, currentUrl, nextUrls));
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    LogException(e);
                }
            }
        }

        /// <summary>
        /// Starts a history request whose result arrives later through the owner's
        /// OnHistoryAvailable; nothing happens without a browser host.
        /// </summary>
        public void RequestBrowserHistory()
        {
            _cfxBrowser?.BrowserHost?.GetNavigationEntries(new NavigationEntryVisitor(this), currentOnly: false);
        }

        /// <summary>
        /// Reads the main frame URL from Chromium. This differs from LastUrlLoaded whenever the
        /// page navigated by itself, because LastUrlLoaded changes only in ActivateBrowser and
        /// LoadUrl. Returns an empty string when no browser exists.
        /// </summary>
        public string CurrentPageUrl()
        {
            if (_cfxBrowser != null && _cfxBrowser.Browser != null)
            {
                return _cfxBrowser.Browser.MainFrame.Url;
            }
            return string.Empty;
        }

        public void NavigateBack()
        {
            _cfxBrowser?.Browser?.GoBack();
        }

        public void NavigateForward()
        {
            _cfxBrowser?.Browser?.GoForward();
        }

        public void SendMouseEvent(System.Windows.Input.MouseEventArgs args)
        {
            _cfxBrowser?.SendMouseEvent(args);
        }

        public void SendMouseEvent(System.Windows.Input.MouseEventArgs args, UIPosition position, System.Windows.Input.MouseButtonState? buttonState)
        {
            _cfxBrowser?.SendMouseEvent(args, position, buttonState);
        }

        /// <summary>
        /// Registration works whether or not the browser exists. A triggerEvent message with this
        /// name calls the handler with its remaining arguments converted to the delegate's
        /// parameter types.
        /// </summary>
        public void RegisterForEvent(string name, Delegate handler)
        {
            _registeredEvents[name] = handler;
        }

        public void UnregisterFromEvent(string name)
        {
            _registeredEvents.Remove(name);
        }

        /// <summary>
        /// The handler's return value, if not null, is sent back to JavaScript as the call result,
        /// keyed by the call id that the page supplied.
        /// </summary>
        public void BindCall(string name, Delegate handler)
        {
            _registeredCalls[name] = handler;
        }

        public void UnregisterBindCall(string name)
        {
            _registeredCalls.Remove(name);
        }

        public IBrowserRegionPopup ShowRegionInPopup(Rect popupBounds)
        {
            return _cfxBrowser?.ShowRegionInPopup(popupBounds);
        }

        public Task UpdateVisualAsync()
        {
            return _cfxBrowser?.UpdateVisualAsync() ?? Task.CompletedTask;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs once; later calls see _isDisposed and return. With disposing true, it stops
        /// tracking the instance, disables and detaches every handler on the browser, clears two
        /// owner callbacks and disposes the control. _isDisposed is set even when disposing is
        /// false, and both OnBindingsSetupComplete and the dispatcher validity check read it.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    if (_disposeAllBrowsersAtApplicationExit)
                    {
                        _browserReferences.Remove(this);
                    }

                    if (_cfxBrowser != null)
                    {
                        _cfxBrowser.ClearValue(UIElement.FocusableProperty);

                        if (_cfxBrowser.LoadHandler != null)
                        {
                            // Each handler object that is present has its callbacks disabled
                            // before its subscriptions are removed.
                            _cfxBrowser.LoadHandler.CallbacksDisabled = true;
                            _cfxBrowser.LoadHandler.OnLoadingStateChange -= LoadHandler_OnLoadingStateChange;
                            _cfxBrowser.LoadHandler.OnLoadEnd -= LoadHandler_OnLoadEnd;
                            _cfxBrowser.LoadHandler.OnLoadError -= LoadHandler_OnLoadError;
                        }

                        if (_cfxBrowser.RequestHandler != null)
                        {
                            _cfxBrowser.RequestHandler.CallbacksDisabled = true;
                            _cfxBrowser.RequestHandler.OnBeforeBrowse -= RequestHandler_OnBeforeBrowse;
                            _cfxBrowser.RequestHandler.OnBeforeResourceLoad -= RequestHandler_OnBeforeResourceLoad;
                            _cfxBrowser.RequestHandler.OnResourceLoadComplete -= RequestHandler_OnResourceLoadComplete;
                            _cfxBrowser.RequestHandler.OnRenderProcessTerminated -= RequestHandler_OnRenderProcessTerminated;
                            _cfxBrowser.RequestHandler.GetAuthCredentials -= RequestHandler_GetAuthenticationCredentials;
                            _cfxBrowser.RequestHandler.CanGetCookies -= RequestHandler_CanGetCookies;
                            _cfxBrowser.RequestHandler.CanSetCookie -= RequestHandler_CanSetCookie;
                        }

                        if (_cfxBrowser.JsDialogHandler != null)
                        {
                            _cfxBrowser.JsDialogHandler.CallbacksDisabled = true;
                            _cfxBrowser.JsDialogHandler.OnJsDialog -= JsDialogHandler_OnJsDialog;
                            _cfxBrowser.JsDialogHandler.OnBeforeUnloadDialog -= JsDialogHandler_OnBeforeUnloadDialog;
                        }

                        if (_cfxBrowser.ContextMenuHandler != null)
                        {
                            _cfxBrowser.ContextMenuHandler.CallbacksDisabled = true;
                            _cfxBrowser.ContextMenuHandler.OnBeforeContextMenu -= ContextMenuHandler_OnBeforeContextMenu;
                        }

                        if (_cfxBrowser.DisplayHandler != null)
                        {
                            _cfxBrowser.DisplayHandler.CallbacksDisabled = true;
                            _cfxBrowser.DisplayHandler.OnConsoleMessage -= DisplayHandler_OnConsoleMessage;
                        }

                        _cfxBrowser.LifeSpanHandler.OnBeforePopup -= LifeSpanHandler_OnBeforePopup;

                        _cfxBrowser.BrowserMessageReceived -= HandleBrowserMessageReceived;
                        _cfxBrowser.BrowserCreated -= HandleBrowserCreated;

                        // ShouldDenyUrlNavigationCallback and UserAgentHeaderRequestCallback are
                        // owner properties read by OnBeforeBrowse and OnBeforeResourceLoad; both
                        // are set to null on the owner here.
                        _owner.ShouldDenyUrlNavigationCallback = null;
                        _owner.UserAgentHeaderRequestCallback = null;

                        _cfxBrowser.Dispose();
                        // Nulling the field makes IsActive false and turns later public calls into
                        // no-ops.
                        _cfxBrowser = null;
                    }

                    _proxyAuthenticationInProgress = false;
                }
                _isDisposed = true;
            }
        }

        /// <summary>
        /// CallerMemberName fills method with the name of the calling member.
        /// </summary>
        private static void LogException(Exception exception, [CallerMemberName]string method = "")
        {
        }

        /// <summary>
        /// Returning true keeps Chromium from opening its own popup window. Instead, the owner is
        /// asked through the UI dispatcher to handle the target URL with OnPopupBrowserRequested.
        /// </summary>
        private void LifeSpanHandler_OnBeforePopup(object sender, CfxOnBeforePopupEventArgs e)
        {
            try
            {
                var targetUrl = e.TargetUrl;
                DispatcherBeginInvoke(() => RaiseOnPopupBrowserRequested(targetUrl));
                e.SetReturnValue(true);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        private void RaiseOnPopupBrowserRequested(string targetUrl)
        {
            try
            {
                _owner.OnPopupBrowserRequested(new PopupBrowserRequestedEventArgs(targetUrl));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Cookies may be read and written for every request.
        /// </summary>
        private void RequestHandler_CanGetCookies(object sender, CfxCanGetCookiesEventArgs e) => e.SetReturnValue(true);

        private void RequestHandler_CanSetCookie(object sender, CfxCanSetCookieEventArgs e) => e.SetReturnValue(true);

        /// <summary>
        /// Maps only the Link and Explicit transition types; every other type, and a request
        /// without one, becomes Unknown.
        /// </summary>
        private UrlTransitionType GetUrlTransitionTypeFrom(CfxOnBeforeBrowseEventArgs eventArgs)
        {
            switch (eventArgs.Request?.TransitionType)
            {
                case CfxTransitionType.Link:
                    return UrlTransitionType.Link;

                case CfxTransitionType.Explicit:
                    return UrlTransitionType.Explicit;
            }
            return UrlTransitionType.Unknown;
        }

        /// <summary>
        /// Decides whether Chromium may navigate and records the navigation. Only main-frame
        /// navigations with a non-empty URL go to the owner's ShouldDenyUrlNavigationCallback. A
        /// true result cancels the navigation; if the callback throws, the error is reported and
        /// the navigation is allowed. Every request, cancelled or not, gets an empty header slot,
        /// and only an allowed main-frame navigation resets bindings and raises OnNavigateTo.
        /// </summary>
        private void RequestHandler_OnBeforeBrowse(object sender, CfxOnBeforeBrowseEventArgs e)
        {
            try
            {
                string requestUrl = e.Request.Url;
                bool shouldCancelNavigation = false;

                // Prevent browsing to a new URL if the new URL is not in the allowed list
                if (e.Frame.IsMain && !string.IsNullOrEmpty(requestUrl) && _owner != null && _owner.ShouldDenyUrlNavigationCallback != null)
                {
                    try
                    {
                        var transitionType = GetUrlTransitionTypeFrom(e);
                        shouldCancelNavigation = _owner.ShouldDenyUrlNavigationCallback(requestUrl, transitionType);
                    }
                    catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                    {
                        Log.ReportError(4057682505, ex, "Error during web browser navigation request validation");
                    }
                }

                // Returning true to Chromium here cancels the navigation, so the callback's answer
                // is passed straight through.
                e.SetReturnValue(shouldCancelNavigation);

                lock (_frameLoadCompleteHeadersLock)
                {
                    // The empty dictionary marks the URL so that OnResourceLoadComplete will store
                    // its response headers; an existing entry for the same URL is replaced.
                    _frameLoadCompleteHeaders[requestUrl] = new CfxHeaderDict();
                }

                // Sub-frame navigations and cancelled ones stop here: they neither reset bindings
                // nor raise OnNavigateTo.
                if (!e.Frame.IsMain || shouldCancelNavigation)
                {
                    return;
                }

                // Runs on the UI dispatcher. After the binding reset, JavaScript calls from the
                // new page are queued until it sends Ready.
                DispatcherBeginInvoke(() => ResetBindingsForPageChangeAndNavigateTo(requestUrl));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Bindings are reset before the owner hears about the navigation.
        /// </summary>
        private void ResetBindingsForPageChangeAndNavigateTo(string requestUrl)
        {
            try
            {
                ResetBindingsForPageChange();
                _owner.OnNavigateTo(new NavigationEventArgs(requestUrl));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Copies response headers into the slot that OnBeforeBrowse made for the same URL.
        /// Responses for URLs without a slot are dropped, and callbacks without a frame are
        /// ignored.
        /// </summary>
        private void RequestHandler_OnResourceLoadComplete(object sender, CfxOnResourceLoadCompleteEventArgs e)
        {
            try
            {
                if (e.Frame == null)
                {
                    return;
                }

                lock (_frameLoadCompleteHeadersLock)
                {
                    if (_frameLoadCompleteHeaders.TryGetValue(e.Request.Url, out var frameHeaders))
                    {
                        frameHeaders.Clear();
                        // The header map is a list of [name, value] pairs. When a name appears
                        // twice, the assignment keeps the later value: pairs [Set-Cookie, a] and
                        // [Set-Cookie, b] leave Set-Cookie = b.
                        foreach (var keyVal in e.Response.GetHeaderMap())
                        {
                            frameHeaders[keyVal[0]] = keyVal[1];
                        }
                    }
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Only queues the work on the UI dispatcher, because the recovery changes the owner's
        /// Content.
        /// </summary>
        private void RequestHandler_OnRenderProcessTerminated(object sender, CfxOnRenderProcessTerminatedEventArgs e)
        {
            DispatcherBeginInvoke(new Action(RequestHandler_OnRenderProcessTerminatedCore));
        }

        /// <summary>
        /// Replaces the owner's content with an error page that does not restart the app. It
        /// disposes the dead browser and nulls it, so IsActive turns false and a later
        /// ActivateBrowser can build a new one, then raises OnBrowserProcessTerminated for the
        /// render process.
        /// </summary>
        private void RequestHandler_OnRenderProcessTerminatedCore()
        {
            try
            {
                _owner.Content = new ErrorPage(restartApp: false);
                _cfxBrowser?.Dispose();
                _cfxBrowser = null;
                _owner.OnBrowserProcessTerminated(new BrowserProcessTerminatedEventArgs(BrowserProcessType.RenderProcess));
            } 
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Supplies proxy credentials to Chromium. Server challenges that are not from a proxy are
        /// refused with false, as are challenges after the user cancelled once and challenges
        /// before any URL was recorded. Otherwise HttpProxyHelper is asked for credentials. On
        /// success they go to the callback, and true tells Chromium to wait for it.
        /// </summary>
        private void RequestHandler_GetAuthenticationCredentials(object sender, CfxRequestHandlerGetAuthCredentialsEventArgs e)
        {
            try
            {
                if (!e.IsProxy)
                {
                    e.SetReturnValue(false);
                    return;
                }

                if (_userAbandonedProxyAuthentication)
                {
                    e.SetReturnValue(false);
                    return;
                }

                // LastUrlLoaded is the URI used for the proxy lookup, not the URL of the request
                // that was challenged.
                if (string.IsNullOrEmpty(_owner.LastUrlLoaded))
                {
                    e.SetReturnValue(false);
                    return;
                }

                var proxyAuthenticationOptions = new ProxyAuthenticationOptions
                {
                    ForceAuthenticationForLocalHostAddresses = true
                };
                // A second challenge that comes after credentials were supplied and before the
                // load ends asks the helper in Back mode.
                if (_proxyAuthenticationInProgress)
                {
                    proxyAuthenticationOptions.Mode = ProxyAuthenticationModes.Back;
                }
                var proxyCredential = HttpProxyHelper.GetProxyCredential(
                    new Uri(_owner.LastUrlLoaded), proxyAuthenticationOptions, out var userCanceled);

                // Quit if the user abandons proxy authentication entirely, or no credentials are available.
                // If a proxy is installed (i.e. a proxy URI is available) yet credentials are unavailable,
                // it is the responsibility of the hosting application to detect this.
                if (userCanceled || proxyCredential == null)
                {
                    // Clearing the flag means the next challenge starts again in the default mode,
                    // unless the user cancelled, in which case every later challenge is refused.
                    _proxyAuthenticationInProgress = false;
                    if (userCanceled)
                    {
                        _userAbandonedProxyAuthentication = true;
                    }
                    e.SetReturnValue(false);
                    return;
                }

                _proxyAuthenticationInProgress = true;
                e.SetReturnValue(true);
                // The flag set just above marks these credentials as in flight until the load ends
                // or loading stops.
                e.Callback.Continue(proxyCredential.UserName, proxyCredential.Password);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Edits outgoing request headers before Chromium sends the request. The owner's extra
        /// headers are appended and, when a callback exists, the User-Agent is replaced by what the
        /// callback returns for the original value. The header map is written back only if
        /// something changed.
        /// </summary>
        private void RequestHandler_OnBeforeResourceLoad(object sender, CfxOnBeforeResourceLoadEventArgs e)
        {
            try
            {
                var existingHeaders = e.Request.GetHeaderMap();
                var headersModified = false;

                // The original User-Agent is captured before any change, or the empty string if it
                // is absent. Example: a map holding [User-Agent, X] passes X to the callback.
                var userAgent = existingHeaders?.FirstOrDefault(keyVal => keyVal[0] == "User-Agent")?[1] ?? string.Empty;

                // Add all the extra HTTP Headers
                if (_owner.ExtraHttpHeadersForUrlRequest != null && _owner.ExtraHttpHeadersForUrlRequest.Count > 0)
                {
                    _owner.ExtraHttpHeadersForUrlRequest.SafeForEach(item =>
                    {
                        // Extra headers are appended, not merged, so a name already present in the
                        // request then appears twice.
                        existingHeaders.Add(new[] { item.Key, item.Value });
                    });
                    headersModified = true;
                }

                // Customize the user agent of the request if a callback was provided
                if (_owner.UserAgentHeaderRequestCallback != null)
                {
                    try
                    {
                        // All existing User-Agent entries are removed before the callback result
                        // is added, leaving exactly one when the callback returns normally.
                        existingHeaders.RemoveAll(keyVal => keyVal[0] == "User-Agent");
                        existingHeaders.Add(new[] { "User-Agent", _owner.UserAgentHeaderRequestCallback(userAgent) });
                        headersModified = true;
                    }
                    catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                    {
                        Log.ReportError(1907571647, ex, "Error during web browser user agent customization");
                    }
                }

                // Update the headers and set the return value to ok
                if (headersModified)
                {
                    e.Request.SetHeaderMap(existingHeaders);
                }
                // The request continues even when the user-agent callback threw, since that error
                // is caught above.
                e.SetReturnValue(CfxReturnValue.Continue);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Builds FrameLoadCompletedEventArgs with the headers stored for the frame's URL, or an
        /// empty set when none were stored, and raises OnFrameLoadCompleted on the UI dispatcher.
        /// The proxy in-progress flag is cleared first, so the next challenge is treated as a new
        /// one.
        /// </summary>
        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            _proxyAuthenticationInProgress = false;
            try
            {
                CfxHeaderDict headers;
                lock (_frameLoadCompleteHeadersLock)
                {
                    if (!_frameLoadCompleteHeaders.TryGetValue(e.Frame.Url, out headers))
                    {
                        headers = new CfxHeaderDict();
                    }
                }

                // The view is invalidated so that the finished frame is repainted.
                _cfxBrowser.BrowserHost.Invalidate(CfxPaintElementType.View);
                var args = new FrameLoadCompletedEventArgs((int)e.Frame.Identifier, e.Frame.Url, e.Frame.IsMain, e.HttpStatusCode, headers);
                DispatcherBeginInvoke(() => RaiseOnFrameLoadCompleted(args));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        private void RaiseOnFrameLoadCompleted(FrameLoadCompletedEventArgs args)
        {
            try
            {
                _owner.OnFrameLoadCompleted(args);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        public void ShowDeveloperTools()
        {
            _cfxBrowser?.ShowDeveloperTools();
        }

        /// <summary>
        /// Acts only when Chromium reports that loading stopped; transitions into loading are
        /// ignored.
        /// </summary>
        private void LoadHandler_OnLoadingStateChange(object sender, CfxOnLoadingStateChangeEventArgs e)
        {
            if (!e.IsLoading)
            {
                _proxyAuthenticationInProgress = false;
                DispatcherBeginInvoke(RaiseOnLoadCompleted);
            }
        }

        private void RaiseOnLoadCompleted()
        {
            try
            {
                _owner.OnLoadCompleted();
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Drops the header slot for the failed URL and formats the message as code and text, so
        /// error code Aborted with text T gives "Aborted: T". It maps the code through GetErrorCode
        /// and then raises OnLoadFailed on the UI dispatcher.
        /// </summary>
        private void LoadHandler_OnLoadError(object sender, CfxOnLoadErrorEventArgs e)
        {
            try
            {
                lock (_frameLoadCompleteHeadersLock)
                {
                    _frameLoadCompleteHeaders.Remove(e.FailedUrl);
                }

                var loadErrorArgs = new FailLoadEventArgs((int)e.Frame.Identifier, e.FailedUrl, e.Frame.IsMain, $"{e.ErrorCode}: {e.ErrorText}", GetErrorCode(e));

                DispatcherBeginInvoke(() => RaiseOnLoadFailed(loadErrorArgs));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        private void RaiseOnLoadFailed(FailLoadEventArgs loadErrorArgs)
        {
            try
            {
                _owner.OnLoadFailed(loadErrorArgs);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Forwards console output to the owner's OnScriptMessage on the UI dispatcher. Error,
        /// Warning and Info map to matching levels, and every other severity becomes Unknown. A
        /// null message or source becomes empty, and returning false leaves Chromium's own console
        /// output in place.
        /// </summary>
        private void DisplayHandler_OnConsoleMessage(object sender, CfxOnConsoleMessageEventArgs e)
        {
            var messageLevel = ScriptMessageLevel.Unknown;
            switch (e.Level)
            {
                case CfxLogSeverity.Error:
                    messageLevel = ScriptMessageLevel.Error;
                    break;

                case CfxLogSeverity.Warning:
                    messageLevel = ScriptMessageLevel.Warning;
                    break;

                case CfxLogSeverity.Info:
                    messageLevel = ScriptMessageLevel.Info;
                    break;
            }
            var message = e.Message ?? string.Empty;
            var source = e.Source ?? string.Empty;
            var line = e.Line;

            DispatcherBeginInvoke(() => RaiseOnScriptMessage(message, source, line, messageLevel));
            e.SetReturnValue(false);
        }

        private void RaiseOnScriptMessage(string message, string source, int line, ScriptMessageLevel messageLevel)
        {
            try
            {
                _owner.OnScriptMessage(new ScriptMessageEventArgs(message, source, line, messageLevel));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Hands JavaScript dialogs to the owner. Chromium's callback is captured so the owner can
        /// answer later with a success flag and user input. Returning true tells Chromium that the
        /// dialog will be answered through that callback rather than shown by Chromium.
        /// </summary>
        private void JsDialogHandler_OnJsDialog(object sender, CfxOnJsDialogEventArgs e)
        {
            try
            {
                Action<bool, string> callback = e.Callback.Continue;
                // The dialog type is passed as its integer value, so the owner has to interpret
                // the ChromiumFX enum numbering.
                var messageType = (int)e.DialogType;
                var message = e.MessageText;
                var defaultPrompt = e.DefaultPromptText;
                var frameUri = new Uri(e.OriginUrl);

                DispatcherBeginInvoke(() => RaiseOnJavaScriptMessage(message, defaultPrompt, frameUri, messageType, callback));
                e.SetReturnValue(true);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        private void RaiseOnJavaScriptMessage(string message, string defaultPrompt, Uri frameUri, int messageType, Action<bool, string> callback)
        {
            try
            {
                _owner.OnJavaScriptMessage(new JavaScriptMessageEventArgs(message, defaultPrompt, frameUri, messageType, callback));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// The before-unload prompt is forwarded the same way, with a callback that takes only a
        /// success flag and sends an empty string as user input.
        /// </summary>
        private void JsDialogHandler_OnBeforeUnloadDialog(object sender, CfxOnBeforeUnloadDialogEventArgs e)
        {
            try
            {
                var originalCallback = e.Callback;
                Action<bool> callback = success => originalCallback.Continue(success, string.Empty);
                var message = e.MessageText;
                DispatcherBeginInvoke(() => RaiseOnBeforeUnload(message, callback));
                e.SetReturnValue(true);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        private void RaiseOnBeforeUnload(string message, Action<bool> callback)
        {
            try
            {
                _owner.OnBeforeUnload(new NationalInstruments.Controls.BeforeUnloadEventArgs(message, callback));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Clearing the menu model leaves no items, so right-clicking in the page shows no Chromium
        /// context menu.
        /// </summary>
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            e.Model?.Clear();
        }

        /// <summary>
        /// Called directly, without the UI dispatcher that the other owner notifications go
        /// through.
        /// </summary>
        private void HandleBrowserCreated(object sender, EventArgs e)
        {
            _owner.OnBrowserReady();
        }

        /// <summary>
        /// Completes the matching GetPageSizeAsync task. An id that is unknown or already answered
        /// is ignored, and the entry is removed under the lock before the result is set outside it.
        /// </summary>
        private void OnReturnPageSize(int width, int height, int id)
        {
            TaskCompletionSource<Size> tcs;
            lock (_sizeTasks)
            {
                if (!_sizeTasks.TryGetValue(id, out tcs))
                {
                    return;
                }
                _sizeTasks.Remove(id);
            }
            tcs.TrySetResult(new Size
            {
                Width = width,
                Height = height
            });
        }

        private void TriggerJavaScriptEventCore(string eventName, params object[] args)
        {
            _cfxBrowser?.TriggerJavaScriptEvent(eventName, args);
        }

        /// <summary>
        /// Converts a browser list argument to a typed one-dimensional array. The input must arrive
        /// as object[] and the element type must have a scalar converter; otherwise
        /// NotSupportedException is thrown. Example: object[] {"1", "2"} with int[] yields int[]
        /// {1, 2}.
        /// </summary>
        private static object ConvertArray(object input, Type arrayType)
        {
            if (!(input is object[] inputArray) || !arrayType.IsArray || arrayType.GetArrayRank() != 1)
            {
                throw new NotSupportedException();
            }
            var elementType = arrayType.GetElementType();
            if (!_converters.TryGetValue(elementType, out var converter))
            {
                throw new NotSupportedException();
            }
            var outputArray = Array.CreateInstance(elementType, inputArray.Length);
            for (int i = 0; i < inputArray.Length; i++)
            {
                outputArray.SetValue(converter(inputArray.GetValue(i)), i);
            }
            return outputArray;
        }

        /// <summary>
        /// Converts browser message arguments to a delegate's parameters and invokes the delegate.
        /// The first argsToSkip arguments are routing data, and the rest must match the parameter
        /// count exactly, with each parameter type present in _converters. Example: callHandler
        /// arguments ["7", "add", 1.0, 2.0] with a handler taking (int, int) skip 2, convert to 1
        /// and 2, and return the handler's result.
        /// </summary>
        private object InvokeHandler(Delegate handler, ChromiumFxBrowserMessageEventArgs e, int argsToSkip)
        {
            var types = handler.Method.GetParameters();
            if (types.Length != e.Arguments.Length - argsToSkip)
            {
                throw new InvalidOperationException("Argument count mismatch");
            }
            var convertedArgs = new object[types.Length];
            for (int i = 0; i < types.Length; i++)
            {
                object arg = e.Arguments[i + argsToSkip];
                Type type = types[i].ParameterType;
                if (!_converters.TryGetValue(type, out var converter))
                {
                    throw new NotSupportedException();
                }
                convertedArgs[i] = converter(arg);
            }
            // DynamicInvoke wraps an exception from the handler in TargetInvocationException.
            return handler.DynamicInvoke(convertedArgs);
        }

        /// <summary>
        /// Replies to a JavaScript callHandler request by sending a callComplete process message to
        /// the renderer. The call id goes at index 1 and the result at index 2, but the result is
        /// added only when it is not null.
        /// </summary>
        private void OnJavaScriptCallComplete(string callId, object result)
        {
            // if the browser navigated while waiting for a call to complete, its going to return null here.  Thats ok, but we shouldn't go try to send 
            // results back to null browser
            if (_cfxBrowser != null && _cfxBrowser.Browser != null)
            {
                using (var message = ChromiumFxWebBrowser.CreateBrowserMessage())
                {
                    message.ArgumentList.SetString(0, "callComplete");
                    message.ArgumentList.SetString(1, callId);
                    if (result != null)
                    {
                        CfxValueExtensions.SetListValueAtIndex(message.ArgumentList, 2, result);
                    }
                    _cfxBrowser.Browser.SendProcessMessage(CfxProcessId.Renderer, message);
                }
            }
        }

        /// <summary>
        /// Entry point for all browser messages, each first reported to WellaVanEventSource.
        /// ReturnPageSize is always handled at once. Before bindings are set up, a triggerEvent
        /// named Ready starts setup, other triggerEvent and callHandler messages are queued, and
        /// any other message falls through to HandleBrowserMessage, which ignores names it does not
        /// know.
        /// </summary>
        private void HandleBrowserMessageReceived(object sender, ChromiumFxBrowserMessageEventArgs e)
        {
            try
            {
                var name = e.MessageName;
                var args = e.Arguments;
                WellaVanEventSource.Log.BrowserMessageReceived(name, args);

                if (name == "ReturnPageSize")
                {
                    // The arguments are width, height and request id, in the order the size script
                    // sends them; each is converted to int and none is skipped.
                    InvokeHandler(new Action<int, int, int>(OnReturnPageSize), e, 0);
                    return;
                }

                if (!_setUpBindings)
                {
                    bool isTriggerEvent = name == "triggerEvent";
                    bool isCallHandler = name == "callHandler";

                    // Example: while bindings are down, triggerEvent with arguments ["Ready"] runs
                    // OnReadyForBindings, while triggerEvent ["SomeEvent", 3] is queued.
                    if (isTriggerEvent &&
                        (string)e.Arguments[0] == "Ready")
                    {
                        OnReadyForBindings();
                        return;
                    }
                    else if (isTriggerEvent || isCallHandler)
                    {
                        _pendingCallsAndEvents.Add(e);
                        return;
                    }
                }
                HandleBrowserMessage(e);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Sends a triggerEvent to the handler registered under its first argument, skipping that
        /// argument. Sends a callHandler to the handler registered under its second argument,
        /// skipping the call id and name, and replies with the result. Messages for unregistered
        /// names are dropped, and a callHandler without a handler gets no callComplete reply.
        /// </summary>
        private void HandleBrowserMessage(ChromiumFxBrowserMessageEventArgs e)
        {
            switch (e.MessageName)
            {
                case "triggerEvent":
                    {
                        var eventName = ((string)e.Arguments[0]);
                        if (_registeredEvents.TryGetValue(eventName, out var handler))
                        {
                            InvokeHandler(handler, e, 1);
                        }
                        break;
                    }
                case "callHandler":
                    {
                        var callId = (string)e.Arguments[0];
                        var methodName = (string)e.Arguments[1];
                        if (_registeredCalls.TryGetValue(methodName, out var handler))
                        {
                            var result = InvokeHandler(handler, e, 2);
                            OnJavaScriptCallComplete(callId, result);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// The owner's OnReadyForBindings runs first, and queued messages are replayed only after
        /// it returns.
        /// </summary>
        private void OnReadyForBindings()
        {
            _owner.OnReadyForBindings();
            OnBindingsSetupComplete();
        }

        /// <summary>
        /// Does nothing after disposal. Otherwise it opens bindings, replays queued messages in
        /// arrival order through HandleBrowserMessage, then empties the queue.
        /// </summary>
        private void OnBindingsSetupComplete()
        {
            if (_isDisposed)
            {
                return;
            }
            _setUpBindings = true;
            for (int i = 0; i < _pendingCallsAndEvents.Count; i++)
            {
                HandleBrowserMessage(_pendingCallsAndEvents[i]);
            }
            _pendingCallsAndEvents.Clear();
        }

        /// <summary>
        /// Only the flag changes here; any messages already queued stay in the queue until the next
        /// replay.
        /// </summary>
        private void ResetBindingsForPageChange()
        {
            _setUpBindings = false;
        }

        /// <summary>
        /// Posts work to the UI dispatcher asynchronously, together with a check that turns false
        /// once this instance is disposed.
        /// </summary>
        private void DispatcherBeginInvoke(Action action)
        {
            PlatformDispatcher.UIDispatcher.BeginInvoke(new CheckAsyncOperationValid(() => !_isDisposed), action, "DispatcherBeginInvoke");
        }

        /// <summary>
        /// Translates Chromium's load error code to BrowserErrorCode by matching names; the grouped
        /// codes at the end and any unlisted value map to Other.
        /// </summary>
        private BrowserErrorCode GetErrorCode(CfxOnLoadErrorEventArgs errorEventArgs)
        {
            switch (errorEventArgs.ErrorCode)
            {
                case CfxErrorCode.AccessDenied:
                    return BrowserErrorCode.AccessDenied;
                case CfxErrorCode.Aborted:
                    return BrowserErrorCode.Aborted;
                case CfxErrorCode.AddressInvalid:
                    return BrowserErrorCode.AddressInvalid;
                case CfxErrorCode.AddressUnreachable:
                    return BrowserErrorCode.AddressUnreachable;
                case CfxErrorCode.CacheMiss:
                    return BrowserErrorCode.CacheMiss;
                case CfxErrorCode.CertAuthorityInvalid:
                    return BrowserErrorCode.CertAuthorityInvalid;
                case CfxErrorCode.CertBegin:
                    return BrowserErrorCode.CertBegin;
                case CfxErrorCode.CertContainsErrors:
                    return BrowserErrorCode.CertContainsErrors;
                case CfxErrorCode.CertDateInvalid:
                    return BrowserErrorCode.CertDateInvalid;
                case CfxErrorCode.CertEnd:
                    return BrowserErrorCode.CertEnd;
                case CfxErrorCode.CertInvalid:
                    return BrowserErrorCode.CertInvalid;
                case CfxErrorCode.CertNameConstraintViolation:
                    return BrowserErrorCode.CertNameConstraintViolation;
                case CfxErrorCode.CertNonUniqueName:
                    return BrowserErrorCode.CertNonUniqueName;
                case CfxErrorCode.CertNoRevocationMechanism:
                    return BrowserErrorCode.CertNoRevocationMechanism;
                case CfxErrorCode.CertRevoked:
                    return BrowserErrorCode.CertRevoked;
                case CfxErrorCode.CertUnableToCheckRevocation:
                    return BrowserErrorCode.CertUnableToCheckRevocation;
                case CfxErrorCode.CertWeakKey:
                    return BrowserErrorCode.CertWeakKey;
                case CfxErrorCode.CertWeakSignatureAlgorithm:
                    return BrowserErrorCode.CertWeakSignatureAlgorithm;
                case CfxErrorCode.ConnectionAborted:
                    return BrowserErrorCode.ConnectionAborted;
                case CfxErrorCode.ConnectionClosed:
                    return BrowserErrorCode.ConnectionClosed;
                case CfxErrorCode.ConnectionFailed:
                    return BrowserErrorCode.ConnectionFailed;
                case CfxErrorCode.ConnectionRefused:
                    return BrowserErrorCode.ConnectionRefused;
                case CfxErrorCode.ConnectionReset:
                    return BrowserErrorCode.ConnectionReset;
                case CfxErrorCode.DisallowedUrlScheme:
                    return BrowserErrorCode.DisallowedUrlScheme;
                case CfxErrorCode.EmptyResponse:
                    return BrowserErrorCode.EmptyResponse;
                case CfxErrorCode.Failed:
                    return BrowserErrorCode.Failed;
                case CfxErrorCode.FileNotFound:
                    return BrowserErrorCode.FileNotFound;
                case CfxErrorCode.FileTooBig:
                    return BrowserErrorCode.FileTooBig;
                case CfxErrorCode.InsecureResponse:
                    return BrowserErrorCode.InsecureResponse;
                case CfxErrorCode.InvalidArgument:
                    return BrowserErrorCode.InvalidArgument;
                case CfxErrorCode.InvalidChunkedEncoding:
                    return BrowserErrorCode.InvalidChunkedEncoding;
                case CfxErrorCode.InvalidHandle:
                    return BrowserErrorCode.InvalidHandle;
                case CfxErrorCode.InvalidResponse:
                    return BrowserErrorCode.InvalidResponse;
                case CfxErrorCode.InvalidUrl:
                    return BrowserErrorCode.InvalidUrl;
                case CfxErrorCode.MethodNotSupported:
                    return BrowserErrorCode.MethodNotSupported;
                case CfxErrorCode.None:
                    return BrowserErrorCode.None;
                case CfxErrorCode.NotImplemented:
                    return BrowserErrorCode.NotImplemented;
                case CfxErrorCode.ResponseHeadersTooBig:
                    return BrowserErrorCode.ResponseHeadersTooBig;
                case CfxErrorCode.SslClientAuthenticationCertificateNeeded:
                    return BrowserErrorCode.SslClientAuthenticationCertificateNeeded;
                case CfxErrorCode.SslProtocolError:
                    return BrowserErrorCode.SslProtocolError;
                case CfxErrorCode.SslRenegotiationRequested:
                    return BrowserErrorCode.SslRenegotiationRequested;
                case CfxErrorCode.SslVersionOrCipherMismatch:
                    return BrowserErrorCode.SslVersionOrCipherMismatch;
                case CfxErrorCode.TimedOut:
                    return BrowserErrorCode.TimedOut;
                case CfxErrorCode.TooManyRedirects:
                    return BrowserErrorCode.TooManyRedirects;
                case CfxErrorCode.Unexpected:
                    return BrowserErrorCode.Unexpected;
                case CfxErrorCode.UnexpectedProxyAuthentication:
                    return BrowserErrorCode.UnexpectedProxyAuthentication;
                case CfxErrorCode.UnknownUrlScheme:
                    return BrowserErrorCode.UnknownUrlScheme;
                case CfxErrorCode.UnsafePort:
                    return BrowserErrorCode.UnsafePort;
                case CfxErrorCode.UnsafeRedirect:
                    return BrowserErrorCode.UnsafeRedirect;
                case CfxErrorCode.NoSslVersionsEnabled:
                    return BrowserErrorCode.NoSslVersionsEnabled;
                case CfxErrorCode.TunnelConnectionFailed:
                    return BrowserErrorCode.TunnelConnectionFailed;
                case CfxErrorCode.InternetDisconnected:
                    return BrowserErrorCode.InternetDisconnected;
                case CfxErrorCode.NameNotResolved:
                    return BrowserErrorCode.NameNotResolved;

                // These codes have no BrowserErrorCode counterpart, the obsolete
                // BlockedByAdministrator included, so they share the default case.
                case CfxErrorCode.InsecureContent:
                case CfxErrorCode.ConnectionTimedOut:
                case CfxErrorCode.HostResolverQueueTooLarge:
                case CfxErrorCode.NetworkChanged:
                case CfxErrorCode.BlockedByPolicy:
#pragma warning disable CS0618 // Type or member is obsolete
                case CfxErrorCode.BlockedByAdministrator:
#pragma warning restore CS0618 // Type or member is obsolete
                case CfxErrorCode.NameResolutionFailed:
                case CfxErrorCode.SslClientAuthCertNoPrivateKey:
                case CfxErrorCode.OverflowError:
                default:
                    return BrowserErrorCode.Other;
            }
        }
    }
}
