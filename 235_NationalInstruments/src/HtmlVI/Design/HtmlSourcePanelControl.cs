using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.MocCommon.Design;
using static NationalInstruments.MocCommon.Design.TypeDefinitionCommands;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.HtmlVI.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.WebServer;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HtmlResources = NationalInstruments.LabVIEW.HtmlVI.Resources;


namespace NationalInstruments.HtmlVI.Design
{
    /// <summary>
    /// Main user control for the html source panel.
    /// </summary>
    public class HtmlSourcePanelControl : PanelDocumentEditControl
    {
        /// <summary>
        /// Unique identifier for this extension
        /// </summary>
        public const string HtmlSourcePanelControlUniqueId = "NI.HtmlVI.HtmlSourcePanelEditor";

        private WellaVan _sourceBrowser;
        private Canvas _sourcePanelCanvas;
        private Grid _sourcePanelGrid;

        /// <summary>
        /// A command that provides the ability to save any changes made to the html source panel.
        /// </summary>
        public static readonly ICommandEx ApplySourceCommand = new ShellRelayCommand(OnApplySource)
        {
            UniqueId = "NI.DocumentCommands:ApplySource",
            LabelTitle = HtmlResources.LocalizedStrings.HtmlSourcePanelControl_ApplyLabel
        };

        /// <summary>
        /// The bridge object that communicates to the html that's loaded.
        /// </summary>
        public IHtmlBridge Bridge { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public HtmlSourcePanelControl()
        {
            // Without this style key the control would not pick up its own template, which must
            // supply PART_sourcePanelGrid.
            DefaultStyleKey = typeof(HtmlSourcePanelControl);
        }

        /// <summary>
        /// Called when the template has been applied to this control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must contain a Grid named PART_sourcePanelGrid; otherwise the cast
            // yields null and InitSourceControl fails when it adds the canvas.
            _sourcePanelGrid = GetTemplateChild("PART_sourcePanelGrid") as Grid;
            DataContext = SourcePanel;

            InitSourceControl();
        }

        /// <summary>
        /// The html front panel shown by this source panel.
        /// </summary>
        public HtmlFrontPanel SourcePanel => (HtmlFrontPanel)((VirtualInstrument)HtmlVIDocument.Definition).FrontPanel;

        /// <summary>
        /// The document this source panel is editing.
        /// </summary>
        public HtmlVIDocument HtmlVIDocument => (HtmlVIDocument)EditorInfo.Document;

        /// <summary>
        /// Initializes the source control, which is a browser supplying the user with view the source
        /// panel in html when the source panel tab is selected.
        /// </summary>
        protected void InitSourceControl()
        {
            _sourceBrowser = new WellaVan();

            WellaVan.SetExcludeDefaultJavaScriptUtilities(_sourceBrowser, true);
            // The view model finds this bridge through QueryService on this control, so it has to
            // exist before ViewModel.Initialize runs.
            Bridge = new HtmlBridge(_sourceBrowser);

            var viewModel = new HtmlSourcePanelViewModel(SourcePanel)
            {
                DocumentEditor = this
            };
            // ViewModel must be set before the BrowserReady handler runs, because that handler
            // calls ViewModel.Initialize.
            ViewModel = viewModel;

            viewModel.EnsureViewCreated();
            // The canvas created by the view model's CreateView becomes the browser's host
            // element.
            _sourcePanelCanvas = viewModel.Entry.ProxiedElement as Canvas;

            // Attaches the canvas's own view model directly to the browser element.
            ViewModelBase.SetViewModel(_sourceBrowser, _sourcePanelCanvas.GetValue(ViewModelBase.ViewModelProperty) as IViewModel);

            // The canvas is not in the visual tree yet, so its ActualWidth and ActualHeight are
            // still 0 here; the real size comes from the BrowserReady and SizeChanged resizes.
            InitBrowser(_sourceBrowser);
            _sourcePanelCanvas.VerticalAlignment = VerticalAlignment.Stretch;
            _sourcePanelCanvas.HorizontalAlignment = HorizontalAlignment.Stretch;
            _sourcePanelCanvas.Children.Add(_sourceBrowser);
            _sourcePanelGrid.Children.Add(_sourcePanelCanvas);
            // Keeps the browser view the same size as the canvas; UninitializeFrontPanelCanvas
            // detaches this handler.
            _sourcePanelCanvas.SizeChanged += SourcePanelCanvasSizeChanged;
            _sourcePanelGrid.KeyDown += SourcePanelGridKeyDown;

            // Resizing and view model initialization wait until the browser view exists; OnCleanup
            // detaches this handler.
            _sourceBrowser.BrowserReady += SourceBrowserViewCreated;
        }

        /// <summary>
        /// Marks undo and redo gestures handled at the grid: Ctrl+Z and Alt+Backspace for undo, and
        /// their Shift variants or Ctrl+Y for redo.
        /// </summary>
        private void SourcePanelGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Z && KeyboardHelpers.IsCtrlKeyDown() || (e.Key == Key.System && e.SystemKey == Key.Back && KeyboardHelpers.IsAltKeyDown()))
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Z && KeyboardHelpers.IsCtrlKeyDown() && KeyboardHelpers.IsShiftKeyDown()
                  || (e.Key == Key.System && e.SystemKey == Key.Back && KeyboardHelpers.IsAltKeyDown() && KeyboardHelpers.IsShiftKeyDown()) || (e.Key == Key.Y && KeyboardHelpers.IsCtrlKeyDown()))
            {
                // In Chromium, ctrl+shift+z redoes any changes that were undone, but it only redoes the changes made within the document itself. Any changes initiated through a
                // Bridge messsage and are sent into Chromium will not be part of the undo/redo stack.
                // This feature is currently unsupported.
                e.Handled = true;
            }
        }

        private void SourceBrowserViewCreated(object sender, EventArgs eventArgs)
        {
            // The uint casts drop the fractional part of the size, so a width of 812.6 becomes
            // 812.
            _sourceBrowser.Resize((uint)_sourcePanelCanvas.ActualWidth, (uint)_sourcePanelCanvas.ActualHeight);
            // Initialize pushes the current source and registers SendSourceBack, which needs the
            // page loaded.
            ViewModel.Initialize();
        }

        private void SourcePanelCanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            _sourceBrowser.Resize((uint)e.NewSize.Width, (uint)e.NewSize.Height);
        }

        /// <summary>
        /// The source panel's view model.
        /// </summary>
        public HtmlSourcePanelViewModel ViewModel { get; set; }

        private void UninitializeFrontPanelCanvas()
        {
            if (_sourcePanelCanvas != null)
            {
                DesignerNodeProperties.SetModelElement(_sourcePanelCanvas, null);
            }

            _sourcePanelCanvas.SizeChanged -= SourcePanelCanvasSizeChanged;
            _sourcePanelCanvas = null;
        }

        private void InitBrowser(WellaVan browser)
        {
            // The page comes from the source panel URI of the shared EnvoyHttpContentProvider.
            browser.InitialUrlForCreation = Host.GetSharedExportedValue<NationalInstruments.VI.WebServer.VIHttpContentProvider>().SourcePanelUri.AbsoluteUri;
            browser.Focusable = true;
            browser.InitialViewWidthForCreation = (int)_sourcePanelCanvas.ActualWidth;
            browser.InitialViewHeightForCreation = (int)_sourcePanelCanvas.ActualHeight;
            browser.ActivateBrowser();

            // Registers the editor's FilteredKeys and the find, navigation and tab gestures below
            // with the browser's key filters.
            foreach (KeyGesture key in FilteredKeys)
            {
                browser.AddKeyToFilter(key);
            }

            browser.AddKeyToPreviewFilter(new KeyGesture(Key.R, ModifierKeys.Control | ModifierKeys.Shift));
            browser.AddKeyToPreviewFilter(new KeyGesture(Key.F, ModifierKeys.Control | ModifierKeys.Shift));
            browser.AddKeyToFilter(new KeyGesture(Key.Tab));
            browser.AddKeyToFilter(new KeyGesture(Key.F, ModifierKeys.Control));
            browser.AddKeyToFilter(new KeyGesture(Key.G, ModifierKeys.Control));
            browser.AddKeyToFilter(new KeyGesture(Key.G, ModifierKeys.Control | ModifierKeys.Shift));
            browser.AddKeyToFilter(new KeyGesture(Key.F3));
            browser.AddKeyToFilter(new KeyGesture(Key.F3, ModifierKeys.Shift));

            // Hit testing stops at the browser, and z-index -1 draws it beneath the canvas's other
            // children.
            VisualTreeWalker.SetHitTestStop(browser, true);
            Panel.SetZIndex(browser, -1);
        }

        /// <summary>
        /// Handles cleaning up the Html Source Panel.
        /// </summary>
        protected override void OnCleanup()
        {
            // Javascript can update the source model independently from the hsp. If the source panel is in need of cleanup, we want to keep Javascript from trying to push
            // updates to the hsp that can't be applied because the hsp is closing.
            Bridge = null;

            // Removed also detaches the view model's weak listener on the front panel.
            ViewModel?.Removed();
            if (_sourcePanelGrid != null)
            {
                _sourcePanelGrid.KeyDown -= SourcePanelGridKeyDown;
                _sourcePanelGrid = null;
            }
            if (_sourceBrowser != null)
            {
                // Detaches the handler before disposing, so BrowserReady no longer reaches this
                // control.
                _sourceBrowser.BrowserReady -= SourceBrowserViewCreated;
                _sourceBrowser.Dispose();
                _sourceBrowser = null;
            }
            if (_sourcePanelCanvas != null)
            {
                // Clears the canvas's model element and detaches its SizeChanged handler.
                UninitializeFrontPanelCanvas();
            }

            // Base cleanup runs last, after this control's own resources are released.
            base.OnCleanup();
        }

        /// <summary>
        /// Provides the separation of the panel into individual Bridges based on the panel uniqueId.
        /// </summary>
        /// <typeparam name="T">The type of service to be queried for.</typeparam>
        /// <returns></returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Wraps the current Bridge, which OnCleanup sets to null.
            if (typeof(T) == typeof(IHtmlBridge))
            {
                return new QueryResult<T>(Bridge as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Used to set ordering of command higher in the edit menu's list of items. We want the ability to change definition options such as making a control or a public property to appear at the top.
        /// </summary>
        /// <param name="command">The command we want weighted.</param>
        /// <param name="weight">The command's weight.</param>
        /// <returns>True if the command is to be weighted, and false if the command falls under some other editor/ is not targeted for Html source panels.</returns>
        public override bool TryGetCommandWeight(ICommandEx command, out double weight)
        {
            // Checks for null first because some commands have no UniqueId; a weight of .99 puts
            // the type definition group near the top of the menu.
            if (command.UniqueId != null && command.UniqueId.Equals(TypeDefinitionGroupCommand.UniqueId))
            {
                weight = .99;
                return true;
            }
            return base.TryGetCommandWeight(command, out weight);
        }

        /// <summary>
        /// Does nothing when the site's edit control is not an HtmlSourcePanelControl.
        /// </summary>
        private static void OnApplySource(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            (site.EditControl as HtmlSourcePanelControl)?.ViewModel.ApplyChanges();
        }

        /// <summary>
        /// Creates toolbar menu commands for the Html Source Panel.
        /// </summary>
        /// <param name="context">The command present context of the toolbar.</param>
        /// <param name="document">The document that this context applies to.</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // Run, Pause and Abort are routed through the document's first
                    // HtmlVIPanelControl; without one, the toolbar gets none of them.
                    HtmlVIPanelControl panel = HtmlVIDocument.HtmlVIPanelControls.FirstOrDefault();
                    if (panel != null)
                    {
                        context.Add(DebuggingCommands.Run.RouteThroughDesigner(panel), ShellToolBarButtonVisualFactory.NoMask);
                        context.Add(DebuggingCommands.Pause.RouteThroughDesigner(panel));
                        context.Add(DebuggingCommands.Abort.RouteThroughDesigner(panel), ShellToolBarButtonVisualFactory.NoMask);
                    }
                }

                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    context.Add(ApplySourceCommand, ButtonFactory.ForConfigurationPane);
                    // Zoom is removed from the source panel's toolbar.
                    context.Remove(DocumentCommands.Zoom);
                }
            }
        }

        /// <summary>
        /// Sends an event to Javascript to set the HTML panel's elements to read only.
        /// </summary>
        protected override void OnReadOnlyChanged()
        {
            base.OnReadOnlyChanged();
            // The page receives the read-only flag through the SetReadOnly event.
            Bridge.SendEventToJS("SetReadOnly", IsReadOnly);
        }

        /// <inheritdoc/>
        protected override bool CanDoubleClickToDropFreeLabel => false;
    }
}
