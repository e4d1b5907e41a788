/*
 * A flatten-to-JSON node with five fixed terminals that also supplies its own DFIR node for
 * compilation. The terminal list order drives the accessors, the icon hotspots and the
 * default-value check, where "enable LabVIEW extensions" defaults to true. EnsureView switches
 * between the icon layout built in the constructor and a list layout. The error-in terminal
 * reports a specific-kind id ending in "error in", although its label reads "error in (no error)".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

#pragma warning disable 618

namespace NationalInstruments.VI.SourceModel
{
    public class FlattenToJson : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Order: three inputs (value, error, extensions flag), then two outputs. Index-based code
        /// below depends on these positions.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private FlattenToJson()
        {
            var valueInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "anything");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)");
            var enableLabVIEWExtensionsTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "enable LabVIEW extensions");
            var stringOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "JSON string");
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            _terminals = ReadOnlyList.Create(valueInTerminal, errorInTerminal, enableLabVIEWExtensionsTerminal, stringOutTerminal, errorOutTerminal);

            SetIconViewGeometry();
        }

        public NodeTerminal ValueInTerminal => _terminals[0];

        public NodeTerminal ErrorInTerminal => _terminals[1];

        public NodeTerminal EnableLabVIEWExtensionsTerminal => _terminals[2];

        public NodeTerminal StringOutTerminal => _terminals[3];

        public NodeTerminal ErrorOutTerminal => _terminals[4];

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 2 is the "enable LabVIEW extensions" slot in _terminals, so that input
            // defaults to true when left unwired.
            return terminal.Index == 2 ? (object)true : base.GetDefaultValueForTerminal(terminal);
        }

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public new static FlattenToJson Create(IElementCreateInfo elementCreateInfo)
        {
            var flattenToJson = new FlattenToJson();
            flattenToJson.Initialize(elementCreateInfo);
            return flattenToJson;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint re-lays out the whole node; a bounds hint alone only rearranges the
            // list-view outputs.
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

            // Value and error inputs sit on the left edge, the extensions flag sits on the top
            // edge at (25, 0), and the JSON string and error outputs sit on the right edge at y =
            // 5 and y = 35.
            terminals[0].Hotspot = new SMPoint(0f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 35f);
            terminals[2].Hotspot = new SMPoint(25f, 0f);
            terminals[3].Hotspot = new SMPoint(40f, 5f);
            terminals[4].Hotspot = new SMPoint(40f, 35f);
        }

        /// <summary>
        /// Compiles to the DFIR primitive created by Dfir.FlattenToJsonPrimitive.Create with a null
        /// argument.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.FlattenToJsonPrimitive.Create(null);
        }

        private const string ElementName = "FlattenToJson";
        private const string OverrideString = "error in";
        /// <summary>
        /// Exposes the fixed terminal list as a property, serialized with the connected
        /// fixed-reference serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<FlattenToJson>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only ErrorInTerminal gets an overridden id: SpecificKind followed by ".error in".
            // Every other terminal uses the base id.
            return OverrideTerminalId.OverrideSpecificTerminalId(terminal, ErrorInTerminal, SpecificKind + "." + OverrideString, t => base.TerminalSpecificKind(t));
        }
    }
}
