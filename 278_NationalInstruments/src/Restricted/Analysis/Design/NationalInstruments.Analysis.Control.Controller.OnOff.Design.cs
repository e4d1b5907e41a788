/*
 * Supplies the test panel for the on-off controller nodes. The single-channel (DBL) kind is
 * reported as supported, and the 1D DBL kind is rejected with a localized message and caption.
 * When a panel is requested, the shared TestPanelHostProvider creates a host asynchronously, and
 * an OnOffControllerTestPanel built on that host yields the returned provider.
 */
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Analysis.Design
{
    [ExportTestPanelProviderFactory("NI:Analysis:Control:Controller:On-Off Controller (DBL).gvi", "NI:Analysis:Control:Controller:On-Off Controller (1D DBL).gvi")]
    public class OnOffControllerTestPanelProviderFactory : ITestPanelProviderFactory
    {
        /// <summary>
        /// The result starts as supported, and only the 1D DBL kind turns it off, so every other
        /// kind, unknown ones included, counts as supported.
        /// </summary>
        public NodeSupportInformation GetNodeSupportInformation(Node node)
        {
            NodeSupportInformation nodeSupportInformation = new NodeSupportInformation() { IsSupported = true };

            switch (node.SpecificKind)
            {
                case "NI:Analysis:Control:Controller:On-Off Controller (1D DBL).gvi":
                    nodeSupportInformation.IsSupported = false;
                    nodeSupportInformation.NotSupportedMessage = TPStrings.TP_MultipleChannelNoTestPanelMsg;
                    nodeSupportInformation.NotSupportedMessageCaption = TPStrings.TP_NoTestPanel;
                    break;
            }
            return nodeSupportInformation;
        }

        /// <summary>
        /// Makes the same decision as GetNodeSupportInformation but reports it through out
        /// parameters, which are both null when the node is supported.
        /// </summary>
        public bool SupportsNode(Node node, out string notSupportedMessage, out string notSupportedMessageCaption)
        {
            switch (node.SpecificKind)
            {
                case "NI:Analysis:Control:Controller:On-Off Controller (1D DBL).gvi":
                    notSupportedMessage = TPStrings.TP_MultipleChannelNoTestPanelMsg;
                    notSupportedMessageCaption = TPStrings.TP_NoTestPanel;
                    return false;
            }

            notSupportedMessage = null;
            notSupportedMessageCaption = null;

            return true;
        }

        /// <summary>
        /// The host is awaited before the panel is built because the panel takes it in its
        /// constructor.
        /// </summary>
        public async Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            var testPanelHost = await
                host.GetSharedExportedValue<TestPanelHostProvider>().CreateTestPanelHostAsync();

            OnOffControllerTestPanel otpanel = new OnOffControllerTestPanel(host, testPanelHost);
            return otpanel.PanelProvider;
        }
    }
}
