/*
 * Creates statistics test panels for the four statistics VI names listed in its export attribute.
 * GetNodeSupportInformation reports support for any node it receives, without inspecting it.
 * CreateTestPanelProviderAsync gets a new host from the shared TestPanelHostProvider, builds a
 * StatisticsTestPanel with it, and returns that panel's view model as the provider.
 */
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Creates the test panel provider for the statistics method calls.
    /// </summary>
    [ExportTestPanelProviderFactory(new[]
    {
        "NI:Analysis:Statistics:Statistics (Wfm).gvi",
        "NI:Analysis:Statistics:Statistics (Wfms).gvi",
        "NI:Analysis:Statistics:Statistics (1D DBL).gvi",
        "NI:Analysis:Statistics:Statistics (2D DBL).gvi"
    })]
    public class StatisticsTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <inheritdoc />
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            return new NodeSupportInformation { IsSupported = true };
        }

        /// <inheritdoc />
        public async Task<NationalInstruments.Design.ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            // ConfigureAwait(true) resumes on the captured context, where the panel's WPF elements
            // are then created.
            var statisticsPanel = new StatisticsTestPanel(await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync().ConfigureAwait(true));
            // Read through an "as" cast of the panel's DataContext, so it is null if the view
            // model does not implement ITestPanelProvider.
            return statisticsPanel.PanelProvider;
        }
    }
}
