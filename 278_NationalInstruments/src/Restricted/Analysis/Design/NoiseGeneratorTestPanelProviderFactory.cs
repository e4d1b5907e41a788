/*
 * Registers a test panel provider factory for the four uniform and Gaussian white noise generator
 * VIs named in the export attribute. The support check accepts any node. Creating a provider first
 * awaits a test panel host from the shared TestPanelHostProvider, then builds a
 * NoiseGeneratorTestPanel on that host, and that panel's view model serves as the provider.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Analysis.Math;
using NationalInstruments.Analysis.SignalGeneration;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Factory to enable the noise generator panel when refreshed.
    /// </summary>
    [ExportTestPanelProviderFactory(@"NI:Analysis:Generation:Uniform White Noise.gvi",
                                    @"NI:Analysis:Generation:Uniform White Noise Waveform.gvi",
                                    @"NI:Analysis:Generation:Gaussian White Noise.gvi",
                                    @"NI:Analysis:Generation:Gaussian White Noise Waveform.gvi")]
    public class NoiseGeneratorTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <inheritdoc />
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            // Every node is reported as supported, and the node argument is not inspected.
            return new NodeSupportInformation
            {
                IsSupported = true
            };
        }

        /// <inheritdoc />
        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            // The host must be created and awaited before the panel is built, because the panel's
            // constructor takes it as its composition host.
            var hostProvider = await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync();
            var panel = new NoiseGeneratorTestPanel(hostProvider);
            // PanelProvider is the panel's DataContext cast with as, so this returns the view
            // model the panel installed, or null if that view model does not implement
            // ITestPanelProvider.
            return panel.PanelProvider;
        }
    }
}
