using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Represents a node for replacing a subset of elements in an array of arbitrary dimensions.
    /// </summary>
    public sealed class ReplaceArraySubsetNode : Node
    {
        /// <summary>
        /// Count of index terminals per chunk; every chunk's terminal layout and all index
        /// arithmetic below depend on it, so it must only change together with the terminals.
        /// </summary>
        int _numberOfDimensions;

        #region Private constructors

        /// <summary>
        /// Initializes a new instance of the ReplaceArraySubsetNode class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram containing this node.</param>
        /// <param name="numDimensions">The number of dimensions of the array.</param>
        /// <param name="numChunks">The number of chunks to be replaced.</param>
        private ReplaceArraySubsetNode(Diagram parentDiagram, int numDimensions, int numChunks)
            : base(parentDiagram)
        {
            Verifier.Verify(numChunks, (numChunks > 0), ExceptionGenerator.ArgumentOutOfRange, "numChunks");
            Verifier.Verify(numDimensions, (numDimensions > 0), ExceptionGenerator.ArgumentOutOfRange, "numDimensions");

            _numberOfDimensions = numDimensions;

            // The array input is created before any chunk so that it is always input 0; index
            // lookups skip exactly one input before the first chunk.
            ArrayInTerminal = CreateTerminal(Direction.Input);
            ArrayOutTerminal = CreateTerminal(Direction.Output);

            // Each chunk appends NumberOfDimensions Int32 index inputs followed by one element
            // input, so with 2 dimensions and 3 chunks there are 1 + 3 * 3 = 10 inputs.
            for (int i = 0; i < numChunks; i++)
            {
                AddChunk();
            }
        }

        /// <summary>
        /// Initializes a new instance of the ReplaceArraySubsetNode class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram containing this node.</param>
        /// <param name="nodeToCopy">The ReplaceArraySubsetNode to copy.</param>
        /// <param name="copyInfo">NodeCopyInfo used for mapping elements when copying.</param>
        private ReplaceArraySubsetNode(Diagram newParentDiagram, ReplaceArraySubsetNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The dimension count is taken from the source node because the copied terminal list
            // already carries that many index terminals per chunk.
            _numberOfDimensions = nodeToCopy._numberOfDimensions;
            // Terminals are looked up by the source's indices, which relies on the base copy
            // keeping terminal order.
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
        }

        #endregion

        #region Node members

        /// <summary>
        /// Copies a ReplaceArraySubsetNode into a new parent.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">This NodeCopyInfo object is used to map
        /// the the original ReplaceArraySubsetNode and its child nodes (for structures) to
        /// copies of the node. </param>
        /// <returns>A copy of this ReplaceArraySubsetNode.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ReplaceArraySubsetNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the input terminal for the array whose subset is replaced.
        /// </summary>
        public Terminal ArrayInTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the output terminal for the node, containing the resulting array
        /// </summary>
        public Terminal ArrayOutTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether or not this kind of node causes runtime side-effects.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not this kind of node causes Vi-invariant side-effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Smallest dimension count allowed: at least the input array's rank, and high enough to
        /// keep every connected index terminal. With rank 1 and a connection on dimension 2, this
        /// gives 3.
        /// </summary>
        private int HighestDimension
        {
            get
            {
                int highest = 0;
                for (int chunk = 0; chunk < NumberOfChunks; chunk++)
                {
                    for (int dim = 0; dim < NumberOfDimensions; dim++)
                    {
                        if (GetIndexTerminal(chunk, dim).IsConnected)
                        {
                            highest = Math.Max(highest, dim);
                        }
                    }
                }

                // Adding 1 turns a zero-based dimension into a count, so an unconnected node still
                // yields at least NumberOfValidDimensions.
                return Math.Max(NumberOfValidDimensions, highest + 1);
            }
        }

        /// <summary>
        /// Gets whether or not this kind of node is yielding.
        /// </summary>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the number of chunks in this node.
        /// </summary>
        public int NumberOfChunks
        {
            get
            {
                // Input terminals are, for each chunk, a terminal per dimension and a replacement element.
                // The array input terminal is also present.
                int chunkSize = NumberOfDimensions + 1;
                // Integer division; with 3 dimensions and 9 inputs this gives (9 - 1) / 4 = 2
                // chunks.
                return (Terminals.Count(Terminal.IsInput) - 1) / chunkSize;
            }
        }

        /// <summary>
        /// Gets or sets the number of dimensions in this node.
        /// </summary>
        public int NumberOfDimensions
        {
            get { return _numberOfDimensions; }
            set
            {
                // Shrinking below HighestDimension would drop connected index terminals or go
                // under the array's rank, so it is rejected.
                Verifier.Verify(value, (value >= HighestDimension), ExceptionGenerator.ArgumentOutOfRange, "value");
                if (value == NumberOfDimensions)
                {
                    return;
                }

                // The chunk count is read once before any terminals change, because NumberOfChunks
                // divides by the old dimension count, which no longer matches while terminals are
                // being added or removed.
                int numChunks = NumberOfChunks;
                for (int i = 0; i < numChunks; i++)
                {
                    // The '2' accounts for the array input and output terminals.
                    int index = 2 + i * (value + 1);

                    // New index terminals go after the existing ones in the chunk, just before its
                    // element terminal.
                    for (int j = _numberOfDimensions; j < value; j++)
                    {
                        // Increasing dimension.
                        CreateTerminalAtIndex(Direction.Input, BuiltinDataType.Int32, index + j);
                    }

                    // Removal runs from the highest index downward, so removing one terminal does
                    // not shift the positions of those still to be removed.
                    for (int j = _numberOfDimensions - 1; j >= value; j--)
                    {
                        // Decreasing dimension.
                        RemoveTerminalAtIndex(index + j);
                    }
                }

                // This is updated only after every chunk is resized; the getters above read
                // _numberOfDimensions as the old size during the loop.
                _numberOfDimensions = value;
            }
        }

        /// <summary>
        /// Gets the number of valid dimensions of this node, i.e. the number
        /// of dimensions in the input array.
        /// </summary>
        public int NumberOfValidDimensions
        {
            get
            {
                // A non-array input counts as one dimension, so the minimum never drops to zero.
                return ArrayInTerminal.DataType.IsArray ? ArrayInTerminal.DataType.GetArrayRank() : 1;
            }
        }

        /// <summary>
        /// Gets whether or not this node relies on runtime state.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not this node relies on VI-invariant state.
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Creates a new ReplaceArraySubsetNode in the parent diagram.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram containing this node.</param>
        /// <param name="numDimensions">The number of dimensions of the array.</param>
        /// <param name="numChunks">The number of chunks to be replaced.</param>
        /// <returns>The created ReplaceArraySubsetNode.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
        public static ReplaceArraySubsetNode Create(Diagram parentDiagram, int numDimensions, int numChunks)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new ReplaceArraySubsetNode(parentDiagram, numDimensions, numChunks);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Accepts visitors for visitng this node instance.
        /// </summary>
        /// <param name="visitor">Visitor object visiting this node instance.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitReplaceArraySubsetNode(this);
        }

        /// <summary>
        /// Adds a new chunk (set of dimension terminals and an element terminal) to the node.
        /// </summary>
        public void AddChunk()
        {
            // Index terminals come first in a chunk and the element terminal last;
            // GetIndexTerminal and GetElementTerminal assume this order.
            for (int i = 0; i < NumberOfDimensions; i++)
            {
                CreateTerminal(Direction.Input, BuiltinDataType.Int32);
            }

            // No data type is given here, unlike the Int32 index terminals.
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Gets a specified element terminal.
        /// </summary>
        /// <param name="chunk">The chunk containing the element terminal.</param>
        /// <returns>The element terminal at the specified chunk.</returns>
        public Terminal GetElementTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");

            int chunkSize = NumberOfDimensions + 1;
            // The 1 skips the array input; the element follows the chunk's index terminals. With 2
            // dimensions, chunk 1's element is input 1 + 3 + 2 = 6.
            return Terminals.Where(Terminal.IsInput).ElementAt(1 + chunk * chunkSize + NumberOfDimensions);
        }

        /// <summary>
        /// Gets a specified index terminal.
        /// </summary>
        /// <param name="chunk">The chunk containing the index terminal.</param>
        /// <param name="dimension">The dimension to which the index terminal applies.</param>
        /// <returns>The index terminal at the specified chunk and dimension.</returns>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            int chunkSize = NumberOfDimensions + 1;
            return Terminals.Where(Terminal.IsInput).ElementAt(1 + chunk * chunkSize + dimension);
        }

        /// <summary>
        /// Updates the node from the input array terminal.
        /// </summary>
        public void UpdateFromArrayTerminal()
        {
            // This can only raise the count to what connections and the array rank require, or
            // lower it to that value; the setter's check always passes.
            NumberOfDimensions = HighestDimension;
        }

        #endregion
    }
}
