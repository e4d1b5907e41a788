using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Shared;


namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Replace Array Subset node
    /// </summary>
    public class ReplaceArraySubset : Node, IViewVerticalGrowNode, IRankAdaptiveNode
    {
        private const string InputArrayTerminalIdentifier = "inArray";
        private const string OutputArrayTerminalIdentifier = "outArray";
        private const string InputArrayTerminalDesc = "n-dimension array";
        private const string OutputArrayTerminalDesc = "output array";
        private const string IndexTerminalDesc = "index";
        private const string ElementTerminalDesc = "new element/subarray";

        private int _verticalChunkCount;
        private int _rank;

        /// <summary>
        /// Construct a Replace Array Subset node
        /// </summary>
        public ReplaceArraySubset()
        {
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.DoubleArray1D, InputArrayTerminalIdentifier, InputArrayTerminalDesc, PrimitiveGeometries.Input1TerminalGeometry));
            Terminals.Insert(1, new NodeTerminal(Direction.Output, BuiltinDataType.DoubleArray1D, OutputArrayTerminalIdentifier, OutputArrayTerminalDesc, PrimitiveGeometries.Output1TerminalGeometry));
            // The starting rank of 1 matches the one-dimensional array terminals created just
            // above, so each chunk starts with one index and one element terminal.
            _rank = 1;
            Width = 28;
            // The chunk count has to be set before the height is calculated, since the height is
            // based on the chunk count.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Both);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Specifies whether this is a resizable node
        /// </summary>
        public override bool Resizable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// An override for the Node method, which implements the visitor pattern
        /// </summary>
        /// <param name="visitor">The visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that do not know this node type fall back to the plain Node visit.
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }
                virtualInstrumentVisitor.VisitReplaceArraySubset(this);
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterForSuccessForm)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Adds or deletes the terminals for the indices based on the new rank.
        /// </summary>
        /// <param name="oldRank">The previous rank.</param>
        /// <param name="newRank">The new rank.</param>
        /// <returns>True if the old terminals could be adapted to the new rank successfully, False otherwise.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "newRank+1", Justification = "Rank should never overflow")]
        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "oldRank+1", Justification = "Rank should never overflow")]
        private bool AdaptTerminalsToRank(int oldRank, int newRank)
        {
            // Each chunk holds oldRank index terminals followed by one element terminal, so a
            // chunk spans oldRank + 1 slots; for example, with rank 2 the terminals of chunk 1
            // start at 2 + 3 = 5.
            int terminalsPerChunk = oldRank + 1;
            int maxChunkCount = VerticalChunkCount;
            int rankChange = (newRank - oldRank);
            bool growOrShrink = true;
            // When growing, new index terminals go right after the existing ones, just before the
            // element terminal; when shrinking, removal starts at index newRank, which drops the
            // trailing dimensions.
            int startTerminalInChuckRank = oldRank;
            if (rankChange < 0)
            {
                growOrShrink = false;
                startTerminalInChuckRank = (oldRank + rankChange);
            }

            // Chunks are walked from last to first, so inserting into or removing from a later
            // chunk never shifts the start positions of the earlier chunks still to be handled.
            for (int chunkIndex = maxChunkCount - 1; chunkIndex >= 0; chunkIndex--)
            {
                if (growOrShrink)
                {
                    for (int i = 0; i < rankChange; i++)
                    {
                        // With rank 1 growing to 2 and two chunks, chunk 1 gets its new terminal
                        // at 2 + 2*1 + 1 = 5, and chunk 0 gets its new terminal at 3.
                        int terminalIndex = FixedTerminalCount + (terminalsPerChunk * chunkIndex) + startTerminalInChuckRank + i;
                        NodeTerminal arrayTerminal = new NodeTerminal(Direction.Input, BuiltinDataType.Int32, GetIndexTerminalIdentifier(chunkIndex, oldRank + i), IndexTerminalDesc, new Rect(0, 0, PrimitiveGeometries.GrowableTerminalHeight, PrimitiveGeometries.GrowableTerminalHeight), new Point(0, .5));
                        Terminals.Insert(terminalIndex, arrayTerminal);
                    }
                }
                else
                {
                    int terminalToRemove = FixedTerminalCount + (terminalsPerChunk * chunkIndex) + startTerminalInChuckRank;

                    for (int i = 0; i < Math.Abs(rankChange); i++)
                    {
                        // The index stays fixed, because each removal moves the next terminal down
                        // into the same slot.
                        Terminals.RemoveAt(terminalToRemove);
                    }
                }
            }

            // Terminal tops are laid out again after the change, so each growable terminal sits
            // one growable height lower than the one before it.
            for (int i = FixedTerminalCount; i < NodeTerminals.Count; i++)
            {
                NodeTerminals[i].Top = ((i - 1) * PrimitiveGeometries.GrowableTerminalHeight);
            }

            // Element identifiers encode the dimension slot, which equals the rank, so they must
            // be renamed after the rank changes to keep them consistent with
            // GetElementTerminalIdentifier.
            for (int chunkIndex = 0; chunkIndex < maxChunkCount; chunkIndex++)
            {
                Terminal terminalElement = GetElementTerminal(chunkIndex);
                terminalElement.Identifier = VerticalGrowNodeExtensions.CreateTerminalIDString(chunkIndex, newRank);
            }

            this.RecalculateNodeHeight();
            return true;
        }

        /// <summary>
        /// Defines the number of dimension the hosted array can have.
        /// </summary>
        public int Rank
        {
            get
            {
                return _rank;
            }
            set
            {
                int newValue = value;
                int oldValue = _rank;
                // Setting the same rank does nothing, so no transaction item is added and the
                // terminals stay as they are.
                if (newValue != oldValue)
                {
                    _rank = newValue;
                    // The undo action only restores the field; the terminals are left as they are,
                    // so undo relies on the terminal collection being tracked separately.
                    TransactionRecruiter.EnlistPropertyItem(this, "Rank", oldValue, newValue, (r, reason) => _rank = r);
                    // This must run after _rank is updated, because the rename step reads newRank;
                    // the index lookups use Rank, which by then is already the new value.
                    AdaptTerminalsToRank(oldValue, newValue);
                }
            }
        }

        /// <summary>
        /// Gets the array input terminal
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetInputArrayTerminal()
        {
            return Terminals[0];
        }

        /// <summary>
        /// Gets the array output terminal
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetOutputArrayTerminal()
        {
            return Terminals[1];
        }

        /// <summary>
        /// Gets the index terminal with the desired chunk and dimension index.
        /// </summary>
        /// <param name="chunk">The index of the desired index wire.</param>
        /// <param name="dimension">The desired array dimension.</param>
        /// <returns>The index terminal for the desired dimension and chunk.</returns>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            // This uses the same layout as AdaptTerminalsToRank: two fixed terminals, then per
            // chunk Rank index terminals followed by the element terminal.
            int terminalsPerChunk = Rank + 1;

            return Terminals[FixedTerminalCount + (chunk * terminalsPerChunk) + dimension];
        }

        /// <summary>
        /// Gets the new element/subarray terminal with the desired chunk index.
        /// </summary>
        /// <param name="chunk">The index of the desired base type terminal.</param>
        /// <returns>The base type terminal for the desired chunk.</returns>
        public Terminal GetElementTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            int terminalsPerChunk = Rank + 1;
            int elementOffsetIndex = Rank;

            // The element terminal is the last one in its chunk, at offset Rank; with rank 2,
            // chunk 1 is at 2 + 3 + 2 = 7.
            return Terminals[FixedTerminalCount + (chunk * terminalsPerChunk) + elementOffsetIndex];
        }

        /// <summary>
        /// Gets the index terminal identifier given the chunk and dimension index.
        /// </summary>
        /// <param name="chunk">The chunk index.</param>
        /// <param name="dimension">The array dimension.</param>
        /// <returns>The string identifier of the terminal.</returns>
        public static string GetIndexTerminalIdentifier(int chunk, int dimension)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunk, dimension);
        }

        /// <summary>
        /// Gets the element terminal identifier given the chunk index.
        /// </summary>
        /// <param name="chunk">The chunk index.</param>
        /// <returns>The string identifier of the terminal.</returns>
        public string GetElementTerminalIdentifier(int chunk)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunk, Rank);
        }
        #region IViewVerticalGrowNode Members

        /// <summary>
        /// Gets the bottom margin of this node.
        /// No autosize margins are needed for this node.
        /// </summary>
        public double BottomMargin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the top margin of this node.
        /// There needs to be space for the increment, decrement buttons.
        /// </summary>
        public double TopMargin
        {
            get { return PrimitiveGeometries.GrowableTerminalHeight; }
        }

        /// <summary>
        /// Gets the vertical chunk height.
        /// </summary>
        public double VerticalChunkHeight
        {
            // One row per index terminal plus one row for the element terminal, for example 3 rows
            // at rank 2.
            get { return (Rank + 1) * PrimitiveGeometries.GrowableTerminalHeight; }
        }

        /// <summary>
        /// Creates one index wire per dimension and one element wire per chunk.
        /// </summary>
        /// <param name="newTerminals">The list where the new terminals will be stored.</param>
        public void CreateOneChunkOfTerminalsVertical(ref List<WireableTerminal> newTerminals)
        {
            // Terminal geometry is relative to the chunk, so index i sits i rows down and the
            // element terminal sits in row rank.
            int rank = Rank;
            double terminalHeight = PrimitiveGeometries.GrowableTerminalHeight;
            // create the index terminals
            for (int i = 0; i < rank; i++)
            {
                newTerminals.Add(new NodeTerminal(
                    Direction.Input,
                    BuiltinDataType.Int32,
                    IndexTerminalDesc,
                    new TerminalGeometry(0, i * terminalHeight, PrimitiveGeometries.GrowableTerminalHeight, terminalHeight,
                        0,
                        0.5)));
            }
            // create the base type terminals
            newTerminals.Add(new NodeTerminal(
                Direction.Input,
                BuiltinDataType.Double,
                ElementTerminalDesc,
                new TerminalGeometry(0, rank * terminalHeight, PrimitiveGeometries.GrowableTerminalHeight,
                    terminalHeight, 0,
                    0.5)));
        }

        /// <summary>
        /// Gets or sets the number of vertical chunks.
        /// </summary>
        public int VerticalChunkCount
        {
            get
            {
                return _verticalChunkCount;
            }
            set
            {
                int propertyName = _verticalChunkCount;
                // The old value is captured before the field is assigned so the transaction can
                // restore it; there is no equality check, so the same value is still enlisted.
                _verticalChunkCount = value;

                this.TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "VerticalChunkCount",
                    propertyName,
                    _verticalChunkCount,
                    (r, reason) => _verticalChunkCount = r);
            }
        }

        /// <summary>
        /// Gets the number of fixed terminals in the node.
        /// </summary>
        public int FixedTerminalCount
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the minimum number of vertical chunks.
        /// </summary>
        public int MinVerticalChunkCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of terminals per vertical chunk.
        /// </summary>
        public int TerminalsPerVerticalChunk
        {
            get { return Rank + 1; }
        }
        #endregion
    }
}
