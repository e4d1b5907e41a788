using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that mimics the behavior of Sscanf.
    /// </summary>
    public sealed class ScanFromStringNode : Node, IScanFromNode
    {
        /// <summary>
        /// Four fixed inputs (format string, string in, offset in, error in) come before any
        /// per-chunk default value input; DefaultValueTerminals and NumberOfChunks rely on this
        /// count matching the constructor.
        /// </summary>
        private const int FixedInputTerminalCount = 4;
        /// <summary>
        /// Three fixed outputs (remaining string, offset out, error out) come before the per-chunk
        /// value outputs, so ValueOutTerminals skips exactly these.
        /// </summary>
        private const int FixedOutputTerminalCount = 3;

        #region NodeConstructor
        /// <summary>
        /// Initializes a new instance of ScanFromStringNode.
        /// </summary>
        /// <param name="parentDiagram">Diagram to which the node will belong.</param>
        /// <param name="numberOfElements">Number of input and output chunks.</param>
        private ScanFromStringNode(Diagram parentDiagram, int numberOfElements) 
        : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            Verifier.Verify(numberOfElements, numberOfElements > 0, ExceptionGenerator.Argument, "numberOfElements");
            // Creation order matters: the fixed terminals must exist before any chunk terminals so
            // that the chunk terminals sit at the tail of the input and output lists.
            FormatStringTerminal = CreateTerminal(Direction.Input);
            StringInTerminal = CreateTerminal(Direction.Input);
            RemainingStringTerminal = CreateTerminal(Direction.Output);
            OffsetInTerminal = CreateTerminal(Direction.Input);
            OffsetOutTerminal = CreateTerminal(Direction.Output);
            ErrorInTerminal = CreateTerminal(Direction.Input);
            ErrorOutTerminal = CreateTerminal(Direction.Output);
 
            // Each chunk adds one input and one output, so a node made with 2 chunks has 6 inputs
            // and 5 outputs.
            for (int count = 0; count < numberOfElements; count++)
            {
                AddElement();
            }
        }
        
        /// <summary>
        /// Initializes a new instance of ScanFromStringNode based on an existing node.
        /// </summary>
        /// <param name="newParentDiagram">diagram to which the node will belong.</param>
        /// <param name="nodeToCopy">node to copy.</param>
        /// <param name="copyInfo">node copy info to use.</param>
        private ScanFromStringNode(Diagram newParentDiagram, ScanFromStringNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The base copy constructor has already copied the terminal list, so each fixed
            // terminal is found again by its index in the original.
            FormatStringTerminal = Terminals[nodeToCopy.FormatStringTerminal.Index];
            StringInTerminal = Terminals[nodeToCopy.StringInTerminal.Index];
            RemainingStringTerminal = Terminals[nodeToCopy.RemainingStringTerminal.Index];
            OffsetInTerminal = Terminals[nodeToCopy.OffsetInTerminal.Index];
            OffsetOutTerminal = Terminals[nodeToCopy.OffsetOutTerminal.Index];
            ErrorInTerminal = Terminals[nodeToCopy.ErrorInTerminal.Index];
            ErrorOutTerminal = Terminals[nodeToCopy.ErrorOutTerminal.Index];
        }

        /// <summary>
        /// Creates a new instance of <see cref="ScanFromStringNode"/>.
        /// </summary>
        /// <param name="parentDiagram">Diagram to which the node will belong.</param>
        /// <param name="numberOfElements">Number of input and output chunks.</param>
        /// <returns>A newly created scan from string node.</returns>
        public static ScanFromStringNode Create(Diagram parentDiagram, int numberOfElements)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new ScanFromStringNode(parentDiagram, numberOfElements);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Input terminal containing the string to scan.
        /// </summary>
        public Terminal StringInTerminal { get; }

        /// <summary>
        /// Output terminal containing the remaining part of the string.
        /// </summary>
        public Terminal RemainingStringTerminal { get; }

        /// <summary>
        /// Where to start scanning in the string.
        /// </summary>
        public Terminal OffsetInTerminal { get; }

        /// <summary>
        /// Where the scanner finishes.
        /// </summary>
        public Terminal OffsetOutTerminal { get; }

        /// <summary>
        /// Input terminal containing the format string.
        /// </summary>
        public Terminal FormatStringTerminal { get; }

        /// <summary>
        /// Error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal { get; }

        /// <summary>
        /// Error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal { get; }

        /// <summary>
        /// Default value terminals.
        /// </summary>
        public IEnumerable<Terminal> DefaultValueTerminals => InputTerminals.Skip(FixedInputTerminalCount);

        /// <summary>
        /// Outputs of the scan.
        /// </summary>
        public IEnumerable<Terminal> ValueOutTerminals => OutputTerminals.Skip(FixedOutputTerminalCount);
        #endregion

        #region Type Specific
        /// <summary>
        /// Accept a node visitor visit.
        /// </summary>
        /// <param name="visitor">The visitor asking to visit this node.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitScanFromStringNode(this);
        }

        /// <summary>
        /// Determines whether the current node is functionally equivalent to another node.
        /// </summary>
        /// <param name="compareAgainst">The node to compare against.</param>
        /// <returns><c>true</c> if the current node functionally equivalent to the passed-in node; otherwise, <c>false</c>.</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }
            var other = (ScanFromStringNode)compareAgainst;
            // Nodes with a different chunk count are never equivalent, even when the base
            // comparison passes.
            return NumberOfChunks == other.NumberOfChunks;
        }

        /// <summary>
        /// Copies the given node into the graph being edited.
        /// </summary>
        /// <remarks>
        /// Ideally this method would live on the DataFlowGraph class. But put here as a work around for
        /// C# language limitations on access to protected members.
        /// </remarks>
        /// <param name="newParentNode">the new node's parent.</param>
        /// <param name="copyInfo">node copy info to use.</param>
        /// <returns>The copy of the node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ScanFromStringNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
        #region IScanFromNodeImplementation

        /// <summary>
        /// The number of input and output chunks.
        /// </summary>
        public int NumberOfChunks => InputTerminals.Count - FixedInputTerminalCount;

        /// <summary>
        /// Set the number of chunks this node has.
        /// </summary>
        /// <param name="newChunkCount">The new number of chunks.</param>
        public bool TrySetNumberOfChunks(int newChunkCount)
        {
            // Returns true only when the node ends with exactly the requested count; a shrink can
            // stop short and then returns false with the node partly shrunk.
            int oldChunkCount = NumberOfChunks;
            if (newChunkCount == oldChunkCount)
            {
                return true;
            }

            // Zero or negative counts are refused, keeping at least one chunk as the constructor
            // requires.
            if (newChunkCount <= 0)
            {
                return false;
            }

            if (newChunkCount > oldChunkCount)
            {
                for (int i = 0; i < newChunkCount - oldChunkCount; i++)
                {
                    AddElement();
                }
            }
            else
            {
                // Only trailing unconnected terminals can be removed, counted from the end; a
                // wired terminal blocks removal of everything before it.
                var unusedDefaultTerminalCount = DefaultValueTerminals.Reverse().TakeWhile(terminal => !terminal.IsConnected).Count();
                var unusedOutputTerminalCount = ValueOutTerminals.Reverse().TakeWhile(terminal => !terminal.IsConnected).Count();
                // Deletes the fewest of the unwired inputs, unwired outputs and the requested
                // reduction. Example: 5 chunks, target 2, last 2 inputs and last 4 outputs unwired
                // gives min(2, 4, 3) = 2 deletions, ending at 3 chunks and returning false.
                var numElementsToDelete = Math.Min(Math.Min(unusedDefaultTerminalCount, unusedOutputTerminalCount), oldChunkCount - newChunkCount);

                for (int i = 0; i < numElementsToDelete; i++)
                {
                    DeleteElement();
                }
            }
            // The change notification is raised only on full success, so a partial shrink is not
            // announced.
            if (newChunkCount == NumberOfChunks)
            {
                NotifyPropertyChange("NumberOfChunks");
                return true;
            }
            return false;
        }
        #endregion
        #region PrivateImplementation

        /// <summary>
        /// Appending one input and one output keeps chunk terminals paired at the same offset after
        /// the fixed terminals.
        /// </summary>
        private void AddElement()
        {
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Output);
        }

        private void DeleteElement()
        {
            // The output is removed before the input; both are the last of their direction, so
            // each removal takes away one whole chunk.
            RemoveTerminalAtIndex(OutputTerminals.Last().Index);
            RemoveTerminalAtIndex(InputTerminals.Last().Index);
        }
        #endregion
    }
}
