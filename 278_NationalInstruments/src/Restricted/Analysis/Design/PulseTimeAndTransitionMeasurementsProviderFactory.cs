using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.Composition;
using System.Threading.Tasks;
using NationalInstruments.Design;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Provider that displays a test panel for Pulse Measurement and Transition Measurement primitives
    /// </summary>
    [ExportTestPanelProviderFactory(
        "NI:Analysis:Measurement:Pulse Measurements 1 chan.gvi",
        "NI:Analysis:Measurement:Pulse Measurements N chan.gvi",
        "NI:Analysis:Measurement:Transition Measurements 1 chan.gvi",
        "NI:Analysis:Measurement:Transition Measurements N chan.gvi")]
    public class PulseTimeAndTransitionMeasurementsProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>
        /// Checks if the current node corresponds to one of the supported nodes.
        /// </summary>
        /// <param name="node">Source node on which test panel can be launched.</param>
        /// <returns>A NodeSupportInformation object.</returns>
        public NodeSupportInformation GetNodeSupportInformation(NationalInstruments.SourceModel.Node node)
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
            // The shared TestPanelHostProvider creates a separate host for each panel, and the
            // panel's view model is built on that host instead of the caller's composition host.
            var testPanelHostProvider = await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync();
            // Constructing the panel also creates its view model, which serves as the provider
            // handed back to the caller.
            var testPanelProvider = new PulseTimeAndTransitionMeasurementsTestPanel(testPanelHostProvider);
            // PanelProvider is the panel's DataContext cast with "as", so this returns null if the
            // DataContext is not an ITestPanelProvider.
            return testPanelProvider.PanelProvider;
        }
    }
}
