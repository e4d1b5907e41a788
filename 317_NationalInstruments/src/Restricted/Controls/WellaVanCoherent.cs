/*
 * Hosts an embedded browser control for its owner. It creates the control on demand, places it (or
 * an error text or ErrorPage) as the owner's Content, and passes navigation, script, focus, mouse
 * and resize calls to its BrowserView once both exist. Browser callbacks for load results, errors,
 * cursors, history, URL requests and proxy challenges are turned into calls on the owner. The
 * _needToRestart and _needToLoadInitialUrl flags hold work until ViewCreated fires, and an exit of
 * the host process sets a static latch that stops any later setup. RestartBrowser is Dispose
 * followed by SetupBrowser, so the handlers Dispose removes must match those SetupBrowser adds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Coherent.UI;
using Coherent.UI.Binding;
using Coherent.UI.Windows;
using Coherent.UI.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Properties;
using NationalInstruments.Core;
using CoreIO = NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.Controls
{
    [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Coherent is temporary and will be removed shortly.")]
    internal partial class WellaVanCoherent : IWellaVanImplementation, IDisposable
    {
        /// <summary>
        /// Maps each event name to the handle returned by RegisterForEvent so UnregisterFromEvent
        /// can find it; registering the same name again replaces the stored handle.
        /// </summary>
        readonly Dictionary<string, BoundEventHandle> _eventsBoundEventHandles = new Dictionary<string, BoundEventHandle>();
        /// <summary>
        /// Same bookkeeping as _eventsBoundEventHandles, but for BindCall handles; GetPageSizeAsync
        /// rebinds "ReturnPageSize" through it on every call.
        /// </summary>
        readonly Dictionary<string, BoundEventHandle> _callsBoundEventHandles = new Dictionary<string, BoundEventHandle>();
        WellaVan _owner;
        /// <summary>
        /// Set when the process crashes while no BrowserView exists yet; OnViewCreated then
        /// restarts instead of finishing setup.
        /// </summary>
        bool _needToRestart;
        /// <summary>
        /// Set when LoadUrl arrives before the view exists; OnViewCreated consumes it once and
        /// loads InitialUrlForCreation.
        /// </summary>
        bool _needToLoadInitialUrl;
        /// <summary>
        /// True after credentials were handed to the browser; a further proxy challenge while true
        /// is answered in retry mode. Finish load, fail load and Dispose reset it.
        /// </summary>
        bool _proxyAuthenticationInProgress;
        /// <summary>
        /// Once set, OnGetAuthCredentials returns early for every later proxy challenge; Dispose
        /// does not reset it.
        /// </summary>
        bool _userAbandonedProxyAuthentication;
        /// <summary>
        /// Null until SetupBrowser succeeds and again after Dispose or a failed setup; IsActive and
        /// every forwarding method test it.
        /// </summary>
        BrowserViewControl _coherentBrowser;
        /// <summary>
        /// Static, so one terminated host process blocks browser creation for every instance;
        /// HasProcessBeenTerminated only lets it go from false to true.
        /// </summary>
        static bool _hasProcessBeenTerminated;
        /// <summary>
        /// Host process watched for exit; it is hooked at most once per control in OnViewCreated
        /// and released in Dispose.
        /// </summary>
        Process _coherentProcess;

        /// <summary>
        /// Fallback content shown when no browser context exists or setup throws.
        /// </summary>
        readonly TextBlock _errorMessage = new TextBlock
        {
            FontSize = 14,
            Margin = new Thickness(5),
            TextWrapping = TextWrapping.Wrap,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Text = WellaVanSupportStrings.FunctionalityUnavailable
        };

        public bool IsActive { get { return _coherentBrowser != null; } }

        /// <summary>
        /// {0} is filled with the request id and the call runs after the measuring script, so width
        /// and height refer to that script's variables; id 3 gives "engine.call('ReturnPageSize',
        /// width, height, 3);".
        /// </summary>
        private const string ReturnPageSizeJsFormatter = "engine.call('ReturnPageSize', width, height, {0});";
        /// <summary>
        /// Pending page-size requests keyed by id; access is guarded by locking this dictionary
        /// itself.
        /// </summary>
        private readonly Dictionary<int, TaskCompletionSource<Size>> _sizeTasks = new Dictionary<int, TaskCompletionSource<Size>>();
        /// <summary>
        /// Advanced with Interlocked.Increment so concurrent callers get distinct ids; the first id
        /// handed out is 1.
        /// </summary>
        private int _sizeEventId;

        public WellaVanCoherent(WellaVan owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Asks adapter 0 for hardware device caps; any caught exception counts as no support,
        /// which makes SetupBrowser force software rendering.
        /// </summary>
        private static bool SupportsDirect3DVersion9
        {
            get
            {
                try
                {
                    using (var direct3D = new SharpDX.Direct3D9.Direct3D())
                    {
                        return direct3D.GetDeviceCaps(0, SharpDX.Direct3D9.DeviceType.Hardware).DeviceType ==
                               SharpDX.Direct3D9.DeviceType.Hardware;
                    }
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Lets the catch below run even for corrupted-state exceptions from native code, which the
        /// .NET Framework runtime otherwise does not deliver to managed catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void SetupBrowser()
        {
            // In test runs setup stops quietly, leaving Content unchanged, when the native library
            // is not in the working directory or the owner disabled the browser for tests.
            if (GlobalTestingState.IsInTestCode)
            {
                //Don't start the browser on the build server when running in test code.
                if (!CoreIO.LongPathFile.Exists("CoherentUI64_Native.dll") || WellaVan.DisableBrowserForTesting)
                {
                    return;
                }
            }

            // Once the host process has exited nothing is created again; the ErrorPage is shown
            // instead.
            if (HasProcessBeenTerminated)
            {
                _owner.Content = new ErrorPage(true);
                return;
            }

            try
            {
                // A null initial URL falls back to a blank page.
                var initialUrlForCreation = _owner.InitialUrlForCreation ?? "about:blank";

                // Without the shared browser context no control can be built, so the text error is
                // shown instead.
                if (CoherentHelpers.BrowserViewContext != null)
                {
                    // We call here to ensure the Coherent UI environment can access system metrics correctly. Since we don't use
                    // it we ignore the possible values.
                    NativeMethods.GetSystemMetrics(4096);
                    // View size comes from the owner's initial creation sizes, and software
                    // rendering is forced when the Direct3D 9 probe fails.
                    _coherentBrowser = new BrowserViewControl
                    {
                        AutoCaptureMouse = false,
                        Name = "PART_Browser",
                        Context = CoherentHelpers.BrowserViewContext,
                        FocusVisualStyle = null,
                        InitialUrl = initialUrlForCreation,
                        DisplayMode = DisplayModes.HardwareAcceleratedTexture,
                        ForceSoftwareRendering = !SupportsDirect3DVersion9,

                        PreferD3DImageBackingStore = false,

                        MaxFramerate = 200,
                        MinHeight = 1,
                        MinWidth = 1,

                        ViewHeight = _owner.InitialViewHeightForCreation,
                        ViewWidth = _owner.InitialViewWidthForCreation
                    };
                    // Recorded before any load finishes, so proxy prompts and restarts have a URL
                    // even if this first load fails.
                    _owner.LastUrlLoaded = initialUrlForCreation;

                    // Keeps the control's Focusable in step with the owner's; Dispose clears this
                    // binding.
                    _coherentBrowser.SetBinding(UIElement.FocusableProperty, new Binding(UIElement.FocusableProperty.Name)
                    {
                        Source = _owner
                    });

                    // Set data context to null to avoid crashes when debugging in VS shell, if Coherent browser inherits that data
                    // context. See WEDVTL-946.
                    _coherentBrowser.DataContext = null;

                    // Every handler added here has a matching removal in Dispose(bool); a handler
                    // added to one list and not the other would survive a restart or leak.
                    _coherentBrowser.Error += CoherentBrowser_OnError;
                    _coherentBrowser.FailLoad += CoherentBrowser_OnFailLoad;
                    _coherentBrowser.FinishLoad += CoherentBrowser_OnFinishLoad;
                    _coherentBrowser.JavaScriptMessage += CoherentBrowser_OnJavaScriptMessage;
                    _coherentBrowser.ScriptMessage += CoherentBrowser_OnScriptMessage;
                    _coherentBrowser.StopLoading += CoherentBrowser_OnStopLoading;
                    _coherentBrowser.ViewCreated += CoherentBrowser_OnViewCreated;
                    _coherentBrowser.ReadyForBindings += CoherentBrowser_OnReadyForBindings;
                    _coherentBrowser.CursorChanged += CoherentBrowser_OnCursorChanged;
                    _coherentBrowser.HistoryObtained += CoherentBrowser_OnHistoryObtained;
                    _coherentBrowser.MouseDown += CoherentBrowser_OnMouseDown;
                    _coherentBrowser.NavigateTo += CoherentBrowser_OnNavigateTo;
                    _coherentBrowser.URLRequest += CoherentBrowser_OnURLRequest;
                    _coherentBrowser.GetAuthCredentials += CoherentBrowser_OnGetAuthCredentials;

                    _owner.Content = _coherentBrowser;

                    _coherentBrowser.InitializeComponent();
                }
                else
                {
                    _owner.Content = _errorMessage;
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                _owner.Content = _errorMessage;
                _coherentBrowser = null;
            }
        }

        /// <summary>
        /// Answers only proxy challenges. The first prompt uses default options; accepted
        /// credentials set _proxyAuthenticationInProgress, so a second challenge before the load
        /// ends asks in retry mode. A cancel sets the abandon flag; a null credential without
        /// cancel only clears the in-progress flag, so the next challenge prompts again.
        /// </summary>
        private void CoherentBrowser_OnGetAuthCredentials(bool isproxy, string host, uint port, string realm, string scheme)
        {
            // Proxy authentication is handled manually.
            if (!isproxy)
            {
                return;
            }

            // If we are retrying authentication after we had received credentials that turned out to be wrong, but the user
            // changed page in the meantime, then we abandon authentication.
            if (_userAbandonedProxyAuthentication)
            {
                return;
            }

            // The proxy lookup needs the target URL; with none recorded there is nothing to ask
            // about.
            if (string.IsNullOrEmpty(_owner.LastUrlLoaded))
            {
                return;
            }
            var options = new ProxyAuthenticationOptions
            {
                ForceAuthenticationForLocalHostAddresses = true
            };
            // If we are retrying authentication after we had received credentials that turned out to be wrong, but this is the
            // same page, then we signal that the credentials are stale and should be removed from cache.
            if (_proxyAuthenticationInProgress)
            {
                options.Mode = ProxyAuthenticationModes.RetryAuthentication;
            }
            bool userCanceled;
            // LastUrlLoaded must be an absolute URI here, since the Uri constructor throws
            // otherwise.
            var credential = HttpProxyHelper.GetProxyCredential(new Uri(_owner.LastUrlLoaded), options, out userCanceled);

            if (userCanceled || credential == null)
            {
                _proxyAuthenticationInProgress = false;
                if (userCanceled)
                {
                    _userAbandonedProxyAuthentication = true;
                }
                return;
            }
            // Set before responding, so a rejected credential makes the next challenge use retry
            // mode.
            _proxyAuthenticationInProgress = true;
            _coherentBrowser.BrowserView.AuthCredentialsResponse(credential.UserName, credential.Password, true);
        }

        /// <summary>
        /// One-way latch: setting false never clears it, and setting true again changes nothing.
        /// </summary>
        public static bool HasProcessBeenTerminated
        {
            get { return _hasProcessBeenTerminated; }
            set
            {
                if (value && !_hasProcessBeenTerminated)
                {
                    _hasProcessBeenTerminated = true;
                }
            }
        }

        /// <summary>
        /// Dispose also nulls _coherentProcess, so the new control's ViewCreated hooks the process
        /// again; if the process is gone or has been marked terminated, the ErrorPage replaces the
        /// browser.
        /// </summary>
        private void RestartBrowser()
        {
            Dispose();

            if ((CoherentHelpers.GetCoherentProcess() == null) || HasProcessBeenTerminated)
            {
                _owner.Content = new ErrorPage(true);
                return;
            }

            // An empty last URL becomes null so SetupBrowser falls back to about:blank.
            _owner.InitialUrlForCreation = !string.IsNullOrEmpty(_owner.LastUrlLoaded) ? _owner.LastUrlLoaded : null;

            SetupBrowser();
        }

        /// <summary>
        /// Does nothing while a control exists; after a failed setup or Dispose it builds a new
        /// one.
        /// </summary>
        public void ActivateBrowser()
        {
            //We create the Coherent browser on demand as soon as it is needed.
            if (_coherentBrowser == null)
            {
                SetupBrowser();
            }
        }

        /// <summary>
        /// Like most forwarding methods below, this does nothing until both the control and its
        /// BrowserView exist; the view can still be null just after the control is created.
        /// </summary>
        public void Redraw()
        {
            if (_coherentBrowser != null)
            {
                if (_coherentBrowser.BrowserView != null)
                {
                    _coherentBrowser.BrowserView.Redraw();
                }
            }
        }

        /// <summary>
        /// Focuses the WPF element first, then the view inside it.
        /// </summary>
        public void SetFocus()
        {
            if (_coherentBrowser != null)
            {
                _coherentBrowser.Focus();

                if (_coherentBrowser.BrowserView != null)
                {
                    _coherentBrowser.BrowserView.SetFocus();
                }
            }
        }

        /// <summary>
        /// Browser focus is dropped only when keyboard focus has left the owner, so a call while
        /// the owner still holds focus is ignored.
        /// </summary>
        public void KillFocus()
        {
            // This method can be called because of legacy code, which controls whether an embedded control gets focus depending
            // on a click.  See CAR 338388.
            if (!_owner.IsKeyboardFocusWithin && _coherentBrowser != null)
            {
                if (_coherentBrowser.BrowserView != null)
                {
                    _coherentBrowser.BrowserView.KillFocus();
                }
            }
        }

        /// <summary>
        /// Requires the view to exist, but resizes through the control rather than the view.
        /// </summary>
        public void Resize(uint width, uint height)
        {
            if (_coherentBrowser != null)
            {
                if (_coherentBrowser.BrowserView != null)
                {
                    _coherentBrowser.Resize(width, height);
                }
            }
        }

        /// <summary>
        /// Null or empty URLs are ignored, and so is any URL when no control exists. Before the
        /// view exists the URL is queued as InitialUrlForCreation and loaded by OnViewCreated.
        /// </summary>
        public void LoadUrl(string url)
        {
            if (_coherentBrowser != null)
            {
                if (!string.IsNullOrEmpty(url))
                {
                    if (_coherentBrowser.BrowserView != null)
                    {
                        // The URL as given is kept for proxy lookups and restarts, and is also
                        // what gets loaded.
                        _owner.LastUrlLoaded = url;
                        _coherentBrowser.BrowserView.Load(url);
                    }
                    else
                    {
                        _owner.InitialUrlForCreation = url;
                        _needToLoadInitialUrl = true;
                    }
                }
            }
        }

        public void TriggerJavaScriptEvent(string methodName)
        {
            if (_coherentBrowser != null)
            {
                if (_coherentBrowser.BrowserView != null)
                {
                    _coherentBrowser.BrowserView.TriggerEvent(methodName);
                }
            }
        }

        /// <summary>
        /// The arguments are passed unchanged to the view's TriggerEvent.
        /// </summary>
        public void TriggerJavaScriptEvent(string methodName, params object[] args)
        {
            if (_coherentBrowser != null)
            {
                if (_coherentBrowser.BrowserView != null)
                {
                    _coherentBrowser.BrowserView.TriggerEvent(methodName, args);
                }
            }
        }

        /// <summary>
        /// Empty or null scripts are ignored.
        /// </summary>
        public void ExecuteScript(string script)
        {
            if (_coherentBrowser != null)
            {
                if (_coherentBrowser.BrowserView != null && !string.IsNullOrEmpty(script))
                {
                    _coherentBrowser.BrowserView.ExecuteScript(script);
                }
            }
        }

        /// <summary>
        /// The result comes back later through HistoryObtained, which forwards it to the owner.
        /// </summary>
        public void RequestBrowserHistory()
        {
            if (_coherentBrowser != null)
            {
                if (_coherentBrowser.BrowserView != null)
                {
                    _coherentBrowser.BrowserView.GetHistory();
                }
            }
        }

        /// <summary>
        /// Returns an empty string until the view exists, which callers such as the history handler
        /// pass on as is.
        /// </summary>
        public string CurrentPageUrl()
        {
            return (_coherentBrowser != null && _coherentBrowser.BrowserView != null)
                ? _coherentBrowser.BrowserView.GetCurentViewPath()
                : string.Empty;
        }

        public void NavigateBack()
        {
            if (_coherentBrowser != null)
            {
                if (_coherentBrowser.BrowserView != null)
                {
                    _coherentBrowser.BrowserView.GoBack();
                }
            }
        }

        public void NavigateForward()
        {
            if (_coherentBrowser != null)
            {
                if (_coherentBrowser.BrowserView != null)
                {
                    _coherentBrowser.BrowserView.GoForward();
                }
            }
        }

        /// <summary>
        /// Position is taken relative to the owner and truncated toward zero, so 10.7 becomes 10.
        /// Button events report the changed button; other events report the first pressed button in
        /// left, right, middle order. Extra buttons map to None.
        /// </summary>
        private MouseEventData CreateData(MouseEventArgs e, MouseEventData.EventType mouseEventType)
        {
            var data = new MouseEventData();
            var position = e.GetPosition(_owner);
            data.X = (int)position.X;
            data.Y = (int)position.Y;
            data.Type = mouseEventType;

            var button = MouseEventData.MouseButton.None;
            var buttonEventArgs = e as MouseButtonEventArgs;
            if (buttonEventArgs != null)
            {
                if (buttonEventArgs.ChangedButton == MouseButton.Left)
                {
                    button = MouseEventData.MouseButton.Left;
                }
                else if (buttonEventArgs.ChangedButton == MouseButton.Right)
                {
                    button = MouseEventData.MouseButton.Right;
                }
                else if (buttonEventArgs.ChangedButton == MouseButton.Middle)
                {
                    button = MouseEventData.MouseButton.Middle;
                }
            }
            else
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    button = MouseEventData.MouseButton.Left;
                }
                else if (e.RightButton == MouseButtonState.Pressed)
                {
                    button = MouseEventData.MouseButton.Right;
                }
                else if (e.MiddleButton == MouseButtonState.Pressed)
                {
                    button = MouseEventData.MouseButton.Middle;
                }
            }
            data.Button = button;

            return data;
        }

        /// <summary>
        /// Button events become Press or Release from their button state, wheel events are dropped,
        /// and every other mouse event is sent as Move.
        /// </summary>
        public void SendMouseEvent(MouseEventArgs args)
        {
            if (_coherentBrowser != null)
            {
                if (_coherentBrowser.BrowserView != null)
                {
                    MouseEventData.EventType eventType;
                    var mouseState = args as MouseButtonEventArgs;
                    if (mouseState != null)
                    {
                        eventType = mouseState.ButtonState == MouseButtonState.Pressed
                            ? MouseEventData.EventType.Press
                            : MouseEventData.EventType.Release;
                    }
                    else
                    {
                        if (args is MouseWheelEventArgs)
                        {
                            return; // Mouse wheel events are ignored
                        }

                        eventType = MouseEventData.EventType.Move;
                    }
                    var data = CreateData(args, eventType);
                    _coherentBrowser.BrowserView.MouseEvent(data);
                }
            }
        }

        /// <summary>
        /// Unlike the forwarding methods there are no null checks, so the control and its view must
        /// already exist.
        /// </summary>
        public void RegisterForEvent(string name, Delegate handler)
        {
            var boundEventHandle = _coherentBrowser.BrowserView.RegisterForEvent(name, handler);
            _eventsBoundEventHandles[name] = boundEventHandle;
        }

        /// <summary>
        /// Names that were never registered are ignored.
        /// </summary>
        public void UnregisterFromEvent(string name)
        {
            if (_eventsBoundEventHandles.ContainsKey(name))
            {
                var boundEventHandle = _eventsBoundEventHandles[name];
                _coherentBrowser.BrowserView.UnregisterFromEvent(boundEventHandle);
                _eventsBoundEventHandles.Remove(name);
            }
        }

        /// <summary>
        /// Same precondition as RegisterForEvent; binding a name again replaces the stored handle.
        /// </summary>
        public void BindCall(string name, Delegate handler)
        {
            var boundEventHandle = _coherentBrowser.BrowserView.BindCall(name, handler);
            _callsBoundEventHandles[name] = boundEventHandle;
        }

        public void UnregisterBindCall(string name)
        {
            if (_callsBoundEventHandles.ContainsKey(name))
            {
                var boundEventHandle = _callsBoundEventHandles[name];
                _coherentBrowser.BrowserView.UnbindCall(boundEventHandle);
                _callsBoundEventHandles.Remove(name);
            }
        }

        /// <summary>
        /// Each call takes a new id, stores a pending task under it, binds the ReturnPageSize
        /// callback and runs a script that reports the size with that id. Two overlapping calls get
        /// ids 1 and 2 and complete independently. The task completes only when the page calls back
        /// with its id, and nothing here times it out.
        /// </summary>
        public Task<Size> GetPageSizeAsync()
        {
            var id = Interlocked.Increment(ref _sizeEventId);
            var taskCompletionSource = new TaskCompletionSource<Size>();

            lock (_sizeTasks)
            {
                // Binding and storing happen under the same lock that OnReturnPageSize uses to
                // remove entries and unbind on empty.
                BindCall("ReturnPageSize".NotLocalized(), (Action<int, int, int>)OnReturnPageSize);

                _sizeTasks[id] = taskCompletionSource;
            }

            // The script takes the largest scrollWidth and scrollHeight over all div elements and
            // falls back to the body's scroll size if either is 0, then adds 2 to the height. Divs
            // of 300x120 and 250x400 report 300x402.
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
                                                       " + string.Format(CultureInfo.InvariantCulture, ReturnPageSizeJsFormatter, id));

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Only the main frame's readiness is passed on, and only while the view exists.
        /// </summary>
        private void CoherentBrowser_OnReadyForBindings(int frameid, string path, bool isMainFrame)
        {
            if (isMainFrame)
            {
                if (_coherentBrowser != null && _coherentBrowser.BrowserView != null)
                {
                    _owner.OnReadyForBindings();
                }
            }
        }

        /// <summary>
        /// Unknown or already handled ids are ignored, and TrySetResult makes a repeated callback
        /// harmless. When the last pending request is removed, the ReturnPageSize binding is
        /// released.
        /// </summary>
        private void OnReturnPageSize(int width, int height, int id)
        {
            TaskCompletionSource<Size> completionSource;
            if (_sizeTasks.TryGetValue(id, out completionSource))
            {
                completionSource.TrySetResult(new Size(width, height));
                lock (_sizeTasks)
                {
                    _sizeTasks.Remove(id);
                    if (_sizeTasks.Count == 0)
                    {
                        UnregisterBindCall("ReturnPageSize".NotLocalized());
                    }
                }
            }
        }

        /// <summary>
        /// A crash restarts the browser now if the view exists, or waits for ViewCreated. The owner
        /// is told about every error, crash or not.
        /// </summary>
        private void CoherentBrowser_OnError(ViewError error)
        {
            if (error.ErrorCode == ViewErrorType.ProcessCrashed)
            {
                if (_coherentBrowser.BrowserView != null)
                {
                    RestartBrowser();
                }
                else
                {
                    _needToRestart = true;
                }
            }
            _owner.OnError(new ErrorEventArgs(error.ErrorCode.ToString(), error.Error));
        }

        /// <summary>
        /// Finishing a frame load ends any proxy authentication attempt, so a later challenge
        /// starts in default mode.
        /// </summary>
        private void CoherentBrowser_OnFinishLoad(int frameid, string validatedpath, bool ismainframe, int statuscode, HTTPHeader[] headers)
        {
            _proxyAuthenticationInProgress = false;

            // A null header array becomes an empty dictionary, so handlers never see null. The
            // values of a repeated field name are joined into one comma separated value.
            Dictionary<string, string> headerCollection = (headers != null) ? headers.GroupBy(header => header.Field).ToDictionary(group => group.Key, group => string.Join(", ", group.Select(header => header.Content))) : new Dictionary<string, string>();

            // Headers ("Set-Cookie", "a=1") and ("Set-Cookie", "b=2") reach handlers as one entry
            // whose value is "a=1, b=2".
            _owner.OnFrameLoadCompleted(new FrameLoadCompletedEventArgs(frameid, validatedpath, ismainframe, statuscode, headerCollection));
        }

        /// <summary>
        /// A failed load also ends any proxy authentication attempt.
        /// </summary>
        private void CoherentBrowser_OnFailLoad(int frameid, string validatedpath, bool ismainframe, string error)
        {
            _proxyAuthenticationInProgress = false;
            _owner.OnLoadFailed(new FailLoadEventArgs(frameid, validatedpath, ismainframe, error));
        }

        /// <summary>
        /// Levels other than Tip, Warning and Error are reported as Unknown.
        /// </summary>
        private void CoherentBrowser_OnScriptMessage(ViewListenerBase.MessageLevel level, string message, string sourceid, int line)
        {
            var scriptMessageLevel = ScriptMessageLevel.Unknown;

            switch (level)
            {
                case ViewListenerBase.MessageLevel.Tip:
                    scriptMessageLevel = ScriptMessageLevel.Info;
                    break;
                case ViewListenerBase.MessageLevel.Warning:
                    scriptMessageLevel = ScriptMessageLevel.Warning;
                    break;
                case ViewListenerBase.MessageLevel.Error:
                    scriptMessageLevel = ScriptMessageLevel.Error;
                    break;
            }
            _owner.OnScriptMessage(new ScriptMessageEventArgs(message, sourceid, line, scriptMessageLevel));
        }

        private void CoherentBrowser_OnStopLoading()
        {
            _owner.OnLoadCompleted();
        }

        /// <summary>
        /// A crash that arrived before this view existed is handled now by restarting. Otherwise
        /// setup finishes in order: a queued URL loads first, then the first-load resize and ready
        /// notification, then URL interception, which is what makes OnURLRequest fire.
        /// </summary>
        private void CoherentBrowser_OnViewCreated(View view)
        {
            if (_needToRestart)
            {
                RestartBrowser();
                _needToRestart = false;
            }
            else
            {
                if (_needToLoadInitialUrl)
                {
                    _needToLoadInitialUrl = false;
                    LoadUrl(_owner.InitialUrlForCreation);
                }

                // SetFocus needs to be called after the view is completely created for it to work properly.  We are going to
                // notify the browser control that it has done loading here.
                _owner.ResizeForFirstLoad();
                _owner.OnBrowserReady();

                view.InterceptURLRequests(true);
            }

            // The process is looked up once per control. EnableRaisingEvents must be set for
            // Process.Exited to be raised.
            if (_coherentProcess == null)
            {
                _coherentProcess = CoherentHelpers.GetCoherentProcess();
                if (_coherentProcess != null)
                {
                    _coherentProcess.EnableRaisingEvents = true;
                    _coherentProcess.Exited += CoherentHost_OnExited;
                }
            }
        }

        /// <summary>
        /// Exited can arrive on a thread with no dispatcher, where Dispatcher.FromThread returns
        /// null; such calls are re-posted to the owner's dispatcher. On that thread the static
        /// latch is set, the ErrorPage shown and the owner notified.
        /// </summary>
        private void CoherentHost_OnExited(object sender, EventArgs e)
        {
            var dispatcher = Dispatcher.FromThread(Thread.CurrentThread);
            if (dispatcher != null && dispatcher.Thread == Thread.CurrentThread)
            {
                HasProcessBeenTerminated = true;
                _owner.Content = new ErrorPage(true);
                _owner.OnCoherentProcessTerminated(e);
            }
            else
            {
                _owner.Dispatcher.BeginInvoke(new Action<object, EventArgs>(CoherentHost_OnExited), sender, e);
            }
        }

        /// <summary>
        /// The eight directional resize cursors and the three two-way ones collapse into WPF's four
        /// two-way resize cursors; any unmapped value falls back to Arrow.
        /// </summary>
        private void CoherentBrowser_OnCursorChanged(CursorTypes cursor)
        {
            switch (cursor)
            {
                case CursorTypes.IBeam:
                    _owner.Cursor = Cursors.IBeam;
                    break;
                case CursorTypes.Hand:
                    _owner.Cursor = Cursors.Hand;
                    break;
                case CursorTypes.MiddlePanning:
                    _owner.Cursor = Cursors.ScrollAll;
                    break;
                case CursorTypes.NorthPanning:
                    _owner.Cursor = Cursors.ScrollN;
                    break;
                case CursorTypes.NorthEastPanning:
                    _owner.Cursor = Cursors.ScrollNE;
                    break;
                case CursorTypes.EastPanning:
                    _owner.Cursor = Cursors.ScrollE;
                    break;
                case CursorTypes.SouthEastPanning:
                    _owner.Cursor = Cursors.ScrollSE;
                    break;
                case CursorTypes.SouthPanning:
                    _owner.Cursor = Cursors.ScrollS;
                    break;
                case CursorTypes.SouthWestPanning:
                    _owner.Cursor = Cursors.ScrollSW;
                    break;
                case CursorTypes.WestPanning:
                    _owner.Cursor = Cursors.ScrollW;
                    break;
                case CursorTypes.NorthWestPanning:
                    _owner.Cursor = Cursors.ScrollNW;
                    break;
                case CursorTypes.Cross:
                    _owner.Cursor = Cursors.Cross;
                    break;
                case CursorTypes.Wait:
                case CursorTypes.ProgressCursor:
                    _owner.Cursor = Cursors.Wait;
                    break;
                case CursorTypes.NotAllowed:
                case CursorTypes.No:
                    _owner.Cursor = Cursors.No;
                    break;
                case CursorTypes.None:
                    _owner.Cursor = Cursors.None;
                    break;
                case CursorTypes.Help:
                    _owner.Cursor = Cursors.Help;
                    break;
                case CursorTypes.EastResize:
                case CursorTypes.WestResize:
                case CursorTypes.EastWestResize:
                    _owner.Cursor = Cursors.SizeWE;
                    break;
                case CursorTypes.NorthResize:
                case CursorTypes.SouthResize:
                case CursorTypes.NorthSouthResize:
                    _owner.Cursor = Cursors.SizeNS;
                    break;
                case CursorTypes.NorthEastResize:
                case CursorTypes.SouthWestResize:
                case CursorTypes.NorthEastSouthWestResize:
                    _owner.Cursor = Cursors.SizeNESW;
                    break;
                case CursorTypes.NorthWestSouthEastResize:
                case CursorTypes.NorthWestResize:
                case CursorTypes.SouthEastResize:
                    _owner.Cursor = Cursors.SizeNWSE;
                    break;
                case CursorTypes.Move:
                    _owner.Cursor = Cursors.SizeAll;
                    break;
                default:
                    _owner.Cursor = Cursors.Arrow;
                    break;
            }
        }

        /// <summary>
        /// The current URL is placed between the back and forward lists; it is empty if the view is
        /// already gone.
        /// </summary>
        private void CoherentBrowser_OnHistoryObtained(string[] previous, string[] next)
        {
            _owner.OnHistoryAvailable(new HistoryEventArgs(previous, CurrentPageUrl(), next));
        }

        /// <summary>
        /// A click on the browser focuses both the WPF element and the view.
        /// </summary>
        private void CoherentBrowser_OnMouseDown(object sender, MouseEventArgs e)
        {
            SetFocus();
        }

        private void CoherentBrowser_OnNavigateTo(string path)
        {
            _owner.OnNavigateTo(new NavigationEventArgs(path));
        }

        /// <summary>
        /// Extra headers are set first. The User-Agent callback then receives the value read before
        /// them and its result is set last, so it overrides any User-Agent among the extra headers.
        /// </summary>
        private void CoherentBrowser_OnURLRequest(URLRequest request)
        {
            // Handle deny first, to save the processing of the other callbacks
            if (ShouldDenyRequest(request))
            {
                request.Deny();
            }
            var currentUserAgent = request.GetExtraHeader("User-Agent");
            if (_owner.ExtraHttpHeadersForUrlRequest != null && _owner.ExtraHttpHeadersForUrlRequest.Count != 0)
            {
                _owner.ExtraHttpHeadersForUrlRequest.SafeForEach(item => request.SetExtraHeader(item.Key, item.Value));
            }
            if (_owner.UserAgentHeaderRequestCallback != null)
            {
                request.SetExtraHeader("User-Agent", _owner.UserAgentHeaderRequestCallback(currentUserAgent));
            }
        }

        /// <summary>
        /// With no callback every request is allowed; otherwise the callback gets the full URL and
        /// true means deny.
        /// </summary>
        private bool ShouldDenyRequest(URLRequest request)
        {
            var checkForDenyCallback = _owner.ShouldDenyUrlRequestCallback;
            if (checkForDenyCallback == null)
            {
                return false;
            }
            var fullUrl = request.GetURL();
            return checkForDenyCallback(fullUrl);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the same handlers SetupBrowser added, disposes the control and nulls it so
        /// IsActive is false and setup can run again. It also detaches from the host process and
        /// clears the in-progress flag. The handle dictionaries, _needToRestart and the abandon
        /// flag are left as they are, and Content is not changed here.
        /// </summary>
        protected virtual void Dispose(bool disposeAll)
        {
            if (_coherentBrowser != null)
            {
                // Removes the Focusable binding made in SetupBrowser.
                _coherentBrowser.ClearValue(UIElement.FocusableProperty);

                _coherentBrowser.Error -= CoherentBrowser_OnError;
                _coherentBrowser.FailLoad -= CoherentBrowser_OnFailLoad;
                _coherentBrowser.FinishLoad -= CoherentBrowser_OnFinishLoad;
                _coherentBrowser.JavaScriptMessage -= CoherentBrowser_OnJavaScriptMessage;
                _coherentBrowser.ScriptMessage -= CoherentBrowser_OnScriptMessage;
                _coherentBrowser.StopLoading -= CoherentBrowser_OnStopLoading;
                _coherentBrowser.ViewCreated -= CoherentBrowser_OnViewCreated;
                _coherentBrowser.ReadyForBindings -= CoherentBrowser_OnReadyForBindings;
                _coherentBrowser.CursorChanged -= CoherentBrowser_OnCursorChanged;
                _coherentBrowser.HistoryObtained -= CoherentBrowser_OnHistoryObtained;
                _coherentBrowser.MouseDown -= CoherentBrowser_OnMouseDown;
                _coherentBrowser.NavigateTo -= CoherentBrowser_OnNavigateTo;
                _coherentBrowser.URLRequest -= CoherentBrowser_OnURLRequest;
                _coherentBrowser.GetAuthCredentials -= CoherentBrowser_OnGetAuthCredentials;

                _coherentBrowser.Dispose();
                _coherentBrowser = null;
            }

            if (_coherentProcess != null)
            {
                _coherentProcess.Exited -= CoherentHost_OnExited;
                // Nulling lets the next OnViewCreated look up and hook the process again after a
                // restart.
                _coherentProcess = null;
            }
            _proxyAuthenticationInProgress = false;
        }
    }
}
