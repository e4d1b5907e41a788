/*
 * Exposes the wave generator test panel for the listed sine, square, triangle and sawtooth
 * generation nodes. It reports every node as supported, then builds a WaveGeneratorTestPanel
 * inside a host created by the shared TestPanelHostProvider.
 */
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    [ExportTestPanelProviderFactory(
        "NI:Analysis:Generation:Sine Wave.gvi",
        "NI:Analysis:Generation:Sine Waveform.gvi",
        "NI:Analysis:Generation:Square Wave.gvi",
        "NI:Analysis:Generation:Square Waveform.gvi",
        "NI:Analysis:Generation:Triangle Wave.gvi",
        "NI:Analysis:Generation:Triangle Waveform.gvi",
        "NI:Analysis:Generation:Sawtooth Wave.gvi",
        "NI:Analysis:Generation:Sawtooth Waveform.gvi")]
    public class WaveGeneratorTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>
        /// The node is never inspected, so any node handed to this factory is reported as
        /// supported.
        /// </summary>
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            return new NodeSupportInformation
            {
                IsSupported = true,
            };
        }

        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            var waveGeneratorTestPanel = new WaveGeneratorTestPanel(await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync());
            // This is the panel's DataContext cast with "as", so it is null if the view model does
            // not implement ITestPanelProvider.
            return waveGeneratorTestPanel.PanelProvider;
        }
    }
}
