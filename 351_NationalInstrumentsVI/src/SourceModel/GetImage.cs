/*
 * Models the Get Image node in a VI's source model, built from a "GetImage" XML element in the VI
 * namespace through the Create factory. Both the terminal layout and the compiled node come from
 * GetImageNode, keyed by ControlReferenceProxyType. The background color terminal gets
 * GetImageNode's default color, and every other terminal uses the base default.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides a model for the Get Image node
    /// </summary>
    public class GetImage : ControlDotNetInvokeNode
    {
        /// <summary>
        /// Compared with TerminalIdentifier by exact, case-sensitive string equality, so
        /// "Background Color" would not match.
        /// </summary>
        private const string BackgroundColorTerminalIdentifier = "background color";

        /// <summary>
        /// Feeds XmlElementName, and the factory attribute below repeats the same literal, so both
        /// name one element.
        /// </summary>
        private const string ElementName = "GetImage";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Standard VIModel element creation.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation info.</param>
        /// <returns>A fully initialized element.</returns>
        [XmlParserFactoryMethod("GetImage", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static GetImage Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new GetImage();
            // Init runs after construction because the constructor is protected and empty, so
            // callers outside subclasses get an initialized node only through Create.
            element.Init(elementCreateInfo);

            return element;
        }

        /// <summary>
        /// Creates a new instance of <see cref="GetImage"/>
        /// </summary>
        protected GetImage()
        {
        }

        /// <inheritdoc />
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used here, and the first argument is passed as null.
            return GetImageNode.Create(null, terminalInfo, ControlReferenceProxyType);
        }

        /// <inheritdoc />
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            return GetImageNode.CreateTerminalInfo(ControlReferenceProxyType);
        }

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            if (terminal.TerminalIdentifier == BackgroundColorTerminalIdentifier)
            {
                return GetImageNode.DefaultBackgroundColor;
            }

            // Any terminal other than background color keeps the inherited default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// The image data terminal of the node
        /// </summary>
        public NodeTerminal ImageDataTerminal => NodeTerminals.ElementAt(5);
    }
}
