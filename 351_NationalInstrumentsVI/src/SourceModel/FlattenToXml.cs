/*
 * A flatten-to-XML node with one input and one output. The node can be parsed from XML and builds
 * its own DFIR primitive. The constructor lays out a 40×40 icon. EnsureView reapplies that icon
 * layout, or a list layout, depending on the hints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

#pragma warning disable 618

namespace NationalInstruments.VI.SourceModel
{
    public class FlattenToXml : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "FlattenToXml";

        /// <summary>
        /// Output first, input second. StringOutTerminal, ValueInTerminal and SetIconViewGeometry
        /// read by these positions.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private FlattenToXml()
        {
            var stringOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "xml string");
            // Typed Void so that the input is not tied to one data type.
            var valueInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "anything");
            _terminals = ReadOnlyList.Create(stringOutTerminal, valueInTerminal);

            SetIconViewGeometry();
        }

        public NodeTerminal StringOutTerminal => _terminals[0];

        public NodeTerminal ValueInTerminal => _terminals[1];

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Parser entry point for the "FlattenToXml" element, going through the private constructor
        /// and then Initialize.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public new static FlattenToXml Create(IElementCreateInfo elementCreateInfo)
        {
            var flattenToXml = new FlattenToXml();
            flattenToXml.Initialize(elementCreateInfo);
            return flattenToXml;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint re-lays out the node for icon or list view; a bounds hint alone only
            // rearranges the list-view outputs.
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
            Bounds = new SMRect(Left, Top, 40f, 40f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Both terminals sit at mid-height y = 15, with the XML string on the right edge and
            // the input on the left edge.
            terminals[0].Hotspot = new SMPoint(40f, 15f);
            terminals[1].Hotspot = new SMPoint(0f, 15f);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compiles to the DFIR primitive created by Dfir.FlattenToXmlPrimitive.Create with a
            // null argument.
            return Dfir.FlattenToXmlPrimitive.Create(null);
        }

        /// <summary>
        /// Exposes the two fixed terminals as a property, serialized with the connected
        /// fixed-reference serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<FlattenToXml>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
