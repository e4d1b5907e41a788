/*
 * Registers this factory for the listed P, PI, PD and PID continuous controller kinds and decides,
 * per node, whether a test panel can be shown for it. GetNodeSupportInformation starts from
 * "supported" and turns that off for the array variants, attaching a message and caption for the
 * user. CreateTestPanelProviderAsync first obtains a fresh composition host from the shared
 * TestPanelHostProvider, then builds a PIDTestPanel on that host and hands back the panel's
 * provider. Creation does not consult the support check, so callers are expected to check support
 * before asking for a panel.
 */
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.Restricted.Analysis.Design
{
  /// <summary>
  /// A class that represents a factory for creating a test panel provider.
  /// </summary>
    [ExportTestPanelProviderFactory("NI:Analysis:Control:Controller:P Continuous Academic (DBL).gvi",
        "NI:Analysis:Control:Controller:P Continuous Academic (DBL Array).gvi",
        "NI:Analysis:Control:Controller:P Continuous Academic (DBL Array Single Gain).gvi",
        "NI:Analysis:Control:Controller:PI Continuous Academic (DBL).gvi",
        "NI:Analysis:Control:Controller:PI Continuous Academic (DBL Array).gvi",
        "NI:Analysis:Control:Controller:PI Continuous Academic (DBL Array Single Gain).gvi",
        "NI:Analysis:Control:Controller:PI Continuous Parallel (DBL).gvi",
        "NI:Analysis:Control:Controller:PI Continuous Parallel (DBL Array).gvi",
        "NI:Analysis:Control:Controller:PI Continuous Parallel (DBL Array Single Gain).gvi",
        "NI:Analysis:Control:Controller:PD Continuous Academic (DBL).gvi",
        "NI:Analysis:Control:Controller:PD Continuous Academic (DBL Array).gvi",
        "NI:Analysis:Control:Controller:PD Continuous Academic (DBL Array Single Gain).gvi",
        "NI:Analysis:Control:Controller:PD Continuous Parallel (DBL).gvi",
        "NI:Analysis:Control:Controller:PD Continuous Parallel (DBL Array).gvi",
        "NI:Analysis:Control:Controller:PD Continuous Parallel (DBL Array Single Gain).gvi",
        "NI:Analysis:Control:Controller:PID Continuous Academic (DBL).gvi",
        "NI:Analysis:Control:Controller:PID Continuous Academic (DBL Array).gvi",
        "NI:Analysis:Control:Controller:PID Continuous Academic (DBL Array Single Gain).gvi",
        "NI:Analysis:Control:Controller:PID Continuous Parallel (DBL).gvi",
        "NI:Analysis:Control:Controller:PID Continuous Parallel (DBL Array).gvi",
        "NI:Analysis:Control:Controller:PID Continuous Parallel (DBL Array Single Gain).gvi",
        "NI:Analysis:Control:Controller:PID Continuous Series (DBL).gvi",
        "NI:Analysis:Control:Controller:PID Continuous Series (DBL Array).gvi",
        "NI:Analysis:Control:Controller:PID Continuous Series (DBL Array Single Gain).gvi")]
    public class PIDTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>
        /// Standard implementation of GetNodeSupportInformation. Returns a 
        /// NodeSupportInformation structures that specifies whether the test panel is supported by the specifed structure.
        /// </summary>
        /// <param name="node">The node being checked.</param>
        /// <returns>Returns a struct that provides support information.</returns>
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            // Defaults to supported, so any kind not matched below, which covers every plain (DBL)
            // variant, is reported as supported with no message set.
            NodeSupportInformation returnInformation = new NodeSupportInformation { IsSupported = true };
            // Exact, case-sensitive string comparisons against the sixteen "(DBL Array)" and "(DBL
            // Array Single Gain)" kinds, two for each of the eight controller forms. Only the
            // eight scalar "(DBL)" kinds of the twenty-four exported ones pass through as
            // supported. Adding a new array kind to the export attribute without listing it here
            // would make it report as supported.
            if(node.SpecificKind == "NI:Analysis:Control:Controller:P Continuous Academic (DBL Array).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:P Continuous Academic (DBL Array Single Gain).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PI Continuous Academic (DBL Array).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PI Continuous Academic (DBL Array Single Gain).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PI Continuous Parallel (DBL Array).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PI Continuous Parallel (DBL Array Single Gain).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PD Continuous Academic (DBL Array).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PD Continuous Academic (DBL Array Single Gain).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PD Continuous Parallel (DBL Array).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PD Continuous Parallel (DBL Array Single Gain).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PID Continuous Academic (DBL Array).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PID Continuous Academic (DBL Array Single Gain).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PID Continuous Parallel (DBL Array).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PID Continuous Parallel (DBL Array Single Gain).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PID Continuous Series (DBL Array).gvi" ||
                node.SpecificKind == "NI:Analysis:Control:Controller:PID Continuous Series (DBL Array Single Gain).gvi")
            {
                // Array variants are rejected because the panel only handles a single channel, as
                // the message resource name indicates.
                returnInformation.IsSupported = false;
                // Message and caption are filled only when unsupported; on the supported path both
                // are left at their defaults.
                returnInformation.NotSupportedMessage = TPStrings.TP_MultipleChannelNoTestPanelMsg;
                returnInformation.NotSupportedMessageCaption = TPStrings.TP_NoTestPanel;
            }
            // Returns the struct by value, so callers get their own copy of the flags and text.
            return returnInformation;
        }

        /// <summary>
        /// Uses a test panel host to create a test panel.
        /// </summary>
        /// <param name="host">The MEF container</param>
        /// <returns>A test panel provider.</returns>
        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            // The incoming host is used only to reach the shared TestPanelHostProvider; the panel
            // runs on the newly created host, not on the caller's.
            ICompositionHost hostProvider = await host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync();
            // The constructor loads the XAML and sets a new PIDTestPanelViewModel, built from the
            // panel and this host, as its DataContext.
            PIDTestPanel tp = new PIDTestPanel(hostProvider);
            // PanelProvider is an "as" cast of the DataContext, so this yields null unless the
            // view model implements ITestPanelProvider.
            return tp.PanelProvider;
        }
    }
}
