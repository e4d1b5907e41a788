using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Implements <see cref="IReloadHtmlEditPanel"/> that triggers panel reload for a given <see cref="HtmlEditPanel"/>
    /// </summary>
    public class ReloadHtmlEditPanel : IReloadHtmlEditPanel
    {
        private IHtmlPanelEditControl _panelControl;
        private HtmlEditPanel _htmlEditPanel;
        /// <summary>
        /// True from the start of a reload until its children are re-added. While it is set,
        /// LoadPage does nothing, so overlapping calls are dropped rather than queued.
        /// </summary>
        private bool _loadInProgress;
        public ReloadHtmlEditPanel(HtmlEditPanel htmlEditPanel, IHtmlPanelEditControl panelControl)
        {
            _loadInProgress = false;
            _panelControl = panelControl;
            _htmlEditPanel = htmlEditPanel;
        }

        /// <summary>
        /// Makes the panel load and named doc to be updated.
        /// </summary>
        public void LoadPage(Envoy viEnvoy, PanelViewModel viewModel)
        {
            if (!_loadInProgress && _htmlEditPanel?.DesignBridge != null && _htmlEditPanel?.EditorUpdateService != null)
            {

                IHtmlViewModel htmlViewModel = viewModel as IHtmlViewModel;
                _loadInProgress = true;
                // The browser stays hidden through the VI reload. The show-on-complete request is
                // made before DesignBridge.LoadPage starts the page load.
                _htmlEditPanel.HideDesignBrowserForLoad();
                _htmlEditPanel.EditorUpdateService.ReloadVI(viEnvoy.MakeAbsoluteQualifiedName().ToUserVisibleString());
                _htmlEditPanel.ShowDesignBrowserWhenLoadComplete();
                _htmlEditPanel.DesignBridge.LoadPage(_panelControl.PanelUri);

                if (htmlViewModel != null)
                {
                    ((IHtmlComponentViewModel)htmlViewModel).ConnectionHelper.OnPanelReloaded();
                }

                // Make sure load has completed so we have the iframe data available when we want to re-add children
                _htmlEditPanel.EditorUpdateService.WaitForStartedAsync().ContinueWith((t) =>
                {
                    // ContinueWith runs this whatever the wait's outcome, on the caller's
                    // synchronization context.
                    OnLoadCompleteReaddChildren(viewModel);
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <inheritdoc />
        public Task WaitForPageLoadAsync()
        {
            return _htmlEditPanel?.EditorUpdateService?.WaitForStartedAsync() ?? Task.CompletedTask;
        }

        /// <summary>
        /// Re-adds all children of the panel so the Bounds changes get published.
        /// </summary>
        private void OnLoadCompleteReaddChildren(PanelViewModel viewModel)
        {
            foreach (var child in viewModel.ChildViewModels)
            {
                child.PostAddedToVisualTree();
            }
            // Cleared only after every child is re-added, which lets LoadPage run again.
            _loadInProgress = false;
        }
    }
}
