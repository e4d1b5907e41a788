/*
 * Defines a diagram node with a SolvaNia.DoubleArray2D input named "matrix" and an output of the
 * same type named "transposed matrix". It builds its compiled form through BuildDfirNode, which
 * returns a TransposeMatrixPrimitive. The XML parser creates the node through Create, which runs
 * the private constructor and then Initialize. A static property symbol exposes the node's fixed
 * terminal list. The 30 by 30 icon is set up at construction, and EnsureView sets it up again when
 * the default primitive template is applied.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public class TransposeMatrix : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TransposeMatrix";
        /// <summary>
        /// Index 0 is the matrix output and index 1 the matrix input; MatrixOutTerminal,
        /// MatrixInTerminal and SetIconViewGeometry read these positions.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private TransposeMatrix()
        {
            NodeTerminal matrixOutTerminal = new NodeTerminal (Direction.Output, SolvaNia.DoubleArray2D, "transposed matrix");
            NodeTerminal matrixInTerminal = new NodeTerminal (Direction.Input, SolvaNia.DoubleArray2D, "matrix");
            _terminals = ReadOnlyList.Create( matrixOutTerminal, matrixInTerminal);
            // The layout must follow the list assignment because it indexes _terminals.
            SetIconViewGeometry();
        }

        /// Gets the matrix out terminal.
        public NodeTerminal MatrixOutTerminal { get { return _terminals[0]; } }

        /// Gets the matrix in terminal.
        public NodeTerminal MatrixInTerminal { get { return _terminals[1]; } }

        /// <inheritdoc />
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc />
        public override XName XmlElementName { get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Factory method used to construct instances of this class when parsing XML documents.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TransposeMatrix Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new TransposeMatrix();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // The template hint is checked first and returns, so ArrangeListViewOutputs runs only
            // for a bounds hint without a template hint.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.DefaultPrimitive)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // Templates other than the default primitive use the list-view arrangement
                    // instead of the fixed icon.
                    ArrangeListView();
                }
                return;
            }

            if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps Left and Top and sets a square 30 by 30 icon.
            Bounds = new SMRect(Left, Top, 30, 30);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // y 15 is half of the 30-unit height, so both hotspots are vertically centred; x 30
            // puts the output on the right edge and x 0 puts the input on the left edge.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }

        #region IDfirBuilderNodeProvider

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The terminalInfo and helper arguments are not used; the result comes from
            // TransposeMatrixPrimitive.Create(null).
            return VI.Dfir.TransposeMatrixPrimitive.Create(null);
        }

        #endregion

        #region Node Terminals Property Symbol

        /// <summary>
        /// Symbol which is used to obtain the NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TransposeMatrix>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
