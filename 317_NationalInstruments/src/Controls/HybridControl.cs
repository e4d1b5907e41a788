using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.FlatBuffers;
using WPF = System.Windows;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Base class for a control that is hosted using the WellaVan support.
	/// </summary>
	public abstract class HybridControl : ContentControl, IBatchPeriodicUpdateListener, IPeriodicUpdateListener, ILifetimeManagedControl
	{
		/// <summary>
		/// The browser is created lazily by LoadHtmlHost and torn down by UninitializeControl;
		/// while it is null, Bridge is null too and JS calls are refused.
		/// </summary>
		private WellaVan _browser;
		private readonly ICompositionHost _host;
		private IHtmlContentHost _htmlHost;
		private HtmlBridge _bridge;
		private bool _loadBrowserWhenVisible;
		/// <summary>
		/// Set when the browser process dies and cleared only by UninitializeControl, so calls stay
		/// refused until the control is rebuilt.
		/// </summary>
		private bool _browserProcessWasTerminated;
		private readonly int _instanceId;
		/// <summary>
		/// Incremented under _callLock, so each in-flight JS call gets a distinct key in
		/// _setResponseResults for this instance.
		/// </summary>
		private int _callCookie;
		private BatchedJSCall _activeBatch;
		private readonly object _callLock = new object();
		/// <summary>
		/// Maps a call cookie to its completion and cancel callbacks; an entry is removed when JS
		/// answers or when pending calls are canceled.
		/// </summary>
		private readonly Dictionary<int, JSCallInfo> _setResponseResults = new Dictionary<int, JSCallInfo>();
		private readonly object _batchLock = new object();
		/// <summary>
		/// Holds the tasks of periodic batch flushes that have not yet been handed to the update
		/// manager; EndUpdates touches it without a lock.
		/// </summary>
		private readonly Queue<Task> _queuedUpdates = new Queue<Task>();

		/// <summary>
		/// Called by a derived class to create an instance using (Sub)VI level MEF instances.
		/// </summary>
		/// <param name="host"></param>
		protected HybridControl(ICompositionHost host)
			: this()
		{
			_host = host;
		}

		/// <summary>
		/// Called by a derived class to create an instance using application level MEF instances.
		/// </summary>
		protected HybridControl()
		{
			// The counter is static and not interlocked, so the id only labels trace events and is
			// not a unique key across threads.
			_instanceId = _nextInstanceId++;
			this.Loaded += this.HandleLoaded;
			this.Unloaded += this.HandleUnloaded;
			this.IsVisibleChanged += OnIsVisibleChanged;
		}

		/// <summary>
		/// Function that will be called after the main UI data context is available so that the control can
		/// initialize itself.
		/// </summary>
		public virtual void InitializeControlWhenReady()
		{
			// A hidden control defers creating the browser until OnIsVisibleChanged sees it become
			// visible.
			if (IsVisible)
			{
				InitializeControl();
			}
			else
			{
				_loadBrowserWhenVisible = true;
			}
		}

		/// <summary>
		/// Initialize the HTML host control.  This method is made public because there are some scenarios where
		/// we don't want the control to initialize itself when it's loaded, and we use MEF attributes on public
		/// methods to initialize the control.
		/// </summary>
		public void InitializeControl()
		{
			// This will only load the host if it hasn't already been loaded.
			LoadHtmlHost();
		}

		private void LoadHtmlHost()
		{
			// Cleared first so a later visibility change does not try to load the host again.
			_loadBrowserWhenVisible = false;
			// Guards against a second load, because OnApplyTemplate and the visibility path can
			// both reach this method.
			if (_browser == null)
			{
				var initialPage = CreateInitialPage();
				_browser = new WellaVan
				{
					InitialUrlForCreation = initialPage.ToString(),
					HorizontalAlignment = HorizontalAlignment,
					VerticalAlignment = VerticalAlignment,
				};

				// Disable the default ChromiumFX JavaScript utilities; the base HTML controls provide their own
				WellaVan.SetExcludeDefaultJavaScriptUtilities(_browser, true);

				// LV-608201: LabVIEW's app host does not automatically pump the rendering messages after the panel
				// becomes visible, so we disable this check.  The alternative is to call the ActivateBrowser that
				// the other assemblies use, but if we do our own activation there's a risk that we'll break some
				// of the events that are tied to activation.  Also, since some controls (like the heat map) are
				// still rendering after being field tested, it seems that the extra check here may have a
				// performance impact and/or be causing issues.  Disabling this aspect of the throttling seems like a
				// safe bet, and fixes the issue for LabVIEW.
				_browser.ThrottleRenderingIfNotVisible = false;
				// Caps the scale factor the browser renders at, whatever the display scaling.
				_browser.MaxScaleFactor = 1.25;
				_browser.HorizontalAlignment = WPF.HorizontalAlignment.Stretch;
				_browser.VerticalAlignment = WPF.VerticalAlignment.Stretch;
				// Must be hooked before activation so a crash during page load still cancels
				// pending calls.
				_browser.BrowserProcessTerminated += this.OnBrowserProcessTerminated;
				_browser.MouseEventBehavior.Wheel = BrowserInputEventBehavior.SendAndRaiseIfUnhandled;
				// The bridge has to exist before InitializeBrowser and ActivateBrowser, because
				// overrides and InitializeHtmlHost register events through it.
				_bridge = new HtmlBridge(_browser);
				_bridge.ScriptMessage += OnScriptMessage;
				this.InitializeBrowser();

				// LV-616450: Make sure to do this after all of the initialization is done.  The issue with the
				// original sequence is that the activation was causing the HTML to load, but that was happening
				// before the JS events were registered, so the JS events weren't being triggered.
				// InitializeHtmlHost registers "setCallResponse"; without it no CallJSAsync task
				// would ever complete.
				this.InitializeHtmlHost();
				_browser.ActivateBrowser();

                RaiseEvent(new RoutedEventArgs(LifetimeManagedControl.RegisterEvent));
                // Content is set last, after registration, so the browser joins the visual tree
                // fully wired.
                Content = _browser;
			}
		}

		/// <summary>
		/// Initialize the base class of this HTML container
		/// </summary>
		protected virtual void InitializeBrowser()
		{ }

		/// <summary>
		/// Update the control visually
		/// </summary>
		/// <returns></returns>
		public virtual Task UpdateVisualAsync()
		{
			if (_browser == null)
				return Task.CompletedTask;
			return _browser.UpdateVisualAsync();
		}

		/// <summary>
		/// Called to uninitialize a control (that was previously initialized with InitializeControl).
		/// </summary>
		public virtual void UninitializeControl()
		{
			if (_browser != null)
			{
				// Pending calls are canceled before the bridge goes away, so no awaiting caller is
				// left hanging.
				CancelPendingJSCalls();
				UninitializeHtmlHost();
				_bridge.ScriptMessage -= OnScriptMessage;
				_bridge = null;
				_browser.BrowserProcessTerminated -= this.OnBrowserProcessTerminated;
				_browser.Dispose();
				_browser = null;
				// Resetting the flag lets a later InitializeControl build a fresh browser that
				// accepts calls again.
				_browserProcessWasTerminated = false;
			}
		}

		/// <summary>
		/// Cancel all in-flight calls to JS. This function takes a copy of the results dictionary and cancels
		/// them from that copy so that a calling thread isn't blocked waiting for the lock.
		/// </summary>
		private void CancelPendingJSCalls()
		{
			List<KeyValuePair<int, JSCallInfo>> requestCopy;
			lock (_callLock)
			{
				// Snapshot and clear under the lock, then cancel outside it, so continuations that
				// run on cancellation cannot deadlock against _callLock.
				requestCopy = _setResponseResults.ToList();
				_setResponseResults.Clear();
			}
			// TryCancel is used because a response may already have completed the task; a second
			// completion is ignored.
			requestCopy.ForEach(kvp => kvp.Value.TryCancel());
		}

		/// <summary>
		/// Create the page that is being displayed in the control
		/// </summary>
		/// <returns>URI of the page. If the page is dynamically generated and hosted in this assembly, then
		/// the URI will have a constant host name.</returns>
		private Uri CreateInitialPage()
		{
			string pageName = ControlPageName;
			// A named page wins; otherwise a page holding one custom element is generated and
			// registered as one-time dynamic content.
			if (!String.IsNullOrEmpty(pageName))
			{
				return BuildResourceUri(pageName);
			}

			HtmlControlPageDescriptor page = new HtmlControlPageDescriptor();
			page.PageReferences.AddRange(PageReferences);
			page.Elements.Add(new HtmlElementDescriptor(CustomElementName, ElementId));
			string pageResource = HtmlControlPageGenerator.CreateHostedControlPage(page);

			return RegisterDynamicContent(pageResource, ".html", true);
		}

		/// <summary>
		/// Derived classes should use this method to build a resource URI. The derived class should only be concerned
		/// with resource names, not the type of operating system resource being accessed (like application resources,
		/// application server files, LabVIEW resources, etc). The URI that is returned by this method can be used to
		/// refer to resources on a web page, including CSS, JS, images, etc.
		/// </summary>
		/// <param name="location">Location of the resource to build a URI for. The location format is:
		/// "resourceType://resourceName", where resourceType is an optional value that specifies the type of
		/// resource: "js" for JavaScript, "css" for cascading style sheet, and "image" for an image. If the
		/// resource type is not specified, the type is inferred from the resource name (if possible).  The resource
		/// name is the name of a file to load or application resource to retrieve. The file will be loaded from
		/// disk rather than searching for embedded resources with the same name/type, so it's NOT recommended to
		/// pass a file name in the location parameter.</param>
		/// <returns>URI that can be used on an HTML page. The exact format of the URI that is returned is not
		/// specified.</returns>
		private Uri BuildResourceUri(string location)
		{
			Uri uri;
			// An absolute URI is returned unchanged; only relative resource names go through a web
			// server.
			if (Uri.TryCreate(location, UriKind.Absolute, out uri))
			{
				return uri;
			}

			// The constructor-supplied host means a (Sub)VI-level server; without it the server
			// comes from the ancestor IHtmlContentHost.
			if (_host != null)
			{
				uri = Host.GetSharedExportedValue<IInApplicationWebServer>().BuildResourceUri(location);
			}
			else
			{
				uri = HtmlContentHost.BuildResourceUri(location);
			}
			return uri;
		}

		/// <summary>
		/// Register dynamically generated content (HTML, CSS, images, etc) and get back a URL to load the resource
		/// with. If the content type is HTML and it's including resources that are regestered with this method,
		/// the resource registration should specify the type so the server knows what content type to return. For
		/// example, the HTML may include a CSS reference like:
		/// <link rel="stylesheet" type="text/css" href="resDynamic1">
		/// The server will not know that resDynamic1 is a CSS content type, so content will be returned to the client
		/// as HTML. Using query parameters to specify the content type (as you would with normal files) won't work
		/// - the registered object is a URL that has no parameters, it just needs to be detected as one of the
		/// registered blobs and returned. So the way to register content in this example with the content type
		/// specified would be this:
		/// Uri res1Uri = browser.Host.RegisterDynamicContent(resource1, ".CSS");
		/// </summary>
		/// <param name="dynamicContent"></param>
		/// <param name="extension"></param>
		/// <param name="oneTimeUse"></param>
		/// <returns></returns>
		protected Uri RegisterDynamicContent(string dynamicContent, string extension, bool oneTimeUse)
		{
			if (_host != null)
			{
				return Host.GetSharedExportedValue<IInApplicationWebServer>().RegisterDynamicContent(dynamicContent, extension, oneTimeUse);
			}

			return HtmlContentHost.RegisterDynamicContent(dynamicContent, extension, oneTimeUse);
		}

		/// <summary>
		/// Get the current MEF host that corresponds to the place on the visual tree that this control resides.
		/// </summary>
		protected ICompositionHost Host => _host ?? HtmlContentHost?.Host;

		/// <summary>
		/// Get the instance of the HTML container
		/// </summary>
		protected IHtmlContentHost HtmlContentHost
		{
			get
			{
				// The ancestor lookup runs until it finds a host and is then cached;
				// SetupContentHost can replace the cached value.
				if (_htmlHost == null)
				{
					_htmlHost = VisualTreeWalker.GetVisualAncestorsOfType<IHtmlContentHost>(this).FirstOrDefault();
				}
				return _htmlHost;
			}
		}

		/// <summary>   Setup content host. Assigns a new IHtmlContentHost instance to the _htmlHost. </summary>
		/// <param name="contentHost">  The IHtmlContentHost instance to be set. </param>
		public void SetupContentHost(IHtmlContentHost contentHost)
		{
			_htmlHost = contentHost;
		}

		/// <summary>
		/// Gets the browser-page bridge, which allows client (JavaScript) to call host (.NET code), and host to
		/// call client.
		/// </summary>
		protected internal IHtmlBridge Bridge => _bridge;

		/// <summary>
		/// Gets the WellaVan currently in use.
		/// </summary>
		protected internal WellaVan Browser => _browser;

		/// <summary>
		/// Gets the name of the batch document.  Derived classes should override this to return the name that they use
		/// for their JavaScript calls to SetForBatch, similarly to prepareBatch or batchUpdate.  UnsetForBatch will be
		/// automatically appended to the call by the hybrid control base.
		/// </summary>
		public virtual string BatchDocumentName => String.Empty;

		/// <summary>
		/// This method is called by the base FrameworkElement class when this object
		/// becomes part of the application's VisualTree.  This object does not become
		/// part of the VisualTree until the containing object that it lives in does.
		/// This event is not informative if you have a "virtual" object tree that
		/// is maintaining objects (this object has a live pointer to it, but the UI
		/// does not have anything rendered for this object).
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// Applying the template is one of the triggers that create the browser; LoadHtmlHost
			// ignores repeats.
			LoadHtmlHost();
		}

		#region Page loaded/unloaded / periodic updates

		private void HandleUnloaded(object sender, RoutedEventArgs e)
		{
			// Loaded and Unloaded pair up so periodic updates only arrive while the control is in
			// the tree.
			DispatcherPeriodicUpdateManager.Unregister(this);
		}

		/// <summary>
		/// Handler for the Loaded event.  Add this object to the updater loop.
		/// </summary>
		private void HandleLoaded(object sender, RoutedEventArgs e)
		{
			DispatcherPeriodicUpdateManager.Register(this);
		}

		void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Only acts when InitializeControlWhenReady was called while the control was hidden.
			if (_loadBrowserWhenVisible)
			{
				this.InitializeControl();
			}
		}

		#endregion

		/// <summary>
		/// Page that is used when the control is instantiated.
		/// </summary>
		protected virtual string ControlPageName => String.Empty;

		/// <summary>
		/// ID of the element that should receive JS calls; this element will be a child of the body.
		/// </summary>
		public virtual string ElementId => "rootElement";

		/// <summary>
		/// Page references that should be included in the initial page (this is not used if ControlPageName is
		/// specified).
		/// </summary>
		protected virtual IEnumerable<string> PageReferences => Enumerable.Empty<string>();

		/// <summary>
		/// Custom element that should be created in the initial page (this is not used if ControlPageName is
		/// specified).
		/// </summary>
		protected virtual string CustomElementName => String.Empty;

		/// <summary>
		/// Indicates whether this object is ready to communicate with its associated HTML code.  This method is thread-safe.
		/// </summary>
		protected bool IsReadyForCommunication =>
			Bridge != null;  // not available until the UI is loaded

		/// <summary>
		/// Call a function/method on the JavaScript side, waiting for a return
		/// </summary>
		/// <param name="name">Name of the object to call</param>
		/// <param name="arguments">Arguments for the call</param>
		/// <returns></returns>
		public async Task CallJSAsync(string name, params object[] arguments)
		{
			// Throws OperationCanceledException at once when there is no bridge or the browser
			// process died, instead of queuing a call that cannot complete.
			ThrowCanceledExceptionIfNotInitialized(name, arguments);
			var resultSource = new TaskCompletionSource<bool>();
			int cookie = 0;
			lock (_callLock)
			{
				// The cookie is added to the map before the message goes out, so a fast reply
				// always finds its entry.
				cookie = ++_callCookie;
				_setResponseResults.Add(cookie, new JSCallInfo(
					(r) => resultSource.SetResult(true),
					resultSource.TrySetCanceled));
			}
			WellaVanEventSource.Log.HybridControlCallJSAsyncStart(_instanceId, cookie, name, arguments);
			// The cookie goes first in the argument list so the JS side can echo it back through
			// "setCallResponse".
			var newArguments = new List<object>
			{
				cookie
			};
			newArguments.AddRange(arguments);
			this.Bridge.SendEventToJS(name, newArguments.ToArray());
			try
			{
				// The task ends in one of two ways: a reply with this cookie, or cancellation by
				// CancelPendingJSCalls; no timeout applies.
				await resultSource.Task;
			}
			finally
			{
				WellaVanEventSource.Log.HybridControlCallJSAsyncStop(
					_instanceId, resultSource.Task, cookie, name, String.Empty, arguments);
			}
		}

		/// <summary>
		/// Call a function/method on the JavaScript side, waiting for a return.
		/// 
		/// Strongly-typed returns will be marshaled based on what you specify for T. 
		/// The following types are supported (required for LabVIEW Web Server marshaling):
		///     Int16
		///     Int32
		///     Int64
		///     Double
		///     Boolean
		///     String
		/// </summary>
		/// <typeparam name="T">Type to return in the result</typeparam>
		/// <param name="name">Name of the object to call</param>
		/// <param name="arguments">Arguments for the call</param>
		/// <returns></returns>
		public async Task<T> CallJSAsync<T>(string name, params object[] arguments)
		{
			ThrowCanceledExceptionIfNotInitialized(name, arguments);
			T response = default(T);
			var resultSource = new TaskCompletionSource<T>();
			int cookie = 0;
			lock (_callLock)
			{
				cookie = ++_callCookie;
				_setResponseResults.Add(cookie, new JSCallInfo(
					(r) =>
					{
						try
						{
							// The reply arrives as a string and is converted with the invariant
							// culture, so "1.5" parses the same in every locale.
							T sResult = (T)Convert.ChangeType(r, typeof(T), CultureInfo.InvariantCulture);
							resultSource.SetResult(sResult);
						}
						catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
						{
							// When conversion fails the error is logged and the task is faulted
							// with it, so the awaiting caller sees the exception.
							Log.ReportErrorInternal(3464729159, exception, "Error handling JavaScript call response");
							resultSource.TrySetException(exception);
						}
					},
					resultSource.TrySetCanceled));
			}
			WellaVanEventSource.Log.HybridControlCallJSAsyncStart(_instanceId, cookie, name, arguments);
			var newArguments = new List<object>
			{
				cookie
			};
			newArguments.AddRange(arguments);
			this.Bridge.SendEventToJS(name, newArguments.ToArray());
			try
			{
				response = await resultSource.Task;
			}
			finally
			{
				WellaVanEventSource.Log.HybridControlCallJSAsyncStop(
					_instanceId, resultSource.Task, cookie, name, response, arguments);
			}
			return response;
		}

		private void ThrowCanceledExceptionIfNotInitialized(string name, params object[] arguments)
		{
			if (Bridge == null || _browserProcessWasTerminated)
			{
				WellaVanEventSource.Log.HybridControlCallJSAsyncCanceled(_instanceId, name, arguments);
				throw new OperationCanceledException("JS call canceled because browser is not initialized.");
			}
		}

		/// <summary>
		/// Send an event to JS without waiting for a return.
		/// </summary>
		/// <param name="name">Name of the event to send</param>
		/// <param name="arguments">Arguments to pass into the event</param>
		public void SendEventToJS(string name, params object[] arguments)
		{
			// Fire and forget: no cookie is sent and no readiness check is made, so a null Bridge
			// throws here.
			this.Bridge.SendEventToJS(name, arguments);
		}

		/// <summary>
		/// Register an event to be called from the JavaScript side.  Derived classes are encourages to override
		/// InitializeHtmlHost and call this method there (as well as to provide public versions of this method to
		/// allow clients to call their own methods).
		/// </summary>
		/// <param name="name">Name of the JavaScript event</param>
		/// <param name="callback">Method that will be called from JavaScript</param>
		public void RegisterEvent(string name, Action<IHtmlBridge> callback)
		{
			this.Bridge.RegisterEvent(name, callback);
		}

		/// <summary>
		/// Register an event to be called from the JavaScript side.  Derived classes are encourages to override
		/// InitializeHtmlHost and call this method there (as well as to provide public versions of this method to
		/// allow clients to call their own methods).
		/// </summary>
		/// <typeparam name="T">Type of object to pass in the event</typeparam>
		/// <param name="name">Name of the JavaScript event</param>
		/// <param name="callback">Method that will be called from JavaScript</param>
		public void RegisterEvent<T>(string name, Action<IHtmlBridge, T> callback)
		{
			this.Bridge.RegisterEvent(name, callback);
		}

		/// <summary>
		/// Register an event to be called from the JavaScript side.  Derived classes are encourages to override
		/// InitializeHtmlHost and call this method there (as well as to provide public versions of this method to
		/// allow clients to call their own methods).
		/// </summary>
		/// <typeparam name="T1">Type of first parameter to pass from the JS side</typeparam>
		/// <typeparam name="T2">Type of second parameter to pass from the JS side</typeparam>
		/// <param name="name">Name of the JavaScript event</param>
		/// <param name="callback">Method that will be called from JavaScript</param>
		public void RegisterEvent<T1, T2>(string name, Action<IHtmlBridge, T1, T2> callback)
		{
			this.Bridge.RegisterEvent<T1, T2>(name, callback);
		}

		/// <summary>
		/// Register an event to be called from the JavaScript side.  Derived classes are encourages to override
		/// InitializeHtmlHost and call this method there (as well as to provide public versions of this method to
		/// allow clients to call their own methods).
		/// </summary>
		/// <typeparam name="T1">Type of first parameter to pass from the JS side</typeparam>
		/// <typeparam name="T2">Type of second parameter to pass from the JS side</typeparam>
		/// <typeparam name="T3">Type of third parameter to pass from the JS side</typeparam>
		/// <param name="name">Name of the JavaScript event</param>
		/// <param name="callback">Method that will be called from JavaScript</param>
		public void RegisterEvent<T1, T2, T3>(string name, Action<IHtmlBridge, T1, T2, T3> callback)
		{
			this.Bridge.RegisterEvent<T1, T2, T3>(name, callback);
		}

		/// <summary>
		/// Register an event to be called from the JavaScript side.  Derived classes are encourages to override
		/// InitializeHtmlHost and call this method there (as well as to provide public versions of this method to
		/// allow clients to call their own methods).
		/// </summary>
		/// <typeparam name="T1">Type of first parameter to pass from the JS side</typeparam>
		/// <typeparam name="T2">Type of second parameter to pass from the JS side</typeparam>
		/// <typeparam name="T3">Type of third parameter to pass from the JS side</typeparam>
		/// <typeparam name="T4">Type of fourth parameter to pass from the JS side</typeparam>
		/// <param name="name">Name of the JavaScript event</param>
		/// <param name="callback">Method that will be called from JavaScript</param>
		public void RegisterEvent<T1, T2, T3, T4>(string name, Action<IHtmlBridge, T1, T2, T3, T4> callback)
		{
			this.Bridge.RegisterEvent<T1, T2, T3, T4>(name, callback);
		}

		/// <summary>
		/// Unregister an event, so it won't be recognized by JavaScript calls.  After calling this method, calls from
		/// JavaScript for this event will result in an error.
		/// </summary>
		/// <param name="name">Name of event to unregister</param>
		public void UnregisterEvent(string name)
		{
			this.Bridge.UnregisterEvent(name);
		}

		/// <summary>
		/// Internal handler of response from the JavaScript side.  Called from callJSPassthrough.
		/// </summary>
		/// <param name="cookie">Cookie to use to delegate result to caller</param>
		/// <param name="value">Serialized value from the client</param>
		private void OnCallResponse(IHtmlBridge bridge, int cookie, string value)
		{
			Action<string> completeCall = null;
			lock (_callLock)
			{
				JSCallInfo resultSource;
				// An unknown cookie means the call was already canceled or answered; it is only
				// logged.
				if (_setResponseResults.TryGetValue(cookie, out resultSource))
				{
					completeCall = resultSource.OnComplete;
					_setResponseResults.Remove(cookie);
				}
				else
				{
					Log.ReportErrorInternal(1714154901, "Invalid get response cookie");
				}
			}
			// The completion runs outside the lock because it may resume awaiting code.
			completeCall?.Invoke(value);
		}

		/// <summary>
		/// Load the current page again, discarding any page content that was added since the original page
		/// load.
		/// </summary>
		protected void RefreshPage()
		{
			if (_bridge != null)
			{
				// Built from ControlPageName alone, so a control using a generated page has an
				// empty name here.
				Uri uri = BuildResourceUri(ControlPageName);
				_bridge.LoadPage(uri.ToString());
			}
		}

		/// <summary>
		/// Called when we're ready to initialize the JavaScript control/events/etc.
		/// </summary>
		protected virtual void InitializeHtmlHost()
		{
			// Binds the reply channel that completes CallJSAsync tasks; overrides must call the
			// base method.
			Bridge.RegisterEvent<int, string>("setCallResponse", OnCallResponse);
			RegisterEvent("EnsureFocus", OnSetFocusOnBrowser);
		}

		private void OnSetFocusOnBrowser(IHtmlBridge obj)
		{
			Browser.Focus();
		}

		/// <summary>
		/// Called when we're ready to uninitialize the JavaScript control/events/etc.
		/// </summary>
		protected virtual void UninitializeHtmlHost()
		{
			Bridge.UnregisterEvent("setCallResponse");
		}

		private void OnBrowserProcessTerminated(object sender, BrowserProcessTerminatedEventArgs e)
		{
			// Set before canceling, so a call arriving during cancellation is refused rather than
			// added to the map.
			_browserProcessWasTerminated = true;
			CancelPendingJSCalls();
		}

		/// <summary>
		/// Handle script message from the client by logging it as an error.
		/// </summary>
		private void OnScriptMessage(object sender, ScriptMessageEventArgs e)
		{
			if (e.Level == ScriptMessageLevel.Error)
				Log.ReportErrorInternal(1332069581, e.Message);
		}

		public void BeginUpdates(PeriodicUpdateCondition condition)
		{
			this.BeginBatchUpdates();
		}

		public void EndUpdates(PeriodicUpdateCondition condition)
		{
			// With the default limit of 1, each new flush task is handed straight to the update
			// manager, which then waits for it before continuing.
			var updateTask = EndBatchUpdatesAsync(waitForFrameUpdates: true);
			this._queuedUpdates.Enqueue(updateTask);
			if (_queuedUpdates.Count >= MaxUpdateQueueSize)
			{
				// If notifications are going out faster than they can be handled, then wait
				// for the oldest one to finish executing before continuing.  This first "try" mechanism is intended
				// to only be a short-term solution.  The long term solution would be to not allow more than X outstanding
				// updates to get batched.
				DispatcherPeriodicUpdateManager.RegisterNotificationCompletion(_queuedUpdates.Dequeue());
			}
		}

		/// <summary>
		/// Gets the maximum number of outstanding updates that can be queued up.  The default is 1.
		/// </summary>
		protected virtual int MaxUpdateQueueSize => 1;

		/// <summary>
		/// Signals the start of a batch of identical changes to the control.  The batches won't be
		/// sent until all of the batches are finished, at which time the entire batch will be
		/// sent as a single update package.
		/// </summary>
		/// <returns></returns>
		public BatchedJSCall BeginBatchUpdates()
		{
			// This method can be called from any thread, but the batch of stuff by the client
			// is done once a second on the UI thread so that property changes can be consolidated.
			lock (_batchLock)
			{
				// Nested BeginBatchUpdates calls share one batch object; BeginUpdates is counted
				// on it.
				_activeBatch = _activeBatch ?? new BatchedJSCall(this, _batchLock);
				_activeBatch.BeginUpdates();
				return _activeBatch;
			}
		}

		/// <summary>
		/// Marks the end of the current batch, so the batch can be batched with others or sent directly.
		/// </summary>
		public Task EndBatchUpdatesAsync(bool waitForFrameUpdates)
		{
			// Must run on the UI thread, as must the continuation scheduled below.
			VerifyAccess();
			lock (_batchLock)
			{
				var completeTask = _activeBatch?.EndBatchAndPostUpdateAsync(waitForFrameUpdates) ?? AsyncHelpers.CompletedTask;
				// The batch is dropped once no nesting level is open; otherwise it is cleared only
				// if its task is canceled and it is still the active batch.
				if (_activeBatch?.InBatchUpdate == false)
				{
					_activeBatch = null;
				}
				else
				{
					// HACK - Normally EndBatchAndPostUpdateAsync will dispatch off the batched update... however, we might get
					// here when that call dispatched the call to Update, but was already inside a batch from a nested call to
					// BeginBatchUpdates (which would also call Update), so this EndBatchUpdatesAsync would start a new batch.
					var batch = _activeBatch;
					completeTask.ContinueWith(task =>
					{
						if (_activeBatch == batch)
							_activeBatch = null;
					}, CancellationToken.None, TaskContinuationOptions.OnlyOnCanceled, TaskScheduler.FromCurrentSynchronizationContext());
				}
				return completeTask;
			}
		}

		/// <summary>
		/// Flushes the batched response to the client
		/// </summary>
		/// <param name="json">JSON serialized batch response</param>
		protected virtual Task BatchUpdateAsync(string json)
		{
			return CallJSAsync("batchUpdate", json);
		}

		/// <summary>
		/// Flushes the batched response to the client
		/// </summary>
		/// <param name="allocator">Shared memory allocator holding the data</param>
		/// <param name="position">Position of the data in the shared memory</param>
		/// <param name="length">Length of the data</param>
		protected internal virtual Task DispatchBatchUpdateAsync(SharedMemoryAllocator allocator, int position, int length)
		{
			// Sends only the offset, length and memory id; the JS side reads the data from the
			// shared memory.
			return CallJSAsync("batchUpdate", position, length, allocator.MemoryId);
		}

		public void Update(PeriodicUpdateCondition condition)
		{
		}

		// Keep a static ID so we can see this is a new instance in traces.
		private static int _nextInstanceId = 1;

		/// <summary>
		/// Pairs a call's completion action with its cancel function; the cancel function returns
		/// false if the task was already finished.
		/// </summary>
		private struct JSCallInfo
		{
			public JSCallInfo(Action<string> onComplete, Func<bool> tryCancel)
			{
				OnComplete = onComplete;
				TryCancel = tryCancel;
			}

			public Action<string> OnComplete { get; }

			public Func<bool> TryCancel { get; }
		}
	}
}
