using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides a way to control or view if the HTML page should reload for the panel
    /// upon entering edit mode.
    /// </summary>
    public interface IReloadHtmlEditPanel
    {
        /// <summary>
        /// Load page after entering edit mode.
        /// </summary>
        /// <param name="viEnvoy">the vi Envoy.</param>
        /// <param name="viewModel">the view model.</param>
        void LoadPage(Envoy viEnvoy, FrontPanelViewModel viewModel);
    }
}
