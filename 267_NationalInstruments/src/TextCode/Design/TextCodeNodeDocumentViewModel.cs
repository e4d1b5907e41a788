using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.TextCode.Design;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Editor;
using NationalInstruments.Restricted.TextCode.Editor.Configuration.Internal;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using NationalInstruments.Restricted.TextCode.Editor.Text.Tagging;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.Restricted.TextCode.Text.AutoCompletion;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Editor.Text.Tagging;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Text.AutoCompletion;
using NationalInstruments.TextCode.Text.Outlining;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// The view model for a TextCode node document
    /// </summary>
    public sealed class TextCodeNodeDocumentViewModel : ElementViewModel, IEditorPreferences, IStatusBarSettingsViewModel, ITextCodeNISearchInteraction, ISearchablePresentation
    {
        /// <summary>
        /// Event fired when a search has changed, includes the new list of highlight ranges.
        /// See the SearchHasChangedEventArgs class for details.
        /// </summary>
        public event EventHandler<SearchHasChangedEventArgs> SearchHasChanged;

        /// <summary>
        /// Data store that reads and writes the platform clipboard.
        /// Only the text format can be converted to a data object.
        /// </summary>
        private class PlatformDataStore : IDataStore
        {
            object IDataStore.GetData(string format)
            {
                return PlatformClipboard.GetData(format);
            }

            bool IDataStore.GetDataPresent(string format)
            {
                return PlatformClipboard.ContainsData(format);
            }

            void IDataStore.SetData(string format, object data, bool autoConvert)
            {
                PlatformClipboard.SetData(format, data);
            }

            System.Windows.IDataObject IDataStore.ToDataObject()
            {
                object textData = PlatformClipboard.GetData(NationalInstruments.Core.DataFormats.Text);
                if (textData != null)
                {
                    return new NationalInstruments.Core.DataObject(NationalInstruments.Core.DataFormats.Text, textData);
                }
                // Callers converting a non-text clipboard to a data object get an exception
                // instead of an empty object.
                throw new NotSupportedException("only text format is supported");
            }
        }

        /// <summary>
        /// This property name is used by MVVM and is exactly the same as
        /// the CurrentCaretLine is referred to in the IndicatorMarginTemplate.
        /// </summary>
        public const string CurrentCaretLinePropertyName = "CurrentCaretLine";

        /// <summary>
        /// This property name is used by MVVM and is exactly the same as
        /// the CurrentCaretColumn is referred to in the IndicatorMarginTemplate.
        /// </summary>
        public const string CurrentCaretColumnPropertyName = "CurrentCaretColumn";

        private EditorUserSettingsManager _userSettings;
        private TextHighlightingStyle _defaultTextStyle;
        private Action<string> _parentViewModelNotifyPropertyChanged;
        private bool? _isEditorFontMonospaced;
        private Collection<int> _columnRules;
        private bool _isReadOnly;
        private bool? _containsCollapsedRegions;
        private IEditorView _activeView;
        private Dictionary<ICommand, IEditAction> _commandActionMap;
        private IEnumerable<CommandBinding> _commandBindings;
        private Lazy<TextCodeBreakpointManager> _debuggable;
        private bool _isDocumentSearchActive;
        private FindViewModel _findViewModel;
        private DocumentRange _lastPrimaryHighlightRange = NationalInstruments.TextCode.Text.DocumentRange.Invalid;
        private bool _isLocalSearchEnabled = true;
        private IParseRequestDispatcher _parseRequestDispatcher;
        private List<IFocusDependedTagger> _focusDependedTaggers;
        private IAdornment _debuggingHighlightAdornment;
        private DocumentRange _currentDebuggingDocumentRange;
        private ViewModelExecutionStateUpdater _executionStateUpdater;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeNodeDocumentViewModel"/> class.
        /// </summary>
        internal TextCodeNodeDocumentViewModel()
        {
           
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeNodeDocumentViewModel"/> class for the specified
        /// element.
        /// </summary>
        internal TextCodeNodeDocumentViewModel(Element element, IViewModel parentViewModel, Action<string> parentViewModelNotifyPropertyChanged)
            : base(element)
        {
            var addElement = false;
            Init(element, parentViewModel, parentViewModelNotifyPropertyChanged, addElement);
        }

        /// <summary>
        /// For nested model development support.
        /// </summary>
        internal void Init(Element element, IViewModel parentViewModel, Action<string> parentViewModelNotifyPropertyChanged, bool addElement)
        {
            ParentViewModel = parentViewModel;
            _parentViewModelNotifyPropertyChanged = parentViewModelNotifyPropertyChanged;
            if (addElement)
            {
                AddElement(element);
            }

            _executionStateUpdater = new ViewModelExecutionStateUpdater(this);

            SetListener();
        }

        /// <summary>
        /// Gets the editor user settings manager.
        /// </summary>
        internal EditorUserSettingsManager UserSettings
        {
            get
            {
                if (_userSettings == null)
                {
                    _userSettings = Host.GetSharedExportedValue<EditorUserSettingsManager>();
                    PropertyChangedEventManager.AddListener(_userSettings, this, string.Empty);
                }
                return _userSettings;
            }
        }

        /// <summary>
        /// Gets the TextHighlightingStyle for the DefaultTextStyleKey.
        /// </summary>
        internal TextHighlightingStyle DefaultTextStyle
        {
            get
            {
                if (_defaultTextStyle == null)
                {
                    IDefaultTextStyleProvider defaultStyleProvider = DefaultTextStyleProvider.Instance;
                    _defaultTextStyle = defaultStyleProvider.DefaultTextStyle;

                    PropertyChangedEventManager.AddListener(_defaultTextStyle, this, string.Empty);
                }
                return _defaultTextStyle;
            }
        }

        /// <summary>
        /// Gets or sets if the document is in read-only mode.
        /// </summary>
        internal bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }

            set
            {
                if (_isReadOnly != value)
                {
                    _isReadOnly = value;
                    if (TextCodeContentDocument != null)
                    {
                        TextCodeContentDocument.IsReadOnly = value;
                    }
                    NotifyPropertyChanged("IsReadOnly");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether TextCodeContentDocument contains the collapsed regions.
        /// </summary>
        internal bool ContainsCollapsedRegions
        {
            get
            {
                if (_containsCollapsedRegions == null)
                {
                    CheckForCollapsedRegions();
                }
                return (bool)_containsCollapsedRegions;
            }
            set
            {
                _containsCollapsedRegions = value;
                NotifyPropertyChanged("ContainsCollapsedRegions");
            }
        }

        /// <summary>
        /// Gets the visual for the view model. This visual should return the view for the view model
        /// or the NullVisual if the view has not yet been created.
        /// </summary>
        public override PlatformVisual View
        {
            get
            {
                return PlatformVisual.CastToVisual(ActiveEditorView);
            }
        }

        /// <summary>
        /// Gets the active text editor view
        /// </summary>
        public IEditorView ActiveEditorView
        {
            get { return _activeView; }
            set
            {
                // A parent that is not a ViewModelBase becomes null, and its layout listener is
                // never added.
                ViewModelBase parentVm = ParentViewModel as ViewModelBase;

                // Remove the weak events
                if (_activeView != null)
                {
                    WeakEventManagerBase<IEditorView, TextViewAreaLayoutEventManager>.RemoveListener(_activeView, parentVm);
                    WeakEventManagerBase<IEditorView, EditorViewSelectionChangedEventManager>.RemoveListener(_activeView, this);
                }
                _activeView = value;

                // Add the weak events
                if (ActiveEditorView != null)
                {
                    // Store the environment information for use in the editor.
                    ActiveEditorView.Properties[typeof(ITransactionManager)] = TransactionManager;
                    if (parentVm is ITextEditorViewModel)
                    {
                        ActiveEditorView.Properties[typeof(ITextEditorViewModel)] = parentVm;
                    }
                    if (parentVm is ITextCodeDocumentViewModel)
                    {
                        ActiveEditorView.Properties[typeof(ITextCodeDocumentViewModel)] = parentVm;
                    }
                    ActiveEditorView.Properties[typeof(ICompositionHost)] = Host;
                    ActiveEditorView.Properties[typeof(ITextCodeNISearchInteraction)] = this;

                    // Add the weak events
                    WeakEventManagerBase<IEditorView, TextViewAreaLayoutEventManager>.AddListener(ActiveEditorView, this);
                    if (parentVm != null)
                    {
                        WeakEventManagerBase<IEditorView, TextViewAreaLayoutEventManager>.AddListener(ActiveEditorView, parentVm);
                    }
                    WeakEventManagerBase<IEditorView, EditorViewSelectionChangedEventManager>.AddListener(_activeView, this);

                    if (ActiveEditorView.SyntaxEditor != null)
                    {
                        // These direct event subscriptions are never removed when the view
                        // changes. An old editor can keep raising overwrite and line-count
                        // notifications.
                        ActiveEditorView.SyntaxEditor.IsOverwriteModeActiveChanged += OnIsOverwriteModeActiveChanged;
                        ActiveEditorView.SyntaxEditor.DocumentTextChanged += OnTotalLinesChanged;
                    }

                    // Execution-state listening starts once, with the first view's monitor. It is
                    // not moved to later views.
                    if (!_executionStateUpdater.IsListening())
                    {
                        _executionStateUpdater.StartListening(ActiveEditorView.GetExecutionMonitor());
                    }
                }
            }
        }

        /// <summary>
        /// Gets the outlining manager of the text editor.
        /// </summary>
        internal IOutliningManager OutliningManager
        {
            get
            {
                if (TextCodeContentDocument == null)
                {
                    return null;
                }

                return TextCodeContentDocument.OutliningManager;
            }
        }

        /// <summary>
        /// Gets the outlining provider of the text editor.
        /// </summary>
        internal IOutliningProvider OutliningProvider
        {
            get
            {
                if (TextCodeContentDocument == null)
                {
                    return null;
                }
                return TextCodeContentDocument.OutliningProvider;
            }
        }

        /// <summary>
        /// Gets the command to edit action map.
        /// </summary>
        internal IDictionary<ICommand, IEditAction> CommandActionMap
        {
            get
            {
                if (_commandActionMap == null)
                {
                    // The commands mapped here must cover every command bound to
                    // OnExecuteQuaneniaAction and OnCanExecuteQuaneniaAction, because those handlers
                    // index this map directly.
                    _commandActionMap = new Dictionary<ICommand, IEditAction>()
                {
                    // Editor commands.
                    { EditorCommands.CollapseSelection, new CollapseOrHideAction() },

                    // Previous global/document commands
                    { DocumentCommands.Delete, new DeleteAction() },
                    { DocumentCommands.Cut, new CutToClipboardAction() },
                    { DocumentCommands.SelectAll, new SelectAllAction() },
                    { DocumentCommands.Copy, new CopyToClipboardAction() },
                    { DocumentCommands.Paste, new PasteFromClipboardAction(new PlatformDataStore()) },
                };
                }
                return _commandActionMap;
            }
        }

        /// <summary>
        /// Gets the command bindings, including the mapped edit commands and the breakpoint commands.
        /// </summary>
        public IEnumerable<CommandBinding> MappedOverrodeCommandBindings
        {
            get
            {
                // The binding list is built once and cached. Later changes to base.CommandBindings
                // are not picked up.
                return _commandBindings ?? (_commandBindings = base.CommandBindings.Concat(new[]
                {
                    new CommandBinding(DocumentCommands.Cut, this.OnExecuteQuaneniaAction, this.OnCanExecuteQuaneniaAction),
                    new CommandBinding(DocumentCommands.Copy, this.OnExecuteQuaneniaAction, this.OnCanExecuteQuaneniaAction),
                    new CommandBinding(DocumentCommands.Paste, this.OnExecuteQuaneniaAction, this.OnCanExecuteQuaneniaAction),
                    new CommandBinding(DocumentCommands.SelectAll, this.OnExecuteQuaneniaAction, this.OnCanExecuteQuaneniaAction),
                    new CommandBinding(DocumentCommands.Delete, this.OnExecuteQuaneniaAction, this.OnCanExecuteQuaneniaAction),

                    new CommandBinding(DebuggingCommands.ToggleBreakpoint, OnToggleBreakpoint, OnCanToggleBreakpoint),
                    new CommandBinding(DebuggingCommands.AddBreakpoint, OnToggleBreakpoint, OnCanSetBreakpoint),
                    new CommandBinding(DebuggingCommands.RemoveBreakpoint, OnToggleBreakpoint, OnCanClearBreakpoint),
                    new CommandBinding(DebuggingCommands.EnableBreakpoint, OnEnableDisableBreakpoint, OnCanEnableDisableBreakpoint),
                }).ToList());
            }
        }

        /// <summary>
        /// Gets the content document of the TextCode editor.
        /// </summary>
        internal TextCodeContentDocument TextCodeContentDocument
        {
            get
            {
                // Null means either the element does not provide a content document or the
                // referenced file has not loaded yet. Members that use this value must handle
                // null.
                var contentDocProvider = Element as ITextCodeContentDocumentProvider;
                if ((contentDocProvider == null) || (!contentDocProvider.ReferencedFileLoaded))
                    return null;
                return contentDocProvider.TextCodeContentDocument; 
            }
        }

        /// <summary>
        /// Gets the text code content.
        /// </summary>
        internal ITextCodeContent TextCodeContent => this.TextCodeContentDocument;

        /// <summary>
        /// Gets or sets whether or not we are listening to local search events (ie we are
        /// searching this input). When we are not listening to local search events, we are
        /// either listening to document wide, Schematic wide searches or not listening to
        /// searches at all.
        /// </summary>
        internal bool IsLocalSearchEnabled
        {
            get {  return _isLocalSearchEnabled; }
            set
            {
                if (_isLocalSearchEnabled != value)
                {
                    _isLocalSearchEnabled = value;
                    NotifyPropertyChanged("IsLocalSearchEnabled");

                    if (!_isLocalSearchEnabled && FindViewModel.Visible)
                    {
                        FindViewModel.CloseView(false);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the shared find view model.
        /// </summary>
        internal FindViewModel FindViewModel
        {
            get
            {
                if (_findViewModel == null && Host != null)
                {
                    _findViewModel = Host.GetSharedExportedValue<FindViewModel>();
                    if (_findViewModel != null)
                    {
                        PropertyChangedEventManager.AddListener(_findViewModel, this, string.Empty);
                    }
                }
                return _findViewModel;
            }
        }

        /// <summary>
        /// Gets the owner of the syntax editor based on a parent view model.
        /// </summary>
        internal ISyntaxEditorOwner EditorOwner
        {
            get { return ParentViewModel.QueryService<ISyntaxEditorOwner>().FirstOrDefault(); }
        }

        /// <summary>
        /// Gets the parse request dispatcher to use in this view model.
        /// </summary>
        internal IParseRequestDispatcher ParseRequestDispatcher
        {
            get
            {
                // A null-dispatcher placeholder is replaced as soon as a live host is available,
                // so a dispatcher obtained during teardown does not stick.
                if (_parseRequestDispatcher == null || _parseRequestDispatcher.IsNullDispatcher())
                {
                    // A missing or disposed host yields the null dispatcher instead of a
                    // composition lookup on a dead container.
                    _parseRequestDispatcher = (Host == null || Host.IsDisposed)
                        ? NullParseRequestDispatcher.Instance
                        : Host.GetSharedExportedValue<IParseRequestDispatcher>();
                }
                return _parseRequestDispatcher;
            }
        }

        /// <summary>
        /// Gets the text currently selected in the editor.
        /// </summary>
        public string SelectedText
        {
            get
            {
                return (ActiveEditorView == null) ? string.Empty : ActiveEditorView.SelectedText;
            }
            set
            {
                if (ActiveEditorView == null)
                {
                    return;
                }
                ActiveEditorView.SelectedText = value;
            }
        }

        internal string GetJsonFromPendingNodeId(IEnumerable<IProvidePendingNodeId> pendingNodeIds)
        {
            if (pendingNodeIds != null)
            {
                var pendingNodeList = pendingNodeIds.ToList();
                if (pendingNodeList.Count > 0)
                {
                    // Only the first pending node and the first id in the topmost source file are
                    // used. An empty id returns null, the same as having no nodes.
                    var nodeId = SourceModelIdCollectionWrapper.ConvertFromFlattenedString(pendingNodeList.First().PendingNode).IdsForTopmostSourceFile.FirstOrDefault();
                    if (nodeId.IsEmpty == false)
                    {
                        return nodeId.SubpartId;
                    }
                }
            }

            return null;
        }

        internal void UpdateExecutionPosition(IProvidePendingNodeId info)
        {
            // Requests without a pending node leave the current execution highlight unchanged.
            if (info == null || string.IsNullOrEmpty(info.PendingNode))
            {
                return;
            }

            var breakpointHitArgs = info as ExecutionFramework.BreakpointHitEventArgs;
            // Breakpoint hits are handled only by the document-level parent; a node-level parent
            // ignores them.
            if (breakpointHitArgs != null && !(ParentViewModel is TextCodeDocumentViewModel))
            {
                return;
            }

            // The old highlight and execution-monitor position are cleared before the new range is
            // computed. A failed lookup therefore leaves nothing highlighted.
            RemoveDebuggingAdornmentsAndDebuggingMonitor();

            var idCollection = SourceModelIdCollectionWrapper.ConvertFromFlattenedString(info.PendingNode);
            var id = idCollection.IdsForTopmostSourceFile.FirstOrDefault();

            if (!id.IsEmpty)
            {
                // Both parent kinds are tried. If the parent is neither, the range stays invalid
                // from the reset above.
                var vm = ParentViewModel as TextNodeViewModel;
                if (vm != null)
                {
                    _currentDebuggingDocumentRange = vm.GetHighlightTextRangeFromJsonString(id.SubpartId);
                }

                var documentVm = ParentViewModel as TextCodeDocumentViewModel;
                if (documentVm != null)
                {
                    _currentDebuggingDocumentRange = documentVm.GetHighlightTextRangeFromJsonString(id.SubpartId);
                }
            }

            if (_currentDebuggingDocumentRange.IsInvalid == false)
            {
                // The stored offsets are applied to the current snapshot, so they assume the text
                // has not changed since the range was resolved.
                var range = new TextSnapshotRange(TextCodeContentDocument.CurrentSnapshot, _currentDebuggingDocumentRange.StartOffset,
                    _currentDebuggingDocumentRange.EndOffset);

                AddDebuggingHighlightAdornment(range);

                ActiveEditorView.GetExecutionMonitor().ChangeNonTextCodeDebuggerExecutionPosition(range);
            }
        }

        private void RemoveDebuggingAdornmentsAndDebuggingMonitor()
        {
            // The range must be reset before any later lookup, because UpdateExecutionPosition
            // tests it after trying to refill it.
            _currentDebuggingDocumentRange = DocumentRange.Invalid;
            RemoveDebuggingHighlightAdornment();
            // ActiveEditorView is dereferenced without a check, so callers must have a view, as
            // HandleRuntimeStartedOrStopped ensures.
            ActiveEditorView.GetExecutionMonitor().InvalidateNonTextCodeDebuggerExecutionPosition();
        }

        private bool ActiveEditorHasLogicalFocus()
        {
            bool hasLogicalFocus = false;

            DependencyObject scope = FocusManager.GetFocusScope(ActiveEditorView.SyntaxEditor);
            var currentFocus = FocusManager.GetFocusedElement(scope);

            // Logical focus within the editor's focus scope is used rather than keyboard focus, so
            // the answer holds even while another window is active.
            if (currentFocus != null && currentFocus.Equals(ActiveEditorView))
            {
                hasLogicalFocus = true;
            }

            return hasLogicalFocus;
        }

        private void HandleRuntimeStartedOrStopped()
        {
            var vm = ParentViewModel as TextNodeViewModel;
            if (vm != null)
            {
                vm.OnRuntimeStartOrStop();
            }

            if (ActiveEditorView != null)
            {
                RemoveDebuggingAdornmentsAndDebuggingMonitor();
            }
        }

        internal void AddHandlers(TextCodeDiagramControl control)
        {
            control.AddHandler(DebuggingToolViewModel.ContentStartedOrStoppedRunningEvent,
                new RoutedEventHandler(HandleContentStartedOrStoppedRunningEvent), true);
            control.AddHandler(DebuggingToolViewModel.BreakpointHitEvent, new RoutedEventHandler(HandleBreakpointHitEvent),
                true);
        }

        internal void RemoveHandlers(TextCodeDiagramControl control)
        {
            control.RemoveHandler(DebuggingToolViewModel.ContentStartedOrStoppedRunningEvent,
                new RoutedEventHandler(HandleContentStartedOrStoppedRunningEvent));
            control.RemoveHandler(DebuggingToolViewModel.BreakpointHitEvent,
                new RoutedEventHandler(HandleBreakpointHitEvent));
        }

        private void HandleContentStartedOrStoppedRunningEvent(object sender, RoutedEventArgs args)
        {
            var vm = ParentViewModel as TextNodeViewModel;
            if (vm != null)
            {
                vm.OnContentStartedOrStoppedRunning();
            }

            RemoveDebuggingAdornmentsAndDebuggingMonitor();
        }

        private void HandleBreakpointHitEvent(object sender, RoutedEventArgs args)
        {
        }

        internal bool IsValidElement(Element element)
        {
            return element is ITextCodeContentDocumentProvider;
        }

        private void SetListener()
        {
            // The outlining manager is read directly, so the content document must already be
            // loaded when Init runs.
            ITagger<ICollapsedRegionTag> tagger = TextCodeContentDocument.OutliningManager;
            // A weak listener keeps the outlining manager from holding this view model alive. The
            // detach action removes the subscription once the target is collected.
            var weakListener = new QuaneniaSoftware.Text.Utility.WeakEventListener<TextCodeNodeDocumentViewModel, TagsChangedEventArgs>(this)
            {
                OnEventAction = (instance, source, eventArgs) =>
                {
                    instance.OnOutliningTagsChanged(source, eventArgs);
                },
                OnDetachAction = (weakEventListener) =>
                {
                    tagger.TagsChanged -= weakEventListener.OnEvent;
                }
            };
            tagger.TagsChanged += weakListener.OnEvent;
        }

        internal void SetNISeachListener(DocumentEditControl documentEditControl)
        {
            DocumentEditControl.AddSearchStartedHandler(documentEditControl, OnDocumentSearchStarted);
            DocumentEditControl.AddFindControlActivatedHandler(documentEditControl, OnDocumentFindControlActivated);
            DocumentEditControl.AddFindControlDeactivatedHandler(documentEditControl, OnDocumentFindControlDeactivated);
        }

        internal void SetReadOnlyListener()
        {
            bool isLocked = false;
            var envoy = Envoy.GetEnvoy(Element);
            if (envoy != null)
            {
                // Locks from every lock service are OR-ed: one locked service makes the document
                // read-only. Each service is also watched so later lock changes update IsReadOnly.
                foreach (var lockService in envoy.QueryService<ILockDocument>())
                {
                    isLocked |= lockService.IsLocked;
                    PropertyChangedEventManager.AddListener(lockService, this, string.Empty);
                }
            }
            IsReadOnly = isLocked;
        }

        private IEnumerable<int> GetDesiredColumnRuleOffsets()
        {
            var set = new HashSet<int>();
            if (string.IsNullOrEmpty(UserSettings.ColumnRuleLines) == false)
            {
                // Entries are comma separated. Empty and non-integer entries are ignored, and
                // duplicates collapse in the set. For example "80,,x,120,80" gives {80, 120}.
                foreach (var value in UserSettings.ColumnRuleLines.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int line;
                    if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out line))
                    {
                        set.Add(line);
                    }
                }
            }
            return set;
        }

        internal void CheckForCollapsedRegions()
        {
            if(TextCodeContentDocument == null)
                return;

            var range = TextCodeContentDocument.CurrentSnapshot.SnapshotRange;
            // A collapsed node anywhere in the text counts as containing collapsed regions.
            ContainsCollapsedRegions = ((TextCodeContentDocument.OutliningManager.GetOutliningState(range) & OutliningState.HasCollapsedNode) == OutliningState.HasCollapsedNode);
        }

        private bool IsScrollingRequired(int lineNumber)
        {
            if (ActiveEditorView == null)
            {
                return false;
            }

            // With no visible lines laid out yet, scrolling is skipped.
            if (ActiveEditorView.VisibleViewLines.Count == 0)
            {
                return false;
            }
            if (lineNumber < ActiveEditorView.FirstVisiblePosition.Line)
            {
                return true;
            }

            // A line is out of view when it comes before the first visible line or after the start
            // of the last visible line.
            var last = ActiveEditorView.VisibleViewLines.Count - 1;
            if (lineNumber > ActiveEditorView.VisibleViewLines[last].StartPosition.Line)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the breakpoint manager of the content this view model edits.
        /// </summary>
        public TextCodeBreakpointManager BreakpointManager
        {
            get
            {
                if (_debuggable == null)
                {
                    var content = Element as NationalInstruments.SourceModel.Content;
                    if (content != null)
                    {
                        // The manager lookup is deferred until first use. Elements that are not
                        // Content never get a manager, and the property returns null for them.
                        _debuggable = new Lazy<TextCodeBreakpointManager>(() => TextCodeBreakpointManager.GetManager(content));
                    }
                }

                return _debuggable?.Value;
            }
        }

        private bool HasBreakpointManager
        {
            get { return (BreakpointManager != null); }
        }

        /// <summary>
        /// Clears the execution position indicator.
        /// </summary>
        public void ClearExecutionPosition()
        {
            if (ActiveEditorView == null)
            {
                return;
            }

            ActiveEditorView.GetExecutionMonitor().ClearExecutionPosition(TextCodeContentDocument.GetTextCodeEditorDocument());
        }

        internal DocumentRange GetHighlightRangeFromFindOptions(FindViewModelOptions options)
        {
            var positionRange = options.QueryService<ITextPositionRange>().FirstOrDefault();
            if (positionRange != null)
            {
                // Try the position range or closest whole-line portion thereof
                var textRange = positionRange.ToRangeInDocument(TextCodeContent);
                if (textRange.IsInvalid == false)
                {
                    return textRange;
                }
                textRange = new NationalInstruments.Core.TextPosition(positionRange.StartLine, positionRange.StartColumn).ToRangeInDocument(TextCodeContent);
                if (textRange.IsInvalid == false)
                {
                    return textRange;
                }
            }
            var offsetRange = options.QueryService<ITextOffsetRange>().FirstOrDefault();
            if (offsetRange != null)
            {
                // Try the offset range or closest whole-line portion thereof
                var textRange = offsetRange.ToRangeInDocument(TextCodeContent);
                if (textRange.IsInvalid == false)
                {
                    return textRange;
                }
                textRange = new TextOffsetRange(offsetRange.StartOffset).ToRangeInDocument(TextCodeContent);
                if (textRange.IsInvalid == false)
                {
                    return textRange;
                } 
            }
            // FirstOrDefault may return null here. Finding nothing continues to the pending-node
            // lookup below.
            var offset = options.QueryService<ITextPosition>().FirstOrDefault().ToPositionInDocument(TextCodeContent);
            if (offset.IsInvalid == false)
            {
                return new DocumentRange(TextCodeContent.PositionToOffset(offset), TextCodeContent);
            }

            var textRange2 = NationalInstruments.TextCode.Text.DocumentRange.Invalid;

            var pendingNodeIds = options.QueryService<IProvidePendingNodeId>();
            var json = GetJsonFromPendingNodeId(pendingNodeIds);

            var highlightTextRangeDeterminer = ParentViewModel as IHighlightTextRangeDeterminer;
            if (highlightTextRangeDeterminer != null)
            {
                textRange2 = highlightTextRangeDeterminer.GetHighlightTextRangeFromJsonString(json);
            }

            if (textRange2.IsInvalid == false)
            {
                return new DocumentRange(textRange2.StartOffset, textRange2.EndOffset, TextCodeContent);
            }

            return DocumentRange.Invalid;
        }

        /// <summary>
        /// If the find request provided a selection (TextSelectionCollection) we search with
        /// all the ranges in this document, otherwise we just search the entire file.
        /// </summary>
        internal DocumentRange TryHandleSelectionRequest(FindViewModelOptions options)
        {
            if (ActiveEditorView == null)
            {
                return DocumentRange.Invalid;
            }

            var selection = options.QueryService<TextSelectionCollection>().FirstOrDefault();
            // A missing or empty selection collection means no selection search; the caller then
            // searches the whole file.
            if (selection.ToSafeEnumerable().Any() == false)
            {
                return DocumentRange.Invalid;
            }

            DocumentRange primaryRange = ToSearchableDocumentRange(selection.ActiveRange);
            var secondaryRanges = new List<DocumentRange>(
                selection.InactiveRanges.Select(ToSearchableDocumentRange));

            // Inactive selection ranges become secondary highlights; only the active range is
            // returned as the primary one.
            OnSearchHasChanged(secondaryRanges);
            return primaryRange;
        }

        private DocumentRange ToSearchableDocumentRange(ITextOffsetRange range)
        {
            DocumentRange docRange = range.ToRangeInDocument(TextCodeContent);
            // A zero-length range is widened by one character, clamped to the snapshot end, so an
            // empty caret selection still gives a searchable, visible highlight. For example
            // 10..10 becomes 10..11; at the end of a 50-character snapshot, 50..50 stays 50..50.
            if (!docRange.IsInvalid && (docRange.Length == 0))
            {
                int offset = System.Math.Min(docRange.EndOffset + 1, docRange.Snapshot.Length);
                docRange = new DocumentRange(docRange.StartOffset, offset, TextCodeContent);
            }
            return docRange;
        }

        internal void OnSearchHasChanged(IEnumerable<DocumentRange> highlightRanges)
        {
            // The handler is copied first so a subscriber removed on another thread cannot leave a
            // null between the check and the call.
            EventHandler<SearchHasChangedEventArgs> handler = SearchHasChanged;
            if (handler != null)
            {
                var e = new SearchHasChangedEventArgs(highlightRanges);
                handler(this, e);
            }
        }

        internal void AttachFindControl(ContentControl visual)
        {
            // Nothing is done when this view already owns the live find control.
            if (ShouldAttachFindControl() == false)
            {
                return;
            }

            if (visual is TextCodeNodeControl)
            {
                // Needed for not showing find box when the view in the Q/P Editor is changing. E.g. when the QP editor goes from tab1 to tab2
                if (FindViewModel.EditorView != null && FindViewModel.EditorView != ActiveEditorView &&
                    FindViewModel.EditorView.VisualElement.DataContext is TextNodeViewModel &&
                    (FindViewModel.EditorView.VisualElement.DataContext as TextNodeViewModel).EditorOwner is TextCodeNodeControl)
                {
                    DetachFindControl((FindViewModel.EditorView.VisualElement.DataContext as TextNodeViewModel).EditorOwner as TextCodeNodeControl);
                    FindViewModel.EditorView = this.ActiveEditorView;
                }

                var selectionTool = SelectionToolViewModel.GetSelectionTool(ViewElementViewModel.GetViewModel(visual));
                if (selectionTool != null)
                {
                    var findBoxes = selectionTool.AdornerManager.GetAdorners(selectionTool).OfType<FindBoxAdorner>();
                    // A new find control is created only when there is no find-box adorner or the
                    // single one is empty. An already filled adorner is reused as the go-to
                    // control.
                    if ((findBoxes.HasExactly(1) && findBoxes.FirstOrDefault().Child == PlatformVisual.NullVisual)
                    || findBoxes.HasFewerThan(1))
                    {
                        // Settings are cleared before the new control binds, so it does not start
                        // with another editor's search state.
                        FindViewModel.ClearFindViewModelSettings();

                        FindControl findControl = new FindControl(FindViewModel);
                        FindViewModel.GoToControl = findControl;
                        // The template is applied now so the control's parts exist before
                        // PerformFind runs.
                        findControl.ApplyTemplate();

                        if (findBoxes.HasExactly(1))
                        {
                            findBoxes.FirstOrDefault().Child = findControl;
                            ((TextCodeNodeControl)visual).FindAdorner = findBoxes.FirstOrDefault();
                        }
                        // if the findViewModel provides an editor view we should see if it is the view we are looking for
                        // if not, just wait till the view asks for the findviewmodel.GoToControl
                        if (FindViewModel.EditorView != null && FindViewModel.EditorView == ActiveEditorView)
                        {
                            FindViewModel.PerformFind();
                        }
                    }
                    else if (findBoxes.HasExactly(1) && (FindControl)(FrameworkElement)findBoxes.FirstOrDefault().Child != null)
                    {
                        FindViewModel.GoToControl = (FindControl)(FrameworkElement)findBoxes.FirstOrDefault().Child;
                    }
                }
            }
            else if (visual is Design.TextCodeDocumentEditControl)
            {
                // Needed for not showing find box when the view in the Q/P Editor is changing. E.g. when the QP editor goes from tab1 to tab2
                if (FindViewModel.EditorView != null && FindViewModel.EditorView != ActiveEditorView &&
                    FindViewModel.EditorView.VisualElement.DataContext is TextCodeDocumentViewModel &&
                    (FindViewModel.EditorView.VisualElement.DataContext as TextCodeDocumentViewModel).EditControl is TextCodeDocumentEditControl)
                {
                    DetachFindControl((FindViewModel.EditorView.VisualElement.DataContext as TextCodeDocumentViewModel).EditControl as TextCodeDocumentEditControl);
                    FindViewModel.EditorView = this.ActiveEditorView;
                }

                FindViewModel.ClearFindViewModelSettings();

                FindControl findControl = new FindControl(FindViewModel);
                FindViewModel.GoToControl = findControl;
                ((TextCodeDocumentEditControl)visual).FindControlHost.Content = findControl;
                findControl.ApplyTemplate();
                // if the findViewModel provides an editor view we should see if it is the view we are looking for
                // if not, just wait till the view asks for the findviewmodel.GoToControl
                if (FindViewModel.EditorView != null && FindViewModel.EditorView == ActiveEditorView)
                {
                    FindViewModel.PerformFind();
                }
            }
        }

        internal bool ShouldAttachFindControl()
        {
            // Attaching is skipped only when the find view model already targets this view and has
            // a live control.
            if (FindViewModel.EditorView == ActiveEditorView && FindViewModel.GoToControl != null)
            {
                return false;
            }
            return true;
        }

        internal bool ShouldDetachFindControl(IInputElement oldFocus, IInputElement newFocus)
        {
            //// We don't need to detach the find control when the document is focused, this is because the
            //// TextCodeDocumentEditControl will contain all of the TextNodes, so the find control stays alive.
            if ((newFocus is FrameworkElement) && ((newFocus as FrameworkElement).FindChildOfType<TextCodeDocumentEditControl>() != null)
                && ((newFocus as FrameworkElement).FindChildOfType<TextCodeDocumentEditControl>() == oldFocus))
            {
                return false;
            }
            if (FindViewModel != null && FindViewModel.GoToControl != null
                && newFocus is FrameworkElement
                && (newFocus as FrameworkElement).IsDescendantOf(FindViewModel.GoToControl as FindControl))
            {
                return false;
            }
            if (oldFocus is TextCodeEditor && (oldFocus as TextCodeEditor).ActiveView == newFocus)
            {
                return false;
            }
            if (oldFocus is TextCodeDocumentEditControl && newFocus is IEditorView &&
                (oldFocus as TextCodeDocumentEditControl).TextCodeDocumentViewModel.ActiveEditorView == newFocus)
            {
                return false;
            }
            if (FindViewModel != null && FindViewModel.GoToControl != null
                && oldFocus is FrameworkElement
                && (oldFocus as FrameworkElement).IsDescendantOf(FindViewModel.GoToControl as FindControl) && FindViewModel.EditorView == newFocus)
            {
                return false;
            }
            // A null new focus means focus simply left the application; the find control is kept
            // so the user can return to it.
            if ( newFocus == null ) // If lost focus, we exclude the user interaction, and the focus could be back to him.
            {
                return false;
            }
            // Any other focus change, such as moving to a different editor, detaches the find
            // control.
            return true;
        }

        /// <summary>
        /// Detaches the FindControl view.
        /// </summary>
        /// <param name="visual">The visual for a textNode or just the documentEditControl</param>
        public void DetachFindControl(ContentControl visual)
        {
            if (visual is Design.TextCodeNodeControl && (visual as Design.TextCodeNodeControl).FindAdorner != null)
            {
                (visual as Design.TextCodeNodeControl).FindAdorner.Child = PlatformVisual.NullVisual;
                (visual as Design.TextCodeNodeControl).FindAdorner.Close();
                (visual as Design.TextCodeNodeControl).FindAdorner = null;
            }
            else if (visual is Design.TextCodeDocumentEditControl && (visual as Design.TextCodeDocumentEditControl).FindControlHost != null)
            {
                (visual as Design.TextCodeDocumentEditControl).FindControlHost.Content = null;
            }
            // The go-to control is cleared even when the visual matched neither kind, so the find
            // view model never keeps a reference to a detached control.
            FindViewModel.GoToControl = null;
        }

        /// <summary>
        /// Request the configuration system add the code snippet user interface commands to
        /// the command presentation context.
        /// </summary>
        internal void AddCodeSnippetCommands(ICommandPresentationContext context)
        {
            TextCodeCodeSnippetProvider provider = TextCodeContentDocument.Language.GetService<TextCodeCodeSnippetProvider>();
            if ((provider != null))
            {
                var insertHasItems = AddCommandForFolder(provider.RootFolder, CodeSnippetTypes.Expansion);
                if (insertHasItems)
                {
                    TextCodeConfiguration.AddInsertCodeSnippetCommandToCodeCommandGroup(context);
                }

                var surroundHasItems = AddCommandForFolder(provider.RootFolder, CodeSnippetTypes.SurroundsWith);
                if (surroundHasItems)
                {
                    TextCodeConfiguration.AddSurroundWithCodeSnippetCommandToCodeCommandGroup(context);
                }
            }
        }

        /// <summary>
        /// Determines if anything in the provided folder has the provided snippet type
        /// </summary>
        private bool AddCommandForFolder(ICodeSnippetFolder rootFolder, CodeSnippetTypes type)
        {
            // Snippet types are flags; an item matches when it shares any bit with the requested
            // type. The search is depth-first and stops at the first match.
            if (rootFolder.Items.FirstOrDefault(i => (i.SnippetTypes & type) != 0) != null)
            {
                return true;
            }

            foreach (var subFolder in rootFolder.Folders)
            {
                if (AddCommandForFolder(subFolder, type))
                {
                    return true;
                }
            }
            return false;
        }

        internal void ResetFocusDependedTaggers()
        {
            // Taggers are collected once from the first active view's properties. Taggers added
            // later, or a new active view, are not picked up.
            if (_focusDependedTaggers == null)
            {
                _focusDependedTaggers = new List<IFocusDependedTagger>();
                foreach (object key in ActiveEditorView.Properties.Keys)
                {
                    IFocusDependedTagger taggerObject = ActiveEditorView.Properties[key] as IFocusDependedTagger;
                    if (taggerObject != null)
                    {
                        _focusDependedTaggers.Add(taggerObject);
                    }
                }
            }

            _focusDependedTaggers.ForEach(fdt => fdt.ResetTagger());
        }

        internal void OnTextEditorActivated()
        {
            // Local search is restored on activation unless a document-wide search is still
            // running.
            IsLocalSearchEnabled = !_isDocumentSearchActive;
            if (ActiveEditorView != null)
            {
                ResetFocusDependedTaggers();
                ActiveEditorView.SyntaxEditor.IsCurrentLineHighlightingEnabled = IsCurrentLineHighlightActive;
            }
            ParseRequestDispatcher.EnableDelayedSemanticAnalysisForElement(Element);
            NotifyPropertyChanged(CurrentCaretLinePropertyName);
            NotifyPropertyChanged(CurrentCaretColumnPropertyName);
        }

        internal void OnTextEditorDeactivated()
        {
            if (ActiveEditorView != null)
            {
                ResetFocusDependedTaggers();
                ActiveEditorView.SyntaxEditor.IsCurrentLineHighlightingEnabled = false;
            }
            // Pending delayed-analysis requests are flushed on deactivation rather than dropped.
            ParseRequestDispatcher.DisableDelayedSemanticAnalysisForElement(Element, ExistingRequestAction.Flush);
        }

        /// <summary>
        /// Override for calling the ParentViewModel's action
        /// </summary>
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);
            // Every change notification is also sent to the parent, so parent bindings to these
            // property names update too.
            if (_parentViewModelNotifyPropertyChanged != null)
            {
                _parentViewModelNotifyPropertyChanged(name);
            }
        }

        /// <summary>
        /// Receives weak events for the viewmodel
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(EditorViewSelectionChangedEventManager))
            {
                OnEditorViewSelectionChanged(sender, e as EditorViewSelectionEventArgs);
            }
            else if (managerType == typeof(TextViewAreaLayoutEventManager))
            {
                OnTextAreaLayout(sender, e as TextViewTextAreaLayoutEventArgs);
            }
            // The base handler still runs for the events handled here, so its own handling is
            // kept.
            return base.ReceiveWeakEvent(managerType, sender, e);
        }

        /// <summary>
        /// Removed event. Invoked when the viewmodel has been removed from its parent viewmodel.
        /// </summary>
        public override void Removed()
        {
            base.Removed();

            // Stops execution-state listening started when a view was first assigned.
            if (_executionStateUpdater.IsListening())
            {
                _executionStateUpdater.StopListening();
            }
        }

        /// <summary>
        /// Handles PropertyChanged events from objects the viewmodel is listening to.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            string name = args.PropertyName;

            if (sender is EditorUserSettingsManager)
            {
                switch (name)
                {
                    case "ColumnRuleLines":
                        // The existing collection is refilled in place, so bindings holding the
                        // collection instance see the new values.
                        ColumnRuleLines.Clear();
                        ColumnRuleLines.AddRange(GetDesiredColumnRuleOffsets());
                        NotifyPropertyChanged(name);
                        break;
                    case "SelectedEditorFontName":
                        // The cached monospace flag is refreshed before notifying, because
                        // IsRulerMarginVisible depends on it.
                        IsEditorFontMonospaced = SelectedEditorFont.IsMonospace();
                        NotifyPropertyChanged("IsRulerMarginVisible");
                        NotifyPropertyChanged("SelectedEditorFont");
                        break;
                    case "TabSize":
                        // Tab size is written to the document, which requires the content document
                        // to be loaded.
                        TextCodeContentDocument.TabSize = TabSize;
                        NotifyPropertyChanged("TabSize");
                        break;
                    case "AutoCompletionDelay":
                        var provider = TextCodeContentDocument.Language.GetService<CompletionProviderBase>() as AutoCompletionProvider;
                        if (provider != null)
                        {
                            provider.Delay = UserSettings.AutoCompletionDelay;
                        }
                        break;
                    default:
                        NotifyPropertyChanged(name);
                        break;
                }
            }
            else
            {
                TextHighlightingStyle highlightStyle = sender as TextHighlightingStyle;
                if (highlightStyle != null && highlightStyle.Key == DefaultTextStyleProvider.DefaultTextStyleKey)
                {
                    if (name == "Foreground")
                    {
                        NotifyPropertyChanged("EditorForegroundColor");
                    }
                }
                else
                {
                    ILockDocument lockDocument = sender as ILockDocument;
                    var envoy = Envoy.GetEnvoy(Element);
                    // Only IsLocked changes matter. Read-only is recomputed across all lock
                    // services rather than taken from the sender alone.
                    if (lockDocument != null && envoy != null && name == "IsLocked")
                    {
                        //// Only lets users edit the loaded view if there is not lock service registered that is locked
                        this.IsReadOnly = envoy.QueryService<ILockDocument>().Any(service => service.IsLocked);
                        // A lock change is treated like a run start or stop, which clears
                        // execution highlighting.
                        HandleRuntimeStartedOrStopped();
                    }
                    base.HandlePropertyChanged(sender, args);
                }
            }
        }

        private void OnOutliningTagsChanged(object sender, TagsChangedEventArgs e)
        {
            CheckForCollapsedRegions();
        }

        private void OnEditorViewSelectionChanged(object sender, EditorViewSelectionEventArgs e)
        {
            NotifyPropertyChanged(CurrentCaretLinePropertyName);
            NotifyPropertyChanged(CurrentCaretColumnPropertyName);
        }

        private void OnFindViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler is removed once the find box hides, and the cached reference is cleared
            // so the next access looks up the shared instance again.
            if (e.PropertyName == "Visible" && FindViewModel.Visible == false)
            {
                // Getting this event means we are keeping our search highlights after the FindViewModel
                // closed, so remove the handler and set our reference to null.
                FindViewModel.PropertyChanged -= new PropertyChangedEventHandler(OnFindViewModelPropertyChanged);
                _findViewModel = null;
            }
        }

        private void OnTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e)
        {
            // The adornment field is passed by ref so layout handling can replace or clear it.
            ExecutionPositionAdornmentManager.HandleTextAreaLayout(e, ref _debuggingHighlightAdornment);
        }

        private void RemoveDebuggingHighlightAdornment()
        {
            ExecutionPositionAdornmentManager.RemoveAdornment(ActiveEditorView, ref _debuggingHighlightAdornment);
        }

        private void AddDebuggingHighlightAdornment(TextSnapshotRange range)
        {
            _debuggingHighlightAdornment = ExecutionPositionAdornmentManager.AddAdornment(range, ActiveEditorView);
        }

        private void OnIsOverwriteModeActiveChanged(object sender, BooleanPropertyChangedRoutedEventArgs booleanPropertyChangedRoutedEventArgs)
        {
            NotifyPropertyChanged("DisplayOverwriteMode");
        }

        private void OnTotalLinesChanged(object sender, EditorSnapshotChangedEventArgs editorSnapshotChangedEventArgs)
        {
            NotifyPropertyChanged("TotalLines");
        }

        /// <summary>
        /// Executes the action of the provided command.
        /// </summary>
        internal void OnExecuteQuaneniaAction(object sender, ExecutedRoutedEventArgs e)
        {
            // When this viewmodel is used as a DocumentElement of a document view model, this CommandBinding is executed by both child and parent viewmodel. 
            //We only want one invocation per execution, which is handled by the lowest level view model. 
            if (IsSingleViewModel && ActiveEditorView != null)
            {
                ActiveEditorView.ExecuteEditAction(CommandActionMap[e.Command]);
            }
        }

        /// <summary>
        /// Can Execute action for the provided command.
        /// </summary>
        internal void OnCanExecuteQuaneniaAction(object sender, CanExecuteRoutedEventArgs e)
        {
            // When this view model is used as a DocumentElement of a document view
            //  model, this CommandBinding is executed by both child and parent viewmodel. 
            //  We only want one invocation per execution, which is handled by 
            // the lowest level view model. 
            if (IsSingleViewModel && ActiveEditorView != null)
            {
                // The indexer throws for a command missing from CommandActionMap. Every command
                // bound to these handlers must have an entry there.
                var commandAction = CommandActionMap[e.Command];

                // If this viewmodel is read-only, we only allow the command if there is a
                // selection and the editor has focus or the event source was the editor.
                if (IsReadOnly)
                {
                    PlatformVisual originalSource = PlatformVisual.CastToVisual(e.GetOriginalSource());
                    bool sourceIsEditor = (originalSource.AsType<IEditorView>() == ActiveEditorView);
                    bool sourceIsGutter = false;
                    bool hasFocus = false;
                    GetMouseClickAndFocusInfo(e.Parameter, ref sourceIsEditor, ref sourceIsGutter, out hasFocus);

                    if (ActiveEditorView.Selection == null || (hasFocus == false && !sourceIsEditor))
                    {
                        e.CanExecute = false;
                        e.Handled = true;
                        return;
                    }
                }

                bool hasLogicalFocus = ActiveEditorHasLogicalFocus();
                // Paste is allowed without logical focus when the clipboard holds text. The action
                // itself still has the final say through CanExecute.
                bool isValidPaste = ((e.Command == DocumentCommands.Paste) || (e.Command == EditorCommands.PasteFromClipboard))
                    && PlatformClipboard.ContainsText();

                e.CanExecute = (hasLogicalFocus || isValidPaste)
                    && commandAction.CanExecute(ActiveEditorView);

                // Mark the event as handled if our editor has focus.  This stops the command binding
                // search and avoids attached behaviors from being able to handle the event.
                // Only mark the event as handled when we are the active view since some view models
                // (like Project) can have multiple sub parts and there could be multiple controls
                // hooked up to command bindings.
                if (hasLogicalFocus)
                {
                    e.Handled = true;
                }
            }
        }

        private void OnDocumentSearchStarted(object sender, RoutedEventArgs e)
        {
            OnSearchHasChanged(Enumerable.Empty<DocumentRange>());
            IsLocalSearchEnabled = false;
            _isDocumentSearchActive = true;
        }

        private void OnDocumentFindControlActivated(object sender, RoutedEventArgs e)
        {
            OnSearchHasChanged(Enumerable.Empty<DocumentRange>());
            IsLocalSearchEnabled = false;
        }

        private void OnDocumentFindControlDeactivated(object sender, RoutedEventArgs e)
        {
            OnSearchHasChanged(Enumerable.Empty<DocumentRange>());
            IsLocalSearchEnabled = true;
            _isDocumentSearchActive = false;
        }

        private void OnCanToggleBreakpoint(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!AreLineBreakpointsAvailable(e, e.Parameter))
            {
                return;
            }
            e.Handled = true;

            TextCodeBreakpoint breakpoint;
            DocumentRange range;
            int offset;
            FindBreakpointAndDetermineRangeAndOffset(e, out breakpoint, out range, out offset);
            // Lets the command parameter show whether toggling will add or remove a breakpoint.
            DebuggingCommands.UpdateCanToggleBreakpointCommand(e.Parameter, breakpoint != null);

            e.CanExecute = true;
        }

        private void OnToggleBreakpoint(object sender, ExecutedRoutedEventArgs e)
        {
            if (!AreLineBreakpointsAvailable(e, e.Parameter))
            {
                return;
            }
            e.Handled = true;

            TextCodeBreakpoint breakpoint;
            DocumentRange range;
            int offset;
            FindBreakpointAndDetermineRangeAndOffset(e, out breakpoint, out range, out offset);
            // An existing breakpoint is toggled over its own stored range. The computed range is
            // used only when no breakpoint is there yet.
            DocumentRange actualRange = (breakpoint != null) ? breakpoint.Range : range;

            BreakpointManager.ToggleBreakpoints(actualRange, offset, (NationalInstruments.SourceModel.Content)Model);
        }

        private void OnCanSetBreakpoint(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!AreLineBreakpointsAvailable(e, e.Parameter))
            {
                return;
            }
            e.Handled = true;

            TextCodeBreakpoint breakpoint;
            DocumentRange range;
            int offset;
            FindBreakpointAndDetermineRangeAndOffset(e, out breakpoint, out range, out offset);

            // Can't set a breakpoint where one already exists
            e.CanExecute = (breakpoint == null);
        }

        private void OnCanClearBreakpoint(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!AreLineBreakpointsAvailable(e, e.Parameter))
            {
                return;
            }
            e.Handled = true;

            TextCodeBreakpoint breakpoint;
            DocumentRange range;
            int offset;
            FindBreakpointAndDetermineRangeAndOffset(e, out breakpoint, out range, out offset);

            // Can only clear where there's a breakpoint
            e.CanExecute = (breakpoint != null);
        }

        private void OnCanEnableDisableBreakpoint(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!AreLineBreakpointsAvailable(e, e.Parameter))
            {
                return;
            }
            e.Handled = true;

            TextCodeBreakpoint breakpoint;
            DocumentRange range;
            int offset;
            FindBreakpointAndDetermineRangeAndOffset(e, out breakpoint, out range, out offset);
            // When there is no breakpoint, the parameter is told "enabled", so the menu text shows
            // the disable wording by default.
            DebuggingCommands.UpdateEnableBreakpointParameter(e.Parameter, breakpoint == null || breakpoint.Enabled);

            e.CanExecute = (breakpoint != null);
        }

        private void OnEnableDisableBreakpoint(object sender, ExecutedRoutedEventArgs e)
        {
            if (!AreLineBreakpointsAvailable(e, e.Parameter))
            {
                return;
            }
            e.Handled = true;

            TextCodeBreakpoint breakpoint;
            DocumentRange range;
            int offset;
            FindBreakpointAndDetermineRangeAndOffset(e, out breakpoint, out range, out offset);

            // The enable command is only allowed when a breakpoint was found at the position; its
            // state is flipped.
            BreakpointManager.SetBreakpointEnabled(breakpoint, !breakpoint.Enabled);
        }

        /// <summary>
        /// Given a Breakpoint egde command, determines the documentRange of the position at which a breakpoint will be set.
        /// </summary>
        private void FindBreakpointAndDetermineRangeAndOffset(
            RoutedEventArgs e,
            out TextCodeBreakpoint breakpoint,
            out DocumentRange range,
            out int offset)
        {
            Log.Assert(4290231360u, ActiveEditorView != null, "We should have an active view");

            var selection = ActiveEditorView.Selection;
            Log.Assert(760798951u, selection != null, "We should have some selection");

            var content = NationalInstruments.Restricted.TextCode.Editor.Text.EditorViewHelpers.GetContent(ActiveEditorView);
            if (content == null)
            {
                // With no content behind the view, all outputs are invalid or null. Callers that
                // dereference the breakpoint must allow for this.
                range = DocumentRange.Invalid;
                offset = range.StartOffset;
                breakpoint = null;
                return;
            }

            var textContent = content.GetTextCodeContent();

            // Use the line provided by the command parameter, if any
            var parameter = GetParameterFromRoutedEvents(e);
            IEditorViewLine line = GetLineFromRoutedEventArgsParameter(parameter);
            if (line != null)
            {
                // Did we hit the line directly?
                offset = line.FirstNonWhitespaceOffset;
                // A line supplied by the command parameter (for example from a gutter click)
                // covers the whole line. The breakpoint offset is the first non-whitespace
                // character, so indentation is skipped.
                range = new DocumentRange(line.StartOffset, line.EndOffset, textContent);
                breakpoint = BreakpointManager.GetBreakpointsAt(content, range).FirstOrDefault();
                return;
            }

            var contextMenuInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();
            if (contextMenuInfo != null)
            {
                // We're only interested in clicks directly on the TextCodeNodeControl.
                TextCodeNodeControl textCodeNodeControl = GetTextCodeNodeControlFromVisual(PlatformVisual.CastToVisual(e.GetOriginalSource()), e.Source);
                // The hit position is taken relative to the node's own editor, so the viewport
                // test and the line bounds below share one coordinate space.
                if (textCodeNodeControl != null)
                {
                    SMPoint pointEditor = contextMenuInfo.ClickPosition.GetPosition(textCodeNodeControl.Editor);

                    // If the click was not in the text area viewport bounds, we are clicking in the left side of the
                    // diagram, where the breakpoint gutter sits. Get the line at that position and use it.
                    if (!textCodeNodeControl.Editor.ActiveView.TextAreaViewportBounds.Contains((System.Windows.Point)pointEditor))
                    {
                        // The first visible line whose vertical bounds contain the click wins. A
                        // click exactly on the boundary between two lines matches the upper one.
                        line = ActiveEditorView.VisibleViewLines.ToList().FirstOrDefault(l => l.Bounds.Top <= pointEditor.Y && l.Bounds.Bottom >= pointEditor.Y);
                        if (line != null)
                        {
                            range = new DocumentRange(line.StartOffset, line.EndOffset, textCodeNodeControl.TextCodeContent);
                            offset = line.StartOffset;
                            breakpoint = BreakpointManager.GetBreakpointsAt((NationalInstruments.SourceModel.Content)Model, range).FirstOrDefault();
                            return;
                        }
                    }
                }
            }

            // If there's no selection, use the caret position as the range
            var startOffset = selection.StartOffset;
            var endOffset = selection.EndOffset;

            // An empty selection is the caret. The breakpoint is looked up at that single offset
            // rather than by range.
            if (startOffset == endOffset)
            {
                offset = startOffset;
                range = new DocumentRange(startOffset, startOffset, textContent);
                breakpoint = BreakpointManager.GetBreakpointAt(content, startOffset);
                return;
            }

            // Get the range between the min and the max.
            offset = System.Math.Min(startOffset, endOffset);
            range = new DocumentRange(offset, System.Math.Max(startOffset, endOffset), textContent);
            breakpoint = BreakpointManager.GetBreakpointsAt(content, range).FirstOrDefault();
        }

        private object GetParameterFromRoutedEvents(RoutedEventArgs e)
        {
            object parameter = null;

            CanExecuteRoutedEventArgs canExecuteEventArgs = e as CanExecuteRoutedEventArgs;
            if (canExecuteEventArgs != null)
            {
                parameter = canExecuteEventArgs.Parameter;
            }
            ExecutedRoutedEventArgs executedEventArgs = e as ExecutedRoutedEventArgs;
            if (executedEventArgs != null)
            {
                parameter = executedEventArgs.Parameter;
            }

            return parameter;
        }

        private IEditorViewLine GetLineFromRoutedEventArgsParameter(object parameter)
        {
            IEditorViewLine viewLine = null;
            var service = parameter as IServiceAggregator;
            if (service != null)
            {
                viewLine = service.QueryService<IEditorViewLine>().FirstOrDefault();
            }

            return viewLine;
        }

        private TextCodeNodeControl GetTextCodeNodeControlFromVisual(PlatformVisual visual, object source)
        {
            TextCodeNodeControl textCodeNodeControl = null;
            if (visual.IsEmpty == false)
            {
                textCodeNodeControl = visual.FindSelfOrAncestorOfType<TextCodeNodeControl>();
            }
            if (textCodeNodeControl == null)
            {
                visual = PlatformVisual.CastToVisual(source);
                if (visual.IsEmpty == false)
                {
                    textCodeNodeControl = visual.FindSelfOrAncestorOfType<TextCodeNodeControl>();
                }
            }

            return textCodeNodeControl;
        }

        private bool AreLineBreakpointsAvailable(RoutedEventArgs e, object parameter)
        {
            PlatformVisual originalSource = PlatformVisual.CastToVisual(e.GetOriginalSource());
            bool sourceIsEditor = (originalSource.AsType<IEditorView>() == ActiveEditorView);
            bool sourceIsGutter = (originalSource.AsType<IEditorViewMargin>() != null);
            bool hasFocus = false;
            GetMouseClickAndFocusInfo(parameter, ref sourceIsEditor, ref sourceIsGutter, out hasFocus);

            // If we don't have an active view or selection, or if the source isn't the editor or the gutter
            // then we won't allow breakpoint operations.
            return !(ActiveEditorView == null
                || ActiveEditorView.Selection == null
                || !(hasFocus || sourceIsEditor || sourceIsGutter)
                || !HasBreakpointManager
            );
        }

        /// <summary>
        /// Can be used for determining if the source is the gutter or editor. Also determines if the editor has focus,
        /// but that can't always be (correctly) determined so it is only set if source isn't the gutter or editor.
        /// </summary>
        private void GetMouseClickAndFocusInfo(object parameter, ref bool sourceIsEditor, ref bool sourceIsGutter, out bool hasFocus)
        {
            bool leftClick = false;

            // Are we getting events from Quanenia? If so we should get a ContextMenuInfo
            // for more details in how to handle the request.  The ClickPosition will
            // be valid for right clicking in the UI, but invalid otherwise.
            if (!sourceIsEditor && !sourceIsGutter)
            {
                var contextMenuInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();
                if (contextMenuInfo != null && contextMenuInfo.ClickPosition != UIPosition.InvalidPosition
                    && (EditorOwner != null))
                {
                    var hitResult = EditorOwner.HitTestEditor(contextMenuInfo.ClickPosition);
                    // Once a click position is resolved, focus is not consulted and hasFocus stays
                    // false, because focus during a context-menu click cannot be trusted.
                    leftClick = true;
                    // Only the outlining margin counts as the gutter here; the left-area margin
                    // counts as editor text.
                    sourceIsGutter = hitResult.Type == HitTestResultType.ViewMargin;
                    sourceIsEditor = hitResult.Type == HitTestResultType.ViewTextAreaOverCharacter
                        || hitResult.Type == HitTestResultType.ViewTextArea
                        || hitResult.Type == HitTestResultType.LeftAreaMargin
                        || hitResult.Type == HitTestResultType.MiscellaneousTextBorder;
                }
            }

            hasFocus = false;
            if (!leftClick)
            {
                hasFocus = ActiveEditorHasLogicalFocus();
            }
        }

        #region Caret Properties

        /// <summary>
        /// Gets or sets the one-based line index of the caret.
        /// </summary>
        /// <value>The one-based line index of the caret. Or -1 if the syntaxEditor isn't loaded.</value>
        public int CurrentCaretLine
        {
            get
            {
                if (ActiveEditorView == null)
                {
                    return -1;
                }
                return ActiveEditorView.SyntaxEditor.Caret.Position.DisplayLine;
            }
            set
            {
                // Don't set the caret, if the syntaxeditor is not loaded yet.
                if ((ActiveEditorView == null) ||
                    (value < 1) ||
                    (value > ActiveEditorView.CurrentSnapshot.Lines.Count))
                {
                    NotifyPropertyChanged(CurrentCaretLinePropertyName);
                }
                else
                {
                    // The one-based line is converted to a zero-based index. The column is clamped
                    // to the line length, so moving from column 30 to a 10-character line puts the
                    // caret at index 10, the line end.
                    var lineIndex = value - 1;
                    var charIndex = System.Math.Min(ActiveEditorView.CurrentSnapshot.Lines[lineIndex].Length,
                                                CurrentCaretColumn - 1);
                    ActiveEditorView.Selection.StartPosition = new QuaneniaSoftware.Text.TextPosition(lineIndex, charIndex);
                    if (IsScrollingRequired(lineIndex))
                    {
                        ActiveEditorView.Scroller.ScrollLineToVisibleMiddle();
                    }                    
                }
            }
        }

        /// <summary>
        /// Gets or sets the one-based column index of the caret.
        /// </summary>
        /// <value>The one-based column index of the caret. Or -1 if the syntaxEditor isn't loaded.</value>
        public int CurrentCaretColumn
        {
            get
            {
                if (ActiveEditorView == null)
                {
                    return -1;
                }
                return ActiveEditorView.SyntaxEditor.Caret.Position.DisplayCharacter;
            }
            set
            {
                // If the syntax editor is not loaded we should not set the text position. Therefore we set the notify propertychanged.
                if (ActiveEditorView == null)
                {
                    NotifyPropertyChanged(CurrentCaretColumnPropertyName);
                }
                else
                {
                    var lineIndex = ActiveEditorView.SyntaxEditor.Caret.Position.DisplayLine - 1;
                    ITextSnapshotLine currentline = ActiveEditorView.CurrentSnapshot.Lines[lineIndex];
                    // A column one past the line length is allowed, which places the caret after
                    // the last character.
                    if ((value < 1) || (value > (currentline.Length + 1)))
                    {
                        NotifyPropertyChanged(CurrentCaretColumnPropertyName);
                    }
                    else
                    {
                        var charIndex = value - 1;
                        ActiveEditorView.Selection.StartPosition = new QuaneniaSoftware.Text.TextPosition(lineIndex, charIndex);
                    }
                }
            }
        }
        #endregion Caret Properties

        /// <summary>
        /// Gets the string name of the edit mode "Insert" or "Overwrite"
        /// </summary>
        public string DisplayOverwriteMode
        {
            get
            {
                if (ActiveEditorView == null)
                {
                    return string.Empty;
                }
                return ActiveEditorView.SyntaxEditor.IsOverwriteModeActive
                    ? TextCodeStrings.OverwriteModeOverwrite
                    : TextCodeStrings.OverwriteModeInsert;
            }
        }

        /// <summary>
        /// Gets the total number of lines in the active editor
        /// </summary>
        public int TotalLines
        {
            get { return ActiveEditorView == null ? 0 : ActiveEditorView.CurrentSnapshot.Lines.Count; }
        }

        #region Editor User Settings View Properties

        /// <summary>
        /// Gets the ViewModel's EditorBackground value as a Brush
        /// </summary>
        public Brush EditorBackgroundColor { get { return UserSettings.EditorBackground.Background.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the ViewModel's EditorForeground value as a Brush
        /// </summary>
        public Brush EditorForegroundColor { get { return DefaultTextStyle.Foreground.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the font family name of the editor's font.
        /// </summary>
        public FontFamily SelectedEditorFont
        {
            get { return new FontFamily(UserSettings.SelectedEditorFontName); }
        }

        /// <summary>
        /// Gets whether the SelectedEditorFont is actually monospaced.
        /// </summary>
        public bool IsEditorFontMonospaced
        {
            get
            {
                if (!_isEditorFontMonospaced.HasValue)
                {
                    _isEditorFontMonospaced = Design.ViewModelExtensions.IsMonospace(SelectedEditorFont);
                }
                return (bool)_isEditorFontMonospaced;
            }
            private set
            {
                _isEditorFontMonospaced = value;
                NotifyPropertyChanged("IsEditorFontMonospaced");
            }
        }

        /// <summary>
        /// Gets the font size of the editor's font.
        /// </summary>
        public double SelectedEditorFontSize { get { return UserSettings.SelectedEditorFontSize; } }

        /// <summary>
        /// Gets the font family name of the dialog font.
        /// </summary>
        public FontFamily SelectedDialogFont
        {
            get
            { return new FontFamily(UserSettings.SelectedDialogFontName); }
        }

        /// <summary>
        /// Gets the font size of the dialog font.
        /// </summary>
        public double SelectedDialogFontSize { get { return UserSettings.SelectedDialogFontSize; } }

        /// <summary>
        /// Gets the tab size of the editor.
        /// </summary>
        public int TabSize { get { return UserSettings.TabSize; } }

        /// <summary>
        /// Gets the color of the caret as a Brush
        /// </summary>
        public Brush CaretColor { get { return UserSettings.Caret.Foreground.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the color of the indicator margin background as a Brush
        /// </summary>
        public Brush IndicatorMarginBackgroundColor { get { return UserSettings.IndicatorMargin.Background.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the color of the selection margin background as a Brush
        /// </summary>
        public Brush SelectionMarginBackgroundColor { get { return UserSettings.SelectionMargin.Background.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the color of the line number margin background as a Brush
        /// </summary>
        public Brush LineNumberMarginBackgroundColor { get { return UserSettings.LineNumberMargin.Background.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the color of the line number margin foreground as a Brush
        /// </summary>
        public Brush LineNumberMarginForegroundColor { get { return UserSettings.LineNumberMargin.Foreground.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the color of the outlining margin's background as a Brush
        /// </summary>
        public Brush OutliningMarginBackgroundColor { get { return UserSettings.OutliningMargin.Background.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the color of the line highlighting fill color as a Brush
        /// </summary>
        public Brush CurrentLineFillColor { get { return UserSettings.CurrentLineFill.Background.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the color of the line highlighting border color as a Brush
        /// </summary>
        public Brush CurrentLineBorderColor { get { return UserSettings.CurrentLineBorder.Background.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the color of the column line as a Brush
        /// </summary>
        public Brush ColumnRuleLineColor { get { return UserSettings.ColumnRuleLine.Foreground.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the color of the find highlight color as a Brush
        /// </summary>
        public Brush FindHighlightAllColor { get { return UserSettings.FindHighlightAll.Background.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the color of the highlight text foreground color as a Brush
        /// </summary>
        public Brush HighlightedTextColor { get { return UserSettings.HighlightedText.Foreground.GetBrushFromColor(); } }

        /// <summary>
        /// Gets the collection of desired column rule line locations, the get method will add
        /// elements of GetDesiredColumnRuleOffsets() if this has just been
        /// constructed.
        /// </summary>
        public ICollection<int> ColumnRuleLines
        {
            // Built lazily from the user setting on first access; later setting changes refill
            // this same instance.
            get { return _columnRules ?? (_columnRules = new Collection<int>(GetDesiredColumnRuleOffsets().ToList())); }
        }

        /// <summary>
        /// Gets whether collapsible region highlighting is enabled
        /// </summary>
        public bool IsCollapsibleRegionHighlightingEnabled
        {
            get { return UserSettings.IsCollapsibleRegionHighlightingEnabled; }
        }

        /// <summary>
        /// Gets whether the indicator margin is visible
        /// </summary>
        public bool IsIndicatorMarginVisible
        {
            get { return UserSettings.IsIndicatorMarginVisible; }
        }

        /// <summary>
        /// Gets whether outlining margin is visible
        /// </summary>
        public bool IsOutliningMarginVisible
        {
            get { return UserSettings.IsOutliningMarginVisible; }
        }

        /// <summary>
        /// Gets whether the selection margin is visible
        /// </summary>
        public bool IsSelectionMarginVisible
        {
            get { return UserSettings.IsSelectionMarginVisible; }
        }

        /// <summary>
        /// Gets whether the document can be split horizontally
        /// </summary>
        public bool CanSplitHorizontally
        {
            get { return UserSettings.CanSplitHorizontally; }
        }

        /// <summary>
        /// Gets whether the document can be split vertically
        /// </summary>
        public bool CanSplitVertically
        {
            get { return UserSettings.CanSplitVertically; }
        }

        /// <summary>
        /// Gets whether the line number margin is visible
        /// </summary>
        public bool IsLineNumberMarginVisible
        {
            get { return UserSettings.IsLineNumberMarginVisible; }
        }

        /// <summary>
        /// Gets whether line highlighting is active
        /// </summary>
        public bool IsCurrentLineHighlightActive
        {
            get { return UserSettings.IsCurrentLineHighlightActive; }
        }

        /// <summary>
        /// Gets whether the text highlighting is active
        /// </summary>
        public bool IsCurrentTextHighlightActive
        {
            get { return UserSettings.IsCurrentTextHighlightActive; }
        }

        /// <summary>
        /// Gets whether the current scope highlighting is active
        /// </summary>
        public bool IsCurrentScopeHighlightActive
        {
            get { return UserSettings.IsCurrentScopeHighlightActive; }
        }

        /// <summary>
        /// Gets whether the ruler margin is visible, this is only true if the font is monospaced
        /// and the property is true
        /// </summary>
        public bool IsRulerMarginVisible
        {
            // The ruler lines up only with monospaced fonts, so it is hidden for any other font
            // whatever the user setting says.
            get { return IsEditorFontMonospaced ? UserSettings.IsRulerMarginVisible : false; }
        }
        #endregion

        #region ISearchablePresentation Implementation

        /// <summary>
        /// Returns true if the provided element can be edited with one of the presentation's
        /// editors.
        /// </summary>
        public bool EditsModelElement(Element modelElement)
        {
            return (modelElement is ITextCodeNode);
        }

        /// <summary>
        /// Given a source model element, locate the default viewmodel most able to open it for selection
        /// or source text highlight.
        /// </summary>
        /// <remarks>
        /// This method may be called repeatedly from the same operation. Avoid per-instance one-shot
        /// global side effects, or make sure the side effects are idempotent. If activation would
        /// be required, refer to the documentation of Activation Steps.
        /// </remarks>
        /// <param name="modelElement">
        /// The source model element that is desired to be selected or have its source text highlighted.
        /// modelElement is guaranteed to be in the supported collection of the Search Registration Class.
        /// </param>
        /// <param name="options">
        /// Settings for how to select, highlight source text, etc.
        /// </param>
        /// <param name="findComplete">
        /// Method that should be called by the view model or an Activation Step when it is done. This
        /// will update the viewmodel in the item that the user selected from the search results, 
        /// show the document/editor itself, highlight source text, manage open tool windows, etc.
        /// </param>
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            // Variable results are ignored here, since the variable search can return items for
            // variables that do not exist.
            if (modelElement is NationalInstruments.TextCode.SourceModel.Variable)
            {
                // VariableSearchProvider will return items even for missing variables.
                return;
            }

            Log.Assert(421322625u, modelElement == Element, "modelElement should always match our element.");

            var selectText = false;
            var focusEditor = true;

            var pendingNodeId = options.QueryService<IProvidePendingNodeId>().FirstOrDefault();
            UpdateExecutionPosition(pendingNodeId);

            var executionState = options.QueryService<CurrentStateChangedEventArgs<IDetailedExecutionState>>().FirstOrDefault();
            if (executionState != null)
            {
                // Going idle, or resuming from a pause, clears the stale execution highlight.
                if (executionState.NewExecutionState.IsIdle()
                    || (executionState.OldExecutionState.IsRunningButPaused() && executionState.NewExecutionState.IsRunning()))
                {
                    RemoveDebuggingAdornmentsAndDebuggingMonitor();
                }
            }

            // Determine the range to select or highlight
            var debugger = options.QueryService<TextCodeDebugger>().FirstOrDefault();
            var type = options.QueryService<PositionEventType>().FirstOrDefault();

            var highlightTextRangeDeterminer = ParentViewModel as IHighlightTextRangeDeterminer;

            // The parent's range resolver is preferred when it has one; otherwise this view model
            // resolves the range itself.
            DocumentRange range = (highlightTextRangeDeterminer != null) ? highlightTextRangeDeterminer.GetHighlightTextRangeFromFindOptions(options) : GetHighlightRangeFromFindOptions(options);
            if (range.IsInvalid)
            {
                range = TryHandleSelectionRequest(options);
                if (range.IsInvalid)
                {
                    // With nothing to find, the caret goes back to the start of the previous
                    // primary highlight, and that memory is then cleared.
                    if (!_lastPrimaryHighlightRange.IsInvalid)
                    {
                        ActiveEditorView.Selection.StartOffset = _lastPrimaryHighlightRange.StartOffset;
                    }

                    _lastPrimaryHighlightRange = DocumentRange.Invalid;
                    return;
                }

                _lastPrimaryHighlightRange = range;
                // A selection search selects its range but does not take focus from the find box.
                selectText = true;
                focusEditor = false;
            }

            // If we're doing identifier searches, we want to select the found item
            options.Handled = options.SelectItem || IsReadOnly; // We want to handle this search whenever it's read-only, alleviating it from going to the model search for handling

            // Bring the control into view and select the item if requested
            if (options.Handled && EditControl != null && EditControl.EditControl != null)
            {
                IViewElementViewModel vm = this.EditControl.TryGetViewModelForModel(modelElement) as IViewElementViewModel;
                this.EditControl.EditControl.BringIntoView(vm);

                var selectionTool = this.EditControl.FindTool<SelectionToolViewModel>();
                if (selectionTool != null && options.SelectItem)
                {
                    selectionTool.SelectItem(modelElement, options.ClearSelectionFirst);
                }
            }

            // If there is no active view (or no loaded PlatformVisual) yet, retry
            // once the view has been created.
            if (ActiveEditorView == null || View.IsEmpty || !View.AsFrameworkElement.IsLoaded)
            {
                FindViewModelForModelActivity.SetNextStep(Host,
                () =>
                {
                    if (ActiveEditorView == null)
                    {
                        Log.ReportErrorInternal(1396478436u, "We expect the view to have been created.");
                        return false;
                    }

                    FindViewModelForModelElement(modelElement, options, findComplete);
                    return true;
                });
                return;
            }

            var highlight = options.Highlight;
            HighlightOrSelectRange(range, highlight, selectText, focusEditor, type, debugger);
        }

        private void HighlightOrSelectRange(DocumentRange range, bool highlight, bool selectText, bool focusEditor, PositionEventType type, TextCodeDebugger debugger)
        {
            bool hasHighlighted = false;
            if (debugger != null && type != null)
            {
                HighlightStatuses highlightStatus =
                    ActiveEditorView.GetExecutionMonitor()
                        .ChangePosition(range.ToSnapshotRange(this.TextCodeContent), debugger, type);
                // When the execution monitor already drew a highlight, the plain highlight below
                // is skipped.
                hasHighlighted = highlightStatus.RequiresHighlight();
                if (debugger.IsPaused && debugger.IsExecutionHighlighting)
                {
                    DebuggingToolViewModel.GetDebuggingTool(View)
                        .IfNotNull(tool => tool.ElementExecuted(Element));
                }
            }

            // Get the desired range to select or highlight
            var actualRange = range.ToSnapshotRange();

            // Select the desired range
            TextRange textRange;
            if (selectText)
            {
                textRange = actualRange.TextRange;
            }
            else
            {
                textRange = new TextRange(actualRange.StartOffset);
                var viewLine = ActiveEditorView.GetViewLine(actualRange.StartOffset);
                // When the range starts a line and fits within it, the caret moves to the first
                // non-whitespace character. On a whitespace-only line the range shrinks to an
                // empty one at the line start.
                if (viewLine.SnapshotRange.StartOffset == actualRange.StartOffset)
                {
                    if (viewLine.SnapshotRange.EndOffset >= actualRange.EndOffset)
                    {
                        if (viewLine.FirstNonWhitespaceOffset == viewLine.SnapshotRange.EndOffset)
                        {
                            actualRange = new TextSnapshotRange(actualRange.Snapshot, actualRange.StartOffset, actualRange.StartOffset);
                        }
                        else if (viewLine.FirstNonWhitespaceOffset != viewLine.SnapshotRange.StartOffset)
                        {
                            actualRange = new TextSnapshotRange(actualRange.Snapshot, viewLine.FirstNonWhitespaceOffset, actualRange.EndOffset);
                            textRange = new TextRange(viewLine.FirstNonWhitespaceOffset);
                        }
                    }
                }
            }
            // Selection is assigned only when it differs, which avoids extra selection-changed
            // events and caret updates.
            if (ActiveEditorView.Selection.TextRange != textRange)
            {
                ActiveEditorView.Selection.TextRange = textRange;
            }

            // Highlight the range
            if (highlight && !hasHighlighted)
            {
                // A highlight is only drawn while the editor is visible; otherwise none is drawn.
                if (ActiveEditorView.VisualElement.IsVisible)
                {
                    // The editor has to be visible to highlight item when it is found.
                    this.ActiveEditorView.HighlightTextRange(actualRange, false);
                }
            }
            else
            {
                // make sure we get in view
                ActiveEditorView.EnsureRangeVisibility(actualRange);
            }

            // Focus the text editor if requested
            if (focusEditor)
            {
                ActiveEditorView.Focus();
            }
        }

        #endregion
    }
}
