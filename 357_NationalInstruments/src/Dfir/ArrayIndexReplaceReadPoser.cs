using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that replaces a given element (or maybe set of elements) of an array and the corresponding write poser
    /// </summary>
    public sealed class ArrayIndexReplaceReadPoser : BorderNode, IReadPoser
    {
        /// <summary>
        /// This is the number of index inputs per chunk. It mirrors the layout used by the write
        /// poser.
        /// </summary>
        private int _numberOfDimensions;

        private ArrayIndexReplaceReadPoser(InPlaceElementStructure newParentInPlaceElementStructure, ArrayIndexReplaceReadPoser nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentInPlaceElementStructure, nodeToCopy, copyInfo)
        {
            // The write poser is linked only if it has already been copied. Otherwise the write
            // poser's copy constructor makes the link when it runs, so either copy order ends up
            // paired.
            _numberOfDimensions = nodeToCopy._numberOfDimensions;
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
            Node newMappedNode;
            if (copyInfo.TryGetMappingFor(nodeToCopy.WritePoser, out newMappedNode))
            {
                WritePoser = (ArrayIndexReplaceWritePoser)newMappedNode;
                WritePoser.ReadPoser = this;
            }

            // The copy registers itself with its new structure just as a newly created read poser
            // does.
            newParentInPlaceElementStructure.AssociateReadPoser(this);
        }

        private ArrayIndexReplaceReadPoser(
            InPlaceElementStructure parentStructure,
            int numberOfDimensions,
            int numberOfChunks)
            : base(parentStructure)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");
            Verifier.Verify(numberOfChunks, numberOfChunks > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfChunks");
            Verifier.Verify(numberOfDimensions, numberOfDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfDimensions");
            Direction = Direction.Input;
            _numberOfDimensions = numberOfDimensions;
            // The counts are refreshed again after each AddChunk, so only the final call matters
            // for the base class.
            UpdateTerminalsCount();
            // The array must be the first input, because every index calculation below starts
            // chunk inputs at 1.
            ArrayInTerminal = CreateTerminal(Direction.Input, "array");
            for (int i = 0; i < numberOfChunks; ++i)
            {
                AddChunk();
            }

            parentStructure.AssociateReadPoser(this);
        }

        /// <summary>
        /// The border layout has one inner terminal (element output) per chunk. The outer terminals
        /// are the array plus every index input. For example, 2 chunks with 3 dimensions gives 2
        /// inner and 7 outer.
        /// </summary>
        private void UpdateTerminalsCount()
        {
            InnerTerminalsPerDiagramCount = NumberOfChunks;
            OuterTerminalsCount = 1 + NumberOfDimensions * NumberOfChunks;
        }

        /// <summary>
        /// This is the smallest dimension count that may be kept: the array rank, or one more than
        /// the highest connected 0-based index dimension.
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
                return Math.Max(NumberOfValidDimensions, maxIndexFound + 1);
            }
        }

        /// <summary>
        /// Gets the array terminal.
        /// </summary>
        public Terminal ArrayInTerminal { get; private set; }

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
                // Shrinking is refused below the array rank or below any connected index terminal.
                Verifier.Verify(value, value >= HighestDimension, ExceptionGenerator.ArgumentOutOfRange, "value");
                if (value == _numberOfDimensions)
                {
                    return;
                }

                // The chunk count is read before the loop because it is derived from the terminal
                // count, which the loop changes.
                int numberOfChunks = NumberOfChunks;
                for (int chunk = 0; chunk < numberOfChunks; chunk++)
                {
                    // The stride uses the new count because earlier chunks are already resized.
                    // Removal goes from the highest dimension down so that indexes stay valid.
                    int currentChunkStart = 1 /* Array */ + chunk * (value + 1) + 1 /* output */;
                    for (int dim = _numberOfDimensions; dim < value; dim++)
                    {    // more dimensions needed
                        CreateTerminalAtIndex(Direction.Input, SolvaNia.Int32, currentChunkStart + dim, "c" + chunk + "t" + dim + "v");
                    }
                    for (int dim = _numberOfDimensions - 1; dim >= value; dim--)
                    {  // Less Dimensions needed.  Remove from one following array index
                        RemoveTerminalAtIndex(currentChunkStart + dim);
                    }
                }

                // The field changes only after the loop, because NumberOfChunks divides by it. The
                // border counts must then be refreshed to match the new terminals.
                _numberOfDimensions = value;
                UpdateTerminalsCount();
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
        /// Creates a new ArrayIndexReplaceReadPoser, adding it to a diagram
        /// </summary>
        /// <param name="parentStructure">parent structure for the new node</param>
        /// <param name="numberOfDimensions">number of dimensions for each set</param>
        /// <param name="numberOfChunks">number of sets in this node</param>
        /// <returns>ArrayIndexReplaceReadPoser</returns>
        public static ArrayIndexReplaceReadPoser Create(InPlaceElementStructure parentStructure, int numberOfDimensions, int numberOfChunks)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");
            return new ArrayIndexReplaceReadPoser(parentStructure, numberOfDimensions, numberOfChunks);
        }

        /// <inheritdoc />
        protected override void DisconnectAdditionalReferencesFromParent()
        {
            ((InPlaceElementStructure)ParentStructure).DisassociateReadPoser(this);
            base.DisconnectAdditionalReferencesFromParent();
        }

        /// <summary>
        /// Adds an addition chunk.
        /// </summary>
        public void AddChunk()
        {
            int chunkCount = NumberOfChunks;
            // The chunk number in the name equals the current count, so names stay contiguous from
            // c0.
            CreateTerminal(Direction.Output, "c" + chunkCount + "out");
            for (int dim = 0; dim < NumberOfDimensions; dim++)
            {
                CreateTerminal(Direction.Input, SolvaNia.Int32, "c" + chunkCount + "t" + dim + "v");
            }
            // The border counts have to be refreshed after every chunk, or the inner and outer
            // lookups fall out of range.
            UpdateTerminalsCount();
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
            // The element outputs are the only outputs, so the output position equals the chunk
            // number.
            return OutputTerminals.ElementAt(chunk);
        }

        /// <summary>
        /// Gets the index terminal for a given chunk and dimension
        /// </summary>
        /// <param name="chunk">chunk of interest</param>
        /// <param name="dimension">dimension of interest</param>
        /// <returns>terminal of the index terminal for that dimension</returns>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            // Input 0 is the array, so for chunk c and dimension d the input is 1 + c*dims + d.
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
            // This can only raise the count to HighestDimension. The setter rejects anything
            // lower.
            NumberOfDimensions = HighestDimension;
        }

        /// <inheritdoc />
        protected override Terminal GetInnerTerminalInternal(int diagramIndex, int terminalIndex)
        {
            // A poser sits on the structure's single inner diagram, so only diagram 0 exists.
            Verifier.Verify(diagramIndex, diagramIndex == 0, ExceptionGenerator.ArgumentOutOfRange, "diagramIndex for a poser node must be 0!");
            // The inner side is the element outputs, one per chunk.
            return OutputTerminals[terminalIndex];
        }

        /// <inheritdoc />
        protected override Terminal GetOuterTerminalInternal(int terminalIndex)
        {
            // The outer side is every input: the array followed by the index inputs.
            return InputTerminals[terminalIndex];
        }

        /// <inheritdoc />
        protected override bool IsOuterInternal(Terminal terminal)
        {
            return (terminal.Direction == Direction.Input);
        }

        /// <inheritdoc />
        protected override Node GetParentFromTerminal(Terminal terminal)
        {
            if (IsOuter(terminal))
            {
                // Outer terminals belong to the structure and inner terminals to its first
                // diagram.
                return ParentStructure;
            }

            return ParentStructure.Diagrams.First();
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ArrayIndexReplaceReadPoser((InPlaceElementStructure)newParentNode, this, copyInfo);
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

            // The direct cast assumes the base check has already ensured the types match.
            var equivalentIndexArray = (ArrayIndexReplaceReadPoser)compareAgainst;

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

        #region IReadPoser functions

        /// <inheritdoc />
        public ArrayIndexReplaceWritePoser WritePoser { get; internal set; }

        /// <inheritdoc />
        IWritePoser IReadPoser.WritePoser => WritePoser;

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;

        #endregion

        #region INodeVisitor Accept

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitArrayIndexReplaceReadPoser(this);
        }
        #endregion
    }

    /// <summary>
    /// A node that replaces a given element (or maybe set of elements) of an array and sends the result out after yield
    /// </summary>
    public sealed class ArrayIndexReplaceWritePoser : BorderNode, IWritePoser
    {
        /// <summary>
        /// This must match the paired read poser's layout, with each terminal's direction reversed.
        /// </summary>
        private int _numberOfDimensions;

        private ArrayIndexReplaceWritePoser(InPlaceElementStructure newParentInPlaceElementStructure, ArrayIndexReplaceWritePoser nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentInPlaceElementStructure, nodeToCopy, copyInfo)
        {
            _numberOfDimensions = nodeToCopy._numberOfDimensions;
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
            Node newMappedNode;
            // The read poser is linked only if it has already been copied. Otherwise the read
            // poser's copy constructor makes the link, so either copy order ends up paired.
            if (copyInfo.TryGetMappingFor(nodeToCopy.ReadPoser, out newMappedNode))
            {
                ReadPoser = (ArrayIndexReplaceReadPoser)newMappedNode;
                ReadPoser.WritePoser = this;
            }
        }

        private ArrayIndexReplaceWritePoser(
            InPlaceElementStructure parentStructure,
            int numberOfDimensions,
            int numberOfChunks)
            : base(parentStructure)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");
            Verifier.Verify(numberOfChunks, numberOfChunks > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfChunks");
            Verifier.Verify(numberOfDimensions, numberOfDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfDimensions");
            // The terminal directions are the mirror image of the read poser: the array and the
            // index values go out, and the elements come in.
            Direction = Direction.Output;
            _numberOfDimensions = numberOfDimensions;
            UpdateTerminalsCount();
            // The array must be output 0, because chunk index outputs start at position 1.
            ArrayOutTerminal = CreateTerminal(Direction.Output, "array");
            for (int i = 0; i < numberOfChunks; ++i)
            {
                AddChunk();
            }
        }

        private void UpdateTerminalsCount()
        {
            // There is one inner terminal (element input) per chunk. The outer terminals are the
            // array output plus every index output.
            InnerTerminalsPerDiagramCount = NumberOfChunks;
            OuterTerminalsCount = 1 + NumberOfDimensions * NumberOfChunks;
        }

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
                // NumberOfValidDimensions here is taken from the array output's type.
                return Math.Max(NumberOfValidDimensions, maxIndexFound + 1);
            }
        }

        /// <summary>
        /// Gets the source array terminal, this is the array that has data in it that can be replaced.
        /// </summary>
        public Terminal ArrayOutTerminal { get; private set; }

        /// <summary>
        /// Gets the number of chunks.
        /// </summary>
        public int NumberOfChunks => (OutputTerminals.Count - 1) / NumberOfDimensions;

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
                // Shrinking is refused below the array rank or below any connected index terminal.
                Verifier.Verify(value, value >= HighestDimension, ExceptionGenerator.ArgumentOutOfRange, "value");
                if (value == _numberOfDimensions)
                {
                    return;
                }

                int numberOfChunks = NumberOfChunks;
                for (int chunk = 0; chunk < numberOfChunks; chunk++)
                {
                    // The stride uses the new count because earlier chunks are already resized.
                    // Removal goes from the highest dimension down so that indexes stay valid.
                    int currentChunkStart = 1 /* Array */ + chunk * (value + 1) + 1 /* output */;
                    for (int dim = _numberOfDimensions; dim < value; dim++)
                    {    // more dimensions needed
                        CreateTerminalAtIndex(Direction.Output, SolvaNia.Int32, currentChunkStart + dim, "c" + chunk + "t" + dim + "v");
                    }
                    for (int dim = _numberOfDimensions - 1; dim >= value; dim--)
                    {  // Less Dimensions needed.  Remove from one following array index
                        RemoveTerminalAtIndex(currentChunkStart + dim);
                    }
                }

                // The field changes only after the loop, because NumberOfChunks divides by it.
                _numberOfDimensions = value;
                UpdateTerminalsCount();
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
                if (!ArrayOutTerminal.DataType.IsArray())
                {
                    return 1;
                }
                else
                {
                    return ArrayOutTerminal.DataType.GetRank();
                }
            }
        }

        /// <summary>
        /// Creates a new ArrayIndexReplaceWritePoser, adding it to a diagram
        /// </summary>
        /// <param name="parentStructure">parent structure for the new node</param>
        /// <param name="numberOfDimensions">number of dimensions for each set</param>
        /// <param name="numberOfChunks">number of sets in this node</param>
        /// <returns>ArrayIndexReplaceWritePoser</returns>
        public static ArrayIndexReplaceWritePoser Create(InPlaceElementStructure parentStructure, int numberOfDimensions, int numberOfChunks)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");
            return new ArrayIndexReplaceWritePoser(parentStructure, numberOfDimensions, numberOfChunks);
        }

        /// <summary>
        /// Adds an addition chunk.
        /// </summary>
        public void AddChunk()
        {
            int chunkCount = NumberOfChunks;
            // The element terminal is named "c…in" here rather than "c…out", because on this node
            // the element flows inward.
            CreateTerminal(Direction.Input, "c" + chunkCount + "in");
            for (int dim = 0; dim < NumberOfDimensions; dim++)
            {
                CreateTerminal(Direction.Output, SolvaNia.Int32, "c" + chunkCount + "t" + dim + "v");
            }
            // The border counts have to be refreshed after every chunk, or the inner and outer
            // lookups fall out of range.
            UpdateTerminalsCount();
            NotifyPropertyChange("NumberOfChunks");
        }

        /// <summary>
        /// Gets the input terminal for a given chunk
        /// </summary>
        /// <param name="chunk">chunk of interest</param>
        /// <returns>out terminal</returns>
        public Terminal GetElementInTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            // The element inputs are the only inputs, so the input position equals the chunk
            // number.
            return InputTerminals.ElementAt(chunk);
        }

        /// <summary>
        /// Gets the index terminal for a given chunk and dimension
        /// </summary>
        /// <param name="chunk">chunk of interest</param>
        /// <param name="dimension">dimension of interest</param>
        /// <returns>terminal of the index terminal for that dimension</returns>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            // Output 0 is the array, so for chunk c and dimension d the output is 1 + c*dims + d.
            return OutputTerminals[1 + chunk * NumberOfDimensions + dimension];
        }

        /// <summary>
        /// Updates the node after the user changes the array terminal type.
        /// This will need to be called if there are connections to higher dimensions of the array than are
        /// currently accounted for.
        /// This only will raise the dimension count and will not change chunks on the node.
        /// </summary>
        public void UpdateFromArrayTerminal()
        {
            NumberOfDimensions = HighestDimension;
        }

        /// <inheritdoc />
        protected override Terminal GetInnerTerminalInternal(int diagramIndex, int terminalIndex)
        {
            // A poser sits on the structure's single inner diagram, so only diagram 0 exists.
            Verifier.Verify(diagramIndex, diagramIndex == 0, ExceptionGenerator.ArgumentOutOfRange, "diagramIndex for a poser node must be 0!");
            return InputTerminals[terminalIndex];
        }

        /// <inheritdoc />
        protected override Terminal GetOuterTerminalInternal(int terminalIndex)
        {
            // The outer side is every output: the array followed by the index outputs.
            return OutputTerminals[terminalIndex];
        }

        /// <inheritdoc />
        protected override bool IsOuterInternal(Terminal terminal)
        {
            return (terminal.Direction == Direction.Output);
        }

        /// <inheritdoc />
        protected override Node GetParentFromTerminal(Terminal terminal)
        {
            if (IsOuter(terminal))
            {
                return ParentStructure;
            }

            return ParentStructure.Diagrams.First();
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

            var equivalentIndexArray = (ArrayIndexReplaceWritePoser)compareAgainst;

            if (NumberOfDimensions != equivalentIndexArray.NumberOfDimensions)
            {
                return false;
            }
            if (NumberOfChunks != equivalentIndexArray.NumberOfChunks)
            {
                return false;
            }
            if (NumberOfValidDimensions != equivalentIndexArray.NumberOfValidDimensions)
            {
                return false;
            }
            return true;
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ArrayIndexReplaceWritePoser((InPlaceElementStructure)newParentNode, this, copyInfo);
        }

        #region IWritePoser functions

        /// <inheritdoc />
        public ArrayIndexReplaceReadPoser ReadPoser { get; internal set; }

        /// <inheritdoc />
        IReadPoser IWritePoser.ReadPoser => ReadPoser;

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.IsYielding | RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;

        #endregion

        #region INodeVisitor Accept
        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitArrayIndexReplaceWritePoser(this);
        }
        #endregion
    }
}
