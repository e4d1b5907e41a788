using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a function for performing string formatting.
    /// </summary>
    public sealed class FormatIntoStringNode : Node, IFormatIntoNode
    {
        /// <summary>
        /// This counts the format string, initial string and error in; only these three inputs come
        /// before the value inputs.
        /// </summary>
        private const int FixedInputTerminalCount = 3;

        private FormatIntoStringNode(Diagram parentDiagram, int numberOfElementInputs)
            : base(parentDiagram)
        {
            // At least one value input is required.
            Verifier.Verify(numberOfElementInputs, numberOfElementInputs > 0, ExceptionGenerator.Argument, nameof(numberOfElementInputs));

            // The order of input creation must keep the three fixed inputs first, because
            // ValueInTerminals and NumberOfChunks skip exactly FixedInputTerminalCount inputs.
            FormatStringTerminal = CreateTerminal(Direction.Input, DataTypes.SolvaNia.String);
            InitialStringTerminal = CreateTerminal(Direction.Input, DataTypes.SolvaNia.String);
            StringOutTerminal = CreateTerminal(Direction.Output, DataTypes.SolvaNia.String);
            ErrorInTerminal = CreateTerminal(Direction.Input, DataTypes.SolvaNia.Error);
            ErrorOutTerminal = CreateTerminal(Direction.Output, DataTypes.SolvaNia.Error);

            for (int i = 0; i < numberOfElementInputs; i++)
            {
                AddElement();
            }
        }

        private FormatIntoStringNode(Diagram newParentDiagram, FormatIntoStringNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The copied element terminals do not need fields, because they are reached by
            // position after the fixed inputs.
            FormatStringTerminal = Terminals[nodeToCopy.FormatStringTerminal.Index];
            InitialStringTerminal = Terminals[nodeToCopy.InitialStringTerminal.Index];
            StringOutTerminal = Terminals[nodeToCopy.StringOutTerminal.Index];
            ErrorInTerminal = Terminals[nodeToCopy.ErrorInTerminal.Index];
            ErrorOutTerminal = Terminals[nodeToCopy.ErrorOutTerminal.Index];
        }

        /// <summary>
        /// Create a Format Into String node.
        /// </summary>
        /// <param name="parentDiagram">The contents of parentDiagram will be the parent of this node.</param>
        /// <param name="numberOfElementInputs">The initial number of variadic inputs to the node.</param>
        /// <returns>Created FormatIntoStringNode</returns>
        public static FormatIntoStringNode Create(Diagram parentDiagram, int numberOfElementInputs)
        {
            return new FormatIntoStringNode(parentDiagram, numberOfElementInputs);
        }

        #region IFormatNode implementation

        /// <summary>
        /// Gets the terminal that controls what string will ultimately be written to.
        /// </summary>
        public Terminal InitialStringTerminal { get; }

        /// <summary>
        /// Gets the output terminal for the formatted string.
        /// </summary>
        public Terminal StringOutTerminal { get; }

        /// <summary>
        /// Gets the terminal that contains the format
        /// </summary>
        public Terminal FormatStringTerminal { get; }

        /// <summary>
        /// Gets the error input terminal.
        /// </summary>
        public Terminal ErrorInTerminal { get; }

        /// <summary>
        /// Gets the error output terminal.
        /// </summary>
        public Terminal ErrorOutTerminal { get; }

        /// <summary>
        /// Gets the terminals for input values.
        /// </summary>
        public IEnumerable<Terminal> ValueInTerminals => InputTerminals.Skip(FixedInputTerminalCount);

        #endregion

        #region IVariadicInputNode implementation

        /// <summary>
        /// Gets the number of input/output chunks that this node is currently configured for.
        /// </summary>
        public int NumberOfChunks => InputTerminals.Count - FixedInputTerminalCount;

        /// <summary>
        /// Set the number of chunks on this node. The request may not be met depending on the node. If the attempt is
        /// rejected (i.e., returns false), the <see cref="NumberOfChunks"/> will remain unchanged.
        /// </summary>
        public bool TrySetNumberOfChunks(int newChunkCount)
        {
            var numChunksBeforeInputChange = NumberOfChunks;
            if (newChunkCount == numChunksBeforeInputChange)
            {
                return true;
            }

            // Zero or negative counts are rejected, and the node stays unchanged.
            if (newChunkCount <= 0)
            {
                return false;
            }

            if (newChunkCount > numChunksBeforeInputChange)
            {
                var chunksToAdd = newChunkCount - numChunksBeforeInputChange;
                for (int i = 0; i < chunksToAdd; i++)
                {
                    AddElement();
                }
            }
            else
            {
                // Only unconnected terminals at the end are removed. For example, with 5 chunks
                // and a target of 2, where the last two are unwired and the third is wired, only 2
                // are deleted.
                var terminalsToDelete = Math.Min(ValueInTerminals
                                                    .Reverse()
                                                    .TakeWhile(terminal => !terminal.IsConnected)
                                                    .Count(),
                                                 numChunksBeforeInputChange - newChunkCount);
                for (int i = 0; i < terminalsToDelete; i++)
                {
                    DeleteElement();
                }
            }

            // A partial shrink returns false even though some terminals were removed.
            if (newChunkCount == NumberOfChunks)
            {
                NotifyPropertyChange(nameof(NumberOfChunks));
                return true;
            }

            return false;
        }

        #endregion

        #region Node overrides

        /// <summary>
        /// Test if two nodes are functionally equivalent.
        /// </summary>
        /// <param name="compareAgainst">The node to compare this node to.</param>
        /// <returns>True if the node is functionally equivalent.</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst)) { return false; }
            FormatIntoStringNode comparison = (FormatIntoStringNode)compareAgainst;
            return NumberOfChunks == comparison.NumberOfChunks;
        }

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.FormatIntoStringNode"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFormatIntoStringNode(this);
        }

        /// <summary>
        /// Copy a <see cref="Node"/> and add it to an existing diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FormatIntoStringNode((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Adds a chunk to the node (a data input).
        /// </summary>
        private void AddElement()
        {
            CreateTerminal(Direction.Input, SolvaNia.Double);
        }

        /// <summary>
        /// Removes a chunk from the node (the last data input).
        /// </summary>
        private void DeleteElement()
        {
            // This removes the last input, which is the newest value input, as long as at least
            // one remains.
            RemoveTerminalAtIndex(InputTerminals.Last().Index);
        }

        #endregion
    }
}
