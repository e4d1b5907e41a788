/*
 * Creates the test panel for the peak amplitude and AC/DC/RMS measurement node targets listed in
 * the export attribute. Every node is reported as supported. CreateTestPanelProviderAsync gets the
 * shared TestPanelHostProvider, awaits a new panel host and builds the panel view on that host. It
 * then returns the view's PanelProvider, which is the view's DataContext cast with "as" to
 * ITestPanelProvider.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Factory class to support the Amplitude Measurements Test Panel.
    /// </summary>
    [ExportTestPanelProviderFactory("NI:Analysis:Measurement:Peak Amplitude (Wfm).gvi", "NI:Analysis:Measurement:Peak Amplitude (Wfms).gvi",
        "NI:Analysis:Measurement:Peak Amplitude (1D DBL).gvi", "NI:Analysis:Measurement:AC DC and RMS (single-shot)(Wfm).gvi", "NI:Analysis:Measurement:AC DC and RMS (single-shot)(Wfms).gvi",
        "NI:Analysis:Measurement:AC DC and RMS (single-shot)(1D DBL).gvi", "NI:Analysis:Measurement:AC DC and RMS (basic continuous)(Wfm).gvi", "NI:Analysis:Measurement:AC DC and RMS (basic continuous)(Wfms).gvi")]
    public class AmplitudeMeasurementsTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <inheritdoc />
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            // The node is never inspected, so every node passed in is reported as supported.
            return new NodeSupportInformation(){IsSupported = true};
        }

        /// <inheritdoc />
        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            var testPanelHostProvider = host.GetSharedExportedValue<TestPanelHostProvider>();
            // The host must finish being created before the panel is built, because the panel's
            // constructor uses it to create its view model.
            var analysisTestPanelHost = await testPanelHostProvider.CreateTestPanelHostAsync();
            var amplitudeMeasurementsTestPanel = new AmplitudeMeasurementsTestPanel(analysisTestPanelHost);
            // Because of the "as" cast, this value is null if the view model does not implement
            // ITestPanelProvider.
            return amplitudeMeasurementsTestPanel.PanelProvider;
        }
    }
}
