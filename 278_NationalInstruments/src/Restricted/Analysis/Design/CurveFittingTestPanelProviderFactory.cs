/*
 * Registers a curve-fitting test panel for the linear fit and general polynomial fit nodes, in
 * both single-channel and multichannel form, and builds that panel when asked. The factory never
 * inspects the node it is given.
 */
using System;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;
using NationalInstruments.Controls.Shell;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Analysis.Design
{
	[ExportTestPanelProviderFactory(new [] {
                    "NI:Analysis:Fitting:Linear Fit Waveform.gvi", "NI:Analysis:Fitting:Linear Fit Waveform NChan.gvi", 
                    "NI:Analysis:Fitting:General Polynomial Fit Waveform.gvi", "NI:Analysis:Fitting:General Polynomial Fit Waveform NChan.gvi"})]
    public class CurveFittingTestPanelProviderFactory : ITestPanelProviderFactory
	{
		/// <summary>
		/// Gets the support information for the node
		/// </summary>
		/// <param name="node">node</param>
		/// <returns>node support information</returns>
		public NodeSupportInformation GetNodeSupportInformation(Node node)
		{
			// Every node handed to this factory is reported as supported.
			NodeSupportInformation nodeInfo = new NodeSupportInformation();
			nodeInfo.IsSupported = true;
			return nodeInfo;
		}

		public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
		{
            // The panel receives a host created through the shared TestPanelHostProvider export,
            // not the host passed in.
            var panelHost = await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync();
			var visual = new CurveFittingTestPanel(panelHost);
            // Returns the panel's view model cast to ITestPanelProvider, or null if that cast
            // fails.
            return visual.PanelProvider;
		}
	}
}
