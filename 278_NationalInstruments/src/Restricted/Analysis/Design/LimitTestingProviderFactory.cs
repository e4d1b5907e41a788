/*
 * Registers a test panel factory for two constant limit testing function identifiers. It reports
 * support for any node it is given. CreateTestPanelProviderAsync gets the shared
 * TestPanelHostProvider from the composition host and awaits a new panel host from it. It then
 * wraps that host in a LimitTestingTestPanel and returns that panel's provider.
 */
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Provides a factory to create a test panel provider for the limit testing test panel.
    /// </summary>
    [ExportTestPanelProviderFactory("NI:Analysis:Measurement:Constant Limit Testing (Time).gvi", "NI:Analysis:Measurement:Constant Limit Testing NChan (Time).gvi")]
    public class LimitTestingProviderFactory : ITestPanelProviderFactory
    {
        /// <inheritdoc />
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            // Support does not depend on the node passed in, so every node of the exported
            // identifiers is accepted.
            return new NodeSupportInformation
            {
                IsSupported = true,
            };
        }

        /// <inheritdoc />
        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            var panel = new LimitTestingTestPanel(
                await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync());
            return panel.PanelProvider;
        }
    }
}
