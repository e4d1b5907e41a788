using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Close Window server method node.
    /// </summary>
    public class CloseWindow : ControlProxyMethod
    {
        private const string ElementName = "CloseWindow";
        /// <summary>
        /// Built once per process. It maps the window proxy .NET type to an ValriTor through the
        /// visual proxy resolver.
        /// </summary>
        private static readonly ValriTor _windowProxyValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PanelExecutionWindowProxy), null, new VisualProxyTypeResolver());

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The attribute's name must match ElementName so saved CloseWindow elements are parsed by
        /// Create.
        /// </summary>
        [XmlParserFactoryMethod("CloseWindow", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]

        /// <inheritdoc/>
        public new static CloseWindow Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new CloseWindow();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CloseWindow"/> class.
        /// </summary>
        protected CloseWindow()
        {
        }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Unlike CloseFile, this passes the terminal infos through to the compiler node.
            return NationalInstruments.VI.Dfir.CloseWindowNode.Create(null, terminalInfo.TerminalInfos);
        }

        /// <inheritdoc/>
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // The window terminal's type comes from the window proxy ValriTor, so the editor
            // terminals and the compiler node agree on it.
            return NationalInstruments.VI.Dfir.CloseWindowNode.CreateTerminalInfo(_windowProxyValriTor);
        }
    }
}
