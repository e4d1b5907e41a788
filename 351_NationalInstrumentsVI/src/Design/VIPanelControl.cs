using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.WebServer;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The front panel editor of a VI document: its designer shows the VI's front panel (the panel's canvas in the
    /// margin grid) for editing; while the VI runs, the editor that holds the running panel (<see cref="HasActivePanel"/>)
    /// shows it in place of the edited one, as the owner of the executable's runtime panel.
    /// </summary>
    public class VIPanelControl : PanelDocumentEditControl, IHtmlPanelEditControl, IFrontPanelEditControl, IRuntimePanelOwner, IWeakEventListener
    {
        /// <summary>Clipboard data format of a VI's front panel content.</summary>
        public static readonly string ClipboardDataFormat = VirtualInstrument.PanelClipboardDataFormat;

        /// <summary>Clipboard data format of the content of a VI's HTML front panel.</summary>
        public static readonly string NativeHtmlClipboardFormat = ClipboardFormatHelper.RegisterClipboardFormat(
            NationalInstruments.Core.DragDrop.NIDataFormatPrefix + PanelPaletteConstants.HtmlPanelPaletteIdentifier, LocalizedStrings.VIPanelControl_VIFrontPanelClipboardDataFormatDisplayName);

        private readonly DesignerEditControl _designer;
        private readonly PanelMarginGrid _editPanelGrid;
        private readonly PanelMarginGrid _runPanelHost;
        private readonly Grid _root;
        private GuidelinePanel _editPanelCanvas;
        private bool? _hasActivePanel;

        /// <summary>Initializes a new editor: its designer over the margin grid, and the (hidden) host of the running panel.</summary>
        public VIPanelControl()
        {
            _editPanelGrid = new PanelMarginGrid();
            _designer = new DesignerEditControl
            {
                Content = new ScrollViewer
                {
                    Content = _editPanelGrid,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto
                }
            };
            _designer.EditPanel = new PlatformVisual(_editPanelGrid);
            _runPanelHost = new PanelMarginGrid { Visibility = Visibility.Collapsed };
            _root = new Grid();
            _root.Children.Add(_designer);
            _root.Children.Add(_runPanelHost);
            Content = _root;
        }

        /// <inheritdoc />
        public override DesignerEditControl Designer => _designer;

        /// <summary>Gets the VI document the editor edits.</summary>
        public VIDocument VIDocument => (VIDocument)EditorInfo.Document;

        /// <summary>Gets the front panel the editor edits.</summary>
        public FrontPanel FrontPanel => VIDocument.VirtualInstrument?.FrontPanel;

        /// <inheritdoc />
        public FrontPanelCanvas FrontPanelCanvas => _editPanelCanvas as FrontPanelCanvas;

        /// <summary>Gets or sets whether this editor holds the running panel of its VI (null until a run asked).</summary>
        public bool? HasActivePanel
        {
            get { return _hasActivePanel; }
            set
            {
                _hasActivePanel = value;
                if (value != true)
                {
                    RemoveRunPanel();
                }
            }
        }

        /// <inheritdoc />
        public bool CanReleaseRuntimePanel => true;

        /// <summary>Gets the clone of the VI whose panel the editor shows (the master when the editor shows no clone).</summary>
        protected ClonePath ClonePath => (this as ICloneDocumentEditControl)?.ClonePath ?? VIDocument.MasterClonePath;

        private ITopLevelPanelExecutable Executable => VIDocument.ClonePathMap.GetExecutable(ClonePath);

        /// <summary>Gets which panel the editor shows: the edited one, the running one, or (another editor shows the
        /// running one) the running VI's inactive panel.</summary>
        public PanelState PanelState { get; private set; } = PanelState.Edit;

        /// <summary>Gets the grid that holds the running panel, in place of the edited one while it shows.</summary>
        protected PanelMarginGrid RunPanelGrid => _runPanelHost;

        /// <summary>Gets or sets the running panel the editor shows (the null visual when none).</summary>
        protected PlatformVisual RunPanel
        {
            get { return _runPanelHost.Content; }
            set { _runPanelHost.Content = value.AsPlatformSpecificView as UIElement; }
        }

        /// <summary>Gets the id of the alert of the design panel's JavaScript errors.</summary>
        protected static Guid JavaScriptErrorAlertId { get; } = Guid.NewGuid();

        /// <summary>Gets the JavaScript errors of the design (HTML) panel's scripts.</summary>
        public List<ScriptMessageData> DesignPanelJavaScriptErrors { get; } = new List<ScriptMessageData>();

        /// <summary>Gets all messages of the design panel's scripts, verbose logs too.</summary>
        public List<ScriptMessageData> DesignPanelJavaScriptMessages { get; } = new List<ScriptMessageData>();

        /// <summary>Gets the editor's own design tool set, or null for the panel editors' default set.</summary>
        protected virtual IDesignerToolViewModel DesignTool => null;

        /// <inheritdoc />
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            return DesignTool ?? base.CreateDefaultTool();
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();
            DesignerNodeProperties.SetModelElement(this, FrontPanel);
            DataContext = FrontPanel;
            InitializePanelCanvas();
        }

        /// <summary>Shows the running panel of the VI in this editor when it is the one that holds it (the first editor
        /// to show a run takes it) and the VI runs.</summary>
        public void UpdateRunPanelIfRunning()
        {
            var executable = Executable;
            if (executable != null && executable.CurrentSimpleExecutionState.IsRunning())
            {
                if (HasActivePanel == null)
                {
                    _hasActivePanel = !VIDocument.VIPanelControls.Any(panel => panel != this && panel.HasActivePanel == true);
                }
                if (HasActivePanel == true)
                {
                    ActivateRuntimePanel();
                }
            }
            else
            {
                RemoveRunPanel();
            }
        }

        /// <summary>Takes the runtime panel of the VI's executable and shows it in place of the edited panel.</summary>
        public void ActivateRuntimePanel()
        {
            var executable = Executable;
            if (executable == null || PanelState == PanelState.Active)
            {
                return;
            }
            ShowPanel(PanelState.Active);
            executable.OnPanelShown();
        }

        /// <summary>Shows the edited panel (<see cref="PanelState.Edit"/>) or the running one.</summary>
        /// <param name="panelState">The panel to show.</param>
        protected virtual void ShowPanel(PanelState panelState)
        {
            PanelState = panelState;
            CompleteShowPanel(panelState == PanelState.Edit);
        }

        /// <summary>Shows the edited panel, or the running one (made first when there is none) in its place.</summary>
        /// <param name="showEditPanel">Whether the edited panel shows.</param>
        protected virtual void CompleteShowPanel(bool showEditPanel)
        {
            if (!showEditPanel && RunPanel == PlatformVisual.NullVisual)
            {
                DisplayCompiledPanel();
            }
            _runPanelHost.Visibility = showEditPanel ? Visibility.Collapsed : Visibility.Visible;
            _designer.Visibility = showEditPanel ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Makes the running panel: the runtime panel of the VI's executable.</summary>
        protected virtual void DisplayCompiledPanel()
        {
            RunPanel = Executable?.FindOrCreatePanel(this) as DependencyObject;
        }

        /// <summary>Gives up the running panel and shows the edited panel again.</summary>
        public void RemoveRunPanel()
        {
            if (PanelState == PanelState.Edit)
            {
                return;
            }
            ShowPanel(PanelState.Edit);
            RunPanel = null;
            Executable?.OnPanelClosed();
        }

        /// <summary>Lets the user work the running panel, or not (while a modal window of the run is open).</summary>
        /// <param name="enable">Whether the running panel takes input.</param>
        public void EnableRuntimePanel(bool enable)
        {
            _runPanelHost.IsEnabled = enable;
        }

        /// <inheritdoc />
        public void ReleaseRuntimePanel(IRuntimePanelOwner newOwner)
        {
            _hasActivePanel = false;
            RemoveRunPanel();
        }

        /// <inheritdoc />
        protected override void OnCleanup()
        {
            RemoveRunPanel();
            base.OnCleanup();
        }

        /// <summary>A control of the HTML panel took focus: the browser hands the editing keys to it.</summary>
        /// <param name="browser">The panel's browser.</param>
        public static void HandleFilterKeysWhenControlFocused(WellaVan browser)
        {
            foreach (var key in FilteredKeys)
            {
                browser.RemoveKeyFromFilter(key);
            }
        }

        /// <summary>The editor has focus again: the browser keeps the editing keys for the editor.</summary>
        /// <param name="browser">The panel's browser.</param>
        public static void HandleFilterKeysWhenEditorFocused(WellaVan browser)
        {
            foreach (var key in FilteredKeys)
            {
                browser.AddKeyToFilter(key);
            }
        }

        /// <inheritdoc />
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            return false;
        }

        /// <summary>Writes a message of the panel's scripts to the output pane.</summary>
        /// <param name="errorData">The message.</param>
        protected void AddJavaScriptErrorToOutputPane(ScriptMessageData errorData)
        {
            Host.GetSharedExportedValueOrDefault<NationalInstruments.Core.IDebugHost>()?.LogMessage(FormatJavaScriptErrorForOutputPane(errorData));
        }

        /// <summary>Gives a message of the panel's scripts as an output pane message, the document its source.</summary>
        /// <param name="errorData">The message.</param>
        protected virtual DebugMessage FormatJavaScriptErrorForOutputPane(ScriptMessageData errorData)
        {
            return new DebugMessage(Document.DocumentName, errorData.LevelAsDebugMessageSeverity,
                string.Format(CultureInfo.CurrentCulture, "{0} ({1}:{2})", errorData.Message, errorData.SourceFileName, errorData.Line));
        }

        /// <summary>Shows an alert of the panel's JavaScript errors over the document.</summary>
        /// <param name="message">The alert's text.</param>
        /// <param name="alertId">The alert's id.</param>
        protected void AddJavaScriptAlert(string message, Guid alertId)
        {
            Document.AddAlert(null, message, null, 0, alertId, null, AlertCategory.Error, AlertCloseBehavior.Default, true);
        }

        #region IHtmlPanelEditControl

        /// <inheritdoc />
        public bool IsHtmlEnabled => FrontPanel?.IsHtmlPanel ?? false;

        /// <inheritdoc />
        public string PanelUri => Host.GetSharedExportedValue<EnvoyHttpContentProvider>().BuildEditPanelUri(Document.Envoy).AbsoluteUri;

        /// <inheritdoc />
        public PanelMarginGrid EditPanelGrid => _editPanelGrid;

        /// <inheritdoc />
        public GuidelinePanel EditPanelCanvas => _editPanelCanvas;

        /// <inheritdoc />
        SourceFileDocument IHtmlPanelEditControl.Document => VIDocument;

        /// <summary>Puts the front panel's canvas (the view of the front panel model) into the margin grid.</summary>
        public void InitializeWpfFrontPanelCanvas()
        {
            var canvasViewModel = Designer.ViewModel.FindOrCreateViewModelForModel(null, FrontPanel) as IUIViewModel;
            canvasViewModel.EnsureViewCreated();
            _editPanelCanvas = canvasViewModel.Entry.ProxiedElement as GuidelinePanel;
            DesignerNodeProperties.SetModelElement(_editPanelCanvas, FrontPanel);
            _editPanelGrid.DataContext = FrontPanel;
            _editPanelGrid.Content = _editPanelCanvas;
            DesignerNodeProperties.SetModelElement(_editPanelGrid, FrontPanel);
            _editPanelGrid.SetViewModel(canvasViewModel);
            Designer.RaiseEvent(new ModelVisualAddedEventArgs(Designer, canvasViewModel, FrontPanel));
        }

        /// <inheritdoc />
        public void ProcessJavaScriptError(ScriptMessageEventArgs e)
        {
            if (e.Level == ScriptMessageLevel.Error)
            {
                Log.ReportErrorInternal(1863237953u, e.Message);
            }
        }

        /// <inheritdoc />
        public PanelViewModel UpdatePanelViewModel()
        {
            return (PanelViewModel)Designer.ViewModel.FindOrCreateViewModelForModel(ViewModel, FrontPanel);
        }

        #endregion
    }
}
