/*
 * Registers one factory for four FFT Spectrum node paths. It reports every node as supported. It
 * creates a panel asynchronously by awaiting a new test panel host from the shared
 * TestPanelHostProvider export, then builds an FFTSpectrumTestPanel on that host and returns the
 * panel's provider.
 */
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Analysis.Design
{
    [ExportTestPanelProviderFactory(
        "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) for 1 Chan.gvi",
        "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) for N Chan.gvi",
        "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (1D DBL).gvi",
        "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (2D DBL).gvi")]
    public class FftSpectrumTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>
        /// Returns IsSupported true for any node, including its details, so no node is rejected
        /// here.
        /// </summary>
        public NodeSupportInformation GetNodeSupportInformation(NationalInstruments.SourceModel.Node node)
        {
            return new NodeSupportInformation { IsSupported = true };
        }

        public async Task<global::NationalInstruments.Design.ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            var testPanelHostProvider = host.GetSharedExportedValue<TestPanelHostProvider>();
            var testPanelHost = await testPanelHostProvider.CreateTestPanelHostAsync();

            // The panel gets the newly created test panel host, not the composition host passed to
            // this method.
            FFTSpectrumTestPanel testPanel = new FFTSpectrumTestPanel(testPanelHost);
            return testPanel.PanelProvider;
        }
    }
}
