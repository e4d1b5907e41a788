using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.WebServer;
using NationalInstruments.WebServer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.FeatureToggles;
using NationalInstruments.LabVIEW.HtmlVI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
    /// <summary>
    /// The main view for HTML VIs. Manages the web browser controls.
    /// </summary>
    public sealed class HtmlVIPanelControl : VIPanelControl
    {
        private readonly HashSet<ScriptMessageData> _runPanelUniqueErrors = new HashSet<ScriptMessageData>();
        private readonly List<ScriptMessageData> _runPanelJavaScriptErrors = new List<ScriptMessageData>();
        private SMPoint _lastHtmlFrontPanelPosition = SMPoint.Empty;

        // Guids needed for alerts.
        private readonly Guid _runtimeJavaScriptErrorAlertId = new Guid("E6770ABC-1B5E-401E-89D3-9639BF8100E6");
        public static readonly String ClipboardDataFormat = HtmlVirtualInstrumentHelpers.PanelClipboardDataFormat;
        internal static readonly string UnhandledErrorPrefix = LocalizationHelpers.NotLocalized("An unhandled error occurred on the LabVIEW diagram");
        internal static readonly string UnhandledMaxErrorsPrefix = LocalizationHelpers.NotLocalized("There have been at least");

        /// <summary>
        /// Unique identifier of the HTML front panel editor.
        /// </summary>
        public const string HtmlVIPanelControlUniqueId = "NI.HtmlVI.HtmlVIPanelEditor";

        /// <summary>
        /// Local type identifier for the html palette.
        /// </summary>
        public const string PaletteIdentifier = "HtmlPanel";

        #region Fields

        static HtmlFrontPanelMixedSelectionCommandContent _content;
        #region Browsers
        NationalInstruments.Core.HtmlBridge _designBridge;
        NationalInstruments.Core.HtmlBridge _runtimeBridge;
        NationalInstruments.Controls.WellaVan _runtimeBrowser;
        NationalInstruments.Controls.WellaVan _designBrowser;

        #endregion
        #region Update Services
        private NationalInstruments.VI.Design.HtmlEditorUpdateService _editorUpdateService;
        private HtmlRuntimeUpdateService _runtimeUpdateService;
        private NationalInstruments.VI.Design.HtmlPanelEventDispatcher _htmlEditEventDispatcher;
        HtmlBoundsUpdateEventService _boundsUpdateEventService;
        #endregion

        HtmlVIReloadHtmlEditPanel _panelReloader;

        HtmlPanelEditDataspaceMonitor _editDataspaceMonitor;
        HtmlPanelRuntimeDataspaceMonitor _runtimeDataspaceMonitor;
        /// <summary>
        /// The default background brush specified by the front panel.
        /// </summary>
        private PlatformBrush _frontPanelBackgroundBrush;
        private PlatformBrush _editPanelMarginBackgroundBrush;
        private bool _hasRuntimeBrowserHttpError;
        private bool _hasRuntimeJSErrors;
        #endregion

        AutoToolViewModel _designTool;
        AutoToolViewModel _runTool;

        /// <summary>
        /// Returns the local Palette identifier for the appropriate palette.  Used by palette servicing.
        /// </summary>
        protected override string PanelPaletteIdentifier
        {
            get
            {
                return PaletteIdentifier;
            }
        }

        private HtmlFrontPanel HtmlPanelModel
        {
            get
            {
                return (HtmlFrontPanel)HtmlVIDocument.VirtualInstrument.FrontPanel;
            }
        }

        private HtmlVIDocument HtmlVIDocument
        {
            get { return (HtmlVIDocument)Document; }
        }

        /// <summary>
        /// This exposes the live list, which ClearRunPanelJavaScriptErrors empties.
        /// </summary>
        public IEnumerable<ScriptMessageData> RunPanelJavaScriptErrors
        {
            get
            {
                return _runPanelJavaScriptErrors;
            }
        }

        public string CurrentEditPanelPageUrl
        {
            get
            {
                if (_designBrowser != null)
                    return _designBrowser.CurrentPageUrl();
                else
                    return string.Empty;
            }
        }

        public string CurrentRunPanelPageUrl
        {
            get
            {
                if (_runtimeBrowser != null)
                    return _runtimeBrowser.CurrentPageUrl();
                else
                    return string.Empty;
            }
        }

        internal bool HasRunPanel
        {
            get { return RunPanel != PlatformVisual.NullVisual; }
        }


        internal bool IsActiveForRun { get; set; }

       private bool SupportsLayoutView
        {
            get { return false; }
        }

        private IDesignerToolViewModel RunTool
        {
            get
            {
                if (_runTool == null)
                {
                    var toolsBags = new Collection<IDesignerToolViewModel>()
                                    {
                                        new ArrayViewerToolViewModel(false),
                                        new OperateToolViewModel()
                                    };
                    _runTool = new AutoToolViewModel(toolsBags); // The AutoToolViewModel will select the proper tool for the other two modes.
                }
                return _runTool;
            }
        }

        protected override IDesignerToolViewModel DesignTool
        {
            get
            {
                if (_designTool == null)
                {
                    var toolsBags = new Collection<IDesignerToolViewModel>()
                                    {
                                        new PanelLayoutToolViewModel(FrontPanel),
                                        new ArrayViewerToolViewModel(true),
                                        new NavigateToolViewModel() {PanOnModifier = true},
                                        new PlacementViewModel(),
                                        new TextToolViewModel(),
                                        new SelectionToolViewModel() { HitTestVisibleSoftSelection = true},
                                        new FrontPanelToolViewModel()
                                    };

                    // With custom event routing off, the tools receive events through normal
                    // routing.
                    _designTool = new AutoToolViewModel(toolsBags) // Automatically selects the proper tool set for all three modes.
                    {
                        UseCustomEventRouting = false
                    };
                }
                return _designTool;
            }
        }

        /// <summary>
        /// True only for the live browser, false for the inactive placeholder or no panel.
        /// </summary>
        private bool HasActiveRunPanelVisual
        {
            get
            {
                return RunPanel.AsPlatformSpecificView is WellaVan;
            }
        }

        #region IPanel members


        /// <summary>
        /// Clears the list of javascript errors encountered in the most recent design script execution
        /// </summary>
        public void ClearDesignPanelJavaScriptErrors()
        {
            DesignPanelJavaScriptErrors.Clear();
        }

        /// <summary>
        /// Clears the list of javascript errors encountered in the most recent run script execution and
        /// in the Run PNL viewer as a whole
        /// </summary>
        public void ClearRunPanelJavaScriptErrors()
        {
            _runPanelJavaScriptErrors.Clear();
            _runPanelUniqueErrors.Clear();
            _hasRuntimeBrowserHttpError = false;
            _hasRuntimeJSErrors = false;
        }
        #endregion

        #region IPaletteSelectionController

        /// <summary>
        /// Retrieves the HTML front panel palette.
        /// </summary>
        /// <param name="host">Composition Host that hosts the Palette Controller.</param>
        /// <returns>The appropriate html palette.</returns>
        public static Palette GetFrontPanelPalette(ICompositionHost host)
        {
            return host.GetSharedExportedValue<PaletteController>().GetPalette(null, HtmlVIPanelControl.PaletteIdentifier, null);
        }

        #endregion
        #region VIPanelControl Overrides

        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);

            var viewModel = (context as CreateContextMenuRoutedEventArgs)?.ViewModelSource as NationalInstruments.PanelCommon.Design.IHtmlViewModel;
            // The set-to-control command is removed for view models that cannot become controls.
            if (viewModel != null && !viewModel.CanSetToControl)
            {
                ((CreateContextMenuRoutedEventArgs)context).Remove(ControlIndicatorCommands.SetIndicatorToControl.UniqueId);
            }
        }

        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);
            if (HtmlVIFeatureToggles.IsHtmlSourceDialogEnabled)
            {
                using (ShellCommands.AddDocumentToolBarContent(context))
                {
                    using (context.AddGroup(ShellToolBar.RightGroupCommand))
                    {
                        context.Add(HtmlVIDocumentCommands.EditHtmlSourceCommand);
                        context.Add(CommandHelpers.SeparatorItem);
                    }
                }
            }
        }


        protected override PanelConvertClipboardDataHelper CreateConvertClipboardDataHelper()
        {
            return new HtmlPanelConvertClipboardHelper();
        }

        /// <summary>
        /// Re-initialization first releases the previous design browser and bridge, so handlers are
        /// not attached twice.
        /// </summary>
        protected override void InitializePanelCanvas()
        {
            #region designTime
            CleanupDesignBrowser();

            _designBrowser = CreateWellaVan();
            _designBrowser.AddKeyToPreviewFilter(new KeyGesture(Key.Tab));
            _designBrowser.PreviewMouseDown += DesignBrowserOnPreviewMouseDown;
            _designBrowser.ShouldDenyUrlNavigationCallback = DesignBrowserShouldDenyNavigationRequest;
            HtmlFrontPanelSourcePropertyChangedEventManager.AddListener(HtmlPanelModel, this);

            CleanupDesignBridge();
            _designBridge = new NationalInstruments.Core.HtmlBridge(_designBrowser);
            _designBridge.ScriptMessage += OnDesigntimeScriptMessage;

            string viName = VINameWithoutTargetAndBuildSpec.ToUserVisibleString();
            _editorUpdateService = new NationalInstruments.VI.Design.HtmlEditorUpdateService(_designBridge, viName, _designBrowser);

            // We need to grab the InitializePage disposable here and hold onto it until at least the first time the
            // page has loaded. This is done to prevent the editor's ElementEventManager objects from subscribing to
            // events in the VI before the page is loaded.
            // Once the page is loaded, the dispose doesn't matter. But we need to make sure the objects are kept alive
            // up to that point; in case a garbage collection happens before the initial page loads.
            using (_editorUpdateService.InitializePage())
            {
                _panelReloader = new HtmlVIReloadHtmlEditPanel(this);
                _htmlEditEventDispatcher = new NationalInstruments.VI.Design.HtmlPanelEventDispatcher(_editorUpdateService);
                Designer.ViewModel.FindOrCreateViewModelForModel(ViewModel, HtmlPanelModel);
                _boundsUpdateEventService = new HtmlBoundsUpdateEventService(_editorUpdateService, HtmlPanelModel);

                _editDataspaceMonitor = new HtmlPanelEditDataspaceMonitor(_editorUpdateService,
                    VIDocument.VirtualInstrument);

                // Handle rename callbacks for the Html panel on disk
                Document.Envoy.RegisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);

                // The base call creates the grid and canvas read below, so it must precede the
                // brush capture and InitDesignPanel.
                base.InitializePanelCanvas();
                // These brushes are restored by HideDesignBrowserForLoad while a page is loading.
                _editPanelMarginBackgroundBrush = (PlatformBrush)EditPanelGrid.MarginBackground;
                _frontPanelBackgroundBrush = (PlatformBrush)FrontPanelCanvas.Background;

                InitDesignPanel();
                InitRunPanelGrid();
            }
            #endregion designTime
        }

        private QualifiedName VINameWithoutTargetAndBuildSpec
        {
            get
            {
                return QualifiedNameHelpers.AbsoluteQualifiedNameToQualifiedName(VIDocument.VirtualInstrument.AbsoluteName);
            }
        }

        /// <summary>
        /// Callers must check HasRunPanel first, because this throws both when no executable is
        /// running and when a run panel already exists.
        /// </summary>
        protected override void DisplayCompiledPanel()
        {
            if (!HasRunPanel)
            {
                var masterExecutable = VIDocument.QueryFunctionExecutionService()?.MasterExecutable;
                if (masterExecutable == null)
                {
                    throw new InvalidOperationException("DisplayCompiledPanel called with no active executable function");
                }

                // This runs before CreateRunPanel, which picks a live browser or the inactive
                // placeholder from IsActiveForRun.
                this.HtmlVIDocument.EnsureActivePanelForRun();
                CreateRunPanel();
            }
            else
            {
                throw new InvalidOperationException("DisplayCompiledPanel called when we already have a run panel");
            }
        }

        /// <summary>
        /// Handle HTML Front Panel model source property changes. Only does
        /// an immediate requery of commands.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(HtmlFrontPanelSourcePropertyChangedEventManager))
            {
                CommandExtensions.InvalidateRequerySuggested();
                return true;
            }

            return base.ReceiveWeakEvent(managerType, sender, e);
        }

        protected override void CompleteShowPanel(bool showEditPanel)
        {
            // We have to handle a special case here, which is that the "default" PanelState in this class is active, rather than inactive.
            // We need to display a compiled panel if there is none on display, but only if we're supposed to show the run panel.
            if (!HasRunPanel && !showEditPanel)
            {
                DisplayCompiledPanel();
            }

            base.CompleteShowPanel(showEditPanel);
        }

        protected override void ShowPanel(PanelState panelState)
        {
            // The old state must be read before base.ShowPanel replaces PanelState.
            var oldState = PanelState;
            base.ShowPanel(panelState);
            // A run is considered showing when leaving Active, or when leaving Inactive while a
            // run panel such as the inactive placeholder is present.
            bool topLevelSheetVIIsActive =
                oldState == PanelState.Active
                ||
                (oldState == PanelState.Inactive && HasRunPanel);

            if (panelState != PanelState.Active
                && topLevelSheetVIIsActive)
            {
                // Only a live browser has monitors and runtime objects to release. The
                // InactiveWebVIPanel placeholder has none, and NotifyRuntimeMonitorsRunEnds would
                // throw without a monitor.
                if (HasActiveRunPanelVisual)
                {
                    NotifyRuntimeMonitorsRunEnds();
                    BeginInvokeRunPanelCleanup();
                }

                IsActiveForRun = false;
                
                // The run panel must be cleared here because DisplayCompiledPanel throws if one is
                // still present on the next switch to run.
                if (HasRunPanel && RunPanelGrid != null)
                {
                    RunPanel = null;
                }
            }
            
            // Handling the case to render html properly when we switch from run to edit mode
            if(panelState == PanelState.Edit)
                Dispatcher.BeginInvoke(new Action(RedrawDesignBrowser), System.Windows.Threading.DispatcherPriority.ContextIdle);
        }

        private void TakeFocus()
        {
            _runtimeBrowser?.Focus();
        }

        private void SwitchActivePanelBetweenPanelAndSplitView()
        {
            // Since we don't support LayoutView, no need for implementation. This
            // is available only to maintain consistency with the rest of the IDE
        }

        /// <summary>
        /// The local update service is disposed only when a live browser is the run panel in Active
        /// state. Design objects go first, then the run panel and runtime objects, and base cleanup
        /// runs last.
        /// </summary>
        protected override void OnCleanup()
        {
            // handling local updates HTML
            IDisposable localUpdateService = LocalUpdateServiceExecutable as IDisposable;
            if (localUpdateService != null
                &&
                PanelState == PanelState.Active
                && HasActiveRunPanelVisual)
            {
                localUpdateService.Dispose();
            }
            _editDataspaceMonitor = null;

            _editorUpdateService = null;
            
            CleanupDesignBridge();
            
            CleanupDesignBrowser();

            if (HasRunPanel && RunPanelGrid != null)
            {
                RunPanel = null;
            }

            // Release the runtime monitors, update service, bridge and browser.
            ClearRuntimeMonitors();
            CleanupRuntimeUpdateService(ref _runtimeUpdateService);
            CleanupRuntimeBridge(ref _runtimeBridge);
            CleanupRuntimeBrowser(ref _runtimeBrowser);

            // The rename callback is unregistered only while the envoy is rooted.
            if (Document.Envoy.Rooted)
            {
                // Teardown any envoy listeners in the document.
                Document.Envoy.UnregisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);
            }

            if (EditPanelGrid != null)
            {
                EditPanelGrid.LayoutUpdated -= EditPanelGrid_LayoutUpdated;
            }

            HtmlFrontPanelSourcePropertyChangedEventManager.RemoveListener(HtmlPanelModel, this);

            base.OnCleanup();
        }

        #endregion

        #region Mouse events from EditPanelGrid
        /// <summary>
        /// Precedence makes this a right-button press or release, or any event other than a button
        /// release while the right button is held, including moves. Those events stay with the
        /// editor and never reach the page.
        /// </summary>
        private void ForwardMouseEventToDesignBrowser(MouseEventArgs e)
        {
            var buttonEventArgs = e as MouseButtonEventArgs;

            if (buttonEventArgs != null && buttonEventArgs.ChangedButton == MouseButton.Right ||
               (e.RightButton == MouseButtonState.Pressed && buttonEventArgs?.ButtonState != MouseButtonState.Released))
            {
                return;
            }
            _designBrowser.SendMouseEvent(e);
        }

        /// <summary>
        /// Only events raised on the canvas itself are forwarded. Events from child elements of the
        /// canvas are not.
        /// </summary>
        private void HandleCanvasPreviewMouseUp(object sender, MouseEventArgs e)
        {
            if (e.OriginalSource is DesignTimeFrontPanelCanvas)
            {
                ForwardMouseEventToDesignBrowser(e);
            }
        }

        private void HandleCanvasPreviewMouseDown(object sender, MouseEventArgs e)
        {
            if (e.OriginalSource is DesignTimeFrontPanelCanvas)
            {
                ForwardMouseEventToDesignBrowser(e);
            }
        }

        /// <summary>
        /// Moves are forwarded whatever their source, unlike presses and releases.
        /// </summary>
        private void HandleCanvasMouseMove(object sender, MouseEventArgs e)
        {
            ForwardMouseEventToDesignBrowser(e);
        }

        #endregion
        #region Mouse events from browser control

        void DesignBrowserOnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ForwardMouseEventToDesignBrowser(e);
        }

        #endregion

        #region JavaScript error handling
        enum PanelSendingJavaScriptError
        {
            Design,
            Run
        }

        void OnDesigntimeScriptMessage(object sender, ScriptMessageEventArgs e)
        {
            ProcessJavaScriptError(PanelSendingJavaScriptError.Design, e);
        }

        bool IsRuntimeBrowserHttpError(ScriptMessageData messageData)
        {
            var url = _runtimeBrowser?.CurrentPageUrl();
            string chromeHttpOrCORSErrorString = LocalizationHelpers.NotLocalized("XMLHttpRequest cannot load");
            string iEChromeAndEdgeHttpErrorString = LocalizationHelpers.NotLocalized("Failed to load http");
            if (messageData.Message.StartsWith(chromeHttpOrCORSErrorString) ||
                messageData.Message.StartsWith(iEChromeAndEdgeHttpErrorString))
            {
                if (messageData.Line == 0)
                {
                    return messageData.Source == url;
                }
            }
            return false;
        }

        /// <summary>
        /// The http and JS flags are set before the header text is chosen, because
        /// ShowJavaScriptErrorInHeader reads them. Verbose log messages are still listed and still
        /// set the flags, but they reach neither the output pane, the alert nor the internal
        /// report.
        /// </summary>
        void ProcessJavaScriptError(PanelSendingJavaScriptError panel, ScriptMessageEventArgs e)
        {
            var errorData = new ScriptMessageData(e.Message, e.Source, e.LineNumber, e.Level);

            string verboseLogTag = "NISUPPORT_VERBOSE_LOG:";
            bool isVerboseLogMessage = errorData.Message.StartsWith(verboseLogTag, StringComparison.InvariantCulture);
            bool isRuntimePanel = panel == PanelSendingJavaScriptError.Run;

            // Only the run panel can produce a browser http error. Design panel messages never
            // take that branch.
            bool isRuntimeBrowserHttpError = isRuntimePanel && IsRuntimeBrowserHttpError(errorData);
            // Browser http errors are not reported as internal errors
            bool reportJSError = (errorData.Level == ScriptMessageLevel.Error || errorData.Level == ScriptMessageLevel.Unknown) && !isRuntimeBrowserHttpError;

            if (isRuntimeBrowserHttpError)
            {
                // Flag is persisted thoughtout execution.
                _hasRuntimeBrowserHttpError = true;
            }
            else if (isRuntimePanel)
            {
                _hasRuntimeJSErrors = true;
            }
            
            AddJavaScriptErrorToList(panel, errorData);
            if (isVerboseLogMessage)
            {
                return;
            }

            // Add errors to the output pane.
            AddJavaScriptErrorToOutputPane(errorData);

            //If there is a JS error, bring the error alert bar to the attention of the user
            if (errorData.Level == ScriptMessageLevel.Error)
            {
                // CheckForNewRuntimeError is evaluated first because it records the error in the
                // unique set. With the operands swapped, errors arriving while the alert is shown
                // would never be recorded.
                if (isRuntimePanel) // only show the runtime alert for a new error or when the runtime alert is already present.
                {
                    if (CheckForNewRuntimeError(errorData) || HasAlert(_runtimeJavaScriptErrorAlertId))
                    {
                        ShowJavaScriptErrorInHeader(panel);
                    }
                }
                else // Edit Panel error - show alert immediately.
                {
                    ShowJavaScriptErrorInHeader(panel);
                }
            }

            if (reportJSError)
            {
                ReportJavaScriptErrorAsInternalError(panel, errorData, Document.DocumentName);
            }
        }

        protected override DebugMessage FormatJavaScriptErrorForOutputPane(ScriptMessageData errorData)
        {
            var message = base.FormatJavaScriptErrorForOutputPane(errorData);

            // For unhandled-diagram messages, the raw message replaces the formatted text, while
            // source, severity and highlight are kept.
            if (errorData.Message.StartsWith(UnhandledErrorPrefix) || errorData.Message.StartsWith(UnhandledMaxErrorsPrefix))
            {
                message = new DebugMessage(message.Source, message.Severity, errorData.Message, message.HighlightSource);
            }
            return message;
        }

        /// <summary>
        /// Duplicates are judged by ScriptMessageData equality. The set grows only for a new error,
        /// so an unchanged count means the error was already seen.
        /// </summary>
        bool CheckForNewRuntimeError(ScriptMessageData error)
        {
            var previousSetSize = _runPanelUniqueErrors.Count;
            _runPanelUniqueErrors.Add(error);
            return !(previousSetSize == _runPanelUniqueErrors.Count);
        }

        /// <summary>
        /// Only Error level messages enter the error lists. The design panel also keeps every
        /// message, including verbose logs, in its message list.
        /// </summary>
        void AddJavaScriptErrorToList(PanelSendingJavaScriptError panel, ScriptMessageData error)
        {
            if (error.Level == ScriptMessageLevel.Error)
            {
                (panel == PanelSendingJavaScriptError.Design ? DesignPanelJavaScriptErrors : _runPanelJavaScriptErrors).Add(error);
            }
            //Add all messages even Verbose Logs to front panel design messages as well
            if (panel == PanelSendingJavaScriptError.Design)
                DesignPanelJavaScriptMessages.Add(error);
        }

        /// <summary>
        /// The http text replaces the general text when an http error has occurred, and the general
        /// text is appended when script errors have also occurred. An alert is added only if the
        /// document does not already show one with that id.
        /// </summary>
        void ShowJavaScriptErrorInHeader(PanelSendingJavaScriptError panel)
        {
            string errorMessageText = NationalInstruments.LabVIEW.HtmlVI.Resources.LocalizedStrings.HtmlVIPanelControl_GeneralJavaScriptErrorMessage;
            if (_hasRuntimeBrowserHttpError)
            {
                errorMessageText = NationalInstruments.LabVIEW.HtmlVI.Resources.LocalizedStrings.HtmlVIPanelControl_GeneralBrowserHttpErrorMessage;
                if (_hasRuntimeJSErrors)
                {
                    errorMessageText += Environment.NewLine + NationalInstruments.LabVIEW.HtmlVI.Resources.LocalizedStrings.HtmlVIPanelControl_GeneralJavaScriptErrorMessage;
                }
            }
            // Active state means the run panel, which uses its own alert id. Every other state
            // uses the design alert id.
            Guid alertId = (PanelState == PanelState.Active) ? _runtimeJavaScriptErrorAlertId : JavaScriptErrorAlertId;

            if (!Document.HasAlert(alertId))
            {
                AddJavaScriptAlert(errorMessageText, alertId);
            }
        }


        static void ReportJavaScriptErrorAsInternalError(PanelSendingJavaScriptError panel, ScriptMessageData error, string viName)
        {
            string errorMsg = string.Format(
                LocalizationHelpers.NotLocalized("JavaScript {0} on {1} panel of {2}. Message:{3}. File:{4} Line:{5}"),
                error.Level, panel, viName, error.Message, error.Source, error.Line);

            Log.ReportErrorInternal(2227661981, errorMsg);
        }

        #endregion

        #region Load browser experience
        /// <summary>
        /// The browser sits beneath the other grid children and spans all three rows and columns,
        /// margin included.
        /// </summary>
        private void InitDesignPanel()
        {
            ViewModelBase.SetViewModel(_designBrowser, FrontPanelCanvas.GetValue(ViewModelBase.ViewModelProperty) as IViewModel);
            _designBrowser.InitialUrlForCreation = 
                Host.GetSharedExportedValue<VIHttpContentProvider>().BuildRedirectToEditPanelUri(Document.Envoy).AbsoluteUri;

            InitBrowser(_designBrowser);

            _designBrowser.SetHitTestStop(true);
            Panel.SetZIndex(_designBrowser, -1);
            EditPanelGrid.Children.Add(_designBrowser);

            // Span the browser over the whole edit panel grid.
            Grid.SetColumnSpan(_designBrowser, 3);
            Grid.SetRowSpan(_designBrowser, 3);

            HideDesignBrowserForLoad();
            ShowDesignBrowserWhenLoadComplete();

            var canvas = FrontPanelCanvas as DesignTimeFrontPanelCanvas;
            // The canvas grid dots are removed because the page fills the canvas area.
            if (canvas?.GridDots != null)
            {
                (canvas.GridDots.Parent as Panel)?.Children.Remove(canvas.GridDots);
                canvas.GridDots = null;
            }

            FrontPanelCanvas.MouseMove += HandleCanvasMouseMove;
            FrontPanelCanvas.PreviewMouseDown += HandleCanvasPreviewMouseDown;
              FrontPanelCanvas.PreviewMouseUp += HandleCanvasPreviewMouseUp;
            EditPanelGrid.LayoutUpdated += EditPanelGrid_LayoutUpdated;
        }

        /// <summary>
        /// The middle row and column take all remaining space.
        /// </summary>
        private void InitRunPanelGrid()
        {
            RunPanelGrid.PanelFills = true;

            // We need to explicitly determine the appropriate sizes, versus default proportional sizes.
            RunPanelGrid.RowDefinitions[1].Height = new GridLength(1.0, GridUnitType.Star);
            RunPanelGrid.ColumnDefinitions[1].Width = new GridLength(1.0, GridUnitType.Star);
        }

        private void EditPanelGrid_LayoutUpdated(object sender, EventArgs e)
        {
            UpdateHtmlFrontPanelPosition(false);
        }

        /// <summary>
        /// Always a valid call, it just checks to see if the browser control exists and simply sets the visibility to hidden.
        /// </summary>
        private void HideDesignBrowserForLoad()
        {
            if (_designBrowser == null || EditPanelGrid == null)
                return;
            
            _designBrowser.Visibility = Visibility.Hidden;
            EditPanelGrid.MarginBackground = _editPanelMarginBackgroundBrush;
            FrontPanelCanvas.Background = _frontPanelBackgroundBrush;
        }

        /// <summary>
        /// Always a valid call, it just checks to see if the browser control exists and is not disposed.   If
        /// it exists, and is not disposed, we make it visible after the design load is complete.
        /// </summary>
        private void ShowDesignBrowserWhenLoadComplete()
        {
            if (_editorUpdateService == null)
                return;
            //Start the panel update service and when complete hook up canvas updates ASAP so we don't miss event
            _editorUpdateService.WaitForStartedAsync().ContinueWith(t=>
            {
                UpdateHtmlFrontPanelPosition(true);
            }, TaskScheduler.FromCurrentSynchronizationContext());
            _editorUpdateService.WaitForPanelPositionSetAsync().ContinueWith(t =>
            {
                if (_designBrowser == null || FrontPanelCanvas == null || EditPanelGrid == null)
                    return;
                _designBrowser.Visibility = Visibility.Visible;
                FrontPanelCanvas.Background = PlatformBrushes.Transparent;
                EditPanelGrid.MarginBackground = PlatformBrushes.Transparent;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// The page offset is the size of the first grid column and row, the edit panel margin. For
        /// example, a margin 40 wide and 25 high sends (40, 25). LayoutUpdated fires often, so
        /// unforced calls send only when the offset changed.
        /// </summary>
        private void UpdateHtmlFrontPanelPosition(bool force)
        {
            if (EditPanelGrid == null || _editorUpdateService == null)
                return;

            double x_1 = EditPanelGrid.ColumnDefinitions[0].ActualWidth;
            double y_1 = EditPanelGrid.RowDefinitions[0].ActualHeight;

            SMPoint position = new SMPoint(x_1, y_1);
            if (force || position != _lastHtmlFrontPanelPosition)
            {
                _editorUpdateService.SetPanelPosition(position);
                _lastHtmlFrontPanelPosition = position;
            }
        }

        private Uri GetAbsoluteUri(Func<Envoy, Uri> functionToGetUri)
        {
            return new Uri(functionToGetUri(Document.Envoy).AbsoluteUri);
        } 

        static bool UrisAreEqual(Uri u1, Uri u2)
        {
            return Uri.Compare(u1, u2,
                   UriComponents.Scheme | UriComponents.Host | UriComponents.Path | UriComponents.StrongPort,
                   UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Returns true to deny the navigation. The design browser accepts only replies to its own
        /// requests. Any URI outside the four edit and run panel addresses is denied, and the
        /// runtime browser opens such a URI in an external web browser instead.
        /// </summary>
        internal bool BrowserShouldDenyNavigationRequest(string uri, UrlTransitionType transitionType, bool isRuntimeBrowser)
        {
            if (transitionType != UrlTransitionType.ReplyToRequest && !isRuntimeBrowser)
                return true; // prevent pages from sitting in edit time browser while editing panel (full page loads show in main editing area till panel editing is finished)
            
            // Surrounding whitespace is trimmed so it does not make the parse fail or the
            // comparison miss.
            string newUri = uri.Trim();

            var contentProvider = Host.GetSharedExportedValue<VIHttpContentProvider>();
            Uri redirectToEdit = GetAbsoluteUri(contentProvider.BuildRedirectToEditPanelUri);
            Uri redirectToRun = GetAbsoluteUri(contentProvider.BuildRedirectToRunPanelUri);
            Uri editPath = GetAbsoluteUri(contentProvider.BuildEditPanelUri);
            Uri runPath = GetAbsoluteUri(contentProvider.BuildRunPanelUri);

            Uri requestUri;
            if (Uri.TryCreate(newUri, UriKind.RelativeOrAbsolute, out requestUri) &&
                (UrisAreEqual(requestUri, redirectToEdit) || UrisAreEqual(requestUri, redirectToRun) ||
                 UrisAreEqual(requestUri, editPath) || UrisAreEqual(requestUri, runPath)))
            {
                // Allow reloading current page or navigation for non document changing reasons.
                if (isRuntimeBrowser && transitionType != UrlTransitionType.ReplyToRequest)
                    return true;
                else
                    return false;
            }

            if (isRuntimeBrowser)
            {
                LaunchWebBrowserHelpers.LaunchWebBrowser(uri);
            }

            return true;
        }

        bool RuntimeBrowserShouldDenyNavigationRequest(string uri, UrlTransitionType transitionType)
        {
            return BrowserShouldDenyNavigationRequest(uri, transitionType, true);
        }

        bool DesignBrowserShouldDenyNavigationRequest(string uri, UrlTransitionType transitionType)
        {
            return BrowserShouldDenyNavigationRequest(uri, transitionType, false);
        }

        private class FillAvailableSpaceWebBrowser : WellaVan
        {
            private int _lastWidth;
            private int _lastHeight;

            /// <summary>
            /// Don't tell the browser about the content size; we just fill whatever space is available.
            /// </summary>
            /// <remarks>
            /// Returning Size.Empty is sufficient here, because if the browser does fill the
            /// dimension, it can ignore what we report in Arrange.
            /// </remarks>
            protected override Size MeasureOverride(Size constraint)
            {
                return Size.Empty;
            }

            /// <summary>
            /// Resize with desired arrange size (if browser uses that dimension).
            /// </summary>
            protected override Size ArrangeOverride(Size arrangeBounds)
            {
                // Fractions are truncated, so 800.7 by 600.4 resizes to 800 by 600. The browser is
                // resized only when the whole-pixel size changes, and an arrange of 0 by 0 never
                // resizes it because the last size starts at zero.
                var desiredSize = base.ArrangeOverride(arrangeBounds);
                // Truncate fractional pixels here, so we don't add pixels that wouldn't be added
                // for the last remaining pixel of browser space.
                int width = (int)desiredSize.Width;
                int height = (int)desiredSize.Height;

                if (width != _lastWidth || height != _lastHeight)
                {
                    this.Resize((uint)width, (uint)height);
                    _lastWidth = width;
                    _lastHeight = height;
                }

                return desiredSize;
            }
        }

        /// <summary>
        /// Creates a browser that fills the available space.
        /// </summary>
        private WellaVan CreateWellaVan()
        {
            var newBrowser = new FillAvailableSpaceWebBrowser
            {
                MaxScaleFactor = 1.25,
            };

            WellaVan.SetExcludeDefaultJavaScriptUtilities(newBrowser, true);

            return newBrowser;
        }

        private void RedrawDesignBrowser()
        {
            _designBrowser?.Redraw();
        }

        void HandleRuntimeBrowserMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            TakeFocus();
        }

        void OnRuntimeScriptMessage(object sender, ScriptMessageEventArgs e)
        {
            ProcessJavaScriptError(PanelSendingJavaScriptError.Run, e);
        }

        void InitBrowser(WellaVan browser)
        {
            // The size of the edit panel's parent is used for both browsers. A size of zero in
            // either dimension leaves the creation size unset.
            if (EditPanelGrid?.Parent is FrameworkElement editPanelParent)
            {
                var width = editPanelParent.ActualWidth;
                var height = editPanelParent.ActualHeight;
                // Sizes are known, pre-initialize browser to proper size.
                // This really helps with WellaVan control sizing, because
                // the width and height dimensions are immutable once created.
                if (width > 0 && height > 0)
                {
                    browser.InitialViewWidthForCreation = (int)width;
                    browser.InitialViewHeightForCreation = (int)height;
                }
            }

            browser.Focusable = true;
            browser.ActivateBrowser();
        }

        /// <summary>
        /// The page reloads under the envoy's new name. Renames arriving during a reload are
        /// dropped by the reloader.
        /// </summary>
        void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs nameChangeArgs)
        {
            var frontPanelViewModel = (PanelViewModel)Designer.ViewModel.FindOrCreateViewModelForModel(ViewModel, HtmlPanelModel);
            _panelReloader.LoadPage(nameChangeArgs.Envoy, frontPanelViewModel);
        }

        void CleanupDesignBrowser()
        {
            if (_designBrowser != null)
            {
                _designBrowser.PreviewMouseDown -= DesignBrowserOnPreviewMouseDown;
                _designBrowser.ShouldDenyUrlNavigationCallback = null;
                _designBrowser.Dispose();
                _designBrowser = null;
            }
        }
        
        void CleanupDesignBridge()
        {
            if (_designBridge != null)
            {
                _designBridge.ScriptMessage -= OnDesigntimeScriptMessage;
                _designBridge = null;
            }
        }
        
        private IHtmlLocalUpdateServiceListener LocalUpdateServiceExecutable => VIDocument.QueryFunctionExecutionService()?.MasterExecutable as IHtmlLocalUpdateServiceListener;

        /// <summary>
        /// Order matters: the bridge needs the browser, the update service needs the bridge and
        /// browser, and the monitor needs the update service. RunBegins is called only after the
        /// browser is the run panel.
        /// </summary>
        private void CreateRunPanel()
        {
            if (IsActiveForRun)
            {
                CreateRuntimeBrowser();
                
                ClearRunPanelJavaScriptErrors();
                
                CreateRuntimeBridge();
                CreateRuntimeUpdateService();
                CreateRuntimeMonitors();

                // CreateRuntimeUpdateService made an HtmlLocalUpdateService under the same
                // non-null test of this executable, so the cast targets that instance.
                LocalUpdateServiceExecutable?.InitializeForLocalUpdateService((IHtmlLocalUpdateService)_runtimeUpdateService);
                RunPanel = _runtimeBrowser;
                
                NotifyRuntimeMonitorsRunBegins();
            }
            else
            {
                RunPanel = new InactiveWebVIPanel();
            }
        }

        void BeginInvokeRunPanelCleanup()
        {
            // We don't want to wait for Garbage Collection to dispose of things like the browser.
            // We would want to at least do what we can when the old run panel is removed, BUT we have to avoid shutting 
            // down an HtmlRuntimeUpdateService while a VI is being launched on top of it, because there's a chance that
            // the new VI launch will initialize a new HtmlRuntimeUpdateService _just_ as the old one is being 
            // disposed, which can cause the new one not to work.  That's why we're using the UI Dispatcher with a low
            // priority to wake up later and cleanup.  The new Html Panel is guranteed to have been constructed and have 
            // initialized its Runtime Update Service by then.
            var oldRunBrowserToDispose = _runtimeBrowser;
            var oldRunBridgeToDispose = _runtimeBridge;
            var oldRuntimeUpdateServiceToDispose = _runtimeUpdateService;
            var localUpdateServiceToCleanup = this.LocalUpdateServiceExecutable;
            // The fields are cleared before the deferred callback runs, so a run panel built in
            // the meantime creates and keeps its own instances. The callback touches only the
            // captured old ones.
            _runtimeBrowser = null;
			_runtimeBridge = null;
			_runtimeUpdateService = null;
            
            // The monitor is dropped at once rather than in the deferred callback, so
            // NotifyRuntimeMonitorsRunEnds cannot reach it again after this run has ended.
            ClearRuntimeMonitors();

            PlatformDispatcher.UIDispatcher.BeginInvoke(AsyncTaskPriority.Normal,
                PlatformDispatcher.AsyncOperationAlwaysValid,
                () =>
                {
                    // If a page is torn down quick enough the playback of the store gets stuck
                    localUpdateServiceToCleanup?.CleanupLocalUpdateService();
                    CleanupRuntimeUpdateService(ref oldRuntimeUpdateServiceToDispose);
                    CleanupRuntimeBridge(ref oldRunBridgeToDispose);
                    CleanupRuntimeBrowser(ref oldRunBrowserToDispose);
                },
                "BeginInvokeRunPanelCleanup");
        }
        void CreateRuntimeBrowser()
        {
            var redirectUri = Host.GetSharedExportedValue<VIHttpContentProvider>().BuildRedirectToRunPanelUri(Document.Envoy);
            var targetPagePath = redirectUri.AbsoluteUri;

            CleanupRuntimeBrowser(ref _runtimeBrowser);
            _runtimeBrowser = CreateWellaVan();
            _runtimeBrowser.MouseEventBehavior.Wheel = BrowserInputEventBehavior.AllowBrowserAndDefaultProcessing;
            _runtimeBrowser.MouseLeftButtonDown += HandleRuntimeBrowserMouseLeftButtonDown;
            _runtimeBrowser.InitialUrlForCreation = targetPagePath;
            Panel.SetZIndex(_runtimeBrowser, 10);
            
            // Initialize the Run HTML panel. This must happen before JavaScript errors are cleared because the Reporting
            // window pages are initialized in this function.
            InitBrowser(_runtimeBrowser);

            _runtimeBrowser.ShouldDenyUrlNavigationCallback = RuntimeBrowserShouldDenyNavigationRequest;
        }

        void CleanupRuntimeBrowser(ref WellaVan runtimeBrowser)
        {
            if (runtimeBrowser != null)
            {
                runtimeBrowser.MouseLeftButtonDown -= HandleRuntimeBrowserMouseLeftButtonDown;
                runtimeBrowser.ShouldDenyUrlNavigationCallback = null;
                runtimeBrowser.Dispose();
                runtimeBrowser = null;
            }
        }

        void CreateRuntimeBridge()
        {
            CleanupRuntimeBridge(ref _runtimeBridge);
            _runtimeBridge = new HtmlBridge(_runtimeBrowser);
            _runtimeBridge.ScriptMessage += OnRuntimeScriptMessage;
        }

        void CleanupRuntimeBridge(ref HtmlBridge runtimeBridge)
        {
            if (runtimeBridge != null)
            {
                runtimeBridge.ScriptMessage -= OnRuntimeScriptMessage;
                runtimeBridge = null;
            }
        }

        void CreateRuntimeUpdateService()
        {
            CleanupRuntimeUpdateService(ref _runtimeUpdateService);
            // A local update service is used when the running executable accepts one. Otherwise
            // the plain runtime update service is used.
            if (LocalUpdateServiceExecutable != null)
            {
                // We don't need to bridge to WebVI because we don't process DOM events
                _runtimeUpdateService = new HtmlLocalUpdateService(_runtimeBridge, _runtimeBrowser);
            }
            else
            {
                _runtimeUpdateService = new HtmlRuntimeUpdateService(_runtimeBridge, _runtimeBrowser);
            }
        }

        void CleanupRuntimeUpdateService(ref HtmlRuntimeUpdateService runtimeUpdateService)
        {
            runtimeUpdateService = null;
        }

        void CreateRuntimeMonitors()
        {
            // Could be different than top-level clone if we're executing a clone subVI
            var dataspace = ((IPanelExecutable)VIDocument.ClonePathMap.GetExecutable(ClonePath)).Dataspace;

            var controls = VIDocument.VirtualInstrument.DataItems;
            
            // The sheet name omits the target and build spec, as in the design panel.
            string sheetName = QualifiedNameHelpers.AbsoluteQualifiedNameToQualifiedName(VIDocument.VirtualInstrument.AbsoluteName).ToUserVisibleString();

            _runtimeDataspaceMonitor = new HtmlPanelRuntimeDataspaceMonitor(dataspace, controls, sheetName, _runtimeUpdateService);
        }

        void ClearRuntimeMonitors()
        {
            _runtimeDataspaceMonitor = null;
        }

        /// <summary>
        /// RunBegins and RunEnds require the monitor that CreateRunPanel builds for a live browser.
        /// </summary>
        private void NotifyRuntimeMonitorsRunBegins()
        {
            if (_runtimeDataspaceMonitor == null)
            {
                throw new InvalidOperationException("Runtime DataSpace and Event Monitors not available");
            }

            _runtimeDataspaceMonitor.RunBegins();
        }

        private void NotifyRuntimeMonitorsRunEnds()
        {
            if (_runtimeDataspaceMonitor == null)
            {
                throw new InvalidOperationException("Runtime DataSpace and Event Monitors not available");
            }

            _runtimeDataspaceMonitor.RunEnds();
        }

        #endregion VIPanelControl Overrides

        #region IDesignTimeViewControl
        public override ClipboardDataConversionResult ConvertClipboardData(ICompositionHost host, string targetClipboardDataFormat)
        {
            return null;
        }

        /// <summary>
        /// A panel-specific service comes first, with the panel itself appended. Both update
        /// service interfaces map to the one runtime field, and the as cast yields null when the
        /// field holds another type or no run is active.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            var panelResult = new QueryResult<T>(this as T);
            if (typeof(T) == typeof(IReloadHtmlEditPanel))
                return new QueryResult<T>(_panelReloader as T).AppendedWith(panelResult);

            else if (typeof(T) == typeof(IHtmlBrowser))
                return new QueryResult<T>(new HtmlBrowser(_designBrowser, _runtimeBrowser) as T).AppendedWith(panelResult);

            else if (typeof(T) == typeof(NationalInstruments.PanelCommon.IHtmlPanelEventDispatcher))
                return new QueryResult<T>(_htmlEditEventDispatcher as T).AppendedWith(panelResult);
            else if (typeof(T) == typeof(IHtmlBoundsUpdateEventService))
                return new QueryResult<T>(_boundsUpdateEventService as T).AppendedWith(panelResult);
            else if (typeof(T) == typeof(NationalInstruments.PanelCommon.IHtmlEditorUpdateService))
                return new QueryResult<T>(_editorUpdateService as T).AppendedWith(panelResult);
            else if (typeof(T) == typeof(IHtmlRuntimeUpdateService))
                return new QueryResult<T>(_runtimeUpdateService as T).AppendedWith(panelResult);
            else if (typeof(T) == typeof(IHtmlLocalUpdateService))
                return new QueryResult<T>(_runtimeUpdateService as T).AppendedWith(panelResult);
            return panelResult;
        }
        #endregion IDesignTimeViewControl

        #region IContextMenuProvider members
        /// <summary>
        /// Returns CommandContent for the corresponding content type.  In this case, we could provide unique context menus
        /// for running panels without any changes to the edit control itself.  Run HTML does not currently split out the 
        /// menus between each command, so there is no reason to do that unless a specific content we wish to show is provided.
        /// </summary>
        /// <param name="contentType">The context menu to request</param>
        /// <returns>The specific menu requested.</returns>
        public override IProvideCommandContent GetStaticCommandContentProvider(string contentType)
        {
            // One instance is shared by all panels and created on first request. contentType does
            // not affect the result.
            if (_content == null)
            {
                _content = new HtmlFrontPanelMixedSelectionCommandContent(new ReadOnlyCollection<string>(HtmlFonts.WebFonts.ToList()));
            }
            return _content;
        }
        #endregion

        /// <summary>
        /// Reloads the edit panel page, for example after the VI has been renamed.
        /// </summary>
        private class HtmlVIReloadHtmlEditPanel : IReloadHtmlEditPanel
        {
            private readonly HtmlVIPanelControl _panelControl;
            private bool _loadInProgress;

            public HtmlVIReloadHtmlEditPanel(HtmlVIPanelControl panelControl)
            {
                _loadInProgress = false;
                _panelControl = panelControl;
            }

            /// <summary>
            /// While a reload is pending, further rename requests are dropped. The flag is reset
            /// only in the continuation below.
            /// </summary>
            public void LoadPage(Envoy viEnvoy, PanelViewModel viewModel)
            {
                if (_loadInProgress)
                    return;
                if (_panelControl?._designBridge == null || _panelControl?._editorUpdateService == null)
                    return;

                var htmlViewModel = viewModel as NationalInstruments.PanelCommon.Design.IHtmlViewModel;
                _loadInProgress = true;
                _panelControl.HideDesignBrowserForLoad();

                string viName = QualifiedNameHelpers.AbsoluteQualifiedNameToQualifiedName(viEnvoy.MakeAbsoluteQualifiedName()).ToUserVisibleString();
                // The update service is given the new VI name before the page is requested, so the
                // reloaded page is served under the renamed VI.
                _panelControl._editorUpdateService.ReloadVI(viName);

                string editPanelUri = _panelControl.Host.GetSharedExportedValue<VIHttpContentProvider>().BuildRedirectToEditPanelUri(viEnvoy).AbsoluteUri;
                _panelControl._designBridge.LoadPage(editPanelUri);

                if (htmlViewModel != null)
                {
                    htmlViewModel.ConnectionHelper.OnPanelReloaded();
                }

                // ContinueWith without options runs even if the wait faults or is cancelled, so
                // the in-progress flag is always reset. It runs on the UI context because view
                // models and the browser are touched.
                _panelControl._editorUpdateService.WaitForStartedAsync().ContinueWith(t =>
                {
                    OnLoadCompleteReaddChildren(viewModel);
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }

            /// <inheritdoc />
            public Task WaitForPageLoadAsync()
            {
                return _panelControl._editorUpdateService?.WaitForStartedAsync() ?? Task.CompletedTask;
            }

            /// <summary>
            /// The panel and each child view model are re-announced to the freshly loaded page, and
            /// only then is the browser shown again.
            /// </summary>
            private void OnLoadCompleteReaddChildren(PanelViewModel viewModel)
            {
                viewModel.PostAddedToVisualTree();
                foreach (IViewElementViewModel child in viewModel.ChildViewModels)
                {
                    child.PostAddedToVisualTree();
                }
                _loadInProgress = false;
                _panelControl.ShowDesignBrowserWhenLoadComplete();
            }
        }

        /// <summary>
        /// Shown as run panel when the VI is not active for run.
        /// </summary>
        private class InactiveWebVIPanel : Grid
        {
            public InactiveWebVIPanel()
            {
                var description = new TextBlock
                {
                    Text = NationalInstruments.LabVIEW.HtmlVI.Resources.LocalizedStrings.WebVIInactivePanelDescription,
                    FontFamily = new System.Windows.Media.FontFamily(LocalizationHelpers.NotLocalized("Segoe UI")),
                    FontSize = 26,
                    FontWeight = FontWeights.SemiBold,
                    Foreground = PlatformBrushes.NIIconGrayBrush
                };
                Children.Add(description);
            }
        }
    }
}
