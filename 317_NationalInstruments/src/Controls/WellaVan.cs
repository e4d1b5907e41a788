using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The embedded web browser: shows a page through the browser engine (ChromiumFX) and carries the host's calls and
    /// events to the page's script and back (<see cref="HtmlBridge"/> builds on it). The browser is created by
    /// <see cref="ActivateBrowser"/>, with the settings given before.
    /// </summary>
    public class WellaVan : ContentControl, IDisposable
    {
        private const string DebugModePreferenceName = "WellaVanDebugMode";
        private const string DebugPortPreferenceName = "WellaVanDebugPort";
        private const int DefaultDebuggerPort = 9999;

        /// <summary>The page-side support scripts that pages without their own get once loaded.</summary>
        private const string DefaultJavaScriptUtilities =
            "(function(){['browsersupport://engine/v1.js','browsersupport://bridge/htmlBridgeSupport.js'].forEach(function(src){" +
            "if(!document.querySelector('script[src=\"'+src+'\"]')){var s=document.createElement('script');s.src=src;document.head.appendChild(s);}});})();";

        private readonly IWellaVanImplementation _implementation;
        private readonly List<KeyGesture> _keyFilter = new List<KeyGesture>();
        private IDictionary<string, MulticastDelegate> _callsToBind = new Dictionary<string, MulticastDelegate>();
        private IDictionary<string, MulticastDelegate> _eventsToRegister = new Dictionary<string, MulticastDelegate>();
        private bool _excludeDefaultJavaScriptUtilities;

        /// <summary>Creates the control; the browser engine starts with the first one.</summary>
        public WellaVan()
        {
            _implementation = new WellaVanChromiumFx(this);
        }

        /// <summary>Keeps the browser from starting in tests.</summary>
        public static bool DisableBrowserForTesting { get; set; }

        /// <summary>Whether the engine opens its remote debugger (the WellaVanDebugMode preference).</summary>
        public static bool EnableWebBrowserDebugger => PreferencesHelper.GetPreference(typeof(WellaVan), DebugModePreferenceName, false);

        /// <summary>The port of the engine's remote debugger (the WellaVanDebugPort preference).</summary>
        public static int DebuggerPort => PreferencesHelper.GetPreference(typeof(WellaVan), DebugPortPreferenceName, DefaultDebuggerPort);

        /// <summary>Whether pages are painted through a shared-memory bitmap (feature toggle).</summary>
        public static bool UseChromiumFxInteropBitmapRendererIncompleteFeature => WellaVanFeatureToggles.IsChromiumFxInteropBitmapRendererEnabled;

        /// <summary>Whether the engine may use the GPU (feature toggle).</summary>
        public static bool UseChromiumFxEnableGpuIncompleteFeature => WellaVanFeatureToggles.IsChromiumFxEnableGpuEnabled;

        /// <summary>The engine's page-side script of that file name (browsersupport://engine/...), or null.</summary>
        public static Stream GetBrowserEngineJavaScript(string fileName) => BrowserSupportSchemeHandlerFactory.GetBrowserEngineJavaScript(fileName);

        /// <summary>The host calls the page may call, bound again each time a page is ready for bindings.</summary>
        public static IDictionary<string, MulticastDelegate> GetCallsToBind(WellaVan browser) => browser._callsToBind;

        public static void SetCallsToBind(WellaVan browser, IDictionary<string, MulticastDelegate> value) => browser._callsToBind = value;

        /// <summary>The host events the page may trigger, registered again each time a page is ready for bindings.</summary>
        public static IDictionary<string, MulticastDelegate> GetEventsToRegister(WellaVan browser) => browser._eventsToRegister;

        public static void SetEventsToRegister(WellaVan browser, IDictionary<string, MulticastDelegate> value) => browser._eventsToRegister = value;

        /// <summary>Set when the page brings its own support scripts, so the default ones are not added.</summary>
        public static void SetExcludeDefaultJavaScriptUtilities(WellaVan browser, bool value) => browser._excludeDefaultJavaScriptUtilities = value;

        /// <summary>The page the browser opens when it is created.</summary>
        public string InitialUrlForCreation { get; set; }

        public int InitialViewWidthForCreation { get; set; }

        public int InitialViewHeightForCreation { get; set; }

        /// <summary>The highest display scale the page is rendered at; below 1, none.</summary>
        public double MaxScaleFactor { get; set; }

        /// <summary>Whether a hidden browser renders at a low frame rate.</summary>
        public bool ThrottleRenderingIfNotVisible { get; set; } = true;

        public BrowserMouseEventBehavior MouseEventBehavior { get; } = new BrowserMouseEventBehavior();

        /// <summary>The URL last loaded, decoded.</summary>
        public string LastUrlLoaded { get; internal set; }

        /// <summary>Asked before the page navigates; true cancels the navigation.</summary>
        public Func<string, UrlTransitionType, bool> ShouldDenyUrlNavigationCallback { get; set; }

        /// <summary>Gives the User-Agent header of each request.</summary>
        public UserAgentHeaderRequest UserAgentHeaderRequestCallback { get; set; }

        /// <summary>Headers added to each request.</summary>
        public IDictionary<string, string> ExtraHttpHeadersForUrlRequest { get; set; }

        public event EventHandler BrowserReady;
        public event EventHandler LoadCompleted;
        public event EventHandler<NavigationEventArgs> NavigateTo;
        public event EventHandler<FrameLoadCompletedEventArgs> FrameLoadCompleted;
        public event EventHandler<FailLoadEventArgs> LoadFailed;
        public event EventHandler<ScriptMessageEventArgs> ScriptMessage;
        public event EventHandler<JavaScriptMessageEventArgs> JSBoxOccurred;
        public event EventHandler<BeforeUnloadEventArgs> BeforeUnload;
        public event EventHandler<PopupBrowserRequestedEventArgs> OpenPopupBrowserRequested;
        public event EventHandler<HistoryEventArgs> NavigationHistoryChanged;
        public event EventHandler<CursorChangeEventArgs> CursorChanged;
        public event EventHandler<BrowserProcessTerminatedEventArgs> BrowserProcessTerminated;

        /// <summary>Creates the browser and loads <see cref="InitialUrlForCreation"/>.</summary>
        public void ActivateBrowser() => _implementation.ActivateBrowser();

        public void LoadUrl(string url) => _implementation.LoadUrl(url);

        public void ExecuteScript(string script) => _implementation.ExecuteScript(script);

        /// <summary>Triggers the page's handlers of the event with the arguments.</summary>
        public void TriggerJavaScriptEvent(string name, params object[] args) => _implementation.TriggerJavaScriptEvent(name, args);

        public void BindCall(string name, Delegate handler) => _implementation.BindCall(name, handler);

        public void UnregisterBindCall(string name) => _implementation.UnregisterBindCall(name);

        public void RegisterForEvent(string name, Delegate handler) => _implementation.RegisterForEvent(name, handler);

        public void UnregisterFromEvent(string name) => _implementation.UnregisterFromEvent(name);

        public string CurrentPageUrl() => _implementation.CurrentPageUrl();

        public void Resize(uint width, uint height) => _implementation.Resize(width, height);

        public void Redraw() => _implementation.Redraw();

        public void SendMouseEvent(MouseEventArgs args) => _implementation.SendMouseEvent(args);

        public IBrowserRegionPopup ShowRegionInPopup(Rect popupBounds) => _implementation.ShowRegionInPopup(popupBounds);

        public Task UpdateVisualAsync() => _implementation.UpdateVisualAsync();

        /// <summary>Keeps the key from the page: it goes to the elements around the browser instead.</summary>
        public void AddKeyToFilter(KeyGesture gesture) => _keyFilter.Add(gesture);

        /// <summary>As <see cref="AddKeyToFilter"/>.</summary>
        public void AddKeyToPreviewFilter(KeyGesture gesture) => _keyFilter.Add(gesture);

        /// <summary>Lets a key given to <see cref="AddKeyToFilter"/> reach the page again.</summary>
        public void RemoveKeyFromFilter(KeyGesture gesture) => _keyFilter.Remove(gesture);

        /// <summary>When set, hit tests stop at the browser and do not reach into the page's elements.</summary>
        public void SetHitTestStop(bool stop) => VisualTreeWalker.SetHitTestStop(this, stop);

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (!e.Handled && _keyFilter.Any(gesture => gesture.Matches(null, e)))
            {
                // The key does not reach the browser below; it bubbles from here to the host instead.
                e.Handled = true;
                RaiseEvent(new KeyEventArgs(e.KeyboardDevice, e.InputSource, e.Timestamp, e.Key) { RoutedEvent = Keyboard.KeyDownEvent });
            }
        }

        public void Dispose()
        {
            _implementation.Dispose();
        }

        internal void OnReadyForBindings()
        {
            // The page is new, so every call and event is bound to it again.
            foreach (var call in _callsToBind.ToArray())
            {
                _implementation.BindCall(call.Key, call.Value);
            }
            foreach (var registration in _eventsToRegister.ToArray())
            {
                _implementation.RegisterForEvent(registration.Key, registration.Value);
            }
        }

        internal void OnBrowserReady() => BrowserReady?.Invoke(this, EventArgs.Empty);

        internal void OnLoadCompleted()
        {
            if (!_excludeDefaultJavaScriptUtilities)
            {
                ExecuteScript(DefaultJavaScriptUtilities);
            }
            LoadCompleted?.Invoke(this, EventArgs.Empty);
        }

        internal void OnNavigateTo(NavigationEventArgs args) => NavigateTo?.Invoke(this, args);
        internal void OnFrameLoadCompleted(FrameLoadCompletedEventArgs args) => FrameLoadCompleted?.Invoke(this, args);
        internal void OnLoadFailed(FailLoadEventArgs args) => LoadFailed?.Invoke(this, args);
        internal void OnScriptMessage(ScriptMessageEventArgs args) => ScriptMessage?.Invoke(this, args);
        internal void OnJavaScriptMessage(JavaScriptMessageEventArgs args) => JSBoxOccurred?.Invoke(this, args);
        internal void OnBeforeUnload(BeforeUnloadEventArgs args) => BeforeUnload?.Invoke(this, args);
        internal void OnPopupBrowserRequested(PopupBrowserRequestedEventArgs args) => OpenPopupBrowserRequested?.Invoke(this, args);
        internal void OnHistoryAvailable(HistoryEventArgs args) => NavigationHistoryChanged?.Invoke(this, args);
        internal void OnCursorChange(CursorChangeEventArgs args) => CursorChanged?.Invoke(this, args);
        internal void OnBrowserProcessTerminated(BrowserProcessTerminatedEventArgs args) => BrowserProcessTerminated?.Invoke(this, args);
    }
}
