using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Get Window Handle method node.
    /// </summary>
    public class GetWindowHandle : ControlProxyMethod
    {
        /// <summary>
        /// The namespace independent element name of this element
        /// </summary>
        private const string ElementName = "GetWindowHandle";

        /// <summary>
        /// The type of the handle output terminal.
        /// 
        /// The use of <see cref="DotNetTypeParseHelperDeprecated"/> is retained because
        /// DotNetTypeParseHelper.ConvertTypeToValriTor returns a Class type for the proxy whereas
        /// it is modelled in LabVIEW as <c>DataValueReferenceArray&lt;Cluster&lt;NI_PanelCVT.ctl&gt;, U(0)&gt;</c>.
        /// </summary>
        private static readonly ValriTor _windowProxyValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PanelExecutionWindowProxy), null, new VisualProxyTypeResolver());

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Factory method called by serialization
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The parsed element.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static GetWindowHandle Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize runs after construction so the element is set up from the create info
            // before it is returned to the parser.
            var getWindowHandle = new GetWindowHandle();
            getWindowHandle.Initialize(elementCreateInfo);
            return getWindowHandle;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// This constructor should only be called by the parent <see cref="Document"/> instance corresponding
        /// to the instantiation of the parent document, either when a new document is created, or after having parsed the
        /// xml. This constructor should not be called by any other object.
        /// </remarks>
        protected GetWindowHandle()
            : base()
        {
        }

        /// <inheritdoc />
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is built directly from the terminal infos reported by
            // GetTerminalInfo, so both must come from GetWindowHandleNode to stay in step.
            return GetWindowHandleNode.Create(null, terminalInfo.TerminalInfos);
        }

        /// <inheritdoc />
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // The handle output uses the proxy type computed once in the static field below, so
            // every instance shares the same ValriTor.
            return GetWindowHandleNode.CreateTerminalInfo(_windowProxyValriTor);
        }
    }
}
