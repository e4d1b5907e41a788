/*
 * Models the Close Tree Item method on a control proxy. Its terminal layout comes from
 * CloseTreeItemNode.CreateTerminalInfo, and BuildDfirNode creates the matching CloseTreeItemNode,
 * so the editor and the compiler share one terminal definition. The XML factory builds instances
 * for the CloseTreeItem element in the VI namespace. The terminal at index 4 is the location
 * input, and it defaults to an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The close tree item method.
    /// </summary>
    public class CloseTreeItem : ControlProxyMethod, IDfirBuilderNodeProvider
    {
        private const string ElementName = "CloseTreeItem";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod("CloseTreeItem", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]

        /// <inheritdoc/>
        public new static CloseTreeItem Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new CloseTreeItem();
            element.Initialize(elementCreateInfo);
            return element;
        }
        /// <summary>
        /// The location input terminal.
        /// </summary>
        public NodeTerminal LocationInTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Initializes a new instance of the <see cref="CloseTreeItem"/> class.
        /// </summary>
        protected CloseTreeItem()
        {
        }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.CloseTreeItemNode.Create(null);
        }

        /// <inheritdoc/>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 4 is the same position that LocationInTerminal reads, so an unwired location
            // gives an empty string; every other terminal gets the base default.
            if (terminal.Index == 4)
            {
                return string.Empty;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <inheritdoc/>
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            return Dfir.CloseTreeItemNode.CreateTerminalInfo();
        }
    }
}
