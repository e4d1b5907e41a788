using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Functional node that takes an array and an index and returns the indexed element.
    /// </summary>
    public sealed class ArrayIndexNode : Node, IOverloadGroup
    {
        /// <summary>
        /// This is the number of index inputs per chunk. It is kept in step with the terminal list
        /// by the NumberOfDimensions setter.
        /// </summary>
        private int _numberOfDimensions;

        /// <summary>
        /// Overload group name for the Index Array functional API.
        /// </summary>
        public const string IndexArrayOverloadGroup = "NI:IndexArray";

        /// <summary>
        /// Terminal layout is "array" first, then for each chunk one output followed by one Int32
        /// index input per dimension. The index math in this class relies on that order.
        /// </summary>
        private ArrayIndexNode(Diagram parentDiagram, int numberOfDimensions, int numberOfChunks)
            : base(parentDiagram)
        {
            Verifier.Verify(numberOfChunks, numberOfChunks > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfChunks");
            Verifier.Verify(numberOfDimensions, numberOfDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfDimensions");

            // The array terminal must be created before any chunk so that it stays input 0.
            ArrayInTerminal = CreateTerminal(Direction.Input, "array");
            _numberOfDimensions = numberOfDimensions;
            for (int i = 0; i < numberOfChunks; ++i)
            {
                AddChunk();
            }
        }

        private ArrayIndexNode(Diagram newParentDiagram, ArrayIndexNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _numberOfDimensions = nodeToCopy._numberOfDimensions;
            // Terminals are looked up by index rather than recreated, because the base copy
            // already cloned them in the same order.
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ArrayIndexNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the array terminal.
        /// </summary>
        public Terminal ArrayInTerminal { get; private set; }

        /// <summary>
        /// This is the smallest dimension count that may be kept: the array rank, or one more than
        /// the highest connected 0-based index dimension. For example, a connected index at dim 2
        /// on a 1-D array gives 3.
        /// </summary>
        private int HighestDimension
        {
            get
            {
                int maxIndexFound = 0;
                for (int chunk = 0; chunk < NumberOfChunks; chunk++)
                {
                    for (int dim = 0; dim < NumberOfDimensions; dim++)
                    {
                        if (GetIndexTerminal(chunk, dim).IsConnected)
                        {
                            maxIndexFound = Math.Max(maxIndexFound, dim);
                        }
                    }
                }
                // The +1 turns the 0-based dimension into a count.
                return Math.Max(NumberOfValidDimensions, maxIndexFound + 1);
            }
        }

        /// <summary>
        /// Gets the number of chunks.
        /// </summary>
        public int NumberOfChunks => (InputTerminals.Count - 1) / NumberOfDimensions;

        /// <summary>
        /// Gets or sets the number of dimensions.
        /// </summary>
        public int NumberOfDimensions
        {
            get
            {
                return _numberOfDimensions;
            }
            set
            {
                // This refuses to drop below the array rank or below any connected index terminal,
                // so shrinking never removes a wired index.
                Verifier.Verify(value, value >= HighestDimension, ExceptionGenerator.ArgumentOutOfRange, "value");
                if (value == _numberOfDimensions)
                {
                    return;
                }

                // The chunk count is read before the loop because NumberOfChunks is derived from
                // the terminal count, which the loop changes.
                int numberOfChunks = NumberOfChunks;
                for (int chunk = 0; chunk < numberOfChunks; chunk++)
                {
                    // The stride uses the new count (value + 1) because every earlier chunk has
                    // already been resized in this loop. For example, growing from 1 to 2
                    // dimensions puts chunk 1 at 1 + 1*3 + 1 = 5.
                    int currentChunkStart = 1 /* Array */ + chunk * (value + 1) + 1 /* output */;
                    for (int dim = _numberOfDimensions; dim < value; dim++)
                    {    // more dimensions needed
                        CreateTerminalAtIndex(Direction.Input, SolvaNia.Int32, currentChunkStart + dim, "c" + chunk + "t" + dim + "v");
                    }
                    // Terminals are removed from the highest dimension down so that the index of
                    // each remaining terminal in this chunk stays valid.
                    for (int dim = _numberOfDimensions - 1; dim >= value; dim--)
                    {  // Less Dimensions needed.  Remove from one following array index
                        RemoveTerminalAtIndex(currentChunkStart + dim);
                    }
                }

                // The field is updated last because NumberOfChunks divides by it and has to use
                // the old value during the loop.
                _numberOfDimensions = value;
                NotifyPropertyChange("NumberOfDimensions");
            }
        }

        /// <summary>
        /// Find the highest dimension for an index terminal connected
        /// </summary>
        public int NumberOfValidDimensions
        {
            get
            {
                // A non-array input type still gets one index dimension.
                if (!ArrayInTerminal.DataType.IsArray())
                {
                    return 1;
                }
                else
                {
                    return ArrayInTerminal.DataType.GetRank();
                }
            }
        }

        /// <summary>
        /// Creates a new ArrayIndexNode, adding it to a diagram
        /// </summary>
        /// <param name="parentDiagram">parent diagram for the new node</param>
        /// <param name="numberOfDimensions">number of dimensions for each set</param>
        /// <param name="numberOfChunks">number of sets in this node</param>
        /// <returns>ArrayIndexNode</returns>
        public static ArrayIndexNode Create(Diagram parentDiagram, int numberOfDimensions = 1, int numberOfChunks = 1)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new ArrayIndexNode(parentDiagram, numberOfDimensions, numberOfChunks);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitArrayIndexNode(this);
        }

        /// <summary>
        /// Adds an addition chunk.
        /// </summary>
        public void AddChunk()
        {
            // The current count becomes the new chunk's number, so names are c0…, c1…, and so on.
            // GetSideIndexFromTerminal parses these names.
            int chunkCount = NumberOfChunks;
            CreateTerminal(Direction.Output, "c" + chunkCount + "out");
            for (int dim = 0; dim < NumberOfDimensions; dim++)
            {
                CreateTerminal(Direction.Input, SolvaNia.Int32, "c" + chunkCount + "t" + dim + "v");
            }
            NotifyPropertyChange("NumberOfChunks");
        }

        /// <summary>
        /// Gets the output terminal for a given chunk
        /// </summary>
        /// <param name="chunk">chunk of interest</param>
        /// <returns>out terminal</returns>
        public Terminal GetElementOutTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            // The element outputs are this node's only outputs, so the output position equals the
            // chunk number.
            return OutputTerminals.ElementAt(chunk);
        }

        /// <summary>
        /// Gets the index terminal for a given chunk and dimension
        /// </summary>
        /// <param name="chunk">chunk of interest</param>
        /// <param name="dimension">dimension of interest</param>
        /// <returns>terminal of the index terminal for that dimension</returns>
        public Terminal GetIndexTerminal(int chunk, int dimension = 0)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            // Input 0 is the array. For example, chunk 1, dimension 2 with 3 dimensions gives
            // input 1 + 3 + 2 = 6.
            return InputTerminals[1 + chunk * NumberOfDimensions + dimension];
        }

        /// <summary>
        /// Updates the node after the user changes the array terminal type.
        /// This will need to be called if there are connections to higher dimensions of the array than are
        /// currently accounted for.
        /// This only will raise the dimension count and will not change chunks on the node.
        /// </summary>
        public void UpdateFromArrayTerminal()
        {
            // The setter only accepts values at or above HighestDimension, so this can raise the
            // count but never lower it below a connected index.
            NumberOfDimensions = HighestDimension;
        }

        /// <summary>
        /// Determines if the node is functionally equivalent to the specified node.
        /// </summary>
        /// <param name="compareAgainst">The node to compare against.</param>
        /// <returns>
        /// True if the node has the same number of dimensions and 
        /// same number of chunks as <paramref name="compareAgainst"/>.
        /// Otherwise false.
        /// </returns>
        /// <remarks>The referenced node is considered functionally equivalent from the perspective of an IMocCompiler.</remarks>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            var equivalentIndexArray = compareAgainst as ArrayIndexNode;

            if (NumberOfDimensions != equivalentIndexArray.NumberOfDimensions)
            {
                return false;
            }
            if (NumberOfChunks != equivalentIndexArray.NumberOfChunks)
            {
                return false;
            }
            // Nodes with equal terminal counts still differ if their wired arrays have different
            // ranks.
            if (NumberOfValidDimensions != equivalentIndexArray.NumberOfValidDimensions)
            {
                return false;
            }
            return true;
        }

        #region IOverloadGroup Members

        /// <inheritdoc />
        public string OverloadGroup => IndexArrayOverloadGroup;

        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(ArrayIndexNode).ToString();

        /// <inheritdoc />
        public Node OriginalNode { get; set; }

        #endregion

        #region ISurfaceConnection

        /// <inheritdoc />
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // The array is matched by identifier. Every other terminal's position is decoded from
            // its "c…" name.
            if (terminal.Identifier == ArrayInTerminal.Identifier)
            {
                return new SideIndex(TerminalSide.LeftTop, 0);
            }
            else
            {
                int index;
                if (terminal.Direction == Direction.Output)
                {
                    // must be the element
                    index = int.Parse(
                        terminal.Identifier.Substring(1, terminal.Identifier.Length - ("out".Length + 1)),
                        CultureInfo.InvariantCulture);
                    return new SideIndex(TerminalSide.RightOrBottom, index);
                }
                else
                {
                    // must be index terminal
                    int tIndex = terminal.Identifier.IndexOf('t');
                    // An identifier such as "c2t1v" gives chunk 2 and dim 1, with the trailing "v"
                    // dropped. With 3 dimensions that maps to index 1 + 6 + 1 = 8.
                    int chunk = int.Parse(terminal.Identifier.Substring(1, tIndex - 1), CultureInfo.InvariantCulture);
                    int dim = int.Parse(terminal.Identifier.Substring(tIndex + 1, terminal.Identifier.Length - tIndex - 2), CultureInfo.InvariantCulture);
                    index = 1 + (chunk * NumberOfDimensions) + dim;
                    return new SideIndex(TerminalSide.LeftTop, index);
                }
            }
        }
        #endregion
    }
}
