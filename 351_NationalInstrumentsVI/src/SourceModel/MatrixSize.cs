using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The Primitive element.
    /// </summary>
    public class MatrixSize : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Does the following:
        /// 1. Creates a SourceModel for the <see cref="MatrixSize" /> primitive.
        /// 2. Initializes the <see cref="MatrixSize" /> primitive as a <see cref="Node" />.
        /// </summary>
        /// <param name="elementCreateInfo">The persistence element created info.</param>
        /// <returns>A new MatrixSize.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MatrixSize Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new MatrixSize();
            node.Initialize(elementCreateInfo);
            
            return node;
        }

        /// <summary>
        /// Indices 0, 1 and 2 are fixed as matrix, rows and columns, and both the accessors and the
        /// icon layout rely on that order.
        /// </summary>
        private MatrixSize()
        {
            var matrix = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray2D, "matrix");
            var rows = new NodeTerminal(Direction.Output, SolvaNia.Int32, "number of rows");
            var columns = new NodeTerminal(Direction.Output, SolvaNia.Int32, "number of columns");

            // A read-only list keeps the terminal set fixed, which matches the fixed-terminals
            // property symbol below.
            _terminals = NationalInstruments.Core.ReadOnlyList.Create(matrix, rows, columns);
            SetIconViewGeometry();
        }

        /// <summary>
        /// The NodeTerminal that represents the input matrix.
        /// </summary>
        public NodeTerminal MatrixInTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// The NodeTerminal that represents the number of rows of the matrix.
        /// </summary>
        public NodeTerminal NumberOfRowsTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// The NodeTerminal that represents the number of columns of the matrix.
        /// </summary>
        public NodeTerminal NumberOfColumnsTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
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
            // Width reads the bounds set on this line, so this assignment must come first; for
            // example, width 30 puts the outputs at x 30.
            Bounds = new SMRect(Left, Top, 30, 30);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(0, 15);
            // Rows and columns sit at y 10 and 20, evenly spaced on the right edge of the 30-pixel
            // icon.
            terminals[1].Hotspot = new SMPoint(Width, 10);
            terminals[2].Hotspot = new SMPoint(Width, 20);
        }

        #region IDfirBuilderNodeProvider Members

        // <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used, because the dataflow node is built the
            // same way for every instance.
            return Dfir.MatrixSizePrimitive.Create(null);
        }

        #endregion

        /// <summary>
        /// Singleton object used to determine the PropertySymbol representing the NodeTerminals of this MatrixSize.
        /// </summary>
        public new static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MatrixSize>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        private const string ElementName = "MatrixSize";
        private readonly IReadOnlyList<NodeTerminal> _terminals;
    }
}
