using Google.FlatBuffers;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.FlatBuffers;
using NationalInstruments.Web.RemotePanel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Json;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.ExecutionFramework;
using Log = NationalInstruments.Core.Log;


namespace NationalInstruments.PanelRuntime
{
    public class HtmlPanelControl : HybridControl, IHtmlFrontPanelRoot, IFrontPanelRoot, IRemotePanel
    {
        public HtmlPanelControl()
        {
            DataContextChanged += OnDataContextChanged;
        }

        public static readonly DependencyProperty HtmlContentProperty = DependencyProperty.Register(
            "HtmlContent", typeof(string), typeof(HtmlPanelControl));
        public static readonly DependencyProperty HtmlRemotePanelContentProperty = DependencyProperty.Register(
            "HtmlRemotePanelContent", typeof(string), typeof(HtmlPanelControl));
        public static readonly DependencyProperty HtmlDocumentNameProperty = DependencyProperty.Register(
            "HtmlDocumentName", typeof(string), typeof(HtmlPanelControl));
        public static readonly DependencyProperty NativeBindingsProperty = DependencyProperty.Register(
            "NativeBindings", typeof(NativeBindingsCollection), typeof(HtmlPanelControl),
            new FrameworkPropertyMetadata(new NativeBindingsCollection()));

        /// <summary>
        /// If nothing is specified in the design, this is the width used. This is a workaround to the 
        /// issue that WPF specifies a default width of 200x20 if not sizes are specified which is bad
        /// if the actual size of the content you are working with is larger
        /// </summary>
        public static readonly DependencyProperty DefaultWidthProperty = DependencyProperty.Register(
            "DefaultWidth", typeof(double), typeof(HtmlPanelControl), 
            new PropertyMetadata(double.NaN));
        /// <summary>
        /// If nothing is specified in the design, this is the height used. This is a workaround to the 
        /// issue that WPF specifies a default width of 200x20 if not sizes are specified which is bad
        /// if the actual size of the content you are working with is larger
        /// </summary>
        public static readonly DependencyProperty DefaultHeightProperty = DependencyProperty.Register(
            "DefaultHeight", typeof(double), typeof(HtmlPanelControl), 
            new PropertyMetadata(double.NaN));

        /// <summary>
        /// Get and set the default width to use when this control is embedded into the
        /// panel without initial bounds. If the width value is NaN or not specified, the control will
        /// be free to size itself an will be as big as the container the panel is embedded into.
        /// </summary>
        public double DefaultWidth
        {
            get { return (double)GetValue(DefaultWidthProperty); }
            set { SetValue(DefaultWidthProperty, value); }
        }

        /// <summary>
        /// Get and set the default height to use when this control is embedded into the
        /// panel without initial bounds. If the height value is NaN or not specified, the control will
        /// be free to size itself an will be as big as the container the panel is embedded into.
        /// </summary>
        public double DefaultHeight
        {
            get { return (double)GetValue(DefaultHeightProperty); }
            set { SetValue(DefaultHeightProperty, value); }
        }

        public string HtmlContent
        {
            get { return GetValue(HtmlContentProperty) as string; }
            set { SetValue(HtmlContentProperty, value); }
        }

        public string HtmlRemotePanelContent
        {
            get { return GetValue(HtmlRemotePanelContentProperty) as string; }
            set { SetValue(HtmlRemotePanelContentProperty, value); }
        }
        public override string BatchDocumentName => HtmlDocumentName;
        public string HtmlDocumentName
        {
            get { return GetValue(HtmlDocumentNameProperty) as string; }
            set { SetValue(HtmlDocumentNameProperty, value); }
        }

        public NativeBindingsCollection NativeBindings
        {
            get { return GetValue(NativeBindingsProperty) as NativeBindingsCollection; }
            set { SetValue(NativeBindingsProperty, value); }
        }

        public INativeHtmlContentHost NativeContentHost => (INativeHtmlContentHost) HtmlContentHost;

        public HtmlPanelControlElement CreateNewElement(uint id)
        {
            var element = new HtmlPanelControlElement(this);
            FrontPanelViewProperties.SetRuntimeIdentifier(element, id);
            NativeBindings.Add(element);
            return element;
        }

        internal RemotePanelManager RemotePanelManager => Host?.GetSharedExportedValue<RemotePanelManager>();
        protected override string ControlPageName
        {
            get
            {
                if (string.IsNullOrEmpty(_controlPageName))
                {
                    // HtmlContent holds Base64-encoded UTF-8 HTML; the page is registered once and
                    // its name is cached until the field is cleared.
                    string content = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(HtmlContent));
                    var name = HtmlContentHost.RegisterDynamicContent(content, ".html", true);
                    _controlPageName = name.ToString();
                }
                return _controlPageName;
            }
        }

        public FrameworkElement VisualObject => this;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            SetupBindings(false);
        }

        protected override void InitializeHtmlHost()
        {
            base.InitializeHtmlHost();
            RegisterEvent<string, int, string, string>(PanelControlEventOccurredEventName,
                (b, vi, id, eventName, data) => OnControlEventOccurred(vi, id, eventName, data));
            RegisterEvent<string, int, string, string>(PanelControlChangedEventName,
                (b, vi, id, propertyName, value) => OnControlValueChanged(vi, id, propertyName, value));
            RegisterEvent<string, string>(NavigationAttemptedEventName, OnNavigationAttempted);
            // The bridge manager needs both Browser and Bridge, so it is set up only after
            // base.InitializeHtmlHost has created them.
            _htmlBridgeServiceManager.Initialize(Browser, Bridge);
            // A new popup service is created on every host initialization because Uninitialize
            // cleared the previous registration.
            _panelPopupService = new HtmlPanelPopupService();
            _htmlBridgeServiceManager.RegisterService(_panelPopupService);
        }

        protected override void UninitializeHtmlHost()
        {
            base.UninitializeHtmlHost();
            UnregisterEvent(PanelControlEventOccurredEventName);
            UnregisterEvent(PanelControlChangedEventName);
            UnregisterEvent(NavigationAttemptedEventName);
            _htmlBridgeServiceManager.Uninitialize();
            _panelPopupService = null;

            // Stop disallowing the web browser from navigating away from this page
            Browser.BeforeUnload -= OnBeforeUnload;

            // Stop replacing links to new windows with this application launching the user's browser to that page
            Browser.OpenPopupBrowserRequested -= OnPopupBrowserRequested;
        }

        protected override void InitializeBrowser()
        {
            base.InitializeBrowser();

            // Disallow the web browser from navigating away from this page. This could be desirable when embedding
            // application-specific documentation that has navigable links since those links will be invalid.
            Browser.BeforeUnload += OnBeforeUnload;

            // Replace any new windows from being created and instead hand the new URL to the user's browser.
            // This allows documentation to display a ?Find More Information Online? with a link that opens
            // in the user's browser as would be expected.
            Browser.OpenPopupBrowserRequested += OnPopupBrowserRequested;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            bool sized = false;
            var size = constraint;
            // A default size applies only when both DefaultWidth and DefaultHeight are set; if
            // either is NaN the content size is used.
            if (!double.IsNaN(DefaultWidth) && !double.IsNaN(DefaultHeight))
            {
                sized = true;
                size = new Size(DefaultWidth, DefaultHeight);
            }
            // The base measure must still run so child content is measured, even when the default
            // size wins.
            var desiredSize = base.MeasureOverride(constraint);
            // The result never exceeds the constraint. For example, a 800x600 default under a
            // 500x1000 constraint gives 500x600.
            if (constraint.Width < size.Width)
            {
                size.Width = constraint.Width;
            }
            if (constraint.Height < size.Height)
            {
                size.Height = constraint.Height;
            }

            // Without a default size, the content's desired size is used where it is smaller than
            // the constraint, and the constraint is used otherwise.
            if (!sized)
            {
                if (desiredSize.Width < constraint.Width)
                {
                    size.Width = desiredSize.Width;
                }
                if (desiredSize.Height < constraint.Height)
                {
                    size.Height = desiredSize.Height;
                }
            }

            return size;
        }

        public override void InitializeControlWhenReady()
        {
            InitializeControl();
        }

        private static void OnBeforeUnload(object sender, BeforeUnloadEventArgs e)
        {
            // Passing false refuses every unload, so the page can never navigate away.
            e.CompletedCallback(false);
        }

        #region Remote Dashboard

        public void InitializeRemoteConnection()
        {
            // Bindings must be in place before the panel is added to the manager, so remote
            // viewers see bound controls.
            SetupBindings(false);

            RemotePanelManager.AddRemotePanel(this);

            DispatcherPeriodicUpdateManager.Register(this);
        }

        public void CleanupRemoteConnection()
        {
            // Teardown runs in the reverse order of InitializeRemoteConnection.
            DispatcherPeriodicUpdateManager.Unregister(this);

            RemotePanelManager.RemoveRemotePanel(this);
        }

        private bool HasRemoteConnections
        {
            get
            {
                // Once a connection has been seen, the flag stays true for the life of the control
                // and the manager is no longer queried.
                if (_hasRemoteConnections)
                {
                    return true;
                }

                _hasRemoteConnections = RemotePanelManager?.HasConnections(Executable) ?? false;
                return _hasRemoteConnections;
            }
        }

        protected override int MaxUpdateQueueSize
        {
            get
            {
                if (HasRemoteConnections)
                {
                    // With remote viewers, only two pending updates may queue up.
                    return 2; // allow the backlog of updates to not grow too much; this also encourages group updates to come in quickly
                }
                
                return base.MaxUpdateQueueSize;
            }
        }

        #endregion
        #region Internal Methods

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetupBindings(true);
        }

        protected override async Task DispatchBatchUpdateAsync(SharedMemoryAllocator allocator, int position, int length)
        {
            if (HasRemoteConnections)
            {
                // The call ID goes into the message and is also passed separately to the send, so
                // a reply can be matched to it.
                Guid callId = Guid.NewGuid();

                // The 1024-byte buffer is only a starting size; the builder grows it for larger
                // batches.
                ByteBufferAllocator backingAllocator = new ByteArrayAllocator(new byte[1024]);
                var byteBuffer = new ByteBuffer(backingAllocator, 0);
                var builder = new FlatBufferBuilder(byteBuffer);
                // Bytes are copied from position to length, so length is an end offset rather than
                // a count. For example, position 16 with length 80 copies 64 bytes.
                var byteVectorOffset = builder.CreateByteVector(allocator, position, length - position);
                var rootedBatchUpdateOffset = RootedBatchUpdate.CreateRootedBatchUpdate(builder, byteVectorOffset);
                var offset = builder.CreateString(callId.ToString());
                var remotePanelUpdateOffset = RemotePanelUpdate.CreateRemotePanelUpdate(builder, offset, RemotePanelUpdateType.RootedBatchUpdate, rootedBatchUpdateOffset.Value);
                builder.Finish(remotePanelUpdateOffset.Value);

                // FlatBuffers builds from the end of the buffer toward the start, so the finished
                // message runs from byteBuffer.Position to the end.
                var result = new Memory<byte>(backingAllocator.Buffer).Slice(byteBuffer.Position, byteBuffer.Length - byteBuffer.Position);
                
                try
                {
                    await RemotePanelManager.SendRemoteMessageAsync(Executable, callId, result);    
                }
                catch (OperationCanceledException)
                {
                    // Send was canceled - eat the exception and do nothing
                }
                catch (ObjectDisposedException)
                {
                    // Send was canceled - eat the exception and do nothing
                }
            }
            else
            {
                await base.DispatchBatchUpdateAsync(allocator, position, length);
            }
        }


        /// <summary>
        /// Called by native to report a control event
        /// </summary>
        public void OnControlEventOccurred(string viName, int controlId, string eventName, string eventJson)
        {
            // Event IDs from JavaScript are signed ints and are cast to the uint keys of the map;
            // unknown IDs are ignored.
            if (_nativeBindingsMap.TryGetValue((uint)controlId, out var element))
            {
                element.ControlEventOccurred(eventName, eventJson);
            }
        }
        public void OnControlEventOccurred(string viName, int controlId, string eventName, JsonObject eventData)
        {
            if (_nativeBindingsMap.TryGetValue((uint)controlId, out var element))
            {
                element.ControlEventOccurred(eventName, eventData);
            }
        }

        private static void OnNavigationAttempted(IHtmlBridge bridge, string url, string target)
        {
            // Don't navigate within the runtime window - open the URL in the user's browser.
            // This is the behavior to match documentation in FPGA and others.
            OnLinkNavigationAttempted(url);
        }

        private static void OnPopupBrowserRequested(object sender, PopupBrowserRequestedEventArgs e)
        {
            // Don't navigate to web pages in a popup window - open the URL in the user's browser. Opening
            // it in a different dialog is undesirable as the user may want to take the information out of
            // the runtime window and put it in a scratch pad of notes and comparing info between new windows
            // can be complicated or confusing. This is a behavior requested by documentation in FPGA and other
            // targets.
            OnLinkNavigationAttempted(e.TargetUrl);
        }

        private static void OnLinkNavigationAttempted(string url)
        {
            // Empty URLs are ignored; a malformed URL is dropped without notice.
            if (!string.IsNullOrEmpty(url))
            {
                try
                {
                    LaunchWebBrowserHelpers.LaunchWebBrowser(url);
                }
                catch (UriFormatException)
                {
                    // This is not critical - if we launched the webbrowser and the URL is wrong, do not
                    // take action at this location in code.
                }
            }
        }

        public ExecutionFramework.IExecutable Executable
        {
            get
            {
                // The executable is looked up once and cached; a null result is looked up again on
                // the next access.
                return _executable ?? (_executable = FrontPanelRuntimeOwner.GetExecutable(this));
            }
        }

        public void ControlChanged(RemotePanelControlChanged controlChangedData)
        {
            // Remote changes arrive off the UI thread, so they are marshalled to the dispatcher
            // before the element is touched.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_nativeBindingsMap.TryGetValue((uint)controlChangedData.ControlId, out var element))
                {
                    element.ControlValueChanged(controlChangedData.PropertyName, controlChangedData.GetValueArray());
                }
            })).IgnoreAwait();
        }

        public void OnControlValueChanged(string viName, int controlId, string propertyName, string sharedMemoryId)
        {
            if (_nativeBindingsMap.TryGetValue((uint)controlId, out var element))
            {
                // The value bytes are read from shared memory named by the ID that JavaScript
                // passed, rather than from the bridge string itself.
                var memoryBuffer = SharedMemoryBuffer.FromMemoryId(sharedMemoryId);
                element.ControlValueChanged(propertyName, memoryBuffer.Buffer);
            }
        }

        public DependencyObject FindControl(uint controlId)
        {
            // Bindings are made up to date first, so a lookup made before the template is applied
            // can still find elements.
            SetupBindings(false);

            HtmlPanelControlElement element;
            _nativeBindingsMap.TryGetValue(controlId, out element);
            return element;
        }

        /// <summary>
        /// Called after the auto-run of the VI has completed, to let the control know the
        /// execution has completed.
        /// </summary>
        public void ExecutionCompleted()
        {
            // Proxies are dropped here, so the next SetupBindings rebinds every element and
            // creates new proxies.
            _bindingsOutOfDate = true;
            foreach (var element in NativeBindings)
            {
                element.ExecutionCompleted();
            }
        }

        private void SetupBindings(bool force)
        {
            var contentHost = HtmlContentHost;
            
            // Skip if content isn't ready yet
            // The method may be run again once it is ready
            if (contentHost == null)
            {
                return;
            }
            
            InitializeControl();

            var executable = Executable;
            
            Log.Assert(2596285959, executable != null, "Test");

            // The map is filled only on the first pass. Elements added to NativeBindings later are
            // never put in the map.
            if (_nativeBindingsMap.Count == 0)
            {
                foreach (HtmlPanelControlElement element in NativeBindings)
                {
                    element.SetupBinding(this, DataContext);
                    _nativeBindingsMap.Add(element.ElementId, element);
                }
            }
            else if (force || _bindingsOutOfDate)
            {
                foreach (HtmlPanelControlElement element in NativeBindings)
                {
                    element.SetupBinding(this, DataContext);
                }
            }
            // This is cleared even when only the first pass ran, since that pass already bound
            // every element.
            _bindingsOutOfDate = false;
        }

        #endregion
        private readonly HtmlBridgeServiceManager _htmlBridgeServiceManager = new HtmlBridgeServiceManager();
        void IHtmlFrontPanelRoot.SetupContentHost(IHtmlContentHost contentHost) => base.SetupContentHost(contentHost);
        BatchedJSCall IHtmlFrontPanelRoot.BeginBatchUpdates() => base.BeginBatchUpdates();
        Task IHtmlFrontPanelRoot.EndBatchUpdatesAsync(bool waitForFrameUpdates) => base.EndBatchUpdatesAsync(waitForFrameUpdates);

        private string _controlPageName;
        private bool _bindingsOutOfDate;
        private bool _hasRemoteConnections;
        private HtmlPanelPopupService _panelPopupService;
        private readonly Dictionary< uint, HtmlPanelControlElement> _nativeBindingsMap = new Dictionary< uint, HtmlPanelControlElement>();
        private IExecutable _executable;

        private const string PanelControlEventOccurredEventName = "PanelControlEventOccurred";
        private const string PanelControlChangedEventName = "PanelControlChanged";
        private const string NavigationAttemptedEventName = "NavigationAttempted";
    }

    public class NativeBindingsCollection : FreezableCollection<HtmlPanelControlElement>
    {
    }

    /// <summary>
    /// This represents a native element on an HTML control, e.g. a waveform graph or knob. It
    /// associates a data source binding and properties on the native element.
    /// </summary>
    public class HtmlPanelControlElement : DependencyObject
    {
        private HtmlPanelControl _panelControl;
        private Binding _binding;
        private INativeHtmlProxy _proxy;
        private uint _modelIdentifier;
        private string _modelIdentifierAsString;

        public static readonly DependencyProperty BindingPathProperty = DependencyProperty.Register(
            "BindingPath", typeof(string), typeof(HtmlPanelControlElement), new FrameworkPropertyMetadata(string.Empty));
        public static readonly DependencyProperty BindingPropertyProperty = DependencyProperty.Register(
            "BindingProperty", typeof(string), typeof(HtmlPanelControlElement), new FrameworkPropertyMetadata(string.Empty));
        public static readonly DependencyProperty NativeProxyKindProperty = DependencyProperty.Register(
            "NativeProxyKind", typeof(string), typeof(HtmlPanelControlElement), new FrameworkPropertyMetadata(string.Empty));
        public static readonly DependencyProperty BoundValueProperty = DependencyProperty.Register(
            "BoundValue", typeof(object), typeof(HtmlPanelControlElement), new FrameworkPropertyMetadata(null, OnValueChanged));

        public string BindingPath
        {
            get { return GetValue(BindingPathProperty) as string; }
            set { SetValue(BindingPathProperty, value); }
        }

        public string BindingProperty
        {
            get { return GetValue(BindingPropertyProperty) as string; }
            set { SetValue(BindingPropertyProperty, value); }
        }

        public uint ElementId
        {
            get
            {
                // Zero means not yet read; the runtime ID is then fetched from the attached
                // property and cached.
                if (_modelIdentifier == 0)
                {
                    _modelIdentifier = FrontPanelViewProperties.GetRuntimeIdentifier(this);
                }
                NationalInstruments.Core.Log.Assert(2498666465u, _modelIdentifier != 0, "Should have valid runtime ID");
                return _modelIdentifier;
            }
        }

        public string ElementIdString
        {
            get
            {
                if (string.IsNullOrEmpty(_modelIdentifierAsString))
                {
                    _modelIdentifierAsString = ElementId.ToString(CultureInfo.InvariantCulture);
                }
                return _modelIdentifierAsString;
            }
        }

        public INativeHtmlProxy Proxy
        {
            get
            {
                // The proxy is created lazily on access, so it comes back after ExecutionCompleted
                // has cleared it.
                SetupProxy();
                return _proxy;
            }
        }

        public string NativeProxyKind
        {
            get
            {
                return GetValue(NativeProxyKindProperty) as string;
            }
            set
            {
                SetValue(NativeProxyKindProperty, value);
            }
        }

        public object BoundValue
        {
            get
            {
                return GetValue(BoundValueProperty);
            }
            set
            {
                SetValue(BoundValueProperty, value);
            }
        }

        public object CurrentValue { get; private set; }

        public HtmlPanelControl PanelControl => _panelControl;

        private readonly Dictionary<string, EventBehaviorManager> _eventBehaviors = new Dictionary<string, EventBehaviorManager>();

        public HtmlPanelControlElement()
        {
        }

        public HtmlPanelControlElement(HtmlPanelControl panelControl)
        {
            _panelControl = panelControl;
        }

        public void RegisterEventBehavior(EventBehaviorManager behavior, string htmlEventName)
        {
            _eventBehaviors[htmlEventName] = behavior;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var element = (HtmlPanelControlElement)d;
                element.CurrentValue = e.NewValue;
                // A proxy canceled mid-update throws OperationCanceledException, which is
                // swallowed so a value change never faults the binding.
                element.Proxy?.BoundPropertyChanged(element.BindingProperty, e.NewValue);
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        internal void ControlValueChanged(string propertyName, Span<byte> newValue)
        {
            _proxy?.ControlPropertyChanged(this, propertyName, newValue);
        }

        internal void ExecutionCompleted()
        {
            _proxy = null;
        }

        internal void SetupBinding(HtmlPanelControl panel, object dataContext)
        {
            _panelControl = panel;
            SetupProxy();
            SetupBinding(dataContext);
        }

        private void SetupProxy()
        {
            // No proxy is created when NativeProxyKind is empty; this relies on _panelControl
            // having been set by SetupBinding.
            if (_proxy == null && !string.IsNullOrEmpty(NativeProxyKind))
            {
                _proxy = _panelControl.NativeContentHost.CreateProxy(this, NativeProxyKind, ElementId);
            }
        }

        private void SetupBinding(object dataContext)
        {
            // Only setup the binding if the data context changed to a new model object
            if (_binding?.Source != dataContext && !string.IsNullOrEmpty(BindingPath))
            {
                _binding = new Binding();
                _binding.Source = dataContext;
                _binding.Path = new PropertyPath(BindingPath);
                _binding.Mode = BindingMode.TwoWay;
                BindingOperations.SetBinding(this, BoundValueProperty, _binding);
            }
        }

        internal void ControlEventOccurred(string eventName, string eventJson)
        {
            if (_eventBehaviors.TryGetValue(eventName, out var behavior))
            {
                behavior.ControlEventOccurred(eventJson);
            }
        }

        internal void ControlEventOccurred(string eventName, JsonObject eventData)
        {
            // JSON events are handled on the dispatcher, unlike string events, which run on the
            // calling thread.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_eventBehaviors.TryGetValue(eventName, out var behavior))
                {
                    behavior.ControlEventOccurred(eventData);
                }
            })).IgnoreAwait();
        }
    }
}
