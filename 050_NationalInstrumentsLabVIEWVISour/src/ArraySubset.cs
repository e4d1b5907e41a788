using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// An array subset node.
    /// </summary>
    public class ArraySubset : Node, IRankAdaptiveNode
    {
        #region Built In Terminals

        /// <summary>
        /// Identifier of the array input terminal.
        /// </summary>
        private const string InputArrayTerminalIdentifier = "array";

        /// <summary>
        /// Identifier of the array output terminal.
        /// </summary>
        private const string OutputArrayTerminalIdentifier = "subarray";

        /// <summary>
        /// Format of the index terminal identifier string for terminal of the given dimension.
        /// </summary>
        private const string IndexTerminalIdentifierFormat = "index{0}";

        /// <summary>
        /// Format of the length terminal identifier string for terminal of the given dimension.
        /// </summary>
        private const string LengthTerminalIdentifierFormat = "length{0}";

        /// <summary>
        /// Description of the array input terminal.
        /// </summary>
        private const string InputArrayTerminalDesc = "array";

        /// <summary>
        /// Description of the array output terminal.
        /// </summary>
        private const string OutputArrayTerminalDesc = "subarray";

        /// <summary>
        /// Description of the index terminal.
        /// </summary>
        private const string IndexTerminalDesc = "index (0)";

        /// <summary>
        /// Description of the length terminal.
        /// </summary>
        private const string LengthTerminalDesc = "length (rest)";

        #endregion

        #region Private Members
        /// <summary>
        /// Number of fixed terminals
        /// </summary>
        private const int FixedTerminalCount = 2;

        /// <summary>
        /// Number of dimensions. Each dimension owns an index and a length terminal, stored as a
        /// pair after the two fixed array terminals.
        /// </summary>
        private int _rank;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ArraySubset class
        /// </summary>
        public ArraySubset()
        {
            // Create the array terminal
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.DoubleArray1D,
                InputArrayTerminalIdentifier, InputArrayTerminalDesc, PrimitiveGeometries.Input1TerminalGeometry));

            // Create the subarray terminal
            Terminals.Insert(1, new NodeTerminal(Direction.Output, BuiltinDataType.DoubleArray1D,
                OutputArrayTerminalIdentifier, OutputArrayTerminalDesc, PrimitiveGeometries.Output1TerminalGeometry));


            // Create index (0) ... Dimension 0 which is always created
            string id = string.Format(CultureInfo.InvariantCulture, IndexTerminalIdentifierFormat, 0);
            // Positions 0 and 1 hold the array input and subarray output. Dimension pairs start at
            // position 2 as index then length.
            Terminals.Insert(2, new NodeTerminal(Direction.Input, BuiltinDataType.Int32, id,
                IndexTerminalDesc, PrimitiveGeometries.Input2TerminalGeometry));

            // Create length(0)
            id = string.Format(CultureInfo.InvariantCulture, LengthTerminalIdentifierFormat, 0);
            Terminals.Insert(3, new NodeTerminal(Direction.Input, BuiltinDataType.Int32, id,
                LengthTerminalDesc, PrimitiveGeometries.Input3TerminalGeometry));


            // Initialize Rank = 1
            _rank = 1;
            // Initialize Width
            Width = 2 * 14;
            // Initialize Height
            Height = 3 * 14;
        }

        #endregion
       
        /// <summary>
        /// Gets the fixed data input terminal.
        /// </summary>
        /// <returns>The fixed data input terminal.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public Terminal GetInputArrayTerminal()
        {
            return Terminals[0];
        }

        /// <summary>
        /// Gets the fixed data output terminal.
        /// </summary>
        /// <returns>The fixed data output terminal.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public Terminal GetOutputArrayTerminal()
        {
            return Terminals[1];
        }

        #region Data Methods

        /// <summary>
        /// Gets the Index Terminal for the dimension
        /// </summary>
        public Terminal GetIndexTerminal(int dimension)
        {
            Verifier.Verify(dimension, dimension >= 0 && dimension < this.Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            // There are two terminals per dimension. For example, dimension 2 gives 2 + 4 = 6 for
            // index and 7 for length.
            int terminalsInDimensions = 2 * dimension;
            int terminalIndex = FixedTerminalCount + terminalsInDimensions;

            return Terminals[terminalIndex];
        }

        /// <summary>
        /// Gets the Length Terminal for the dimension
        /// </summary>
        public Terminal GetLengthTerminal(int dimension)
        {
            Verifier.Verify(dimension, dimension >= 0 && dimension < this.Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            int terminalsInDimensions = 2 * dimension;
            // The length terminal always directly follows its dimension's index terminal.
            int terminalIndex = FixedTerminalCount + terminalsInDimensions + 1; // +1 for length terminal

            return Terminals[terminalIndex];
        }
        #endregion

        #region Virtual Instrument Element implementation
        /// <summary>
        /// The Accept method that calls the appropriate VisitElement method on the visitor object.
        /// </summary>
        /// <param name="visitor">Visitor to process element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var alrirenVisitor = visitor as IVirtualInstrumentVisitor;
            if (alrirenVisitor != null)
            {
                if (alrirenVisitor.BaseCalling == ElementVisitorBaseCalling.CalledBeforeVisit)
                {
                    base.AcceptVisitor(visitor);
                }

                // Call the type-specific function
                alrirenVisitor.VisitArraySubset(this);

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


        #region IRankAdaptiveNode Members
        /// <summary>
        /// The Rank (IRankAdaptiveNode) of a ArraySubset is the number of dimensions
        /// </summary>
        public int Rank
        {
            get { return _rank; }
            set
            {
                // An equal value does nothing and records no undo entry.
                if (_rank != value)
                {
                    var oldRank = _rank;
                    var newRank = value;

                    // The difference counts dimensions, and each dimension is two terminals.
                    var diff = newRank - oldRank;    // How many terminals to add
                    var add = true;

                    // Index into terminals
                    var i = 2 * oldRank;

                    // check if we are adding or removing terminals
                    if (diff < 0)
                    {
                        add = false;
                        // When shrinking, the removal starts at the first surplus pair, the one
                        // for dimension newRank.
                        i = 2 * (oldRank + diff);
                    }


                    if (add)
                    {
                        for (var j = 0; j < diff; j++)
                        {
                            // New pairs are appended after the last existing pair. For example,
                            // growing from 1 to 3 inserts at 4–5 and 6–7, with identifiers
                            // index1/length1 and index2/length2.
                            var index = FixedTerminalCount + i + (2 * j);
                            var terminalIdentifier = string.Format(CultureInfo.InvariantCulture,
                                IndexTerminalIdentifierFormat, oldRank + j);

                            var terminal = new NodeTerminal(Direction.Input, BuiltinDataType.Int32,
                                                terminalIdentifier, IndexTerminalDesc, new Rect(0, 0, 14, 14), new Point(0, .5));
                            Terminals.Insert(index, terminal);

                            index++;
                            terminalIdentifier = string.Format(CultureInfo.InvariantCulture,
                                LengthTerminalIdentifierFormat, oldRank + j);

                            terminal = new NodeTerminal(Direction.Input, BuiltinDataType.Int32,
                                                terminalIdentifier, LengthTerminalDesc, new Rect(0, 0, 14, 14), new Point(0, .5));
                            Terminals.Insert(index, terminal);
                        }
                    }
                    else
                    {
                        // Its being removed

                        // Remove [diff] at the specified terminal
                        var index = FixedTerminalCount + i;

                        for (var j = 0; j < Math.Abs(diff); j++)
                        {
                            // Two removals at the same index drop one index-and-length pair,
                            // because each removal shifts the rest down.
                            Terminals.RemoveAt(index);
                            Terminals.RemoveAt(index);
                        }
                    }

                    // Now adjust the Top values of the new Terminals, so that
                    // they are placed correctly when rendered
                    for (i = 2; i < NodeTerminals.Count; i++)
                    {
                        // The subarray output at position 1 and the first input pair share rows.
                        // Position i gets 14 * (i - 1), so index0 is at 14, length0 at 28, index1
                        // at 42, and so on.
                        NodeTerminals[i].Top = 14 * (i - 1);
                    }
                    #region Commit

                    // The field is committed only after the terminal list already matches newRank.
                    _rank = newRank;

                    TransactionRecruiter.EnlistPropertyItem(this, "Rank", oldRank, newRank,
                        (r, _) => _rank = r, TransactionHints.RefreshOnUndoRedoHint);

                    // Adjust the height
                    Height = 14 + (Rank * 2 * 14);
                    #endregion
                }
            }
        }

        #endregion
    }
}
