using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using System;
using NationalInstruments.VI.Design;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Creates the histogram test panel.
    /// </summary>
    [ExportTestPanelProviderFactory(
        "NI:Analysis:Statistics:Histogram (single-shot)(Wfm).gvi",
        "NI:Analysis:Statistics:Histogram (single-shot)(Wfms).gvi",
        "NI:Analysis:Statistics:Histogram (single-shot)(DBL Array).gvi",
        "NI:Analysis:Statistics:Histogram (single-shot)(2D DBL).gvi",
        "NI:Analysis:Statistics:Histogram (continuous)(Wfm).gvi",
        "NI:Analysis:Statistics:Histogram (continuous)(Wfms).gvi",
        "NI:Analysis:Statistics:Histogram (continuous)(DBL Array).gvi",
        "NI:Analysis:Statistics:Histogram (continuous)(2D DBL).gvi")]
    public class HistogramTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>
        /// Gets the test panel support information for this node.
        /// </summary>
        /// <param name="node">The node that requires support information.</param>
        /// <returns>Test panel information to support this node.</returns>
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            // Every node listed in the export attribute is reported as supported with no further
            // checks, so adding a path there is enough to enable the panel.
            return new NodeSupportInformation { IsSupported = true };
        }

        /// <summary>
        /// Creates the test panel provider asynchronously.
        /// </summary>
        /// <param name="host">Composition host.</param>
        /// <returns>Task to await creation of the test panel provider.</returns>
        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            // The host provider is a shared export, so all panels created here come from the same
            // instance.
            var provider = await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync();
            // The view is built first; its view model becomes the provider returned below.
            var testPanel = new HistogramTestPanel(provider);
            return testPanel.PanelProvider;
        }
    }
}
