using System;
using System.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Represnts the node that is used for evaluation of the scan from string node (ScanValueNode-Flexible).
    /// </summary>
    public sealed class ScanFromStringNode : Node
    {
        /// <summary>
        /// Creates the node with seven fixed terminals followed by one input/output pair per chunk,
        /// so the fixed terminals always hold the lowest indices.
        /// </summary>
        private ScanFromStringNode(Diagram parentDiagram, int numberOfElements)
            : base(parentDiagram)
        {
            // Checked here as well as in Create, because the base constructor has already run with
            // this argument.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            // At least one chunk is required. A zero or negative count throws an argument
            // exception and no terminals are created.
            Verifier.Verify<int>(
                numberOfElements,
                numberOfElements > 0,
                ExceptionGenerator.Argument,
                "numberOfElementOutputs");

            // This creation order fixes the layout that the chunk accessors rely on. Inputs go
            // format string, input, position, error in, and outputs go output, offset, error out.
            // Reordering these lines shifts every chunk index.
            FormatStringTerminal = CreateTerminal(Direction.Input);
            InputTerminal = CreateTerminal(Direction.Input);
            OutputTerminal = CreateTerminal(Direction.Output);
            ScanPositionTerminal = CreateTerminal(Direction.Input);
            ScanOffsetTerminal = CreateTerminal(Direction.Output);
            ErrorInputTerminal = CreateTerminal(Direction.Input);
            ErrorOutputTerminal = CreateTerminal(Direction.Output);
            
            // Each chunk adds one input and then one output after the fixed terminals. For
            // example, 2 chunks give 4 + 2 = 6 inputs and 3 + 2 = 5 outputs.
            for (int index = 0; index < numberOfElements; index++)
            {
                AddElement();
            }
        }

        /// <summary>
        /// The base copy reproduces the terminal list in the same order, so each fixed terminal is
        /// found again by its index in the source node.
        /// </summary>
        private ScanFromStringNode(Diagram newParentDiagram, ScanFromStringNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            FormatStringTerminal = Terminals[nodeToCopy.FormatStringTerminal.Index];
            InputTerminal = Terminals[nodeToCopy.InputTerminal.Index];
            OutputTerminal = Terminals[nodeToCopy.OutputTerminal.Index];

            ScanPositionTerminal = Terminals[nodeToCopy.ScanPositionTerminal.Index];
            ScanOffsetTerminal = Terminals[nodeToCopy.ScanOffsetTerminal.Index];

            ErrorInputTerminal = Terminals[nodeToCopy.ErrorInputTerminal.Index];
            ErrorOutputTerminal = Terminals[nodeToCopy.ErrorOutputTerminal.Index];

        }

        /// <summary>
        /// Copies this node and its child hierarchy, if any.
        /// </summary>
        /// <param name="newParentNode">The new parent node for the copy. This argument must be a <see cref="Diagram"/>.</param>
        /// <param name="copyInfo">Mapping between old and new nodes (including this old node and its new copy).
        /// Fixup will not happen for this node until the mapping is added to this parameter.
        /// For example, for a wire the source and terminal endpoints will not be updated at the time of this method call.
        /// Even though the old endpoints are mapped in this parameter, this wire will not have its endpoints properly connected
        /// (outer border nodes to inner nodes) until after the copy operation is completed.</param>
        /// <returns>The Node copy.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, otherwise the cast throws InvalidCastException.
            var result = new ScanFromStringNode((Diagram)newParentNode, this, copyInfo);
            return result;
        }

        /// <inheritdoc />
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }
      
        /// <summary>
        /// Gets the input terminal for the error pass through.
        /// </summary>
        public Terminal ErrorInputTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the output terminal for the error pass through.
        /// </summary>
        public Terminal ErrorOutputTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the format string input terminal for the node.
        /// </summary>
        public Terminal FormatStringTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the input terminal for the node.
        /// </summary>
        public Terminal InputTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Indicates whether or not the node is suspended until a specific resumption time.
        /// </summary>
        /// <returns>True, if the node is suspended.</returns>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the current number of scannable chunks supported by this node.
        /// </summary>
        public int NumberOfChunks
        {
            // Four inputs are fixed (format string, input, position, error in), so every further
            // input is one chunk. For example, 6 inputs give 2 chunks.
            get { return Terminals.Count(Terminal.IsInput) - 4; }
        }

        /// <summary>
        /// Changes the number of scannable chunks supported by this node.
        /// </summary>
        /// <param name="numberOfChunks">The new number of chunks to use.</param>
        /// <returns>True if the number of chunks was changed (it may remain unchanged if the change would cause data loss).</returns>
        public bool TrySetNumberOfChunks(int numberOfChunks)
        {
            // Chunks are only ever added or removed at the end, so lower chunk indices keep their
            // terminals and wires.
            int currentNumberOfStriums = NumberOfChunks;
            if (numberOfChunks == currentNumberOfStriums)
            {
                return true;
            }

            // Zero or negative counts are refused without changing anything, which keeps at least
            // one chunk.
            if (numberOfChunks <= 0)
            {
                return false;
            }

            if (numberOfChunks > currentNumberOfStriums)
            {
                for (int i = 0; i < (numberOfChunks - currentNumberOfStriums); i++)
                {
                    AddElement();
                }
            }
            else
            {
                // Finds the highest chunk whose default-value input is wired. If none is wired
                // this stays 0, so chunk 0 is always kept.
                int maximumConnectedIndex = 0;
                for (int i = currentNumberOfStriums - 1; i >= 0; i--)
                {
                    if (GetElementDefaultValueTerminal(i).IsConnected)
                    {
                        maximumConnectedIndex = i;
                        break;
                    }
                }

                // Shrinking never goes below the highest wired chunk. For example, with 5 chunks,
                // a request for 2 and chunk 3 wired, 4 chunks are kept and the method returns
                // false.
                int lowestIndexValueToKeep = maximumConnectedIndex + 1;
                int actualLowestValueToKeep = Math.Max(numberOfChunks, lowestIndexValueToKeep);

                // Each pass removes the last chunk's pair, so the loop runs current minus kept
                // times.
                for (int i = actualLowestValueToKeep; i < currentNumberOfStriums; i++)
                {
                    DeleteElement();
                }
            }

            // Sanity check that we were successful in changing the number of chunks
            return numberOfChunks == NumberOfChunks;
        }

        /// <summary>
        /// Gets the output terminal for the node.
        /// </summary>
        public Terminal OutputTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Determines whether this node reads any state that can be affected by the runtime state of the diagram.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the offset output terminal for the node.
        /// </summary>
        public Terminal ScanOffsetTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the position input terminal for the node.
        /// </summary>
        public Terminal ScanPositionTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Creates a ScanFromStringNode instance.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram that is to own the node.</param>
        /// <param name="numberOfElements">The initial number of scannable chunks supported by this node.</param>
        /// <returns>The newly created node.</returns>
        public static ScanFromStringNode Create(Diagram parentDiagram, int numberOfElements)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            return new ScanFromStringNode(parentDiagram, numberOfElements);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitScanFromStringNode(this);
        }

        /// <summary>
        /// Terminals are appended, so a new chunk always becomes the highest index.
        /// </summary>
        private void AddElement()
        {
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Output);
        }

        /// <summary>
        /// Removes the last output and the last input, which are the highest chunk's pair when at
        /// least one chunk exists. The output is removed first.
        /// </summary>
        private void DeleteElement()
        {
            RemoveTerminalAtIndex(Terminals.Last(Terminal.IsOutput).Index);
            RemoveTerminalAtIndex(Terminals.Last(Terminal.IsInput).Index);
        }

        /// <summary>
        /// Gets the input terminal of the element for which the given zero-based index is used.
        /// </summary>
        /// <param name="chunk">The zero-based index for which the terminal is retrieved.</param>
        /// <returns>The element input terminal.</returns>
        public Terminal GetElementDefaultValueTerminal(int chunk)
        {
            // Chunk inputs follow the four fixed inputs, so chunk 0 is the fifth input.
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");

            return Terminals.Where(Terminal.IsInput).ElementAt(chunk + 4);
        }

        /// <summary>
        /// Gets the output terminal of the element for which the given zero-based index is used.
        /// </summary>
        /// <param name="chunk">The zero-based index for which the terminal is retrieved.</param>
        /// <returns>The element output terminal.</returns>
        public Terminal GetElementOutputTerminal(int chunk)
        {
            // Chunk outputs follow the three fixed outputs (output, offset, error out), so chunk 0
            // is the fourth output.
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");

            return Terminals.Where(Terminal.IsOutput).ElementAt(chunk + 3);
        }
    }
}
