using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.Composition;
using System.Threading.Tasks;
using NationalInstruments.Design;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Exported TestFactory Provider Class
    /// </summary>
    [ExportTestPanelProviderFactory(
    "NI:Analysis:Generation:Ramp Pattern by Samples.gvi",
    "NI:Analysis:Generation:Ramp Pattern by Samples Waveform.gvi",
    "NI:Analysis:Generation:Ramp Pattern by Increment.gvi",
    "NI:Analysis:Generation:Ramp Pattern by Increment Waveform.gvi")]
    public class PatternGeneratorTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>
        /// Checks if the current node corresponds to one of the supported nodes.
        /// </summary>
        /// <param name="node">Source node on which test panel can be launched.</param>
        /// <returns>A NodeSupportInformation object.</returns>
        public NodeSupportInformation GetNodeSupportInformation(global::NationalInstruments.SourceModel.Node node)
        {
            // provider support is the same as identifier support.
            return new NodeSupportInformation { IsSupported = true };
        }

        /// <summary>
        /// Creates an instance of the test panel provider for the supported source nodes.
        /// </summary>
        /// <param name="host">Host instance.</param>
        /// <returns>Test panel provider.</returns>
        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            // As with the measurement panels, each panel gets a new host from the shared
            // TestPanelHostProvider.
            var testPanelHostProvider = await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync();
            // The panel's constructor creates the view model, which is also the provider returned
            // below.
            var testPanelProvider = new PatternGeneratorTestPanel(testPanelHostProvider);
            // This returns null if the panel's DataContext does not implement ITestPanelProvider.
            return testPanelProvider.PanelProvider;
        }
    }
}
