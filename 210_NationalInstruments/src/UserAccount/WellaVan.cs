namespace NationalInstruments.UserAccount
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Navigation;
    using System.Windows.Threading;
    using mshtml;

    /// <summary>
    /// This is the custom web browser control. The ContentControl content is set in the method
    /// ActivateBrowser, to the web browser given as a parameter.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class WellaVan : ContentControl, IDisposable
    {
        /// <summary>
        /// HTTP 400 is reported as a completed load rather than a failure, so the page body can
        /// still be shown.
        /// </summary>
        private const int Http400Code = 400;
        private const int Http200Code = 200;
        private const int HttpRedirectionCode = 302;
        /// <summary>
        /// COM HRESULT for a cancelled navigation; unchecked is needed because the value exceeds
        /// int.MaxValue as an unsigned literal.
        /// </summary>
        private const int NavigationCanceledCode = unchecked((int)0x800C0014);
        private const int OneHundredPercent = 100;
        /// <summary>
        /// TransformToDevice M11 equals 1.0 at 96 DPI; any other value means the display is scaled.
        /// </summary>
        private const double Dpi96Scale = 1.0;
        private const string ScrollbarVisibilityHidden = "hidden";

        /// <summary>
        /// These keys are blocked only while a Ctrl key is held; pressed alone they pass through.
        /// </summary>
        private readonly static IReadOnlyCollection<Key> BlockedCtrlCombinationKeys = new List<Key>
        {
            Key.OemPlus,
            Key.OemMinus,
            Key.F,
            Key.L,
            Key.N,
            Key.O,
            Key.P
        };

        /// <summary>
        /// Static and set once through Interlocked, so the process-wide user agent is replaced at
        /// most once across all instances.
        /// </summary>
        private static int _userAgentUpdated = 0;
        private IDictionary<string, string> _extraHttpHeadersForUrlRequest;
        private bool _zoomed;
        
        /// <summary>
        /// The header key of the user agent.
        /// </summary>
        private const string UserAgentHeaderKey = "User-Agent";

        /// <summary>
        /// Gets or sets the WebBrowser.
        /// </summary>
        private IWebBrowserAdapter WebBrowser { get; set; }

        /// <summary>
        /// Gets the HTMLDocument.
        /// </summary>
        private HTMLDocument Document
        {
            get { return WebBrowser?.Document as HTMLDocument; }
        }

        /// <summary>
        /// An event that is raised when the browser decides a URL is navigable.
        /// </summary>
        public event EventHandler NavigationRequested;

        /// <summary>
        /// An event that is raised when the webbrowser decides a frame has completely loaded.
        /// </summary>
        public event EventHandler FrameLoadCompleted;

        /// <summary>
        /// An event raised when the browser is about to navigate
        /// </summary>
        public event EventHandler NavigateTo;
        
        /// <summary>
        /// An event raised when the loading of a frame has failed
        /// </summary>
        public event EventHandler LoadFailed;

        /// <summary>
        /// Gets or sets the initial url for creation.
        /// </summary>
        public string InitialUrlForCreation { get; set; }

        /// <summary>
        /// Gets or sets the user agent header request callback.
        /// </summary>
        public UserAgentHeaderRequest UserAgentHeaderRequestCallback { get; set; }

        /// <summary>
        /// Gets the list of extra Http headers for request
        /// </summary>
        public IDictionary<string, string> ExtraHttpHeadersForUrlRequest
        {
            get 
            { 
                // Created lazily so callers can add headers before the browser is activated.
                return _extraHttpHeadersForUrlRequest ?? (_extraHttpHeadersForUrlRequest = new Dictionary<string, string>()); 
            }
        }

        /// <summary>
        /// Method to manually set the focus in the browser.
        /// </summary>
        public void SetFocus()
        {
            WebBrowser?.Focus();
        }

        /// <summary>
        /// Activates the browser.
        /// </summary>
        /// <param name="webBrowser">The web browser.</param>
        public void ActivateBrowser(IWebBrowserAdapter webBrowser)
        {
            // Runs before Navigate so the user agent header is already in the extra headers for
            // the first LoadUrl.
            SetUserAgent();
            WebBrowser = webBrowser;
            WebBrowser.LoadCompleted += OnLoadCompleted;
            WebBrowser.Navigating += OnNavigating;
            
            //// Register the key down events
            WebBrowser.PreviewKeyDown += OnPreviewKeyDown;
            // The ActiveX instance is only reachable after the control has loaded, so setup waits
            // for Loaded.
            WebBrowser.Loaded += SetupActiveXInstance;
            // Content is set from the parameter, which is the same object as WebBrowser.
            Content = webBrowser.WrappedWebBrowser;            

            // An empty or null initial URL skips navigation; the caller must then call LoadUrl.
            if (!string.IsNullOrEmpty(InitialUrlForCreation))
            {               
                LoadUrl(InitialUrlForCreation);
            }
        }

        /// <summary>
        /// Loads the URL.
        /// </summary>
        /// <param name="source">The source address.</param>
        public void LoadUrl(string source)
        {
            // Reset so the next completed load applies the DPI zoom again for the new page.
            _zoomed = false;
            WebBrowser?.Navigate(source, null, null, GetExtraHttpHeadersAsString());
        }

        /// <summary>
        /// Asynchronous method to get the page size.
        /// </summary>
        /// <returns>Task containing the page size.</returns>
        public Task<Size> GetPageSizeAsync()
        {
            var taskCompletionSource = new TaskCompletionSource<Size>();
            
            // Post: Because it's an invoke, it doesn't matter if the calling thread is the UI 
            // thread or not the method will always run in the UI thread.
            Dispatcher.Invoke(() =>
            {
                // Width and Height are the fallback when the document has no body; they may be NaN
                // if never set.
                var currentSize = new Size(Width, Height);

                var bodyElement = (IHTMLElement2)Document?.body;

                if (bodyElement != null)
                {
                    currentSize.Width = bodyElement.scrollWidth;
                    currentSize.Height = bodyElement.scrollHeight;
                }

                // The Invoke is synchronous, so the returned task is already completed.
                taskCompletionSource.TrySetResult(currentSize);
            });

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Called when the object is no longer needed.
        /// </summary>
        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);

            // Use SupressFinalize in case a subclass
            // of this type implements a finalizer.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs an <see cref="E:NavigationRequested"/> operation.
        /// </summary>
        /// <param name="args">Event arguments for the <see cref="NavigationRequested"/> event.</param>
        protected virtual void OnNavigationRequested(EventArgs args)
        {
            NavigationRequested?.Invoke(this, args);
        }

        /// <summary>
        /// Performs a <see cref="NavigateTo"/> operation.
        /// </summary>
        /// <param name="args">Event arguments for the <see cref="NavigateTo"/> event.</param>
        protected virtual void OnNavigateTo(EventArgs args)
        {
            NavigateTo?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the <see cref="FrameLoadCompleted"/> event.
        /// </summary>
        /// <param name="args">Event arguments for the <see cref="FrameLoadCompleted"/> event.</param>
        protected virtual void OnFrameLoadCompleted(EventArgs args)
        {
            FrameLoadCompleted?.Invoke(this, args);
        }

        /// <summary>
        /// Raises the <see cref="LoadFailed"/> event.
        /// </summary>
        /// <param name="args">Event arguments for the <see cref="LoadFailed"/> event.</param>
        protected virtual void OnLoadFailed(EventArgs args)
        {
            LoadFailed?.Invoke(this, args);
        }

        /// <summary>
        /// Event assigned to the WebBrowser Navigating event.
        /// Determines if the URL that the browser is about to navigate to is navigable 
        /// and redirects the browser if necessary. 
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments for the navigation event.</param>
        protected void OnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            // Links with the external: scheme are cancelled here and handed to NavigationRequested
            // instead of loading in the browser.
            if (e.Uri.ToString().StartsWith("external:", StringComparison.OrdinalIgnoreCase))
            {
                e.Cancel = true;
                OnNavigationRequested(new NavigationEventArgs(e.Uri.ToString()));
            }
            else
            {
                var args = new NavigationEventArgs(e.Uri.ToString());
                OnNavigateTo(args);
                // Subscribers to NavigateTo can veto the navigation by setting Cancel on the
                // shared args.
                e.Cancel = args.Cancel;
            }
        }

        /// <summary>
        /// Event raised when a piece of web content has finished loading.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments for the navigation event.</param>
        protected void OnLoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            // Zoom runs before the events so subscribers see the page at its final scale.
            ZoomIfNecessary();
            HideScrollbar();

            //// It disable the context menu and the Ctrl + MouseWheel operation
            DisableContextMenuAndMouseWheel();

            // No subscribers means no reason to copy the response headers.
            if (this.FrameLoadCompleted == null || e == null)
            {
                return;
            }

            var headers = new Dictionary<string, string>();
            if (e.WebResponse?.Headers != null)
            {
                foreach (var key in e.WebResponse.Headers.Keys.Cast<string>())
                {
                    headers.Add(key, e.WebResponse.Headers.Get(key));
                }
            }
            
            // Status is always reported as 200 here; error codes arrive through OnNavigateError
            // instead.
            OnFrameLoadCompleted(new FrameLoadCompletedEventArgs(0, e.Uri.ToString(), true, Http200Code, headers));
        }

        /// <summary>
        /// Event raised when the browser has a navigation error.
        /// </summary>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="url">The url.</param>
        /// <param name="frame">The html frame.</param>
        /// <param name="statusCode">The status code.</param>
        /// <param name="cancel">Property to indicate whether to cancel the navigation operation.</param>
        protected void OnNavigateError(object dispatcher, ref object url, ref object frame, ref object statusCode, ref bool cancel)
        {
            // 302 is left to the browser to follow, so no event is raised.
            if ((int)statusCode == HttpRedirectionCode)
            {
                //// It will redirect the OAuth webpage automatically base on the web tech server setting nothing need to do here.
                return;
            }

            if ((int)statusCode == NavigationCanceledCode)
            {
                //// A bad Uri gets no WebResponse and has no headers, rather than force an unnecessary web request, return.
                cancel = true;
                return;
            }

            // A 400 raises FrameLoadCompleted with its status code and empty headers, not
            // LoadFailed.
            if ((int)statusCode == Http400Code)
            {
                OnFrameLoadCompleted(new FrameLoadCompletedEventArgs(0, (string)url, true, (int)statusCode, new Dictionary<string, string>()));
                return;
            }

            Logger.LogError($"{MethodBase.GetCurrentMethod().Name}: status code {statusCode} returned for URL {url}");
            // Navigation is cancelled only when someone handles LoadFailed; otherwise the browser
            // shows its own error page.
            if (LoadFailed != null)
            {
                OnLoadFailed(new FailLoadEventArgs(0, (string)url, true, string.Empty));
                cancel = true;
            }
        }

        /// <summary>
        /// Check whether the Ctrl key combinations are enabled
        /// </summary>
        /// <param name="key">The key for which the check is performed</param>
        /// <returns>A boolean value indicating if that key combination is enabled</returns>
        private static bool IsSupportedKey(Key key)
        {
            // True when no Ctrl key is down, or the key is not in the blocked list.
            return
                (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl)) ||
                !BlockedCtrlCombinationKeys.Contains(key);
        }

        /// <summary>
        /// Handles the preview key down event on the web browser
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handled = true stops the browser from acting on the key.
            e.Handled = !IsSupportedKey(e.Key);
        }

        /// <summary>
        /// Retrieves the Active X object associated with the web browser control.
        /// </summary>
        /// <returns>The Active x object that is associated with the web browser. Null if no Active X instance can be retrieved</returns>
        private SHDocVw.WebBrowser GetActiveXInstance()
        {
            return WebBrowser.GetActiveXInstance();
        }

        /// <summary>
        /// Event raised before the browser has navigated. This gives the application an opportunity to add custom headers that should be sent to the server in the HTTP request.
        /// </summary>
        [SuppressMessage("Microsoft.Style", "IDE0060:RemoveUnusedParameter", Justification = "Event handler")]
        private void OnBeforeNavigate2(object pdisp, [In] ref object url, [In] ref object flags, [In] ref object targetframename, [In] ref object postdata, [In][Out] ref object headers, ref bool cancel)
        {
            // Appends to headers the browser already set; a null headers object becomes just the
            // extra headers.
            headers = headers?.ToString() + GetExtraHttpHeadersAsString();
        }

        /// <summary>
        /// Sets the user agent.
        /// </summary>
        private void SetUserAgent()
        {
            // CompareExchange returns the old value, so only the first caller that sees 0
            // proceeds.
            if (UserAgentHeaderRequestCallback != null && Interlocked.CompareExchange(ref _userAgentUpdated, 1, 0) == 0)
            {
                var builder = new StringBuilder(1024);
                int capacity = 0;

                // The first call may report a capacity larger than 1024 through the ref argument;
                // the buffer is then grown and the call repeated.
                NativeMethods.UrlMkGetSessionOption(0x10000001, builder, builder.Capacity, ref capacity, 0);

                if (capacity > builder.Capacity)
                {
                    builder = new StringBuilder(capacity);
                    NativeMethods.UrlMkGetSessionOption(0x10000001, builder, builder.Capacity, ref capacity, 0);
                }

                var userAgent = builder.ToString();

                var updatedUserAgent = UserAgentHeaderRequestCallback(userAgent);
                // Add throws if User-Agent is already present in the dictionary.
                ExtraHttpHeadersForUrlRequest.Add(UserAgentHeaderKey, updatedUserAgent);

                NativeMethods.UrlMkSetSessionOption(0x10000001, updatedUserAgent, updatedUserAgent.Length, 0);
            }
        }
        
        /// <summary>
        /// Handler raised on the context menu event within the custom browser.
        /// Setting the returnValue to false withholds the right mouse click context menu.
        /// </summary>
        /// <param name="e">Event Args</param>
        /// <returns>Returns false as per requirement we need to handle the right click option</returns>
        [SuppressMessage("Microsoft.Style", "IDE0060:RemoveUnusedParameter", Justification = "Event handler")]
        private bool OnContextMenu(IHTMLEventObj e)
        {
            // returnValue false suppresses the default right click menu.
            e.returnValue = false;
            return false;
        }

        /// <summary>
        /// Handle the mouse wheel operation
        /// </summary>
        /// <param name="e">Event description</param>
        /// <returns>A boolean value indicating if to continue with the event or not</returns>
        [SuppressMessage("Microsoft.Style", "IDE0060:RemoveUnusedParameter", Justification = "Event handler")]
        private bool OnWebMouseWheel(IHTMLEventObj e)
        {
            // Plain wheel scrolling is allowed; only Ctrl plus wheel, which zooms, is blocked.
            if (!e.ctrlKey)
            {
                //// The event is not an Ctrl + MouseWheel, so continue the event     
                return true;
            }

            e.returnValue = false;
            return false;
        }
        
        /// <summary>
        /// Gets the Extra Http header list as a string for URL request
        /// </summary>
        /// <returns>The Extra Http headers as a string</returns>
        private string GetExtraHttpHeadersAsString()
        {
            WebHeaderCollection headerCollection = new WebHeaderCollection();

            foreach (var headerItem in ExtraHttpHeadersForUrlRequest)
            {
                headerCollection.Add(headerItem.Key, headerItem.Value);
            }

            // WebHeaderCollection.ToString gives "Name: value" lines ending in CRLF and a blank
            // line, the format Navigate expects.
            return headerCollection.ToString();
        }

        /// <summary>
        /// A method to hide the scrollbars.
        /// </summary>
        private void HideScrollbar()
        {
            if (Document != null)
            {
                // Sets overflow on the html element, the parent of body, which is where the page
                // scrollbar lives.
                Document.body.parentElement.style.overflow = ScrollbarVisibilityHidden;
            }
        }

        /// <summary>
        /// Zoom the web page based on the given zoom factor if required
        /// </summary>
        private void ZoomIfNecessary()
        {
            if (_zoomed)
            {
                return;
            }

            // FromVisual returns null when the control is not yet in a visual tree.
            var presentationSource = PresentationSource.FromVisual(this);

            //// This will give the composition target for the content in the webbrowser control.
            var ct = presentationSource?.CompositionTarget;
            if (ct == null)
            {
                return;
            }

            var matrix = ct.TransformToDevice;
            var factor = matrix.M11;

            // At 96 DPI no zoom is applied and _zoomed stays false.
            if (Math.Abs(factor - Dpi96Scale) < double.Epsilon)
            {
                return;
            }

            // The scale is squared. Example: factor 1.25 gives 1.5625 times 100, rounded up to 157
            // percent.
            Zoom((int)Math.Ceiling(factor * factor * (double)OneHundredPercent));

            // Set only after zooming, so a page at 96 DPI is rechecked on every load.
            _zoomed = true;
        }

        /// <summary>
        /// Zoom the web page.
        /// <param name="zoomFactor">A zoom factor to be applied to the web page</param>      
        /// </summary>
        private void Zoom(int zoomFactor)
        {
            // The cast gives null-safe ExecWB below when no ActiveX instance is available.
            var internetExplorer = (SHDocVw.IWebBrowser2)GetActiveXInstance();

            object zoomFactorArg = zoomFactor;
            object resultInfo = IntPtr.Zero;

            internetExplorer?.ExecWB(SHDocVw.OLECMDID.OLECMDID_OPTICAL_ZOOM,
                                     SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER,
                                     ref zoomFactorArg,
                                     ref resultInfo);
        }
    }
}
