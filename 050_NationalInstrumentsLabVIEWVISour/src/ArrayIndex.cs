using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using System.Windows;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// An index array node.
    /// </summary>
    public class ArrayIndex : Node, IViewVerticalGrowNode, IRankAdaptiveNode
    {
        #region Built In Terminals
            
        /// <summary>
        /// Identifier of the array input terminal.
        /// </summary>
        private const string InputArrayTerminalIdentifier = "array";

        /// <summary>
        /// Description of the array terminal.
        /// </summary>
        private const string InputArrayTerminalDesc = "n-dimension array";
#endregion

        #region Private Members
        /// <summary>
        /// Description of the the index terminal(s).
        /// </summary>
        private const string IndexTerminalDesc = "index";

        /// <summary>
        /// Description of the the element terminal(s).
        /// </summary>
        private const string ElementTerminalDesc = "element";

        /// <summary>
        /// Number of times the index-and-element terminal pattern repeats. It is read through
        /// VerticalChunkCount, which records every change for undo and redo.
        /// </summary>
        private int _verticalChunkCount;

        /// <summary>
        /// Number of index terminals per chunk. It is also the position of the element terminal
        /// inside each chunk.
        /// </summary>
        private int _rank;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ArrayIndex class
        /// </summary>
        public ArrayIndex()
        {
            // Create the array terminal
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.DoubleArray1D, InputArrayTerminalIdentifier, InputArrayTerminalDesc, new Rect(0, 0, 14, 14), new Point(0, .5)));

            // Initialize Rank = 1
            _rank = 1;
            // Initialize Width
            Width = 2 * 14;
            // Set the number of chunks
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.BottomRight);
            // Set height
            this.RecalculateNodeHeight();
        }

        #endregion

        /// <summary>
        /// Gets the fixed identifier for the one data input terminal.
        /// </summary>
        /// <returns>The fixed identifier for the one data input terminal.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public static string GetInputArrayTerminalIdentifier()
        {
            return InputArrayTerminalIdentifier;
        }

        /// <summary>
        /// Gets the fixed data input terminal.
        /// </summary>
        /// <returns>The fixed data input terminal.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public Terminal GetInputArrayTerminal()
        {
            // The array input is always inserted at position 0 by the constructor. Chunk terminals
            // always follow it.
            return Terminals[0];
        }

        #region Data Methods
        /// <summary>
        /// Builds the index terminal identifier.
        /// Terminals start from 1 because 0 is fixed; 
        /// does not check whether the parameters are valid.
        /// </summary>
        public static string GetIndexTerminalIdentifier(int chunk, int dimension)
        {
            // Chunk and dimension are passed through unchecked. The dimension equal to Rank names
            // the element terminal of that chunk.
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunk, dimension);
        }

        /// <summary>
        /// Gets the Index Terminal for the chunk and the dimension
        /// </summary>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < this.Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            // Each chunk holds Rank index terminals followed by one element terminal.
            int terminalsInChunk = Rank + 1; // Terminals per chunk
            int terminalIndex = FixedTerminalCount;
            // For example, with Rank 2 and chunk 1: 1 + 1 * 3 + 0 = 4, which is the first index
            // terminal of the second chunk.
            terminalIndex += chunk * terminalsInChunk + dimension;

            return Terminals[terminalIndex];
        }

        /// <summary>
        /// Gets the fixed identifier for the element data terminal at the given chunk.
        /// </summary>
        /// <param name="chunk">The chunk for which to get the element terminal.</param>
        /// <returns>The fixed identifier for the data output terminal.</returns>
        public string GetElementTerminalIdentifier(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            // The element terminal sits after the Rank index terminals, so its dimension slot is
            // Rank itself. Its identifier therefore changes whenever Rank changes.
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunk, Rank);
        }

        /// <summary>
        /// Gets the fixed element data terminal at the given chunk.
        /// </summary>
        /// <param name="chunk">The chunk for which to get the element terminal.</param>
        /// <returns>The fixed data output terminal.</returns>
        public NodeTerminal GetElementTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");

            int terminalsInChunk = Rank + 1; // Terminals per chunk
            int terminalPosition = Rank;
            // For example, with Rank 2 and chunk 1: 1 + 3 + 2 = 6, which is the last terminal of
            // the second chunk.
            int terminalIndex = FixedTerminalCount + chunk * terminalsInChunk + terminalPosition;

            // The cast-free NodeTerminals view is used because callers need to set the identifier
            // and Top on the result.
            return NodeTerminals[terminalIndex];
        }
        #endregion

        #region Resize and Adapt
        /// <summary>
        /// Gets a value indicating whether  is resizable.
        /// </summary>
        public override bool Resizable
        {
            get
            {
                return true;
            }
        }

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
                alrirenVisitor.VisitArrayIndex(this);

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
        #region IRankAdaptiveNode Members
        /// <summary>
        /// Adapt number of terminals to the rank.
        /// </summary>
        /// <param name="oldRank">The old rank value.</param>
        /// <param name="newRank">The new rank value.</param>
        /// <returns>True if successful</returns>
        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "oldRank+1",
            Justification = "Rank should never overflow")]
        private bool AdaptTerminalsToRank(int oldRank, int newRank)
        {
            // The old chunk width is what locates each chunk during removal or insertion, because
            // the terminal list still has the old layout at that point.
            int oldTerminalsInChunk = oldRank + 1;
            int newTerminalsInChunk = newRank + 1;
            int chunkCount = VerticalChunkCount;

            // A positive difference inserts index terminals and a negative one removes them. The
            // caller only reaches here when the ranks differ.
            int terminalsDiff = newRank - oldRank;    // How many terminals to add
            bool add = true;

            // terminalPosition tracks the position of the terminal in the chunk
            int terminalPosition = oldRank;
            // check if we are adding or removing terminals
            if (terminalsDiff < 0)
            {
                // When shrinking, the surplus index terminals are the last ones of each chunk,
                // starting at position newRank. The element terminal after them is kept.
                add = false;
                terminalPosition = oldRank + terminalsDiff;
            }


            // Add or Remove a terminal in each chunk

            for (int i = chunkCount - 1; i >= 0; i--)
            {
                if (add)
                {
                    for (int j = 0; j < terminalsDiff; j++)
                    {
                        // New index terminals go just before the chunk's element terminal, at
                        // positions oldRank, oldRank+1, and so on. For example, growing from Rank
                        // 1 to 3 inserts at chunk positions 1 and 2, which pushes the element
                        // terminal to position 3.
                        int newTerminalIndex = FixedTerminalCount + oldTerminalsInChunk * i;
                        newTerminalIndex += terminalPosition + j;

                        NodeTerminal newTerminal = new NodeTerminal(
                                Direction.Input, BuiltinDataType.Int32,
                                GetIndexTerminalIdentifier(i, oldRank + j),
                                IndexTerminalDesc,
                                new Rect(0, 0, 14, 14), new Point(0, .5));
                        Terminals.Insert(newTerminalIndex, newTerminal);
                    }
                }
                else
                {
                    // Remove terminalDiff at the terminalPosition

                    int newTerminalIndex = FixedTerminalCount + oldTerminalsInChunk * i;
                    newTerminalIndex += terminalPosition;


                    for (int j = 0; j < Math.Abs(terminalsDiff); j++)
                    {
                        // Removing at a fixed index repeatedly takes consecutive terminals,
                        // because each removal shifts the rest down.
                        Terminals.RemoveAt(newTerminalIndex);
                    }
                } // Add or Remove a terminal
            } // for every chunk


            // Now adjust the Top values of the new Terminals, so that they are placed correctly when rendered
            for (int i = 0; i < chunkCount; i++)
            {
                // Adjust the top of each Index Terminal
                int termIndex = FixedTerminalCount + newTerminalsInChunk * i;   // Skip fixed terminal count in the beginning
                // The layout is recomputed for the new rank. The fixed array terminal takes the
                // first 14-point row, and each earlier chunk takes newRank rows. For example, with
                // Rank 2 the chunk 1 index terminals start at (1 + 2) * 14 = 42.
                double top = (FixedTerminalCount + newRank * i) * 14; // From Top, we need to move down by 14 * number of terminals
                for (int j = 0; j < newRank; j++)
                {
                    // Set top
                    ((WireableTerminal)NodeTerminals[termIndex]).Top = top;

                    // Increase the terminal index
                    termIndex++;

                    // Move down the next terminal
                    top += 14;
                }

                // Adjust the element terminal also
                NodeTerminal elementTerminal = GetElementTerminal(i);

                // We have to reset the identifier because Rank is used in creation of the identifier
                elementTerminal.Identifier = VerticalGrowNodeExtensions.CreateTerminalIDString(i, newRank);

                // The element terminal shares its top with the chunk's first index terminal, so
                // output and inputs start on the same row.
                double newTop = (FixedTerminalCount + newRank * i) * 14;
                elementTerminal.Top = newTop;
            }


            // Now adjust the node height, based on new Rank
            this.RecalculateNodeHeight();

            // This always reports success. Out-of-range work fails through exceptions instead.
            return true;
        }
        #endregion

        /// <summary>
        /// The Rank (IRankAdaptiveNode) of a ArrayIndex is the number of indexes
        /// </summary>
        public int Rank
        {
            // The rank starts at 1 and is changed only through the setter.
            get { return _rank; }
            set
            {
                // Setting the same value does nothing, so no empty undo entry is recorded and the
                // terminals are left untouched.
                if (value != _rank)
                {
                    int oldRank = _rank;
                    // The field must hold the new rank before AdaptTerminalsToRank runs.
                    // GetElementTerminal and RecalculateNodeHeight inside it read Rank.
                    _rank = value;
                    // Queue Rank Change
                    TransactionRecruiter.EnlistPropertyItem(this, "Rank", oldRank, value,
                        (r, _) => _rank = r, TransactionHints.RefreshOnUndoRedoHint);

                    // The terminal inserts and removals happen after enlisting. They are recorded
                    // by the terminal collection's own transaction handling, not by this callback,
                    // which only restores the field.
                    AdaptTerminalsToRank(oldRank, value);
                } // if the value is different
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
            // This is the row taken by the fixed array input terminal above the first chunk.
            get
            {
                // Room for the fixed array terminal
                return 14;
            }
        }

        /// <summary>
        /// Gets the height of a single chunk in points.
        /// </summary>
        /// <value>The height, in points.</value>
        public double VerticalChunkHeight
        {
            // A chunk is Rank rows high. The element terminal shares the first row instead of
            // adding one.
            get
            {
                // One terminal height per index
                return 14 * Rank;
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
            // Create one index terminal for every dimension
            int rank = Rank;
            // The terminal order must match the chunk layout the index getters assume: Rank index
            // terminals, then the element terminal.
            for (int dimension = 0; dimension < rank; dimension++)
            {
                newTerminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Int32,
                    IndexTerminalDesc, new TerminalGeometry(0, dimension * 14, 14, 14, 0, .5)));
            }

            // Create the element output terminal
            newTerminals.Add(new NodeTerminal(Direction.Output, BuiltinDataType.Double,
                ElementTerminalDesc, new TerminalGeometry(PrimitiveGeometries.Output1TerminalGeometry.Bounds, PrimitiveGeometries.Output1TerminalGeometry.RelativeHotspot)));
        }

        /// <summary>
        /// Gets the fixed number of terminals on the node, aka the number of
        /// terminals before the first chunk.
        /// </summary>
        public int FixedTerminalCount
        {
            // FixedTerminalCount is the offset used by all index arithmetic. It must equal the
            // number of terminals the constructor inserts before the chunks.
            get
            {
                // Only the single array input is fixed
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
                return 1;
            }
        }

        /// <summary>
        /// Gets the number of terminals in a single chunk.
        /// </summary>
        public int TerminalsPerVerticalChunk
        {
            // This must match what CreateOneChunkOfTerminalsVertical adds, or chunk growth and the
            // index getters disagree.
            get
            {
                // The index terminals plus the element terminal
                return Rank + 1;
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
    } // class ArrayIndex : Node
} // namespace NationalInstruments.LabVIEW.VI.SourceModel
