using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    ///     SourceModel node for the Open Tree Item <see cref="OpenTreeItemNode" /> function.
    /// </summary>
    public class OpenTreeItem : ControlProxyMethod, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Serialized element name, tied to the factory attribute on Create.
        /// </summary>
        private const string ElementName = "OpenTreeItem";

        /// <summary>
        ///     The XML element name used in XML serialization.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        ///     Element create factory method used by LabVIEW's XML Element Serialization Architecture.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information used in parsing.</param>
        /// <returns>The new instance of OpenTreeItem</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static OpenTreeItem Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsing always goes through this factory; terminals come from the base class via
            // GetTerminalInfo.
            var fn = new OpenTreeItem();
            fn.Initialize(elementCreateInfo);
            return fn;
        }

        /// <summary>
        ///     Constructor makes the node contain the default terminals.
        /// </summary>
        protected OpenTreeItem()
        {
        }

        /// <summary>
        /// Exposes the location input terminal
        /// </summary>
        public NodeTerminal LocationInTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        ///     Builds the DFIR node corresponding to this SourceModel Node.
        /// </summary>
        /// <returns>The newly built {OpenTreeItemNode} node.</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Built without terminal info; it depends on the order that
            // OpenTreeItemNode.CreateTerminalInfo declares.
            return OpenTreeItemNode.Create(null);
        }

        /// <summary>
        /// Convert a given terminal to a default value if the model requires it
        /// </summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 4 is the location input exposed by LocationInTerminal; if it is unwired it
            // defaults to an empty string. Both places assume position 4, so they must change
            // together.
            if (terminal.Index == 4)
            {
                return string.Empty;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <inheritdoc />
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // Terminal layout comes from the compiler node definition, keeping the source and
            // compiled terminal order identical.
            return OpenTreeItemNode.CreateTerminalInfo();
        }
    }
}
