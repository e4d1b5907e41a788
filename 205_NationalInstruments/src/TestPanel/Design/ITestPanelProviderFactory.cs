using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Creates test panel providers and reports whether a node supports the test panel.
    /// </summary>
    public interface ITestPanelProviderFactory
    {
        /// <summary>
        /// Gets the support information for the specified node.
        /// </summary>
        NodeSupportInformation GetNodeSupportInformation(Node node);

        /// <summary>
        /// Creates the test panel provider.
        /// </summary>
        Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host);
    }

    /// <summary>
    /// Contains information about whether the test panel is allowed to run for a node.
    /// </summary>
    public struct NodeSupportInformation
    {
        /// <summary>
        /// This determines whether or not we should try to launch the test panel.
        /// </summary>
        public bool IsSupported;

        /// <summary>
        /// This is a message that will be displayed to the user if the test panel experience is not supported.
        /// </summary>
        public string NotSupportedMessage;

        /// <summary>
        /// This is the caption that will be attached to the <see cref="NotSupportedMessage"/>.
        /// </summary>
        public string NotSupportedMessageCaption;
    }
}
