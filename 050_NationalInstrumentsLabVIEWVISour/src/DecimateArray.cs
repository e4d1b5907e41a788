using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// An array decimator node.
    /// </summary>
    public class DecimateArray : Node, IViewVerticalGrowNode
    {
        /// <summary>
        /// Identifier of the array input terminal.
        /// </summary>
        private const string ArrayTerminalIdentifier = "array";

        /// <summary>
        /// Description of the array input terminal.
        /// </summary>
        private const string ArrayTerminalDesc = "array";

        /// <summary>
        /// Description of the decimated array output terminal.
        /// </summary>
        private const string ElementsTerminalDesc = "decimated array";

        /// <summary>
        /// Number of decimated outputs. Changes go through the setter so they are recorded for undo
        /// and redo.
        /// </summary>
        private int _verticalChunkCount;
        #region Terminals

        /// <summary>
        /// Gets the fixed data input terminal.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public Terminal GetArrayTerminal()
        {
            // The array input is inserted at position 0 by the constructor, before any chunk.
            return Terminals[0];
        }

        /// <summary>
        /// Gets the fixed decimated array terminal which is a subset of the input array.
        /// </summary>
        /// <param name="elementsNum"> The number of the output terminal to
        /// get.</param>
        /// <returns>The fixed output terminal.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
        public Terminal GetElementsTerminal(int elementsNum)
        {
            Verifier.Verify(elementsNum, elementsNum >= 0 && elementsNum < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "elementsNum");

            // Each chunk is a single output, so output n is at position 1 + n.
            int terminalIndex = FixedTerminalCount;
            return Terminals[terminalIndex + elementsNum];
        }

        /// <summary>
        /// Gets the name of the element terminal at the given chunk index.
        /// </summary>
        /// <param name="chunk">The vertical chunk index.</param>
        /// <returns>Terminal name for the terminal at the given chunk index.</returns>
        public static string GetElementTerminalName(int chunk)
        {
            // Dimension slot 0 is used because a chunk holds only one terminal.
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunk, 0);
        }
        #endregion

        #region Node Implementation

        /// <summary>
        /// Gets a value indicating whether  is resizable.
        /// </summary>
        public override bool Resizable { get { return true; } }

        /// <summary>
        /// The Accept method that calls the appropriate VisitElement method on the visitor object.
        /// </summary>
        /// <param name="visitor">Visitor to process element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that do not know this node type get only the base visit.
            var alrirenVisitor = visitor as IVirtualInstrumentVisitor;
            if (alrirenVisitor != null)
            {
                if (alrirenVisitor.BaseCalling == ElementVisitorBaseCalling.CalledBeforeVisit)
                {
                    base.AcceptVisitor(visitor);
                }

                // Call the type-specific function
                alrirenVisitor.VisitDecimateArray(this);

                if (alrirenVisitor.BaseCalling == ElementVisitorBaseCalling.CalledAfterVisit)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region IViewVerticalGrowNode members
        /// <summary>
        /// Gets the bottom margin in points.
        /// </summary>
        /// <value>The margin, in points.</value>
        public double BottomMargin
        {
            get
            {
                // The bottom margin
                return 0;
            }
        }

        /// <summary>
        /// Gets the top margin in points.
        /// </summary>
        /// <value>The margin, in points.</value>
        public double TopMargin
        {
            get
            {
                // The top margin
                return 0;
            }
        }

        /// <summary>
        /// Gets the height of a single chunk in points.
        /// </summary>
        /// <value>The height, in points.</value>
        public double VerticalChunkHeight
        {
            // One output per chunk, so a chunk is one 14-point row.
            get
            {
                // Height of a single terminal
                return 14;
            }
        }
        #endregion

        #region IVerticalGrowableNode members
        /// <summary>
        /// Called when chunks are added.
        /// </summary>
        /// <param name="newTerminals">Terminals for a single chunk.</param>
        public void CreateOneChunkOfTerminalsVertical(ref List<WireableTerminal> newTerminals)
        {

            // Create just one terminal for output
            newTerminals.Add(new NodeTerminal(Direction.Output, BuiltinDataType.DoubleArray1D,
                ElementsTerminalDesc, new TerminalGeometry(14, 0, 14, 14, 1, .5)));

        }

        /// <summary>
        /// Gets the fixed number of terminals on the node, aka the number of
        /// terminals before the first chunk.
        /// </summary>
        public int FixedTerminalCount
        {
            // FixedTerminalCount is the offset used by GetElementsTerminal. It must equal the
            // number of terminals inserted before the chunks.
            get
            {
                // Only the single input is fixed
                return 1;
            }
        }

        /// <summary>
        /// Gets the minimum allowed number of vertical chunks on a node.
        /// </summary>
        public int MinVerticalChunkCount
        {
            get
            {
                // At least one output always remains.
                return 1;
            }
        }

        /// <summary>
        /// Gets the number of terminals in a single chunk.
        /// </summary>
        public int TerminalsPerVerticalChunk
        {
            get
            {
                // This must match the single output CreateOneChunkOfTerminalsVertical adds.
                return 1;
            }
        }

        /// <summary>
        /// Gets or sets how many times the additional terminal pattern appears.
        /// </summary>
        public int VerticalChunkCount
        {
            get
            {
                return _verticalChunkCount;
            }

            set
            {
                int oldValue = _verticalChunkCount;
                // There is no equality check, so setting the same count still records an undo
                // entry.
                _verticalChunkCount = value;

                // The undo callback writes the field directly, so undo and redo do not record a
                // new change.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "VerticalChunkCount",
                    oldValue,
                    _verticalChunkCount,
                    (int v, TransactionItemCallbackReason _) => _verticalChunkCount = v,
                    TransactionHints.RefreshOnUndoRedoHint);
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the DecimateArray class
        /// </summary>
        public DecimateArray()
        {
            // Create the array terminal
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.DoubleArray1D, ArrayTerminalIdentifier,
                ArrayTerminalDesc, PrimitiveGeometries.Input1TerminalGeometry));


            // Initialize Width
            Width = 2 * 14;
            // Set the number of chunks to 2
            this.SetVerticalChunkCount(2, GrowNodeResizeDirection.BottomRight);
            // Set the height
            this.RecalculateNodeHeight();
        }

    }
}
