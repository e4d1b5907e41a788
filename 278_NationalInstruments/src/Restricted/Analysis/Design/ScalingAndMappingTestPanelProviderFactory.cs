/*
 * Creates the scaling and mapping test panel for the twelve Linear Scale, Normalize Range and Map
 * Ranges identifiers named in the export attribute. It reports every node as supported, asks the
 * shared TestPanelHostProvider for a new host, builds the panel on that host, and returns the
 * panel's PanelProvider as the factory result.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Analysis.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.Design;
using NationalInstruments.VI;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    [ExportTestPanelProviderFactory(
        "NI:Analysis:Conditioning:Linear Scale (Wfm).gvi",
        "NI:Analysis:Conditioning:Linear Scale (Wfms).gvi",
        "NI:Analysis:Conditioning:Linear Scale (1D DBL).gvi",
        "NI:Analysis:Conditioning:Linear Scale (2D DBL).gvi",
        "NI:Analysis:Conditioning:Normalize Range (Wfm).gvi",
        "NI:Analysis:Conditioning:Normalize Range (Wfms).gvi",
        "NI:Analysis:Conditioning:Normalize Range (1D DBL).gvi",
        "NI:Analysis:Conditioning:Normalize Range (2D DBL).gvi",
        "NI:Analysis:Conditioning:Map Ranges (Wfm).gvi",
        "NI:Analysis:Conditioning:Map Ranges (Wfms).gvi",
        "NI:Analysis:Conditioning:Map Ranges (1D DBL).gvi",
        "NI:Analysis:Conditioning:Map Ranges (2D DBL).gvi")]
    public class ScalingAndMappingTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>
        /// No node properties are checked; IsSupported is true for any node passed in.
        /// </summary>
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            return new NodeSupportInformation
            {
                IsSupported = true
            };
        }

        public async System.Threading.Tasks.Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            // The host is created asynchronously first, because the panel constructor needs it to
            // build its view model.
            var scalingAndMappingTestPanel = new ScalingAndMappingTestPanel(await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync());
            // This is the panel's DataContext cast to ITestPanelProvider, so it is null if the
            // view model does not implement that interface.
            return scalingAndMappingTestPanel.PanelProvider;
        }
    }
}
