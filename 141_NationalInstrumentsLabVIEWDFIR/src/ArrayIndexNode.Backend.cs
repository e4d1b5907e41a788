using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node that indexes an array. It has one array input terminal and one or more chunks;
    /// each chunk has one element output terminal and one index input terminal per dimension.
    /// </summary>
    public sealed class ArrayIndexNode : Node
    {
        private int _numberOfDimensions;

        /// <summary>
        /// Terminal layout is the array input at 0, then for each chunk one element output followed
        /// by NumberOfDimensions index inputs. For 2 dimensions and 2 chunks: [array, out0, i00,
        /// i01, out1, i10, i11].
        /// </summary>
        private ArrayIndexNode(Diagram parentDiagram, int numDimensions, int numberOfChunks) : base(parentDiagram)
        {
            Verifier.Verify(numberOfChunks, numberOfChunks > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfChunks");
            Verifier.Verify(numDimensions, numDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, "numDimensions");

            ArrayInTerminal = CreateTerminal(Direction.Input);
            // The dimension count is set before AddChunk runs, because AddChunk reads
            // NumberOfDimensions to decide how many index inputs it creates.
            _numberOfDimensions = numDimensions;

            for (int i = 0; i < numberOfChunks; i++)
            {
                AddChunk();
            }
        }

        private ArrayIndexNode(Diagram newParentDiagram, ArrayIndexNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _numberOfDimensions = nodeToCopy._numberOfDimensions;
            // The array terminal is taken by index from the copied terminals, which keep the
            // original positions.
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
        }

        /// <summary>
        /// Creates a new ArrayIndexNode on the <paramref name="parentDiagram"/> provided
        /// </summary>
        /// <param name="parentDiagram">Diagram to which the new ArrayIndexNode is provided as a child</param>
        /// <param name="numDimensions">Number of dimensions on which the ArrayIndexNode has to be operated. (Input values for index terminal)</param>
        /// <param name="numberOfChunks">Number of chunks the node should have</param>
        /// <returns>Newly created ArrayIndexNode that was inserted into the diagram</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
        public static ArrayIndexNode Create(Diagram parentDiagram, int numDimensions, int numberOfChunks)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            ArrayIndexNode node = new ArrayIndexNode(parentDiagram, numDimensions, numberOfChunks);
            return node;
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ArrayIndexNode((Diagram)newParentNode, this, copyInfo);
        }

        #region Properties

        /// <summary>
        /// Terminal that owns the input array wire
        /// </summary>
        public Terminal ArrayInTerminal { get; private set; }

        /// <summary>
        /// Inherited from Node.CausesRuntimeSideEffects
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Inherited from Node.CausesVIInvariantSideEffects
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// The result is the smallest dimension count allowed: at least the rank of the input array
        /// and enough to keep every connected index terminal. For example, a rank-1 array with
        /// chunk 0 dimension 2 wired gives 3.
        /// </summary>
        private int HighestDimension
        {
            get
            {
                // Starting at 0 means that with nothing wired the result is the array rank, which
                // is at least 1.
                int highestConnectedIndex = 0;

                // For every chunk go through all dimensions and change the highestConnectedIndex if we find a new highest dimension.
                for (int chunk = 0; chunk < NumberOfChunks; chunk++)
                {
                    for (int dim = 0; dim < NumberOfDimensions; dim++)
                    {
                        if (GetIndexTerminal(chunk, dim).IsConnected)
                        {
                            highestConnectedIndex = Math.Max(highestConnectedIndex, dim);
                        }
                    }
                }

                return Math.Max(NumberOfValidDimensions, highestConnectedIndex + 1);
            }
        }

        /// <summary>
        /// Inherited from Node.IsYielding
        /// </summary>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// Number of chunks being indexed
        /// </summary>
        public int NumberOfChunks
        {
            // The array input is the only input that is not an index, so the inputs minus 1,
            // divided by the dimension count, gives the chunks; for example, (5 - 1) / 2 = 2.
            get { return (Terminals.Count(Terminal.IsInput) - 1) / NumberOfDimensions; }
        }

        /// <summary>
        /// Number of dimensions in the index terminals
        /// </summary>
        public int NumberOfDimensions
        {
            get
            {
                return _numberOfDimensions;
            }

            set
            {
                // Shrinking below the wired index terminals or below the array rank is refused, so
                // a removal never hits a wired terminal.
                Verifier.Verify(value, value >= HighestDimension, ExceptionGenerator.ArgumentOutOfRange, "value");
                if (value == _numberOfDimensions)
                {
                    return;
                }

                // The chunk count is read once, before any terminals change, because
                // NumberOfChunks divides by the old dimension count.
                int chunks = NumberOfChunks;
                for (int chunk = 0; chunk < chunks; chunk++)
                {
                    // This is the position of the chunk's first index terminal using the new
                    // stride value + 1. Earlier chunks are already resized, and this chunk's first
                    // min(old, new) indices sit there already; for example, value 3 and chunk 1
                    // gives 1 + 4 + 1 = 6.
                    int baseTerminal = 1 + (chunk * (value + 1)) + 1;
                    for (int i = _numberOfDimensions; i < value; i++)
                    {
                        CreateTerminalAtIndex(Direction.Input, BuiltinDataType.Int32, baseTerminal + i);
                    }

                    // Removal walks down from the highest dimension so that lower positions do not
                    // shift while they are still being removed.
                    for (int i = (_numberOfDimensions - 1); i >= value; i--)
                    {
                        RemoveTerminalAtIndex(baseTerminal + i);
                    }
                }

                // The field is updated last, because the loops above depend on the old count.
                _numberOfDimensions = value;
            }
        }

        /// <summary>
        /// Number of dimensions which the array connected to ArrayIndexNode has
        /// </summary>
        public int NumberOfValidDimensions
        {
            get
            {
                // A non-array input, such as one that is still unwired or Void, counts as one
                // dimension.
                if (!ArrayInTerminal.DataType.IsArray)
                {
                    return 1;
                }
                else
                {
                    return ArrayInTerminal.DataType.GetArrayRank();
                }
            }
        }

        /// <summary>
        /// Inherited from Node.ReliesOnRuntimeState
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Inherited from Node.ReliesOnVIInvariantState
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get
            {
                return false;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// <inheritdoc cref="Node.AcceptVisitor(INodeVisitor)"/>
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitArrayIndexNode(this);
        }

        /// <summary>
        /// Adds a new chunk to the node with the given dimensionality
        /// </summary>
        public void AddChunk()
        {
            CreateTerminal(Direction.Output);
            for (int i = 0; i < NumberOfDimensions; i++)
            {
                CreateTerminal(Direction.Input, BuiltinDataType.Int32);
            }
        }

        /// <summary>
        /// Terminal that corresponds to the output element at the specified chunk 'chunk'
        /// </summary>
        /// <param name="chunk">Index of Chunk the terminal is required for</param>
        /// <returns>Output element terminal</returns>
        public Terminal GetElementTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            // The element outputs are the only outputs, so the n-th output is chunk n's element.
            return Terminals.Where(Terminal.IsOutput).ElementAt(chunk);
        }

        /// <summary>
        /// Terminal that corresponds to the input index at the specified chunk 'chunk' and dimension 'dimension'
        /// </summary>
        /// <param name="chunk">Index of Chunk the terminal is required for</param>
        /// <param name="dimension">Dimension of the chunk the terminal is required for</param>
        /// <returns>Input index terminal</returns>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            // The index inputs skip the array input at position 0 among the inputs; for example,
            // chunk 1 dimension 0 with 2 dimensions is input 3.
            return Terminals.Where(Terminal.IsInput).ElementAt(1 + (chunk * NumberOfDimensions) + dimension);
        }

        /// <summary>
        /// Updates the number of dimensions to match the array input terminal and the connected index terminals.
        /// </summary>
        public void UpdateFromArrayTerminal()
        {
            NumberOfDimensions = HighestDimension;
        }

        #endregion Methods
    }
}
