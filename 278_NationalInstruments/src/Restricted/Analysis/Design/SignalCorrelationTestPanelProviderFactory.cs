using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>   Provider responsible for connecting the node to the End-user interface(EUI) </summary>
    [ExportTestPanelProviderFactory(
        "NI:Analysis:Operations:1D Auto Correlation (Wfm).gvi", 
        "NI:Analysis:Operations:1D Auto Correlation (Wfms).gvi", 
        "NI:Analysis:Operations:1D Auto Correlation (DBL).gvi", 
        "NI:Analysis:Operations:1D Auto Correlation (2D DBL).gvi",
        "NI:Analysis:Operations:1D Cross Correlation (Wfm).gvi",
        "NI:Analysis:Operations:1D Cross Correlation (Wfms).gvi")]
    public class SignalCorrelationTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>   Determines whether to enable test panel - Always returns true.</summary>
        /// <param name="node">    The node. </param>
        /// <returns>   A <see cref="NodeSupportInformation"/> containing our node information. </returns>
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            // Every listed node is reported as supported, with no check on the node itself.
            return new NodeSupportInformation { IsSupported = true };
        }

        /// <summary>
        /// creates the test panel provider
        /// </summary>
        /// <param name="host">composition host</param>
        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            // The shared TestPanelHostProvider gives each panel its own host; that host, not the
            // caller's, is passed to the panel and its view model.
            var testPanelHostProvider = host.GetSharedExportedValue<TestPanelHostProvider>();
            var emailSmtpTestPanelHost = await testPanelHostProvider.CreateTestPanelHostAsync();

            var signalCorrelationTestPanel = new SignalCorrelationTestPanel(emailSmtpTestPanelHost);

            // The caller receives the view model, which acts as the provider, rather than the
            // panel control.
            return signalCorrelationTestPanel.PanelProvider;
        }
    }
}
