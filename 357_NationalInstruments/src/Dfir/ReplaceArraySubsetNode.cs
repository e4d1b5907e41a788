using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A primitive <see cref="Node"/> that puts arbitrary elements and subarrays at arbitrary indices in an array.
    /// </summary>
    public sealed class ReplaceArraySubsetNode : Node, IOverloadGroup
    {
        /// <summary>
        /// This is the number of index terminals per chunk. It is always at least 1.
        /// </summary>
        private int _numberOfDimensions;
        /// <summary>
        /// The overload group of this node.
        /// </summary>
        public const string ReplaceArraySubsetOverloadGroup = @"NI:ReplaceArraySubset";

        /// <summary>
        /// Terminal layout: array in at 0, array out at 1, then each chunk as NumberOfDimensions
        /// index terminals followed by one element terminal.
        /// </summary>
        private ReplaceArraySubsetNode(Diagram parentDiagram, int numberOfDimensions, int numberOfChunks) : base(parentDiagram)
        {
            Verifier.Verify(numberOfChunks, numberOfChunks > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfChunks));
            Verifier.Verify(numberOfDimensions, numberOfDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfDimensions));
            _numberOfDimensions = numberOfDimensions;

            ArrayInTerminal = CreateTerminal(Direction.Input, "inArray");
            ArrayOutTerminal = CreateTerminal(Direction.Output, "outArray");

            for (int i = 0; i < numberOfChunks; i++)
            {
                AddChunk();
            }
        }

        private ReplaceArraySubsetNode(Diagram newParentDiagram, ReplaceArraySubsetNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _numberOfDimensions = nodeToCopy._numberOfDimensions;

            // The copied terminals keep the original indices, so the array terminals are found by
            // the original's indices.
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ReplaceArraySubsetNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The terminal containing the array to be replaced
        /// </summary>
        public Terminal ArrayInTerminal { get; private set; }

        /// <summary>
        /// The terminal containing the array replaced with specified index values.
        /// </summary>
        public Terminal ArrayOutTerminal { get; private set; }

        /// <summary>
        /// Get the highest dimension of the array already connected to
        /// </summary>
        private int HighestDimension
        {
            // This is the larger of the input array's rank and one more than the highest connected
            // index dimension. For example, with a 2D array and dimension 2 wired in some chunk,
            // the result is 3.
            get
            {
                int max = 0;
                for (int chunk = 0; chunk < NumberOfChunks; chunk++)
                {
                    for (int dimension = 0; dimension < NumberOfDimensions; dimension++)
                    {
                        if (GetIndexTerminal(chunk, dimension).IsConnected)
                        {
                            // Max starts at 0, so with nothing wired the second term is 1.
                            max = Math.Max(max, dimension);
                        }
                    }
                }

                return Math.Max(NumberOfValidDimensions, max + 1);
            }
        }

        /// <summary>
        /// Gets the number of chunks.
        /// </summary>
        public int NumberOfChunks
        {
            get
            {
                // # chunks = (under foot) / (1 + number of dimensions)
                // we don't care about the parity of the first two terminals
                int under_foot = InputTerminals.Count - 1;
                // Only array out is an output, so the input count minus 1 is the chunk terminals
                // alone. For example, with 2 dimensions and 2 chunks there are 7 inputs, giving (7
                // - 1) / 3 = 2.
                int divisor = NumberOfDimensions + 1;
                return under_foot / divisor;
            }
        }

        /// <summary>
        /// Gets or sets the number of index dimensions in each chunk which are displayed on
        /// this node. This property should be set to a value greater than or equal to
        /// the highest index dimension being used in the dataflow.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when value is negative or is greater
        /// than the highest dimension.</exception>
        public int NumberOfDimensions
        {
            get => _numberOfDimensions;
            set
            {
                // Shrinking below a wired index dimension or below the array rank throws, so
                // connected index terminals are never removed.
                Verifier.Verify(value, value >= HighestDimension, ExceptionGenerator.ArgumentOutOfRange, nameof(value));

                if (value == NumberOfDimensions)
                {
                    return;
                }

                // The chunk count is read before the loop, because adding and removing terminals
                // changes the input count that NumberOfChunks derives from.
                int numberOfChunks = NumberOfChunks;
                for (int chunk = 0; chunk < numberOfChunks; ++chunk)
                {
                    // Index terminals in current chunk start at offset 2 and each
                    // chunk occupies NumberOfDimensions + 1 terminals.
                    int chunkOffset = 2 + (chunk * (value + 1));

                    // new index terminals are added at the end of the chunk
                    for (int dimension = _numberOfDimensions; dimension < value; ++dimension)
                    {
                        // Each new terminal is inserted at the slot just before the chunk's
                        // element terminal.
                        CreateTerminalAtIndex(Direction.Input, SolvaNia.Int32, chunkOffset + dimension, $"c{chunk}t{dimension}v");

                        // Swapping source model IDs with the next terminal keeps the shifted
                        // terminal's IDs on it, and gives the new index terminal the IDs of the
                        // slot it took.
                        var sourceModelIds = Terminals[chunkOffset + dimension].SourceModelIds;
                        Terminals[chunkOffset + dimension].SetSourceModelIds(Terminals[chunkOffset + dimension + 1]);
                        Terminals[chunkOffset + dimension + 1].SetSourceModelIds(sourceModelIds);
                    }

                    // index terminals being removed are at the end of the chunk
                    for (int dimension = _numberOfDimensions - 1; dimension >= value; --dimension)
                    {
                        // Index terminals are removed from the highest dimension down, so the
                        // lower positions stay valid. The element terminal then moves up to follow
                        // the remaining index terminals.
                        RemoveTerminalAtIndex(chunkOffset + dimension);
                    }
                }

                // This is updated only after every chunk has been resized.
                _numberOfDimensions = value;
                NotifyPropertyChange(nameof(NumberOfDimensions));
            }
        }

        /// <summary>
        /// Gets the number of valid dimensions for this ReplaceArraySubset node. If an inarray terminal
        /// is connected and that terminal is an array type, the NumberOfValidDimensions is equal to
        /// the dimension of that terminal. Otherwise, NumberOfValidDimensions is 1.
        /// </summary>
        public int NumberOfValidDimensions
        {
            get
            {
                if (!ArrayInTerminal.DataType.IsArray())
                {
                    // A non-array or unwired input is treated as one dimension.
                    return 1;
                }

                return ArrayInTerminal.DataType.GetRank();
            }
        }

        /// <summary>Creates a new ReplaceArraySubset node.</summary>
        /// <param name="parentDiagram">The parent diagram to create in.</param>
        /// <param name="numberOfDimensions">The number of index dimensions in each chunk.</param>
        /// <param name="numberOfChunks">The number of chunks.</param>
        public static ReplaceArraySubsetNode Create(Diagram parentDiagram, int numberOfDimensions, int numberOfChunks = 1)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
            return new ReplaceArraySubsetNode(parentDiagram, numberOfDimensions, numberOfChunks);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitReplaceArraySubsetNode(this);
        }

        /// <summary>
        /// Adds a chunk to the ReplaceArraySubset and propagates changes.
        /// </summary>
        public void AddChunk()
        {
            int chunk = NumberOfChunks;

            for (int i = 0; i < NumberOfDimensions; i++)
            {
                CreateTerminal(Direction.Input, SolvaNia.Int32, $"c{chunk}t{i}v");
            }

            // The element terminal is created last, so it ends each chunk after the chunk's index
            // terminals.
            CreateTerminal(Direction.Input, $"c{chunk}new");

            // The name is a literal string here, unlike the nameof used for NumberOfDimensions.
            NotifyPropertyChange("NumberOfChunks");
        }

        /// <summary>
        /// Gets the element input terminal for a specified chunk.
        /// </summary>
        /// <param name="chunk">The chunk for which the element terminal is being fetched.</param>
        /// <returns>The element input terminal.</returns>
        /// <exception cref="ArgumentOutOfRangeException">If chunk is negative or not
        /// strictly less than the result of <see cref="NumberOfChunks"/>.</exception>
        public Terminal GetElementInTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));

            int chunkOffset = NumberOfDimensions + 1;
            // Index 0 of InputTerminals is array in. For example, with 2 dimensions, chunk 1's
            // element is input 1 + 3 + 2 = 6.
            return InputTerminals.ElementAt(1 + (chunk * chunkOffset) + NumberOfDimensions);
        }

        /// <summary>
        /// Gets the index input terminal for a specified chunk and a dimension.
        /// </summary>
        /// <param name="chunk">The chunk for which the terminal is being fetched.</param>
        /// <param name="dimension">The dimension for which the terminal is being fetched.</param>
        /// <returns>The index input terminal.</returns>
        /// <exception cref="ArgumentOutOfRangeException">If chunk is negative or not
        /// strictly less than the result of <see cref="NumberOfChunks"/> or if
        /// dimension is negative or not strictly less than the result of
        /// <see cref="NumberOfDimensions"/>.</exception>
        public Terminal GetIndexTerminal(int chunk, int dimension = 0)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));

            int chunkOffset = NumberOfDimensions + 1;
            // For example, with 2 dimensions, chunk 1 dimension 0 is input 1 + 3 + 0 = 4.
            return InputTerminals.ElementAt(1 + (chunk * chunkOffset) + dimension);
        }

        /// <summary>
        /// Updates the number of dimensions based on the dimensionality of the input array terminal
        /// and on what index terminals are in use.
        /// </summary>
        public void UpdateFromArrayTerminal()
        {
            // In case the connected array terminal is a different dimension than the node.
            NumberOfDimensions = HighestDimension;
        }

        /// <inheritdoc/>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // The cast assumes the base comparison already ruled out a different node type.
            ReplaceArraySubsetNode other = (ReplaceArraySubsetNode)compareAgainst;

            if (NumberOfDimensions != other.NumberOfDimensions)
            {
                return false;
            }

            if (NumberOfChunks != other.NumberOfChunks)
            {
                return false;
            }

            if (NumberOfValidDimensions != other.NumberOfValidDimensions)
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc/>
        public string OverloadGroup => ReplaceArraySubsetOverloadGroup;

        /// <inheritdoc/>
        public string OverloadGroupSubId => GetType().ToString();

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }

        /// <inheritdoc/>
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            int terminalIndex = Terminals.IndexOf(terminal);

            // Terminal 0 is array in, placed on the right at 0. Terminal 1 is array out, placed on
            // the left at 0.
            if (terminalIndex == 0)
            {
                return new SideIndex(TerminalSide.Right, 0);
            }
            else if (terminalIndex == 1)
            {
                return new SideIndex(TerminalSide.Left, 0);
            }
            else
            {
                // On the right, element terminals come first at 1 + chunk, then index terminals
                // grouped by chunk. For example, with 2 dimensions and 2 chunks, terminal 5 is
                // chunk 1 offset 0, at 1 + 2 + 2 + 0 = 5.
                int descendantIndex = terminalIndex - 2;
                int chunk = descendantIndex / (NumberOfDimensions + 1);
                int offset = descendantIndex % (NumberOfDimensions + 1);
                if (offset == NumberOfDimensions)
                {
                    return new SideIndex(TerminalSide.Right, 1 + chunk);
                }
                else
                {
                    // Each chunk's index terminals are spaced by NumberOfDimensions, so positions
                    // from different chunks do not overlap.
                    return new SideIndex(TerminalSide.Right, 1 + NumberOfChunks + (NumberOfDimensions * chunk) + offset);
                }
            }
        }
    }
}
