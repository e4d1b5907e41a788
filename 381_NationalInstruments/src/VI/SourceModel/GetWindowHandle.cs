using System.Xml.Linq;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.Common;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// GetWindowHandle source model for the front panel.
    /// </summary>
    public class GetWindowHandle : ControlDotNetInvokeNode
    {
        private const string ElementName = "GetWindowHandle";
        /// <summary>
        /// Converted once for all GetWindowHandle nodes, using the window proxy type instead of the
        /// shared control proxy type.
        /// </summary>
        private static readonly ValriTor _windowProxyValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PanelExecutionWindowProxy), (IDescribePropertyType)null, new VisualProxyTypeResolver());

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWindowHandle"/> class.
        /// </summary>
        protected GetWindowHandle()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlConstants.VINamespace);

        /// <summary>
        /// Creates an instance of GetWindowHandle.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>A new GetWindowHandle.</returns>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINamespace)]
        public static GetWindowHandle Create(IElementCreateInfo elementCreateInfo)
        {
            var newGetWindowHandle = new GetWindowHandle();
            newGetWindowHandle.Init(elementCreateInfo);
            return newGetWindowHandle;
        }

        /// <inheritdoc />
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Unlike the menu nodes, this node is built from the terminal info that was passed in.
            return GetWindowHandleNode.Create((NationalInstruments.Dfir.Diagram)null, terminalInfo);
        }

        /// <summary>
        /// Gets Terminal info.
        /// </summary>
        /// <returns>Plugin node terminal info.</returns>
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            // The base class reads this during Init, which means the static type is already set up
            // by then.
            return GetWindowHandleNode.CreateTerminalInfo(_windowProxyValriTor);
        }
    }
}
