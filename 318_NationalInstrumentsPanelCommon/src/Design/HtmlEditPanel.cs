using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The browser host of an HTML panel's editor: shows the panel's page in a design browser over the edit panel
    /// of its <see cref="IHtmlPanelEditControl"/>, and holds the bridge and the services the editor talks to the
    /// page through.
    /// </summary>
    public class HtmlEditPanel : IHtmlBrowser
    {
        private readonly IHtmlPanelEditControl _panelControl;
        private WellaVan _designBrowser;
        private HtmlPanelEventDispatcher _eventDispatcher;
        private ReloadHtmlEditPanel _panelReloader;
        private Brush _marginBackground;
        private Brush _canvasBackground;

        /// <summary>
        /// Constructs a new instance of the <see cref="HtmlEditPanel"/> class.
        /// </summary>
        /// <param name="panelControl">The edit control of the HTML panel.</param>
        public HtmlEditPanel(IHtmlPanelEditControl panelControl)
        {
            _panelControl = panelControl;
        }

        /// <summary>
        /// Gets the bridge to the editor's page; null until the canvas is initialized.
        /// </summary>
        public HtmlBridge DesignBridge { get; private set; }

        /// <inheritdoc />
        public WellaVan DesignBrowser => _designBrowser;

        /// <summary>
        /// Gets the runtime browser: the edit panel has none.
        /// </summary>
        public WellaVan RuntimeBrowser => null;

        /// <summary>
        /// Gets the update service of the editor's page; null until the canvas is initialized.
        /// </summary>
        public HtmlEditorUpdateService EditorUpdateService { get; private set; }

        /// <summary>
        /// Creates the design browser over the edit panel, with its bridge and services, and loads the panel's page.
        /// </summary>
        public void InitializeHtmlFrontPanelCanvas()
        {
            _designBrowser = new WellaVan { InitialUrlForCreation = _panelControl.PanelUri, Focusable = true };
            WellaVan.SetExcludeDefaultJavaScriptUtilities(_designBrowser, true);
            // The editing keys go to the editor around the browser until a text-editing control takes focus.
            foreach (var key in PanelDocumentEditControl.FilteredKeys)
            {
                _designBrowser.AddKeyToFilter(key);
            }

            DesignBridge = new HtmlBridge(_designBrowser);
            DesignBridge.ScriptMessage += (sender, e) => _panelControl.ProcessJavaScriptError(e);
            string viName = _panelControl.Document.Envoy.MakeAbsoluteQualifiedName().ToUserVisibleString();
            EditorUpdateService = new HtmlEditorUpdateService(DesignBridge, viName, _designBrowser);

            // The page must not add elements one at a time while the editor's view models are being created.
            using (EditorUpdateService.InitializePage())
            {
                _eventDispatcher = new HtmlPanelEventDispatcher(EditorUpdateService);
                _panelReloader = new ReloadHtmlEditPanel(this, _panelControl);
                // The view models query their editor as a DocumentEditControl, which gives the services attached to it.
                if (_panelControl is DocumentEditControl editControl)
                {
                    editControl.AttachService(this);
                    editControl.AttachService(EditorUpdateService);
                    editControl.AttachService(_eventDispatcher);
                    editControl.AttachService(_panelReloader);
                }

                var grid = _panelControl.EditPanelGrid;
                _marginBackground = grid.MarginBackground;
                _canvasBackground = _panelControl.EditPanelCanvas.Background;
                _designBrowser.SetHitTestStop(true);
                Panel.SetZIndex(_designBrowser, -1);
                Grid.SetColumnSpan(_designBrowser, 3);
                Grid.SetRowSpan(_designBrowser, 3);
                grid.Children.Add(_designBrowser);
                _designBrowser.ActivateBrowser();

                HideDesignBrowserForLoad();
                ShowDesignBrowserWhenLoadComplete();
            }
        }

        /// <summary>
        /// Hides the design browser while its page loads, showing the edit panel's own backgrounds instead.
        /// </summary>
        public void HideDesignBrowserForLoad()
        {
            if (_designBrowser == null)
            {
                return;
            }
            _designBrowser.Visibility = Visibility.Hidden;
            _panelControl.EditPanelGrid.MarginBackground = _marginBackground;
            _panelControl.EditPanelCanvas.Background = _canvasBackground;
        }

        /// <summary>
        /// Shows the design browser, over transparent edit panel backgrounds, once the page has started and placed
        /// the panel.
        /// </summary>
        public void ShowDesignBrowserWhenLoadComplete()
        {
            if (EditorUpdateService == null)
            {
                return;
            }
            var updateService = EditorUpdateService;
            var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            updateService.WaitForStartedAsync().ContinueWith(t => updateService.SetPanelPosition(PanelPosition), scheduler);
            updateService.WaitForPanelPositionSetAsync().ContinueWith(t =>
            {
                if (_designBrowser == null)
                {
                    return;
                }
                _designBrowser.Visibility = Visibility.Visible;
                _panelControl.EditPanelGrid.MarginBackground = Brushes.Transparent;
                _panelControl.EditPanelCanvas.Background = Brushes.Transparent;
            }, scheduler);
        }

        /// <summary>
        /// Gets the services of the HTML panel's editor of type <typeparamref name="T"/>.
        /// </summary>
        public QueryResult<T> QueryService<T>() where T : class
        {
            if (typeof(T) == typeof(IReloadHtmlEditPanel))
            {
                return new QueryResult<T>(_panelReloader as T);
            }
            if (typeof(T) == typeof(IHtmlBrowser))
            {
                return new QueryResult<T>(this as T);
            }
            if (typeof(T) == typeof(IHtmlPanelEventDispatcher))
            {
                return new QueryResult<T>(_eventDispatcher as T);
            }
            if (typeof(T) == typeof(IHtmlEditorUpdateService) || typeof(T) == typeof(IHtmlUpdateService))
            {
                return new QueryResult<T>(EditorUpdateService as T);
            }
            return new QueryResult<T>();
        }

        /// <summary>
        /// The panel's offset in the page: the size of the edit panel grid's margin (its first column and row).
        /// </summary>
        private SMPoint PanelPosition
        {
            get
            {
                var grid = _panelControl.EditPanelGrid;
                return new SMPoint(grid.ColumnDefinitions[0].ActualWidth, grid.RowDefinitions[0].ActualHeight);
            }
        }
    }
}
