using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;
using Dfir = NationalInstruments.Dfir;
using NI = NationalInstruments;
using Plugin = NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model node for sub-matrix extraction: a 2D double matrix in and out plus four Int32
    /// bounds, drawn as a 40 by 50 icon.
    /// </summary>
    public class GetSubMatrix : NI.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private GetSubMatrix()
        {
            // The matrix input and output are both 2D double arrays; the bounds are Int32 inputs.
            var inputTerminal = new NodeTerminal (Direction.Input, SolvaNia.DoubleArray2D, "matrix");
            var outputTerminal = new NodeTerminal (Direction.Output, SolvaNia.DoubleArray2D, "submatrix");
            var terminal2 = new NodeTerminal (Direction.Input, SolvaNia.Int32, "row 1");
            var terminal3 = new NodeTerminal (Direction.Input, SolvaNia.Int32, "row N");
            var terminal4 = new NodeTerminal (Direction.Input, SolvaNia.Int32, "column 1");
            var terminal5 = new NodeTerminal (Direction.Input, SolvaNia.Int32, "column N");
            // The output is second in the list, between the matrix input and the bounds, and the
            // properties and hotspots rely on this order.
            _terminals = ReadOnlyList.Create(inputTerminal, outputTerminal, terminal2, terminal3, terminal4, terminal5);

            // Sets the icon geometry at construction so the node is valid before any view event.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Primitive matrix reference terminal.
        /// </summary>
        public NodeTerminal MatrixInTerminal => _terminals[0];

        /// <summary>
        /// Primitive submatrix reference terminal.
        /// </summary>
        public NodeTerminal MatrixOutTerminal => _terminals[1];

        /// <summary>
        /// Primitive row 1 reference terminal.
        /// </summary>
        public NodeTerminal FirstRowTerminal => _terminals[2];

        /// <summary>
        /// Primitive row N reference terminal.
        /// </summary>
        public NodeTerminal LastRowTerminal => _terminals[3];

        /// <summary>
        /// Primitive column 1 reference terminal.
        /// </summary>
        public NodeTerminal FirstColumnTerminal => _terminals[4];

        /// <summary>
        /// Primitive column N reference terminal.
        /// </summary>
        public NodeTerminal LastColumnTerminal => _terminals[5];

        /// <summary>
        /// Exposes terminals for the standard ExposeXXXXXPropertySymbol pattern.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Xml element name associated with this node.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Creates instances of the GetSubMatrix class.
        /// </summary>
        [XmlParserFactoryMethod("GetSubMatrix", "http://www.ni.com/LabVIEW.VI")]
        public static GetSubMatrix Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new GetSubMatrix ();
            element.Initialize (elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Exposes node terminals for serialization purposes.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<GetSubMatrix>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Entry point for ensure view events
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Test for template hints
            if (hints.HasTemplateHint())
            {
                // Icon template restores the fixed geometry; any other template uses the list
                // layout.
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
                // A bounds change alone only rearranges the list view outputs.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Updates the terminals for the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Taller than the other nodes (50) so that five left edge inputs fit at 10 unit
            // spacing.
            Bounds = new SMRect(Left, Top, 40, 50);

            // The list holds only NodeTerminal items, so this copy keeps every entry and its
            // index.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // All inputs stack on the left edge from y 5 to 45; the only output sits on the right
            // edge at y 25, halfway down the 50 high box.
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(0, 15);
            terminals[3].Hotspot = new SMPoint(0, 25);
            terminals[4].Hotspot = new SMPoint(0, 35);
            terminals[5].Hotspot = new SMPoint(0, 45);
        }

        /// <summary>
        /// Creates a preliminary Dfir Node equivalent for the Source Model Node.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The arguments are not used; the primitive is created the same way for every
            // instance.
            return GetSubMatrixPrimitive.Create(null);
        }

        /// <summary>
        /// A read-only list of NodeTerminal, so the properties above need no cast, unlike the other
        /// nodes.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private const string ElementName = "GetSubMatrix";
    }
}
