using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>Reloads an HTML Edit Panel View.</summary>
    public interface IReloadHtmlEditPanel
    {
        /// <summary>
        /// Loads the html editor page with the given panel view model.
        /// </summary>
        /// <param name="viEnvoy">The Envoy which represents the page.</param>
        /// <param name="viewModel">The view model which represents the page.</param>
        void LoadPage(Envoy viEnvoy, PanelViewModel viewModel);

        /// <summary>
        /// Called to wait for Html editor page load to finish.
        /// </summary>
        Task WaitForPageLoadAsync();
    }
}
