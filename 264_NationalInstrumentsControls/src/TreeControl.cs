using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;
using System.Windows.Markup;
using Google.FlatBuffers;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Core.FlatBuffers;
using NationalInstruments.Design;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using NationalInstruments.DataValues;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A control supporting the definition of a multi-column tree of data. Each node in the tree is
    /// identified by its full path, which is a forward-slash separated string of all parents and the nodes themselves.
    /// </summary>
    [CLSCompliant(false)]
    public partial class TreeControl : HybridControl
    {
        /// <summary>
        /// The page address uses the "hybridresources-v1" host, which is served from the content
        /// location registered in the constructor.
        /// </summary>
        internal const string PageUrl = @"embeddedapp://hybridresources-v1/Tree/Html/TreeControl.html";

        /// <summary>
        /// Arrow keys go into the browser's key filter only while AllowSelection is true, and come
        /// out again when it turns false.
        /// </summary>
        private static readonly List<KeyGesture> _filteredKeysWhenSelectionEnabled = new List<KeyGesture>()
        {
            { new KeyGesture(Key.Up)},
            { new KeyGesture(Key.Down)},
            { new KeyGesture(Key.Left)},
            { new KeyGesture(Key.Right)}
        };

        /// <summary>
        /// Static, so the content location is registered by the first tree built in the process and
        /// skipped by every later instance.
        /// </summary>
        private static bool _registeredContentSource;

        /// <summary>
        /// A deferred root position equal to this value means no packed data is waiting for the
        /// page to become ready.
        /// </summary>
        private const int InvalidBufferPosition = -1;

        private TaskCompletionSource<bool> _deferringUntilLoadedTaskCompletionSource;

        /// <summary>
        /// Matches two or more backslashes in a row. SelectionCoerce leaves any path containing
        /// such a run untouched.
        /// </summary>
        private static readonly Regex _doubleBackslashCheck = new Regex(@"\\{2,}");
        /// <summary>
        /// While set, a Selection change came from the page, so it must not be sent back through
        /// setSelection.
        /// </summary>
        private readonly ScopedFlag _selectionChanging = new ScopedFlag("Selection is changing due to user interaction.");
        private readonly ScopedFlag _foldingChanging = new ScopedFlag("Folding is changing due to user interaction.");
        private readonly ScopedFlag _focusChanging = new ScopedFlag("Focus is changing.");

        private SharedMemoryAllocator _deferredBufferAllocator;

        /// <summary>
        /// One shared-memory buffer per tree, created on first use. It is reused by both the
        /// DataSource and UnmanagedDataSource paths, so each new pack overwrites the previous one.
        /// </summary>
        private readonly Lazy<SharedMemoryAllocator> _buffer = new Lazy<SharedMemoryAllocator>(() => new SharedMemoryAllocator());
        private int _deferredUnmanagedDataBufferPosition = InvalidBufferPosition;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeControl"/> class.
        /// </summary>
        public TreeControl() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeControl"/> class with the given host.
        /// </summary>
        /// <param name="host">The host.</param>
        public TreeControl(ICompositionHost host) : base(host)
        {
            if (!_registeredContentSource)
            {
                EmbeddedAppContentSource.RegisterContentLocation("HybridResources-v1", LongPath.Combine(AssemblyExtensions.ApplicationDirectory, @"Resources\HybridControls"));
                _registeredContentSource = true;
            }
        }

        /// <inheritdoc />
        protected override string ControlPageName
        {
            get { return PageUrl; }
        }

        /// <inheritdoc />
        protected override void InitializeBrowser()
        {
            base.InitializeBrowser();
            // Right-button mouse events go to the WPF host instead of the page.
            Browser.MouseEventBehavior[MouseButton.Right] = BrowserInputEventBehavior.PassToHost;
        }

        /// <inheritdoc />
        protected override void InitializeHtmlHost()
        {
            // The new page starts with no state, so every current property value is pushed once.
            // The same value is passed as old and new because only the new one is used.
            base.InitializeHtmlHost();
            OnAllowSelectionChanged(AllowSelection, AllowSelection);
            OnColumnHeadersChanged(ColumnHeaders, ColumnHeaders);
            OnColumnHeaderVisibilityChanged(ColumnHeaderVisibility, ColumnHeaderVisibility);
            OnColumnWidthsChanged(ColumnWidths, ColumnWidths);
            OnFoldingChanged(Folding, Folding);
            OnDataSourceTypeJsonChanged(DataSourceTypeJson, DataSourceTypeJson);
            OnIsEnabledChanged(IsEnabled);
            OnFontFamilyChanged(FontFamily);
            OnFontSizeChanged(FontSize);
            OnFontStyleChanged(FontStyle);
            OnFontWeightChanged(FontWeight);

            // The page events are registered after the initial pushes.
            RegisterEvent<string[]>("selectionChanged", OnSelectionChanged);
            RegisterEvent<string[]>("columnsResized", OnColumnsResized);
            RegisterEvent<string[]>("foldingChanged", OnFoldingChanged);
            RegisterEvent<string, string>("itemOpened", (bridge, location, data) => ItemOpened?.Invoke(this, new TreeFoldingChangedEventArgs(location, data)));
            RegisterEvent<string, string>("itemClosed", (bridge, location, data) => ItemClosed?.Invoke(this, new TreeFoldingChangedEventArgs(location, data)));

            // Data deferred by SendPackedDataSourceAsync takes precedence. Sending it completes
            // the task its caller is awaiting.
            if (_deferredUnmanagedDataBufferPosition != InvalidBufferPosition && _deferredBufferAllocator != null)
            {
                AsyncHelpers.IgnoreAwait(SendPackedDataSourceAsync(_deferredBufferAllocator, _deferredUnmanagedDataBufferPosition));
            }
            else if (UnmanagedDataSource != null)
            {
                // With no deferred buffer, an unmanaged wrapper is asked to refresh its binding so
                // its current data reaches the page.
                if (UnmanagedDataSource is UnmanagedDataWrapper wrapper)
                {
                    wrapper.Data.ForceUpdateBinding(true);
                }
            }
            
            // Selection is pushed last, after the data source calls have been issued, so the page
            // gets the paths after the nodes they name.
            OnSelectionChanged(Selection, Selection);
        }

        /// <summary>
        /// Gets the data source as packed data.
        /// </summary>
        /// <returns>The data source as packed data.</returns>
        /// <remarks>This API is currently experimental and may be removed from this type in a future release.</remarks>
        public async Task<NationalInstruments.PackedData.PackedDataValue> GetDataSourceAsPackedDataAsync()
        {
            // The page returns the memory id of a shared buffer. The packed root is read from
            // offset 0 of that buffer.
            var memId = await CallJSAsync<string>("getDataSource", ElementId);
            using (var buffer = SharedMemoryBuffer.FromMemoryId(memId))
            {
                using (var spanAllocator = new SpanAllocator(buffer.Buffer))
                {
                    return NationalInstruments.PackedData.PackedDataValue.GetRootAsPackedDataValue(new ByteBuffer(spanAllocator, 0));
                }
            }
        }
     
        /// <inheritdoc />
        protected override void UninitializeHtmlHost()
        {
            base.UninitializeHtmlHost();
            UnregisterEvent("cellFocusChange");
            UnregisterEvent("selectionChanged");
            UnregisterEvent("itemOpened");
            UnregisterEvent("itemClosed");
        }
        
        /// <summary>
        /// Gets the selected data (if any) as packed data.
        /// </summary>
        /// <returns>The currently selected data, if any, as packed data.</returns>
        /// <remarks>This API is currently experimental and may be removed from this type in a future release.</remarks>
        public async Task<NationalInstruments.PackedData.PackedDataValue> GetSelectedDataAsync()
        {
            var memId = await CallJSAsync<string>("getSelectedData", ElementId);
            using (var buffer = SharedMemoryBuffer.FromMemoryId(memId))
            {
                using (var spanAllocator = new SpanAllocator(buffer.Buffer))
                {
                    return NationalInstruments.PackedData.PackedDataValue.GetRootAsPackedDataValue(new ByteBuffer(spanAllocator, 0));
                }
            }
        }

        /// <summary>
        /// Attempts to set the full path selection of data.
        /// </summary>
        /// <param name="selection">The full path selection of data; forward-slash separate a string to indicate a child.</param>
        /// <returns>True if the selection was set, false otherwise.</returns>
        public async Task<bool> TrySetSelectionAsync(string[] selection)
        {
            // Selection is stored locally only when the page accepted it. The flag stops
            // OnSelectionChanged from sending the same paths back. The stored value still passes
            // through SelectionCoerce.
            var result = await CallJSAsync<bool>("setSelection", ElementId, selection);
            if (result)
            {
                using (_selectionChanging.SetFlag())
                {
                    Selection = selection;
                }
            }
            
            return result;
        }
            
        /// <summary>
        /// Pushes the packed data to the JS side of the control.
        /// </summary>
        /// <param name="allocator">The shared memory allocator to send.</param>
        /// <param name="position">The position of the root in the allocator.</param>
        /// <returns>The task.</returns>
        /// <remarks>This API is currently experimental and may be removed from this type in a future release.</remarks>
        public async Task SendPackedDataSourceAsync(SharedMemoryAllocator allocator, int position)
        {
            // Before the page is ready, only the latest allocator and position are kept. The
            // returned task completes when InitializeHtmlHost resends them, or is canceled by
            // UninitializeControl.
            if (IsReadyForCommunication)
            {
                var task = SetDataSourceAsync(allocator, position);
                // The send task is registered with the periodic update manager before it is
                // awaited.
                DispatcherPeriodicUpdateManager.RegisterNotificationCompletion(task);
                await task;
            }
            else
            {
                _deferredBufferAllocator = allocator;
                _deferredUnmanagedDataBufferPosition = position;
                if (_deferringUntilLoadedTaskCompletionSource == null || _deferringUntilLoadedTaskCompletionSource.Task.IsCompleted)
                {
                    _deferringUntilLoadedTaskCompletionSource = new TaskCompletionSource<bool>();
                }

                await _deferringUntilLoadedTaskCompletionSource.Task;
            }
        }

        /// <inheritdoc />
        public override void UninitializeControl()
        {
            // Cancels any caller still awaiting a deferred send, so it does not wait forever for a
            // page that will not load.
            _deferredBufferAllocator = null;
            _deferringUntilLoadedTaskCompletionSource?.TrySetCanceled();
            base.UninitializeControl();
        }

        /// <summary>
        /// Handles when this window or one of its descendants acquire keyboard focus.
        /// </summary>
        /// <param name="e">Arguments associated with the event. Not null.</param>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            // Do not respond to focus events we ourselves generate.
            if (_focusChanging.IsSet)
            {
                return;
            }
            
            // Only respond when the new focus is the tree itself or one of its descendants.
            if ((e.NewFocus == this || IsDescendantOfTree(e.NewFocus)))
            {
                using (_focusChanging.SetFlag())
                {
                    // If this is the case then we have done this before. This
                    // means the user is trying to tab backwards out of the tree
                    // we set focus to our binding presenter. At this point the
                    // focus change we cause with MoveFocus will result in this
                    // method being called again, and we will thus end up in a 
                    // situation where focus is bouncing between tree and the presenter.
                    // To avoid this situation when we failed to change focus
                    // on the first shift-tab we do not lose focus entirely.
                    if (IsDescendantOfTree(e.OldFocus) && 
                        e.KeyboardDevice.IsKeyDown(Key.Tab) && 
                        KeyboardHelpers.IsShiftKeyDown())
                    {
                        MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    }
                    else
                    {
                        Browser.Focus();
                        // Timing wise we tell the web tree to set focus after we set 
                        // focus to our web browser.
                        AsyncHelpers.IgnoreAwait(CallJSAsync("setKeyboardFocus", ElementId, true));
                    }
                }
            }
        }

        /// <summary>
        /// Handles when the IsEnabled, FontFamily, FontSize, FontStyle and FontWeight properties change.
        /// </summary>
        /// <param name="e"> Arguments containing data related to the event. Not null.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            switch (e.Property.Name)
            {
                case "IsEnabled":
                    OnIsEnabledChanged((bool)e.NewValue);
                    break;

                case "FontFamily":
                    OnFontFamilyChanged((FontFamily)e.NewValue);
                    break;

                case "FontSize":
                    OnFontSizeChanged((double)e.NewValue);
                    break;

                case "FontStyle":
                    OnFontStyleChanged((FontStyle) e.NewValue);
                    break;

                case "FontWeight":
                    OnFontWeightChanged((FontWeight) e.NewValue);
                    break;
            }
        }

        /// <summary>
        /// Each of these handlers forwards one property to the page and does not wait for the
        /// result.
        /// </summary>
        private void OnIsEnabledChanged(bool isEnabled)
        {
            AsyncHelpers.IgnoreAwait(CallJSAsync("setEnabled", ElementId, isEnabled));
        }

        private void OnFontFamilyChanged(FontFamily fontFamily)
        {
            // Source is the family name as given, for example "Segoe UI".
            string font = fontFamily.Source;
            AsyncHelpers.IgnoreAwait(CallJSAsync("setFontFamily", ElementId, font));
        }

        private void OnFontSizeChanged(double fontSize)
        {
            // Invariant culture keeps the decimal point, so 12.5 becomes "12.5px" even in cultures
            // that write "12,5".
            string size = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}px", fontSize);
            AsyncHelpers.IgnoreAwait(CallJSAsync("setFontSize", ElementId, size));
        }

        private void OnFontStyleChanged(FontStyle fontStyle)
        {
            // Lowercased to match the page's keywords, for example Italic gives "italic" and Bold
            // gives "bold".
            string style = fontStyle.ToString().ToLowerInvariant();
            AsyncHelpers.IgnoreAwait(CallJSAsync("setFontStyle", ElementId, style));
        }

        private void OnFontWeightChanged(FontWeight fontWeight)
        {
            string weight = fontWeight.ToString().ToLowerInvariant();
            AsyncHelpers.IgnoreAwait(CallJSAsync("setFontWeight", ElementId, weight));
        }

        private void UpdateFilteredKeysForBrowser()
        {
            // Before the browser exists, nothing is filtered here. InitializeBrowser comes first,
            // and InitializeHtmlHost replays OnAllowSelectionChanged, which applies the filter
            // then.
            if (Browser == null) { return; }

            if (AllowSelection)
            {
                _filteredKeysWhenSelectionEnabled.ForEach(key => Browser.AddKeyToFilter(key));
            }
            else
            {
                _filteredKeysWhenSelectionEnabled.ForEach(key => Browser.RemoveKeyFromFilter(key));
            }
        }

        private bool IsDescendantOfTree(IInputElement inputElement)
        {
            // Null input, or an element that is not a UIElement, counts as outside the tree.
            return (inputElement as UIElement)?.IsDescendantOf(this) ?? false;
        }

        private void OnSelectionChanged(IHtmlBridge bridge, string[] value)
        {
            var oldSelection = Selection ?? new string[0];
            using (_selectionChanging.SetFlag())
            {
                // A null selection from the page is stored as an empty array, not null.
                Selection = value ?? new string[0];
            }
            AsyncHelpers.IgnoreAwait(RaiseSelectionChangedAsync(oldSelection, Selection));
        }

        private void OnColumnsResized(IHtmlBridge bridge, string[] value)
        {
            // "auto" in any letter case becomes NaN, and other entries are parsed with the
            // invariant culture. For example ["auto","120.5"] gives [NaN, 120.5]. A non-numeric
            // entry throws FormatException.
            var actualWidths = value?.Select(w => w.ToUpperInvariant() == "AUTO" ? double.NaN : double.Parse(w, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            // No flag is set here, so the new widths are also sent back to the page through
            // OnColumnWidthsChanged.
            ColumnWidths = actualWidths ?? new double[0];
        }

        private void OnFoldingChanged(IHtmlBridge bridge, string[] value)
        {
            using (_foldingChanging.SetFlag())
            {
                // A null folding list from the page is stored as an empty array. The flag prevents
                // an echoing setFolding call.
                Folding = value ?? new string[0];
            }
        }

        private void OnAllowSelectionChanged(bool oldValue, bool newValue)
        {
            UpdateFilteredKeysForBrowser();
            AsyncHelpers.IgnoreAwait(CallJSAsync("setAllowSelection", ElementId, newValue));
        }

        private void OnColumnHeadersChanged(string[] oldValue, string[] newValue)
        {
            AsyncHelpers.IgnoreAwait(CallJSAsync("setColumnHeaders", ElementId, newValue));
        }

        private void OnColumnHeaderVisibilityChanged(Visibility oldValue, Visibility newValue)
        {
            // Only Visible shows the headers. Hidden and Collapsed both hide them.
            AsyncHelpers.IgnoreAwait(CallJSAsync("setColumnHeaderVisibility", ElementId, newValue == Visibility.Visible));
        }

        private void OnColumnWidthsChanged(double[] oldValue, double[] newValue)
        {
            // The reverse of OnColumnsResized: NaN is sent as "auto" and other widths as invariant
            // strings. A null array is sent as null.
            AsyncHelpers.IgnoreAwait(CallJSAsync("setColumnWidths", ElementId, newValue?.Select(w => double.IsNaN(w) ? "auto" : w.ToString(System.Globalization.CultureInfo.InvariantCulture))));
        }

        private void OnDataSourceChanged(object oldValue, object newValue)
        {
            // The cast throws if the value is not an IList<ICluster>. A null value sends nothing,
            // so the page keeps its previous data.
            var value = (IList<ICluster>)newValue;
            
            if (value != null)
            {
                var position = NIPackedDataAdaptor.PackDataIntoSharedMemory(_buffer.Value, value);
               
                AsyncHelpers.IgnoreAwait(SendPackedDataSourceAsync(_buffer.Value, position));
            }
        }

        private void OnDataSourceTypeJsonChanged(string oldValue, string newValue)
        {
            if (newValue != null)
            {
                // The property holds Base64-encoded UTF-8 JSON. Invalid Base64 throws
                // FormatException.
                var bytes = System.Convert.FromBase64String(newValue);
                var dsType = Encoding.UTF8.GetString(bytes);
                AsyncHelpers.IgnoreAwait(CallJSAsync<int>("setDataSourceType", ElementId, dsType));
            }
        }

        private void OnFoldingChanged(string[] oldValue, string[] newValue)
        {
            if (!_foldingChanging.IsSet)
            {
                AsyncHelpers.IgnoreAwait(CallJSAsync("setFolding", ElementId, newValue));
            }
        }

        private void OnSelectionChanged(string[] oldValue, string[] newValue)
        {
            if (!_selectionChanging.IsSet)
            {
                AsyncHelpers.IgnoreAwait(CallJSAsync("setSelection", ElementId, newValue));
            }
        }

        private void OnUnmanagedDataSourceChanged(object oldValue, object newValue)
        {
            if (newValue is UnmanagedDataWrapper wrapper)
            {
                // The builder writes into the shared buffer from its end toward its start. After
                // Finish, byteBuffer.Position marks the start of the finished data, and that is
                // sent as the root position.
                var byteBuffer = new ByteBuffer(_buffer.Value, 0);
                var builder = new FlatBufferBuilder(byteBuffer);
                var packed = wrapper.Data.Pack(builder);

                // A default offset means nothing was packed, so nothing is sent.
                if (packed.Value != default)
                {
                    // The packed data is wrapped as a PackedDataValue with no type tag, as NIPackedDataAdaptor
                    // wraps a data source: the page knows the data source's type.
                    var wrappedOffset = PackedData.PackedDataValue.CreatePackedDataValue(builder, PackedData.AnyValue.NONE, packed.Value);
                    
                    builder.Finish(wrappedOffset.Value);
                    
                    AsyncHelpers.IgnoreAwait(SendPackedDataSourceAsync(_buffer.Value, byteBuffer.Position));
                }
            }
        }

        private async Task SetDataSourceAsync(SharedMemoryAllocator allocator, int position)
        {
            await CallJSAsync<int>("setDataSource", ElementId, position, allocator.Length, allocator.MemoryId);

            // Any completed setDataSource call, deferred or not, releases a pending deferred
            // caller. The stored deferred buffer is then cleared so InitializeHtmlHost does not
            // send it again.
            if (_deferringUntilLoadedTaskCompletionSource != null)
            {
                _deferringUntilLoadedTaskCompletionSource?.SetResult(true);
                _deferringUntilLoadedTaskCompletionSource = null;

                // These are no longer valid, so reset them
                _deferredUnmanagedDataBufferPosition = InvalidBufferPosition;
                _deferredBufferAllocator = null;
            }
        }

        /// <summary>
        /// Null stays null. A path containing a run of two or more backslashes is kept as it is.
        /// Otherwise leading and trailing backslashes are trimmed, so "\Root/Child\" becomes
        /// "Root/Child".
        /// </summary>
        private static object SelectionCoerce(DependencyObject d, object baseValue)
        {
            string[] baseValueArray = (string[]) baseValue;
            if (baseValueArray == null)
            {
                return null;
            }

            string[] coercedArray = new string[baseValueArray.Length];

            for (int strIndex = 0; strIndex < baseValueArray.Length; strIndex++)
            {
                if (_doubleBackslashCheck.IsMatch(baseValueArray[strIndex]))
                    coercedArray[strIndex] = baseValueArray[strIndex];
                else
                    coercedArray[strIndex] = baseValueArray[strIndex].Trim('\\');
            }

            return coercedArray;
        }

        #region Dependency Properties

        /// <summary>
        /// Controls if the the user can select items in the tree, which will update the <seealso cref="Selection"/> property.
        /// </summary>
        public static readonly DependencyProperty AllowSelectionProperty = DependencyProperty.Register(nameof(AllowSelection), typeof(bool), typeof(TreeControl), new PropertyMetadata(false, AllowSelectionChangedShim));

        /// <summary>
        /// Gets or sets if the tree allows selection on the elements within.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the tree allows selection; otherwise, <c>false</c>.
        /// </value>
        public bool AllowSelection
        {
            get { return (bool)GetValue(AllowSelectionProperty); }
            set { SetValue(AllowSelectionProperty, value); }
        }

        private static void AllowSelectionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var t = (TreeControl) d;
            t.OnAllowSelectionChanged((bool) e.OldValue, (bool) e.NewValue);
        }

        /// <summary>
        /// Controls the labels used as the headers of the columns.
        /// </summary>
        public static readonly DependencyProperty ColumnHeadersProperty = DependencyProperty.Register(nameof(ColumnHeaders), typeof(string[]), typeof(TreeControl), new PropertyMetadata(null, ColumnHeadersChangedShim));

        /// <summary>
        /// Gets or sets the column headers.
        /// </summary>
        /// <value>
        /// The column headers.
        /// </value>
        public string[] ColumnHeaders
        {
            get { return (string[])GetValue(ColumnHeadersProperty); }
            set { SetValue(ColumnHeadersProperty, value); }
        }

        private static void ColumnHeadersChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var t = (TreeControl)d;
            t.OnColumnHeadersChanged((string[])e.OldValue, (string[])e.NewValue);
        }

        /// <summary>
        /// Controls the label visibility of the columns.
        /// </summary>
        public static readonly DependencyProperty ColumnHeaderVisibilityProperty = DependencyProperty.Register(nameof(ColumnHeaderVisibility), typeof(Visibility), typeof(TreeControl), new PropertyMetadata(Visibility.Visible, ColumnHeaderVisibilityChangedShim), DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>
        /// Gets or sets the column headers visibility.
        /// </summary>
        /// <value>
        /// The column headers visibility.
        /// </value>
        public Visibility ColumnHeaderVisibility
        {
            get { return (Visibility)GetValue(ColumnHeaderVisibilityProperty); }
            set { SetValue(ColumnHeaderVisibilityProperty, value); }
        }

        private static void ColumnHeaderVisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var t = (TreeControl)d;
            t.OnColumnHeaderVisibilityChanged((Visibility)e.OldValue, (Visibility)e.NewValue);
        }

        /// <summary>
        /// Controls the widths of the columns to the assigned values.
        /// </summary>
        public static readonly DependencyProperty ColumnWidthsProperty = DependencyProperty.Register(nameof(ColumnWidths), typeof(double[]), typeof(TreeControl), new PropertyMetadata(null, ColumnWidthsChangedShim));

        /// <summary>
        /// Gets or sets the widths of the columns. A width of NaN will cause the column size to auto-size.
        /// </summary>
        /// <value>
        /// The column width.
        /// </value>
        public double[] ColumnWidths
        {
            get { return (double[])GetValue(ColumnWidthsProperty); }
            set { SetValue(ColumnWidthsProperty, value); }
        }

        private static void ColumnWidthsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var t = (TreeControl)d;
            t.OnColumnWidthsChanged((double[])e.OldValue, (double[])e.NewValue);
        }

        /// <summary>
        /// Identifies the <see cref="DataSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(nameof(DataSource), typeof(object), typeof(TreeControl), new PropertyMetadata(null, DataSourceChangedShim));

        /// <summary>
        /// Gets or sets the <see cref="IList{T}"/> of <see cref="ICluster"/> that defines the data source for this tree.
        /// </summary>
        public object DataSource
        {
            get { return GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        private static void DataSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var t = (TreeControl)d;
            t.OnDataSourceChanged(e.OldValue, e.NewValue);
        }

        /// <summary>
        /// Controls the datasource type as a JSON string.
        /// </summary>
        public static readonly DependencyProperty DataSourceTypeJsonProperty = DependencyProperty.Register(nameof(DataSourceTypeJson), typeof(string), typeof(TreeControl), new PropertyMetadata(null, DataSourceTypeJsonChangedShim));

        /// <summary>
        /// Gets or sets the data source type as a Base64-encoded JSON string.
        /// </summary>
        public string DataSourceTypeJson
        {
            get { return (string)GetValue(DataSourceTypeJsonProperty); }
            set { SetValue(DataSourceTypeJsonProperty, value); }
        }

        private static void DataSourceTypeJsonChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var t = (TreeControl)d;
            t.OnDataSourceTypeJsonChanged((string)e.OldValue, (string)e.NewValue);
        }

        /// <summary>
        /// Identifies the <see cref="Folding" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty FoldingProperty = DependencyProperty.Register(nameof(Folding), typeof(string[]), typeof(TreeControl), new PropertyMetadata(null, FoldingChangedShim));

        /// <summary>
        /// Gets or sets the full paths of items that are opened (expanded) in this tree.
        /// </summary>
        public string[] Folding
        {
            get { return (string[])GetValue(FoldingProperty); }
            set { SetValue(FoldingProperty, value); }
        }

        private static void FoldingChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var t = (TreeControl)d;
            t.OnFoldingChanged((string[])e.OldValue, (string[])e.NewValue);
        }

        /// <summary>
        /// Identifies the <see cref="Selection" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionProperty = DependencyProperty.Register(nameof(Selection), typeof(string[]), typeof(TreeControl), new UIPropertyMetadata(null, SelectionChangedShim, SelectionCoerce));

        /// <summary>
        /// Gets or sets the selection of full paths of items that are selected in this tree.
        /// </summary>
        public string[] Selection
        {
            get { return (string[])GetValue(SelectionProperty); }
            set { SetValue(SelectionProperty, value); }
        }

        private static void SelectionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var t = (TreeControl)d;
            t.OnSelectionChanged((string[])e.OldValue, (string[])e.NewValue);
        }

        /// <summary>
        /// Identifies the <see cref="UnmanagedDataSource" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnmanagedDataSourceProperty = DependencyProperty.Register(nameof(UnmanagedDataSource), typeof(object), typeof(TreeControl), new PropertyMetadata(null, UnmanagedDataSourceChangedShim));

        /// <summary>
        /// Gets or sets the data source for this tree as unmanaged data.
        /// </summary>
        public object UnmanagedDataSource
        {
            get => GetValue(UnmanagedDataSourceProperty);
            set => SetValue(UnmanagedDataSourceProperty, value);
        }

        private static void UnmanagedDataSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var t = (TreeControl)d;
            t.OnUnmanagedDataSourceChanged(e.OldValue, e.NewValue);
        }
        #endregion Dependency Properties
    }
}
