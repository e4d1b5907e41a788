/*
 * Defines a diagram node with two inputs, a 2D UInt8 array and a 1D UInt32 array, and one digital
 * table output. The constructor builds the three terminals in a fixed order and lays them out for
 * the icon view. The XML parser calls Create, which runs Initialize on the new node. EnsureView
 * picks the icon or list layout when the template changes. For compiling, the node hands a
 * BuildDigitalDataNode the terminal infos it is given.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Restricted;
using System.Xml.Linq;
using System.IO;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    public class BuildDigitalData : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Private so that instances come only from Create, which adds the Initialize step after
        /// construction.
        /// </summary>
        private BuildDigitalData()
        {
            var dataInputTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt8Array2D, "data");
            var transitionsTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt32Array1D, "transitions");
            var digitalTableOutputTerminal = new NodeTerminal(Direction.Output, SolvaNia.DigitalTable, "digital data out");

            // The order here is fixed: SetIconViewGeometry and the serialized fixed terminal
            // references find terminals by position, so reordering this list would move hotspots
            // onto the wrong terminals.
            _terminals = ReadOnlyList.Create(dataInputTerminal, transitionsTerminal, digitalTableOutputTerminal);
            // Runs before Initialize so a fresh node already has icon bounds and hotspots.
            SetIconViewGeometry();
        }

        private const string ElementName = "BuildDigitalData";
        private readonly IEnumerable<Element> _terminals;

        /// <summary>
        /// Fixed-terminal property: the terminal set never changes after construction, only the
        /// connections on it.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<BuildDigitalData>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        public override IEnumerable<Element> Components => _terminals;
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static BuildDigitalData Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new BuildDigitalData();
            node.Initialize(elementCreateInfo);
            return node;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence. A bounds-only hint just rearranges the list-view
            // outputs and leaves the icon geometry untouched.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            const float iconWidth = 40;
            const float iconHeight = 40;

            // Keeps the current Left/Top and only resizes to 40x40.
            Bounds = new SMRect(Left, Top, iconWidth, iconHeight);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // With a 40x40 icon, data sits at (0,10), transitions at (0,30), and the output sits
            // centered on the right edge at (40,20).
            terminals[0].Hotspot = new SMPoint(0, 10);
            terminals[1].Hotspot = new SMPoint(0, iconHeight - 10);
            terminals[2].Hotspot = new SMPoint(iconWidth, 0.5F * iconHeight);
        }

        #region Dfir node creation

        NationalInstruments.Dfir.Node IDfirBuilderNodeProvider.BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Passes null as the first argument and forwards only the terminal infos; the helper
            // is not used.
            return new BuildDigitalDataNode(null, terminalInfo.TerminalInfos);
        }
        #endregion

    }
}
