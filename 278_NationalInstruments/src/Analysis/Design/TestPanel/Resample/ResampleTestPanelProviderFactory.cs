/*
 * Registers a factory for the four listed resample targets. The factory reports any node as
 * supported, builds a ResampleTestPanel on a newly created test panel host, and returns that
 * panel's data context as the provider.
 */
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Analysis.Design.TestPanel.Resample
{
    /// <summary>
    /// Creates the test panel provider for the resample nodes.
    /// </summary>
    [ExportTestPanelProviderFactory(new[]
    {
        "NI:Analysis:Resampling:Resample (constant to constant) (Wfm DBL).gvi",
        "NI:Analysis:Resampling:Resample (constant to constant, single-channel).gvi",
        "NI:Analysis:Resampling:Resample (constant to constant) (Wfms DBL).gvi",
        "NI:Analysis:Resampling:Resample (constant to constant, multi-channel).gvi"
    })]
    public class ResampleTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <inheritdoc />
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            // Returns supported without inspecting the node.
            return new NodeSupportInformation { IsSupported = true };
        }

        /// <inheritdoc />
        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            // The host is awaited first because the panel's constructor needs it to build its view
            // model.
            var testPanel = new ResampleTestPanel(await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync());
            // PanelProvider is the panel's DataContext cast to ITestPanelProvider, so this is null
            // when that cast fails.
            return testPanel.PanelProvider;
        }
    }
}
